<%@ Page Language="C#" AutoEventWireup="true" CodeFile="~/src/priretra_member.aspx.cs" Inherits="priretra_member" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员列表</title><script type="text/javascript" src="../js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<p>等级：<asp:DropDownList ID="rankid" runat="server"><asp:ListItem Value="0">全部等级</asp:ListItem></asp:DropDownList>
积分：<input id="score1" type="text" runat="server" size="5" /> 至 <input id="score2" type="text" runat="server" size="5" />
会员名：<input id="memberlogin" type="text" runat="server" />
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="../images/search.gif" AlternateText="搜索" OnClick="ImageButton1_Click" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="memberid" AllowPaging="true" AllowSorting="true" PagerSettings-Visible="false" OnRowDataBound="GridView1_RowDataBound" OnSorting="GridView1_Sorting">
<Columns>
<asp:TemplateField><HeaderTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="memberlogin" HeaderText="会员名" SortExpression="memberlogin" />
<asp:BoundField DataField="membername" HeaderText="姓名" />
<asp:BoundField DataField="email" HeaderText="邮件" />
<asp:BoundField DataField="updatetime" HeaderText="注册时间" />
<asp:BoundField DataField="memberid" HeaderText="编号" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="users_edit.aspx?mid=<%# Eval("memberid") %>">修改</a>
<a href="users_address.aspx?mid=<%# Eval("memberid") %>">地址</a>
<a href="account_log.aspx?mid=<%# Eval("memberid") %>">积分</a>
<a href="member.aspx?mid=<%# Eval("memberid") %>&amp;action=del&amp;token=<%# Session["Admintoken"] %>" onclick="return confirm('确定删除？');">删除</a>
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
