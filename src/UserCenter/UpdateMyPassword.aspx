<%@ Page language="c#" Inherits="HouseSystem.UserCenter.UpdateMyPassword" %>
<!DOCTYPE html>
<html>
<head>
	<meta charset="utf-8" />
	<title>修改密码 - <%= WebName %></title>
</head>
<body>
<form id="Form1" method="post" runat="server">
	<h1><a href="Index.aspx">会员中心</a> - 修改密码</h1>
	<asp:Panel id="panelEditPwd" runat="server">
		<p>原密码：<input type="password" id="txtOldPwd" runat="server" /></p>
		<p>新密码：<input type="password" id="txtNewPwd" runat="server" /></p>
		<p>确认新密码：<input type="password" id="txtRNewPwd" runat="server" /></p>
	</asp:Panel>
	<p><input type="submit" id="btnEdit" value="修改" runat="server" /></p>
	<asp:Label id="lblMsg" ForeColor="Red" runat="server" />
</form>
</body>
</html>
