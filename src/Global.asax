<%@ Application Inherits="HouseSystem.Global" %>
