<%@ Page Language="C#" AutoEventWireup="true" CodeFile="~/src/priretra_member_users_edit.cs" Inherits="priretra_member_users_edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改会员</title></head>
<body>
<form id="form1" runat="server">
<p>会员名称：<input id="memberlogin" type="text" runat="server" /></p>
<p>邮件地址：<input id="email" type="text" runat="server" /></p>
<p>真实姓名：<input id="membername" type="text" runat="server" /></p>
<p>性别：<asp:DropDownList ID="sex" runat="server"><asp:ListItem Value="男">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:DropDownList></p>
<p>生日：<asp:DropDownList ID="birthdayYear" runat="server" />年<asp:DropDownList ID="birthdayMonth" runat="server" />月<asp:DropDownList ID="birthdayDay" runat="server" />日</p>
<p>会员等级：<asp:DropDownList ID="rankid" runat="server" /></p>
<p>信用额度：<input id="xinprice" type="text" runat="server" /></p>
<p>预存款：<asp:Label ID="price1" runat="server" /> 冻结金额：<asp:Label ID="price2" runat="server" /></p>
<p>积分：<asp:Label ID="score1" runat="server" /> 订单占用积分：<asp:Label ID="score2" runat="server" /></p>
<p>MSN：<asp:Literal ID="msn" runat="server" Mode="Encode" /> QQ：<asp:Literal ID="qq" runat="server" Mode="Encode" /></p>
<p>电话：<asp:Literal ID="tel1" runat="server" Mode="Encode" /> <asp:Literal ID="tel2" runat="server" Mode="Encode" /> 手机：<asp:Literal ID="phone" runat="server" Mode="Encode" /></p>
<p><asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="../images/save.gif" AlternateText="保存" OnClick="ImageButton1_Click" /></p>
</form>
</body>
</html>
