<%@ Page language="c#" Inherits="HouseSystem.Index" %>
<%@ Register TagPrefix="uc" TagName="Search_Index1" Src="Controls/Search_Index1.ascx" %>
<%@ Register TagPrefix="uc" TagName="Search_Index2" Src="Controls/Search_Index2.ascx" %>
<%@ Register TagPrefix="uc" TagName="Foot" Src="Controls/Controlsfoot.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<meta charset="utf-8" />
	<title><%= WebName %></title>
	<script type="text/javascript">
	function CheckInput()
	{
		if (document.getElementById("txtUserName").value == "" || document.getElementById("txtPassword").value == "")
		{
			alert("请输入用户名和密码！");
			return false;
		}
		return true;
	}
	</script>
</head>
<body>
<form id="Form1" method="post" runat="server">
	<h1><%= WebName %></h1>
	<p>
		<a href="HouseList.aspx?type=1">出租</a> | <a href="HouseList.aspx?type=2">出售</a> |
		<a href="NeedList.aspx?type=1">求租</a> | <a href="NeedList.aspx?type=2">求购</a> |
		<a href="Register.aspx">注册</a> | <a href="Login.aspx">登录</a>
	</p>

	<asp:Panel id="panLogin" runat="server">
		用户名：<asp:TextBox id="txtUserName" runat="server" />
		密码：<asp:TextBox id="txtPassword" TextMode="Password" runat="server" />
		<input type="image" id="imgLogin" runat="server" alt="登录" />
	</asp:Panel>
	<asp:Panel id="panUserInfo" Visible="false" runat="server">
		<asp:Label id="lblUserInfo" runat="server" />
	</asp:Panel>

	<h3>房屋搜索</h3>
	<uc:Search_Index1 id="Search_Index1" runat="server" />
	<h3>求租求购搜索</h3>
	<uc:Search_Index2 id="Search_Index2" runat="server" />

	<h3>最新出租</h3>
	<asp:Repeater id="Repeater1" runat="server">
		<ItemTemplate>
			<div><a href='<%# GetHouseDetailUrl(Convert.ToInt32(Eval("ID"))) %>'><%# Server.HtmlEncode(GetSubString(Eval("Addr").ToString(), 20)) %></a> <%# GetPrice(Convert.ToInt32(Eval("Price")), Convert.ToInt32(Eval("Type"))) %></div>
		</ItemTemplate>
	</asp:Repeater>
	<h3>最新出售</h3>
	<asp:Repeater id="Repeater2" runat="server">
		<ItemTemplate>
			<div><a href='<%# GetHouseDetailUrl(Convert.ToInt32(Eval("ID"))) %>'><%# Server.HtmlEncode(GetSubString(Eval("Addr").ToString(), 20)) %></a> <%# GetPrice(Convert.ToInt32(Eval("Price")), Convert.ToInt32(Eval("Type"))) %></div>
		</ItemTemplate>
	</asp:Repeater>
	<h3>最新求租</h3>
	<asp:Repeater id="Repeater3" runat="server">
		<ItemTemplate>
			<div><a href='<%# GetNeedDetailUrl(Convert.ToInt32(Eval("ID"))) %>'><%# Server.HtmlEncode(GetSubString(Eval("Addr").ToString(), 20)) %></a> <%# GetPrice(Convert.ToInt32(Eval("Price")), Convert.ToInt32(Eval("Type"))) %></div>
		</ItemTemplate>
	</asp:Repeater>
	<h3>最新求购</h3>
	<asp:Repeater id="Repeater4" runat="server">
		<ItemTemplate>
			<div><a href='<%# GetNeedDetailUrl(Convert.ToInt32(Eval("ID"))) %>'><%# Server.HtmlEncode(GetSubString(Eval("Addr").ToString(), 20)) %></a> <%# GetPrice(Convert.ToInt32(Eval("Price")), Convert.ToInt32(Eval("Type"))) %></div>
		</ItemTemplate>
	</asp:Repeater>

	<uc:Foot id="Foot1" runat="server" />
</form>
</body>
</html>
