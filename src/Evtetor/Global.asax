<%@ Application Codebehind="Global.asax.cs" Inherits="Evtetor.MvcApplication" Language="C#" %>
