<%@ Page Language="C#" AutoEventWireup="true" CodeFile="~/src/priretra_member_member_account.cs" Inherits="priretra_member_member_account" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>账户记录</title><script type="text/javascript" src="../js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<p><a href="member_account_add.aspx">添加记录</a></p>
<p>会员名：<input id="memberlogin" type="text" runat="server" />
类型：<select id="atype" runat="server"><option value="">全部</option><option value="充值">充值</option><option value="提现">提现</option></select>
状态：<select id="states" runat="server"><option value="-1">全部</option><option value="0">未确认</option><option value="1">已完成</option><option value="2">取消</option></select>
支付方式：<asp:DropDownList ID="payment" runat="server"><asp:ListItem Value="0">全部</asp:ListItem></asp:DropDownList>
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="../images/search.gif" AlternateText="搜索" OnClick="ImageButton1_Click" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="auserid" AllowPaging="true" AllowSorting="true" PagerSettings-Visible="false" OnRowDataBound="GridView1_RowDataBound" OnSorting="GridView1_Sorting">
<Columns>
<asp:TemplateField><HeaderTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="memberid" HeaderText="会员" />
<asp:BoundField DataField="price1" HeaderText="金额" />
<asp:BoundField DataField="atype" HeaderText="类型" />
<asp:BoundField DataField="updatetime" HeaderText="时间" SortExpression="updatetime" />
<asp:BoundField DataField="pay" HeaderText="支付方式" />
<asp:BoundField DataField="states" HeaderText="状态" />
<asp:BoundField DataField="username" HeaderText="操作员" />
<asp:BoundField DataField="auserid" HeaderText="编号" />
<asp:TemplateField><ItemTemplate><a href="member_account.aspx?aid=<%# Eval("auserid") %>&amp;action=del&amp;token=<%# Session["Admintoken"] %>">删除</a></ItemTemplate></asp:TemplateField>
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
