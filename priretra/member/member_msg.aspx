<%@ Page Language="C#" AutoEventWireup="true" CodeFile="~/src/member_msg.aspx.cs" Inherits="priretra_member_member_msg" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员留言</title><script type="text/javascript" src="../js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<p>类型：<asp:DropDownList ID="msg_type" runat="server"><asp:ListItem Value="0">全部类型</asp:ListItem></asp:DropDownList>
标题：<input id="keyname" type="text" runat="server" />
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="../images/search.gif" AlternateText="搜索" OnClick="ImageButton1_Click" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="msgid" AllowPaging="true" AllowSorting="true" PagerSettings-Visible="false" OnRowDataBound="GridView1_RowDataBound" OnSorting="GridView1_Sorting">
<Columns>
<asp:TemplateField><HeaderTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="memberid" HeaderText="会员" />
<asp:BoundField DataField="title" HeaderText="标题" />
<asp:BoundField DataField="msgtypeid" HeaderText="类型" />
<asp:BoundField DataField="updatetime" HeaderText="时间" SortExpression="updatetime" />
<asp:BoundField DataField="states" HeaderText="状态" />
<asp:BoundField DataField="msgid" HeaderText="编号" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="member_msg_add.aspx?mid=<%# Eval("msgid") %>">查看回复</a>
<a href="member_msg.aspx?mid=<%# Eval("msgid") %>&amp;action=del&amp;token=<%# Session["Admintoken"] %>" onclick="return confirm('确定删除？');">删除</a>
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<p><asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="../images/del.gif" AlternateText="删除所选" OnClick="ImageButton2_Click" />
<asp:Label ID="LblCurrentIndex" runat="server" /> <asp:Label ID="LblPageCount" runat="server" /> <asp:Label ID="LblRecordCount" runat="server" />
<asp:LinkButton ID="btnFirst" runat="server" OnClick="PagerButtonClick">首页</asp:LinkButton>
<asp:LinkButton ID="btnPrev" runat="server" OnClick="PagerButtonClick">上一页</asp:LinkButton>
<asp:LinkButton ID="btnNext" runat="server" OnClick="PagerButtonClick">下一页</asp:LinkButton>
<asp:LinkButton ID="btnLast" runat="server" OnClick="PagerButtonClick">末页</asp:LinkButton>
<asp:DropDownList ID="ddlCurrentPage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCurrentPage_SelectedIndexChanged" /></p>
</form>
</body>
</html>
