<%@ Page Language="C#" AutoEventWireup="true" CodeFile="~/src/priretra_member_account_log.aspx.cs" Inherits="priretra_member_account_log" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>积分记录</title><script type="text/javascript" src="../js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<p><asp:Label ID="total" runat="server" /> <a href="account_log_add.aspx?mid=<%= Convert.ToInt32(Request.QueryString["mid"]) %>">调节积分</a></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PagerSettings-Visible="false" OnRowDataBound="GridView1_RowDataBound" OnSorting="GridView1_Sorting">
<Columns>
<asp:TemplateField><HeaderTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="scorename" HeaderText="原因" />
<asp:BoundField DataField="scoreprice" HeaderText="积分" />
<asp:BoundField DataField="content" HeaderText="备注" />
<asp:BoundField DataField="updatetime" HeaderText="时间" SortExpression="updatetime" />
</Columns>
</asp:GridView>
<p><asp:Label ID="LblCurrentIndex" runat="server" /> <asp:Label ID="LblPageCount" runat="server" /> <asp:Label ID="LblRecordCount" runat="server" />
<asp:LinkButton ID="btnFirst" runat="server" OnClick="PagerButtonClick">首页</asp:LinkButton>
<asp:LinkButton ID="btnPrev" runat="server" OnClick="PagerButtonClick">上一页</asp:LinkButton>
<asp:LinkButton ID="btnNext" runat="server" OnClick="PagerButtonClick">下一页</asp:LinkButton>
<asp:LinkButton ID="btnLast" runat="server" OnClick="PagerButtonClick">末页</asp:LinkButton>
<asp:DropDownList ID="ddlCurrentPage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCurrentPage_SelectedIndexChanged" /></p>
</form>
</body>
</html>
