<%@ Page Language="C#" AutoEventWireup="true" CodeFile="~/src/priretra_member_member_rank.cs" Inherits="priretra_member_member_rank" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员等级</title><script type="text/javascript" src="../js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<p><a href="member_rank_add.aspx">添加等级</a></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="rankid" OnRowDataBound="GridView1_RowDataBound">
<Columns>
<asp:TemplateField><HeaderTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="rank" HeaderText="等级" />
<asp:BoundField DataField="score1" HeaderText="积分下限" />
<asp:BoundField DataField="score2" HeaderText="积分上限" />
<asp:BoundField DataField="score3" HeaderText="折扣" />
<asp:BoundField DataField="ismember" HeaderText="会员" />
<asp:BoundField DataField="isshow" HeaderText="显示" />
<asp:BoundField DataField="rankid" HeaderText="编号" />
<asp:HyperLinkField Text="修改" DataNavigateUrlFields="rankid" DataNavigateUrlFormatString="member_rank_add.aspx?rankid={0}" />
<asp:TemplateField><ItemTemplate><a href="member_rank.aspx?action=del&amp;rankid=<%# Eval("rankid") %>&amp;token=<%# Session["Admintoken"] %>">删除</a></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<p><asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="../images/del.gif" AlternateText="删除所选" OnClick="ImageButton1_Click" /></p>
</form>
</body>
</html>
