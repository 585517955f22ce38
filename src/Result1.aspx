<%@ Page language="c#" Inherits="HouseSystem.Result1" %>
<%@ Register TagPrefix="uc" TagName="Search1" Src="Controls/Search1.ascx" %>
<%@ Register TagPrefix="uc" TagName="Foot" Src="Controls/Controlsfoot.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<meta charset="utf-8" />
	<title><%= strType %> - <%= WebName %></title>
</head>
<body>
<form id="Form1" method="post" runat="server">
	<h1><a href="Index.aspx"><%= WebName %></a> - <%= strType %>信息搜索结果</h1>
	<uc:Search1 id="Search1" runat="server" />
	
	<table border="1">
		<tr><th>地址</th><th>区域</th><th>类型</th><th>房型</th><th>面积</th><th>价格</th><th>日期</th></tr>
		<asp:Repeater id="Repeater1" runat="server">
			<ItemTemplate>
				<tr>
					<td><a href='House<%# Eval("ID") %>.aspx'><%# Server.HtmlEncode(Eval("Addr").ToString()) %></a></td>
					<td><%# GetAreaName(Convert.ToInt32(Eval("Area_ID"))) %></td>
					<td><%# GetHouseType(Convert.ToInt32(Eval("Ht_ID"))) %></td>
					<td><%# Server.HtmlEncode(Eval("FYHX").ToString()) %></td>
					<td><%# Eval("Square") %>平米</td>
					<td><%# GetPriceUnit(Convert.ToInt32(Eval("Price")), Convert.ToByte(Eval("Type"))) %></td>
					<td><%# Convert.ToDateTime(Eval("AddTime")).ToShortDateString() %></td>
				</tr>
			</ItemTemplate>
		</asp:Repeater>
	</table>
	<p>
		<asp:Label id="lblPageInfo" runat="server" />
		<asp:HyperLink id="lnkFirst" Text="首页" runat="server" />
		<asp:HyperLink id="lnkPrev" Text="上一页" runat="server" />
		<asp:HyperLink id="lnkNext" Text="下一页" runat="server" />
		<asp:HyperLink id="lnkLast" Text="尾页" runat="server" />
	</p>
	<uc:Foot id="Foot1" runat="server" />
</form>
</body>
</html>
