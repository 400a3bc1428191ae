<%@ Application Inherits="Sitecore.Web.Application" %>
