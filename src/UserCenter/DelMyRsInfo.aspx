<%@ Page language="c#" Inherits="HouseSystem.UserCenter.DelMyRsInfo" %>
