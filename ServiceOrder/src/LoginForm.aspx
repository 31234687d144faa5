<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LoginForm.aspx.cs" Inherits="ServiceOrder.LoginForm" ValidateRequest="false" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<!DOCTYPE html>
<html>
<head id="htmltemplate" runat="server">
    <title></title>
    <link id="Link1" runat="server" rel="stylesheet" type="text/css" href="~/Styles/DefaultStyle.css" />
    <link id="Link2" runat="server" rel="stylesheet" type="text/css" href="~/Styles/LoginStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body id="newTemplate" runat="server">
    <form runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <div id="divHeader" runat="server" class="loginHeader">
            <asp:Image ID="imgCompanylogo" runat="server" ImageUrl="~/Images/logo.png" AlternateText="pribeVik" />
            <asp:Label ID="lblVersion" runat="server" CssClass="version" />
        </div>
        <asp:Panel ID="pnlHeader" runat="server" CssClass="serviceCenter">
            <asp:ImageButton ID="imgServiceCenter" runat="server" ImageUrl="~/Images/servicecenter.png" OnClientClick="return ChangeCompanyOrServiceCenter();" />
            <asp:Label ID="lblServiceCenter" runat="server" />
        </asp:Panel>

        <div id="divNonAAD" runat="server">
            <asp:UpdatePanel ID="upADUser" runat="server">
                <ContentTemplate>
                    <asp:Panel ID="pnlSearch" runat="server" CssClass="search" DefaultButton="btnSearch">
                        <asp:Label ID="lblUser" runat="server" AssociatedControlID="txtUser" />
                        <asp:TextBox ID="txtUser" runat="server" />
                        <asp:Button ID="btnSearch" runat="server" OnClick="btnSearch_Click" />
                        <asp:Button ID="btnClear" runat="server" OnClick="btnClear_Click" />
                    </asp:Panel>
                    <table id="tblImagelist" runat="server">
                        <tr>
                            <td>
                                <asp:Label ID="lblMappedTech" runat="server" CssClass="error" Visible="false" />
                                <asp:DataList ID="dlEmployee" runat="server" RepeatColumns="5" RepeatDirection="Horizontal" OnItemCommand="dlEmployee_ItemCommand">
                                    <ItemTemplate>
                                        <asp:LinkButton ID="lnkEmployee" runat="server" CommandName="click" CssClass="tile">
                                            <asp:Image ID="imgEmployee" runat="server" ImageUrl="~/Images/user.png" AlternateText="" />
                                            <asp:Label ID="lblEmpName" runat="server" Text='<%# Eval("EmployeeName") %>' /><br />
                                            <asp:Label ID="lblEmpNo" runat="server" Text='<%# Eval("EmployeeNo") %>' />
                                        </asp:LinkButton>
                                        <asp:HiddenField ID="hdnEmpNo" runat="server" Value='<%# Eval("EmployeeNo") %>' />
                                        <asp:HiddenField ID="hdnADUser" runat="server" Value='<%# Eval("ADUser") %>' />
                                    </ItemTemplate>
                                </asp:DataList>
                            </td>
                        </tr>
                    </table>
                    <asp:HiddenField ID="hdnEmployeeNo" runat="server" />

                    <asp:Button ID="dummyButton" runat="server" Style="display: none" OnClientClick="return false;" />
                    <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="dummyButton" PopupControlID="popUpPanel" />
                    <asp:Panel ID="popUpPanel" runat="server" CssClass="modalPanel" DefaultButton="imgLogin">
                        <div class="popupHeader">
                            <asp:Label ID="lblWelcome" runat="server" />
                            <asp:ImageButton ID="imgClose" runat="server" ImageUrl="~/Images/close.png" AlternateText="X" OnClientClick="return hidePopup('popUpPanel');" />
                        </div>
                        <p><asp:Label ID="lblName" runat="server" /></p>
                        <p>
                            <asp:Label ID="lblPassword" runat="server" AssociatedControlID="txtPassword" />
                            <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
                            <asp:ImageButton ID="imgLogin" runat="server" ImageUrl="~/Images/login.png" AlternateText="Login" OnClick="imgLogin_Click" />
                        </p>
                        <asp:Label ID="lblErrorMsg" runat="server" CssClass="error" />
                    </asp:Panel>
                </ContentTemplate>
            </asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressADUser" runat="server" AssociatedUpdatePanelID="upADUser">
                <ProgressTemplate>...</ProgressTemplate>
            </asp:UpdateProgress>
        </div>
        <iframe id="divCommonMod" runat="server" class="dialogFrame" style="display: none" src="about:blank"></iframe>
        <div id="divFaderMod" runat="server" class="dialogFader" style="display: none"></div>

        <div id="divAAD" runat="server" class="aadBox">
            <p><asp:Label ID="lblAppVersion" runat="server" /></p>
            <p><asp:Button ID="btnAzureLogin" runat="server" Text="Sign in with Azure AD" OnClick="btnAzureLogin_Click" /></p>
            <p><asp:Label ID="lblErrorMessage" runat="server" CssClass="error" /></p>
            <p><asp:Label ID="lblShowAdminLogin" runat="server" Text="Administrator login" onclick="var d=document.getElementById('divAdminLogin');d.style.display=d.style.display=='none'?'block':'none';" /></p>
            <div id="divAdminLogin" style="display: none">
                <p><asp:Label ID="lblEmployeeCode" runat="server" Text="Employee code" AssociatedControlID="txtEmployeeCode" /><br /><asp:TextBox ID="txtEmployeeCode" runat="server" /></p>
                <p><asp:Label ID="lblUserPassword" runat="server" Text="Password" AssociatedControlID="txtUserPassword" /><br /><asp:TextBox ID="txtUserPassword" runat="server" TextMode="Password" /></p>
                <p><asp:Label ID="lblCompany" runat="server" Text="Company" AssociatedControlID="txtCompany" /><br /><asp:TextBox ID="txtCompany" runat="server" /></p>
                <p><asp:Label ID="lblServiceCenterCode" runat="server" Text="Service centre" AssociatedControlID="txtServiceCenterCode" /><br /><asp:TextBox ID="txtServiceCenterCode" runat="server" /></p>
                <p><asp:Button ID="btnAdminLogin" runat="server" Text="Login" OnClick="btnAdminLogin_Click" /></p>
            </div>
        </div>
    </form>
</body>
</html>
