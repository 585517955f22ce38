<%@ Control language="c#" Inherits="HouseSystem.Controls.GetHouseListByArea" %>
<h3><%= typeName %></h3>
<asp:DataList id="DataList1" RepeatColumns="4" runat="server">
	<ItemTemplate><%# Eval("Area_Name") %></ItemTemplate>
</asp:DataList>
