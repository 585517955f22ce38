<%@ Page language="c#" Inherits="HouseSystem.UserCenter.Index" %>
<!DOCTYPE html>
<html>
<head>
	<meta charset="utf-8" />
	<title>会员中心 - <%= WebName %></title>
</head>
<body>
<form id="Form1" method="post" runat="server">
	<h1><a href="../Index.aspx"><%= WebName %></a> - 会员中心</h1>
	<p><asp:Label id="lblUserName" runat="server" />，您好！这是您第 <asp:Label id="lblLoginNum" runat="server" /> 次登录。</p>
	<p>
		出租：<asp:Label id="lblNum1" runat="server" /> 条，
		出售：<asp:Label id="lblNum2" runat="server" /> 条，
		求租：<asp:Label id="lblNum3" runat="server" /> 条，
		求购：<asp:Label id="lblNum4" runat="server" /> 条
	</p>
	<p>
		<a href="MyRentSell.aspx">我的租售信息</a> |
		<a href="UpdateUserInfo.aspx">修改资料</a> |
		<a href="UpdateMyPassword.aspx">修改密码</a> |
		<a href="../Logout.aspx">退出</a>
	</p>
</form>
</body>
</html>
