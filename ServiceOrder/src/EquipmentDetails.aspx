<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EquipmentDetails.aspx.cs" Inherits="ServiceOrder.EquipmentDetails" EnableEventValidation="false" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register Src="~/UserControls/GridPagingControl.ascx" TagName="GridPagingControl" TagPrefix="uc" %>
<%@ Register Src="~/UserControls/ucDateTime.ascx" TagName="ucDateTime" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form runat="server" class="popup">
            <link id="Link1" runat="server" rel="stylesheet" type="text/css" href="~/Styles/DefaultStyle.css" />
            <link id="Link2" runat="server" rel="stylesheet" type="text/css" href="~/Styles/DefaultStyle.css" />
            <asp:ScriptManager ID="smEquipmentDetails" runat="server" EnablePageMethods="true" />
            <asp:HiddenField ID="hdncompany" runat="server" />
            <asp:HiddenField ID="hdnstatus" runat="server" />
            <asp:HiddenField ID="hdnadress" runat="server" />
            <asp:HiddenField ID="hdnHideEquipmentMap" runat="server" />
            <asp:HiddenField ID="hdnso" runat="server" />
            <asp:HiddenField ID="hdnsos" runat="server" />
            <asp:HiddenField ID="hdnAllowUnitsMulConfigurations" runat="server" />
            <asp:HiddenField ID="hdnCustomerCode" runat="server" />
            <asp:HiddenField ID="hdnCustomer" runat="server" />
            <asp:HiddenField ID="hdnIsUnitNoUpdated" runat="server" />
            <asp:HiddenField ID="hdnConfigurationCode" runat="server" />
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
            <ajaxToolkit:TabContainer ID="tabEquipmentDetails" runat="server">
            <ajaxToolkit:TabPanel ID="tpEquipment" runat="server" HeaderText="tpEquipment"><ContentTemplate>
            <asp:HiddenField ID="hdnlanguage" runat="server" />
            <br />
            <asp:Label ID="lblUnitHdr" runat="server" />
            <asp:Label ID="lblUnitVal" runat="server" />
            <br />
            <asp:Label ID="lblFleetStatusHdr" runat="server" />
            <asp:Label ID="lblFleetStatusVal" runat="server" />
            <br />
            <asp:Label ID="lblModelCodeHdr" runat="server" />
            <asp:Label ID="lblModelCodeVal" runat="server" />
            <br />
            <asp:Label ID="lblModelYearHdr" runat="server" />
            <asp:Label ID="lblModelYearVal" runat="server" />
            <br />
            <asp:Label ID="lblSerialHdr" runat="server" />
            <asp:Label ID="lblSerialVal" runat="server" />
            <br />
            <asp:Label ID="lblOwnerEquipmentOfficeHdr" runat="server" />
            <asp:Label ID="lblOwnerEquipmentOfficeVal" runat="server" />
            <br />
            <asp:Label ID="lblManufacturerHdr" runat="server" />
            <asp:Label ID="lblManufacturerVal" runat="server" />
            <br />
            <asp:Label ID="lblPhysicalStatusHdr" runat="server" />
            <asp:Label ID="lblPhysicalStatusVal" runat="server" />
            <br />
            <asp:Label ID="lblEquipmentTypeHdr" runat="server" />
            <asp:Label ID="lblEquipmentTypeVal" runat="server" />
            <br />
            <asp:Label ID="lblCurrentLocAddHdr" runat="server" />
            <asp:Label ID="lblCurrentLocAddVal" runat="server" />
            <br />
            <asp:Label ID="lblProductHdr" runat="server" />
            <asp:Label ID="lblProductVal" runat="server" />
            <br />
            <asp:Label ID="lblLastudateddateHdr" runat="server" />
            <asp:Label ID="lblLastudateddatevalue" runat="server" />
            <asp:Label ID="lblCustMachNo" runat="server" />
            <asp:Label ID="lblCustMachNoValue" runat="server" />
            <asp:Button ID="btnChangeUnitNo" runat="server" OnClientClick="window.location.href = 'ChangeUnitNo.aspx' + window.location.search; return false;" />
            <div id="MapView" runat="server"></div>
            <asp:Image ID="progressScreeen" runat="server" ImageUrl="~/Images/blank.png" />
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpMeterReading" runat="server" HeaderText="tpMeterReading"><ContentTemplate>
            </ContentTemplate></ajaxToolkit:TabPanel>
            </ajaxToolkit:TabContainer>
            <asp:UpdatePanel ID="upMeterReading" runat="server"><ContentTemplate>
            <div id="fldMtr1" runat="server"></div>
            <asp:Label ID="lblMeterType1Hdr1" runat="server" />
            <asp:Label ID="lblMeterSequenceHdr1" runat="server" />
            <asp:HiddenField ID="hdnMeterReading1" runat="server" />
            <asp:HiddenField ID="hdnMeterReading2" runat="server" />
            <asp:Label ID="lblMeterSequenceVal1" runat="server" />
            <asp:Label ID="lblCurrentMeterReadingHdr1" runat="server" />
            <asp:TextBox ID="txtCurrentMeterReading1" runat="server" />
            <asp:Label ID="lblmtrreplaced1" runat="server" />
            <asp:CheckBox ID="chkboxMtrReplace1" runat="server" />
            <asp:Label ID="lblLastReading1" runat="server" />
            <asp:TextBox ID="txtLastReading1" runat="server" />
            <asp:Label ID="lblTotalMeterReadingHdr1" runat="server" />
            <asp:Label ID="lblTotalMeterReadingVal1" runat="server" />
            <div id="fldMtr2" runat="server"></div>
            <asp:Label ID="lblMeterType1Hdr2" runat="server" />
            <asp:Label ID="lblMeterSequenceHdr2" runat="server" />
            <asp:Label ID="lblMeterSequenceVal2" runat="server" />
            <asp:Label ID="lblCurrentMeterReadingHdr2" runat="server" />
            <asp:TextBox ID="txtCurrentMeterReading2" runat="server" />
            <asp:Label ID="lblmtrreplaced2" runat="server" />
            <asp:CheckBox ID="chkboxMtrReplace2" runat="server" />
            <asp:Label ID="lblLastReading2" runat="server" />
            <asp:TextBox ID="txtLastReading2" runat="server" />
            <asp:Label ID="lblTotalMeterReadingHdr2" runat="server" />
            <asp:Label ID="lblTotalMeterReadingVal2" runat="server" />
            <asp:Button ID="btnSaveMeter" runat="server" OnClick="btnSaveMeter_Click" />
            <ajaxToolkit:TabPanel ID="tpWarranty" runat="server" HeaderText="tpWarranty"><ContentTemplate>
            <br />
            <asp:GridView ID="gvWarranty" runat="server" AutoGenerateColumns="false" CssClass="grid" OnRowDataBound="gvWarranty_RowDataBound" OnPageIndexChanging="gvWarranty_PageIndexChanging">
