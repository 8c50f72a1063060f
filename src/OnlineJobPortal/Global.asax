<%@ Application Codebehind="Global.asax.cs" Inherits="OnlineJobPortal.MvcApplication" Language="C#" %>
