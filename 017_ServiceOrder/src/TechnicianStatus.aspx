<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TechnicianStatus.aspx.cs" Inherits="ServiceOrder.TechnicianStatus" MasterPageFile="~/Site.Master" %>
<%@ Register Src="~/UserControls/GridPagingControl.ascx" TagName="GridPagingControl" TagPrefix="uc" %>
<asp:Content ID="TechnicianStatusContent" ContentPlaceHolderID="MainContent" runat="server">
            <asp:UpdatePanel ID="TechStatusUpdate" runat="server"><ContentTemplate>
            <asp:HiddenField ID="hdnViewAllSC" runat="server" />
            <asp:HiddenField ID="hdnEmployee" runat="server" />
            <asp:HiddenField ID="hdnEmpId" runat="server" />
            <asp:HiddenField ID="hdnViewForeman" runat="server" />
            <asp:HiddenField ID="hdnMstLocalTimeVal" runat="server" />
            <asp:HiddenField ID="hdnClockOutConfirm" runat="server" />
            <asp:HiddenField ID="hdnClockOutConfirmMsg" runat="server" />
            <asp:HiddenField ID="hdnClockOutAlert" runat="server" />
            <asp:Label ID="lblCompany" runat="server" />
            <asp:DropDownList ID="lstCompany" runat="server" OnSelectedIndexChanged="lstCompany_SelectedIndexChanged" AutoPostBack="true" />
            <asp:Label ID="lblServiceCenter" runat="server" />
            <div id="divFilter" runat="server"></div>
            <asp:Label ID="lblSelectSC" runat="server" />
            <div id="filterbyservicecenterid" runat="server"></div>
            <asp:Label ID="lblEmployee" runat="server" />
            <input type="text" id="txtEmployee" runat="server" />
            <asp:Label ID="lblForeman" runat="server" />
            <div id="divForemanFilter" runat="server"></div>
            <asp:Label ID="lblSelectForeman" runat="server" />
            <div id="filterbyForemanid" runat="server"></div>
            <asp:Label ID="lblServiceOrder" runat="server" />
            <asp:TextBox ID="txtServiceOrder" runat="server" />
            <asp:Label ID="lblStatus" runat="server" />
            <asp:DropDownList ID="ddlStatus" runat="server" />
            <asp:Button ID="BtnSubmit" runat="server" OnClick="BtnSubmit_Click" />
            <asp:Button ID="BtnReset" runat="server" OnClick="BtnReset_Click" />
            <br />
            <asp:GridView ID="TechStatusGrid" runat="server" AutoGenerateColumns="false" CssClass="grid" OnRowDataBound="TechStatusGrid_RowDataBound" OnPageIndexChanging="TechStatusGrid_PageIndexChanging" OnSorting="TechStatusGrid_Sorting">
            <Columns>
            </Columns>
            </asp:GridView>
            <uc:GridPagingControl ID="ucPaging" runat="server" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressTechnicianStatus" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
</asp:Content>
