<%@ Page Language="C#" AutoEventWireup="true" CodeFile="~/src/priretra_member_msg_type.aspx.cs" Inherits="priretra_member_msg_type" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>留言类型</title></head>
<body>
<form id="form1" runat="server">
<asp:DataList ID="DataList1" runat="server"><ItemTemplate>
<input type="text" name="content_<%# Eval("msgtypeid") %>" value="<%# Server.HtmlEncode(Eval("msgtype").ToString()) %>" />
<a href="msg_type.aspx?mid=<%# Eval("msgtypeid") %>&amp;action=del&amp;token=<%# Session["Admintoken"] %>">删除</a>
</ItemTemplate></asp:DataList>
<p>新类型（多个用逗号分隔）：<input type="text" name="text" /></p>
<p><asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="../images/save.gif" AlternateText="保存" OnClick="ImageButton1_Click" /></p>
</form>
</body>
</html>
