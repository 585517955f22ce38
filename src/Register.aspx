<%@ Page language="c#" Inherits="HouseSystem.Register" %>
<%@ Register TagPrefix="uc" TagName="Foot" Src="Controls/Controlsfoot.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<meta charset="utf-8" />
	<title>会员注册 - <%= WebName %></title>
</head>
<body>
<form id="Form1" method="post" runat="server">
	<h1><a href="Index.aspx"><%= WebName %></a> - 会员注册</h1>
	<p>用户名：<input type="text" id="txtUserName" runat="server" /> <asp:LinkButton id="linkCheckUserName" Text="检查用户名" runat="server" /></p>
	<p>密码：<input type="password" id="txtPassword" runat="server" /></p>
	<p>确认密码：<input type="password" id="txtPassword2" runat="server" /></p>
	<p>密码问题：<input type="text" id="txtQuestion" runat="server" /></p>
	<p>密码答案：<input type="text" id="txtAnswer" runat="server" /></p>
	<p>姓名：<input type="text" id="txtName" runat="server" /></p>
	<p>性别：<input type="radio" name="radSex" value="0" checked="checked" />男 <input type="radio" name="radSex" value="1" />女</p>
	<p>电话：<input type="text" id="txtTel1" runat="server" /></p>
	<p>电话2：<input type="text" id="txtTel2" runat="server" /></p>
	<p>Email：<input type="text" id="txtEmail" runat="server" /></p>
	<p><input type="checkbox" id="chkAgreement" runat="server" />我已阅读并同意注册协议</p>
	<p><input type="submit" id="btnSubmit" value="注册" runat="server" /></p>
	<asp:Label id="lblMsg" ForeColor="Red" runat="server" />
	<uc:Foot id="Foot1" runat="server" />
</form>
</body>
</html>
