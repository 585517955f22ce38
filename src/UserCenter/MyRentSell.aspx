<%@ Page language="c#" Inherits="HouseSystem.UserCenter.MyRentSell" %>
<!DOCTYPE html>
<html>
<head>
	<meta charset="utf-8" />
	<title>我的租售信息 - <%= WebName %></title>
</head>
<body>
<form id="Form1" method="post" runat="server">
	<h1><a href="Index.aspx">会员中心</a> - 我的租售信息</h1>
	<table border="1">
		<tr><th>类别</th><th>地址</th><th>区域</th><th>类型</th><th>日期</th><th>操作</th></tr>
		<asp:Repeater id="Repeater1" runat="server">
			<ItemTemplate>
				<tr>
					<td><%# GetInfoType(Convert.ToByte(Eval("Type"))) %></td>
					<td><a href='../House<%# Eval("ID") %>.aspx'><%# Server.HtmlEncode(Eval("Addr").ToString()) %></a></td>
					<td><%# GetAreaName(Convert.ToInt32(Eval("Area_ID"))) %></td>
					<td><%# GetHouseType(Convert.ToInt32(Eval("Ht_ID"))) %></td>
					<td><%# Convert.ToDateTime(Eval("AddTime")).ToShortDateString() %></td>
					<td><a href='DelMyRsInfo.aspx?ID=<%# Eval("ID") %>'>删除</a></td>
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
</form>
</body>
</html>
