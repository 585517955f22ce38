<%@ Control language="c#" Inherits="HouseSystem.Controls.Foot" %>
<hr />
<div align="center">
	<a href="<%= appPath %>/Index.aspx">首页</a> |
	<a href="<%= WebUrl %>"><%= WebName %></a> 版权所有
</div>
