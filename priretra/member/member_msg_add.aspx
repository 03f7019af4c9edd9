<%@ Page Language="C#" AutoEventWireup="true" CodeFile="~/src/member_msg_add.aspx.cs" Inherits="priretra_member_member_msg_add" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>查看留言</title></head>
<body>
<form id="form1" runat="server">
<p>会员：<asp:Literal ID="member" runat="server" Mode="Encode" /> 时间：<asp:Label ID="updatetime" runat="server" /></p>
<p>标题：<asp:Literal ID="title" runat="server" Mode="Encode" /></p>
<p>内容：<asp:Literal ID="content" runat="server" Mode="Encode" /></p>
<p>回复：<asp:TextBox ID="replays" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></p>
<p><asp:Button ID="Button2" runat="server" Text="回复" OnClick="Button2_Click" /></p>
</form>
</body>
</html>
