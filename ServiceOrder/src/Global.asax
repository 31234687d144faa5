<%@ Application Codebehind="Global.asax.cs" Inherits="ServiceOrder.Global" Language="C#" %>
