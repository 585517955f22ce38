<%@ Page language="c#" Inherits="HouseSystem.DetailFy" %>
<%@ Register TagPrefix="uc" TagName="Foot" Src="Controls/Controlsfoot.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<meta charset="utf-8" />
	<title><%= strTS %> - <%= WebName %></title>
</head>
<body>
<form id="Form1" method="post" runat="server">
	<h1><a href="Index.aspx"><%= WebName %></a> - <%= strInfoType %>信息</h1>
	<asp:Label id="lblMsg" ForeColor="Red" runat="server" />
	<table border="1">
		<tr><td>编号</td><td><asp:Label id="lblId" runat="server" /></td><td>类别</td><td><asp:Label id="lblType" runat="server" /></td></tr>
		<tr><td>区域</td><td><asp:Label id="lblArea" runat="server" /></td><td>地址</td><td><asp:Label id="lblAddr" runat="server" /></td></tr>
		<tr><td>类型</td><td><asp:Label id="lblHouseType" runat="server" /></td><td>房型</td><td><asp:Label id="lblFYHX" runat="server" /></td></tr>
		<tr><td>面积</td><td><asp:Label id="lblSquare" runat="server" />平米</td><td>价格</td><td><asp:Label id="lblPrice" runat="server" /></td></tr>
		<tr><td>朝向</td><td><asp:Label id="lblDirection" runat="server" /></td><td>楼层</td><td><asp:Label id="lblFloor" runat="server" /></td></tr>
		<tr><td>装修情况</td><td colspan="3"><asp:Label id="lblZXQK" runat="server" /></td></tr>
		<tr><td>基础设施</td><td colspan="3"><asp:Label id="lblJCSS" runat="server" /></td></tr>
		<tr><td>配套设施</td><td colspan="3"><asp:Label id="lblPTSS" runat="server" /></td></tr>
		<tr><td>交通情况</td><td colspan="3"><asp:Label id="lblJTQK" runat="server" /></td></tr>
		<tr><td>其它</td><td colspan="3"><asp:Label id="lblOther" runat="server" /></td></tr>
		<tr><td>联系人</td><td><asp:Label id="lblLinkMan" runat="server" /></td><td>Email</td><td><asp:Label id="lblEmail" runat="server" /></td></tr>
		<tr><td>电话</td><td><asp:Label id="lblTel1" runat="server" /></td><td>电话2</td><td><asp:Label id="lblTel2" runat="server" /></td></tr>
		<tr><td>有效期</td><td><asp:Label id="lblExpire" runat="server" /></td><td>发布日期</td><td><asp:Label id="lblAddTime" runat="server" /></td></tr>
	</table>
	<uc:Foot id="Foot1" runat="server" />
</form>
</body>
</html>
