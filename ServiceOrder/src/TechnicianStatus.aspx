<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TechnicianStatus.aspx.cs" Inherits="ServiceOrder.TechnicianStatus" EnableEventValidation="false" MasterPageFile="~/Site.Master" %>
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
            <asp:DropDownList ID="ddlStatus" runat="server"><asp:ListItem Value="">All</asp:ListItem><asp:ListItem Value="Not Clocked In">Not clocked in</asp:ListItem></asp:DropDownList>
            <asp:Button ID="BtnSubmit" runat="server" OnClick="BtnSubmit_Click" />
            <asp:Button ID="BtnReset" runat="server" OnClick="BtnReset_Click" />
            <br />
            <asp:GridView ID="TechStatusGrid" runat="server" AutoGenerateColumns="false" CssClass="grid" OnRowDataBound="TechStatusGrid_RowDataBound" OnPageIndexChanging="TechStatusGrid_PageIndexChanging" OnSorting="TechStatusGrid_Sorting" AllowSorting="true" PageSize="10">
<SelectedRowStyle CssClass="selected" />
<Columns>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblClockOutHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:Button ID="btnClockOut" runat="server" OnClick="btnClockOut_Click" CommandArgument='<%# Eval("ServiceCenter") + "|" + Eval("EmployeeNo") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField SortExpression="EmployeeNo"><HeaderTemplate><asp:Label ID="lblEmployeeNoHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("EmployeeNo") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField SortExpression="EmployeeName"><HeaderTemplate><asp:Label ID="lblEmployeeNameHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("EmployeeName") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField SortExpression="ServiceCenter"><HeaderTemplate><asp:Label ID="lblSCHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("ServiceCenter") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField SortExpression="ClockIn"><HeaderTemplate><asp:Label ID="lblClockInTimeHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:Label ID="lblClockInTime" runat="server" Text='<%# Eval("ClockInString") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField SortExpression="SONumber"><HeaderTemplate><asp:Label ID="lblSONumberHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("SONumber") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField SortExpression="SOSNumber"><HeaderTemplate><asp:Label ID="lblSOSNumberHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("SOSNumber") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField SortExpression="TaskCode"><HeaderTemplate><asp:Label ID="lblTaskCodeHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("TaskCode") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField SortExpression="TaskDecription"><HeaderTemplate><asp:Label ID="lblTaskDecriptionHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("TaskDecription") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField SortExpression="TaskStart"><HeaderTemplate><asp:Label ID="lblTaskStartHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:Label ID="lblTaskStart" runat="server" Text='<%# Eval("TaskStartString") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField SortExpression="Status"><HeaderTemplate><asp:Label ID="lblStatusHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Status") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField SortExpression="Foreman"><HeaderTemplate><asp:Label ID="lblForemanHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("ForemanName") %></ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate><asp:Label ID="lblNoData" runat="server" /></EmptyDataTemplate>
            </asp:GridView>
            <uc:GridPagingControl ID="ucPaging" runat="server" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressTechnicianStatus" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
</asp:Content>
