<%@ Control language="c#" Inherits="HouseSystem.Controls.Search1" %>
<div>
	<input type="radio" name="radType" value="1" checked="checked" />出租
	<input type="radio" name="radType" value="2" />出售
	区域：<asp:DropDownList id="dropArea" runat="server" />
	类型：<asp:DropDownList id="dropHouseType" runat="server" />
	来源：<asp:DropDownList id="dropAgency" runat="server">
		<asp:ListItem Value="0">不限...</asp:ListItem>
		<asp:ListItem Value="1">中介</asp:ListItem>
		<asp:ListItem Value="2">个人</asp:ListItem>
	</asp:DropDownList>
	面积：<asp:DropDownList id="dropSquare" runat="server">
		<asp:ListItem Value="0">不限...</asp:ListItem>
		<asp:ListItem Value="0,50">50平米以下</asp:ListItem>
		<asp:ListItem Value="50,100">50-100平米</asp:ListItem>
		<asp:ListItem Value="100,M">100平米以上</asp:ListItem>
	</asp:DropDownList>
	租金：<asp:DropDownList id="dropPrice1" runat="server">
		<asp:ListItem Value="0">不限...</asp:ListItem>
		<asp:ListItem Value="0,1000">1000元以下</asp:ListItem>
		<asp:ListItem Value="1000,3000">1000-3000元</asp:ListItem>
		<asp:ListItem Value="3000,M">3000元以上</asp:ListItem>
	</asp:DropDownList>
	售价：<asp:DropDownList id="dropPrice2" runat="server">
		<asp:ListItem Value="0">不限...</asp:ListItem>
		<asp:ListItem Value="0,50">50万元以下</asp:ListItem>
		<asp:ListItem Value="50,100">50-100万元</asp:ListItem>
		<asp:ListItem Value="100,M">100万元以上</asp:ListItem>
	</asp:DropDownList>
	时间：<asp:DropDownList id="dropTime" runat="server">
		<asp:ListItem Value="0">不限...</asp:ListItem>
		<asp:ListItem Value="3">3天内</asp:ListItem>
		<asp:ListItem Value="7">7天内</asp:ListItem>
		<asp:ListItem Value="30">30天内</asp:ListItem>
	</asp:DropDownList>
	关键字：<asp:TextBox id="txtKeyword" runat="server" />
	<asp:ImageButton id="imgSearch" AlternateText="搜索" runat="server" />
</div>
