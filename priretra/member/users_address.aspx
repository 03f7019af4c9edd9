<%@ Page Language="C#" AutoEventWireup="true" CodeFile="~/src/priretra_member_users_address.aspx.cs" Inherits="priretra_member_users_address" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员地址</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowDataBound="GridView1_RowDataBound">
<Columns>
<asp:BoundField DataField="name" HeaderText="收货人" />
<asp:BoundField DataField="address" HeaderText="地址" />
<asp:BoundField DataField="zip" HeaderText="邮编" />
<asp:BoundField DataField="tel" HeaderText="电话" />
</Columns>
</asp:GridView>
</form>
</body>
</html>
