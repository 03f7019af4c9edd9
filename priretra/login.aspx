<%@ Page Language="C#" AutoEventWireup="true" CodeFile="~/src/priretra_login.aspx.cs" Inherits="priretra_login" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>管理员登录</title></head>
<body>
<form id="form1" runat="server">
<p>用户名：<input id="adminname" type="text" runat="server" /></p>
<p>密码：<input id="adminpwd" type="password" runat="server" /></p>
<p><asp:Button ID="Button1" runat="server" Text="登录" OnClick="Button1_Click" /></p>
</form>
</body>
</html>