<SelectedRowStyle CssClass="selected" />
<Columns>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblWarHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("WarrantyCode") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblDescHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Description") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblWarrCertNoHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("WarrantyCertNo") %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="StartDate" />
<asp:BoundField DataField="EndDate" />
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblStartReadingHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("StartReading") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblEndReadingHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("EndReading") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblStatusHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Status") %></ItemTemplate></asp:TemplateField>
</Columns>
            </asp:GridView>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpServiceHistory" runat="server" HeaderText="tpServiceHistory"><ContentTemplate>
            </ContentTemplate></ajaxToolkit:TabPanel>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="upServiceHistory" runat="server"><ContentTemplate>
            <asp:Timer ID="timerServiceHistory" runat="server" Interval="100" OnTick="timerServiceHistory_Tick" />
            <asp:Label ID="lblSearch" runat="server" />
            <asp:TextBox ID="txtServiceOrderNum" runat="server" />
            <asp:Label ID="lblDate" runat="server" />
            <uc:ucDateTime ID="ucEquipmentOrderStartDate" runat="server" />
            <uc:ucDateTime ID="ucEquipmentSelectDate" runat="server" />
            <asp:Button ID="btnGo" runat="server" OnClick="btnGo_Click" />
            <asp:Button ID="btnClear" runat="server" OnClick="btnClear_Click" />
            <asp:Label ID="lblServiceOrder" runat="server" />
            <br />
            <asp:GridView ID="gvServiceHistory" runat="server" AutoGenerateColumns="false" CssClass="grid" OnPageIndexChanging="gvServiceHistory_PageIndexChanging" OnRowDataBound="gvServiceHistory_RowDataBound" OnSelectedIndexChanged="gvServiceHistory_SelectedIndexChanged" OnSorting="gvServiceHistory_Sorting" AllowSorting="true">
