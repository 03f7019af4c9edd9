<%@ Page Language="C#" AutoEventWireup="true" CodeFile="~/src/priretra_member_member_account_add.aspx.cs" Inherits="priretra_member_member_account_add" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>账户记录</title></head>
<body>
<form id="form1" runat="server">
<p>会员邮件：<input id="memberlogin" type="text" runat="server" /></p>
<p>金额：<input id="price1" type="text" runat="server" /></p>
<p>类型：<asp:DropDownList ID="atype" runat="server"><asp:ListItem Value="充值">充值</asp:ListItem><asp:ListItem Value="提现">提现</asp:ListItem></asp:DropDownList></p>
<p>支付方式：<asp:DropDownList ID="pay" runat="server" /></p>
<p>状态：<asp:DropDownList ID="states" runat="server"><asp:ListItem Value="0">未确认</asp:ListItem><asp:ListItem Value="1">已完成</asp:ListItem><asp:ListItem Value="2">取消</asp:ListItem></asp:DropDownList></p>
<p>会员说明：<asp:TextBox ID="usercontent" runat="server" TextMode="MultiLine" /></p>
<p>管理员备注：<asp:TextBox ID="membercontent" runat="server" TextMode="MultiLine" /></p>
<p><asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="../images/save.gif" AlternateText="保存" OnClick="ImageButton1_Click" /></p>
</form>
</body>
</html>
