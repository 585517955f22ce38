<%@ Page language="c#" Inherits="HouseSystem.UserCenter.DelMyNeedInfo" %>
