<%@ Application Inherits="SMS.MvcApplication" Language="C#" %>
