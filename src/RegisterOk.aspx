<%@ Page language="c#" %>
<!DOCTYPE html>
<html>
<head>
	<meta charset="utf-8" />
	<title>注册成功</title>
</head>
<body>
	<p>恭喜，注册成功！请 <a href="Login.aspx">登录</a>。</p>
</body>
</html>
