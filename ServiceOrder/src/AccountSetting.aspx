<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AccountSetting.aspx.cs" Inherits="ServiceOrder.AccountSetting" MasterPageFile="~/Site.Master" %>
<asp:Content ID="AccountSettingContent" ContentPlaceHolderID="MainContent" runat="server">
            <asp:UpdatePanel ID="accountsettingupdatepnl" runat="server"><ContentTemplate>
            <br />
            <asp:Label ID="lblChangePasswordHdr" runat="server" />
            <br />
            <asp:Label ID="lblEmployeeNameHdr" runat="server" />
            <asp:Label ID="lblEmpNameV" runat="server" />
            <br />
            <asp:Label ID="lblOldPasswordHdr" runat="server" />
            <asp:TextBox ID="txtOldPwd" runat="server" TextMode="Password" />
            <br />
            <asp:Label ID="lblNewPasswordHdr" runat="server" />
            <asp:TextBox ID="txtNewPwd" runat="server" TextMode="Password" />
            <asp:Label ID="lblReEnterPassword" runat="server" />
            <asp:TextBox ID="txtRNewPwd" runat="server" TextMode="Password" />
            <asp:Button ID="btnChangePwd" runat="server" OnClick="btnChangePwd_Click" />
            <br />
            <asp:Label ID="lblThemesHdr" runat="server" />
            <asp:Label ID="lblChangeTheme" runat="server" />
            <asp:ListBox ID="lstboxSelectTheme" runat="server" DataTextField="Key" DataValueField="Key" />
            <asp:Button ID="btnChangeTheme" runat="server" Text="Save" OnClick="btnChangeTheme_Click" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressAccountSetting" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
</asp:Content>
