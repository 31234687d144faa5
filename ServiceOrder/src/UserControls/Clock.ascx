<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Clock.ascx.cs" Inherits="ServiceOrder.UserControls.Clock" %>
<asp:Label ID="lblCurrentTime" runat="server" CssClass="clock" />
<asp:HiddenField ID="timezone" runat="server" />
<script type="text/javascript">startClock('<%= lblCurrentTime.ClientID %>');</script>
