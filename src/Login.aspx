<%@ Page language="c#" Inherits="HouseSystem.Login" %>
<%@ Register TagPrefix="uc" TagName="Foot" Src="Controls/Controlsfoot.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<meta charset="utf-8" />
	<title>会员登录 - <%= WebName %></title>
</head>
<body>
<form id="Form1" method="post" runat="server">
	<h1><a href="Index.aspx"><%= WebName %></a> - 会员登录</h1>
	<p>用户名：<input type="text" id="txtUserName" runat="server" /></p>
	<p>密　码：<input type="password" id="txtPassword" runat="server" /></p>
	<p><asp:ImageButton id="imgLogin" AlternateText="登录" runat="server" /> <a href="Register.aspx">注册</a></p>
	<asp:Label id="lblMsg" ForeColor="Red" runat="server" />
	<uc:Foot id="Foot1" runat="server" />
</form>
</body>
</html>
