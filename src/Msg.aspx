<%@ Page language="c#" %>
<!DOCTYPE html>
<html>
<head>
	<meta charset="utf-8" />
	<title>提示</title>
</head>
<body>
	<p>
	<% switch (Request.QueryString["type"]) {
		case "-1": Response.Write("对不起，该用户名已经被注册！"); break;
		case "1": Response.Write("恭喜，该用户名可以注册！"); break;
		case "2": Response.Write("请输入用户名！"); break;
	} %>
	</p>
	<a href="javascript:window.close();">关闭</a>
</body>
</html>
