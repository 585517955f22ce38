<%@ Page language="c#" Inherits="HouseSystem.UserCenter.UpdateUserInfo" %>
<!DOCTYPE html>
<html>
<head>
	<meta charset="utf-8" />
	<title>修改资料 - <%= WebName %></title>
</head>
<body>
<form id="Form1" method="post" runat="server">
	<h1><a href="Index.aspx">会员中心</a> - 修改资料</h1>
	<p>用户名：<asp:Label id="lblUserName" runat="server" /></p>
	<p>性别：<asp:RadioButtonList id="radSex" RepeatDirection="Horizontal" RepeatLayout="Flow" runat="server">
		<asp:ListItem Value="0">男</asp:ListItem>
		<asp:ListItem Value="1">女</asp:ListItem>
	</asp:RadioButtonList></p>
	<p>密码问题：<input type="text" id="txtQuestion" runat="server" /></p>
	<p>密码答案：<input type="text" id="txtAnswer" runat="server" /></p>
	<p>姓名：<input type="text" id="txtName" runat="server" /></p>
	<p>电话：<input type="text" id="txtTel1" runat="server" /></p>
	<p>电话2：<input type="text" id="txtTel2" runat="server" /></p>
	<p>Email：<input type="text" id="txtEmail" runat="server" /></p>
	<p><input type="submit" id="btnSubmit" value="保存" runat="server" /></p>
	<asp:Label id="lblMsg" ForeColor="Red" runat="server" />
</form>
</body>
</html>
