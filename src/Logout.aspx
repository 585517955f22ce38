<%@ Page language="c#" Inherits="HouseSystem.Logout" %>