<SelectedRowStyle CssClass="selected" />
<Columns>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblServiceOrderSHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:HiddenField ID="hdnSO" runat="server" Value='<%# Eval("ServiceOrder") %>' /><%# Eval("ServiceOrder") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblServiceOrderSegHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:Label ID="lblServiceOrderSeg" runat="server" Text='<%# Eval("ServiceOrderSegment") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="CustomerName" />
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblServiceCenterHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("ServiceCenter") %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="OrderDate" SortExpression="OrderDate" />
<asp:BoundField DataField="SegmentType" />
<asp:BoundField DataField="ServiceType" />
<asp:BoundField DataField="JobDescription" />
<asp:BoundField DataField="Component" />
<asp:TemplateField Visible="false"><HeaderTemplate><asp:Label ID="lblTaxHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Tax") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField Visible="false"><HeaderTemplate><asp:Label ID="lblAmountHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Amount") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField Visible="false"><HeaderTemplate><asp:Label ID="lblTotalHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Total") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblStatusHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:Label ID="lblStatus" runat="server" Text='<%# Eval("Status") %>' /><asp:HiddenField ID="hdnSOstatus" runat="server" Value='<%# Eval("Status") %>' /><asp:Label ID="lblLegacyRec" runat="server" Visible="false" Text='<%# Eval("LegacyRecord") %>' /><asp:Label ID="lbllegacyTooltip" runat="server" Visible="false" Text="*" /></ItemTemplate></asp:TemplateField>
</Columns>
            </asp:GridView>
            <uc:GridPagingControl ID="ucPaging" runat="server" />
            <table><tr id="trSegmentHeader" runat="server"><td></td></tr></table>
            <asp:Label ID="lblServiceOrderSegment" runat="server" />
            <asp:Button ID="btnSegmentText" runat="server" />
            <table><tr id="trSegmentDetails" runat="server"><td></td></tr></table>
            <ajaxToolkit:TabContainer ID="tcSegmentDetails" runat="server">
            <ajaxToolkit:TabPanel ID="tpParts" runat="server" HeaderText="tpParts"><ContentTemplate>
            <br />
            <asp:GridView ID="gvSegmentParts" runat="server" AutoGenerateColumns="false" CssClass="grid" OnRowDataBound="gvSegmentParts_RowDataBound">
<SelectedRowStyle CssClass="selected" />
<Columns>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblPartCodeHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("PartCode") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblPartDescHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Description") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblWarehouseHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("SCWarehouse") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblDeliveryTypeHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("DeliveryType") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblDeliveredQuantityHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("DeliveredQuantity") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField Visible="false"><HeaderTemplate><asp:Label ID="lblSalesPriceHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("YourPrice") %></ItemTemplate></asp:TemplateField>
</Columns>
            </asp:GridView>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpLabor" runat="server" HeaderText="tpLabor"><ContentTemplate>
            <br />
            <asp:GridView ID="gvSegmentLabor" runat="server" AutoGenerateColumns="false" CssClass="grid" OnRowDataBound="gvSegmentLabor_RowDataBound">
<SelectedRowStyle CssClass="selected" />
<Columns>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblTaskCodeHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("TaskCode") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblDescHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Description") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblHourlyLaborTypeHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("HourlyLaborType") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblActualTimeHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("ActualTime") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField Visible="false"><HeaderTemplate><asp:Label ID="lblSalesRateHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("SalesRate") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblEmployeeHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Employee") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblWorkDateHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:Label ID="lblWorkDate" runat="server" Text='<%# Eval("WorkDate") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
            </asp:GridView>
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpOthers" runat="server" HeaderText="tpOthers"><ContentTemplate>
            <br />
            <asp:GridView ID="gvSegmentOther" runat="server" AutoGenerateColumns="false" CssClass="grid" OnRowDataBound="gvSegmentOther_RowDataBound">
<SelectedRowStyle CssClass="selected" />
<Columns>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblCostComponentHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("CostComponent") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblDescHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Description") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblActualQuantityHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("ActualQuantity") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField Visible="false"><HeaderTemplate><asp:Label ID="lblSalesPriceHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("SalesPrice") %></ItemTemplate></asp:TemplateField>
</Columns>
            </asp:GridView>
            </ContentTemplate></ajaxToolkit:TabPanel>
            </ajaxToolkit:TabContainer>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressImportEmployee" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
</body>
</html>
