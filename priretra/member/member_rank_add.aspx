<%@ Page Language="C#" AutoEventWireup="true" CodeFile="~/src/priretra_member_member_rank_add.cs" Inherits="priretra_member_member_rank_add" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员等级</title></head>
<body>
<form id="form1" runat="server">
<p>等级名称：<input id="rank" type="text" runat="server" /></p>
<p>积分：<input id="score1" type="text" runat="server" /> 至 <input id="score2" type="text" runat="server" /></p>
<p>折扣：<input id="score3" type="text" runat="server" /></p>
<p><input id="isshow" type="checkbox" runat="server" />显示 <input id="ismember" type="checkbox" runat="server" />会员</p>
<p><asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="../images/save.gif" AlternateText="保存" OnClick="ImageButton1_Click" /></p>
</form>
</body>
</html>
