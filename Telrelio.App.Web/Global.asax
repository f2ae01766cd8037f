<%@ Application Codebehind="Global.asax.cs" Inherits="Telrelio.App.Web.MvcApplication" Language="C#" %>
