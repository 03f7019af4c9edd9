<%@ Page Language="C#" AutoEventWireup="true" CodeFile="~/src/account_log_add.aspx.cs" Inherits="priretra_member_account_log_add" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>调节积分</title></head>
<body>
<form id="form1" runat="server">
<p>总积分：<%= score1 %> 点 有效使用积分：<%= score3 %> 点</p>
<p><select id="add3" runat="server"><option value="0">增加</option><option value="1">减少</option></select>
<input id="kscore1" type="text" runat="server" /> 点</p>
<p>原因：<asp:TextBox ID="scorename" runat="server" /></p>
<p>备注：<asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" /></p>
<p><asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="../images/save.gif" AlternateText="保存" OnClick="ImageButton1_Click" /></p>
</form>
</body>
</html>
