<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddSegment.aspx.cs" Inherits="ServiceOrder.AddSegment" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
            <asp:HiddenField ID="hdnCompany" runat="server" />
            <asp:HiddenField ID="hdnStatus" runat="server" />
            <asp:HiddenField ID="hdnAddress" runat="server" />
            <asp:HiddenField ID="hdnCustomerCode" runat="server" />
            <asp:HiddenField ID="hdnServiceOrderNo" runat="server" />
            <asp:HiddenField ID="hdnAction" runat="server" />
            <asp:HiddenField ID="hdnModelCodeValue" runat="server" />
            <asp:HiddenField ID="hdnManufacturerCodeValue" runat="server" />
            <asp:HiddenField ID="hdnUnitValue" runat="server" />
            <asp:HiddenField ID="hdnCustomerName" runat="server" />
            <asp:HiddenField ID="hdnCustomerAddress" runat="server" />
            <asp:HiddenField ID="hdnCustomerCity" runat="server" />
            <asp:HiddenField ID="hdnCustomerZipCode" runat="server" />
            <asp:HiddenField ID="hdnCustomerState" runat="server" />
            <asp:HiddenField ID="hdnSerialNo" runat="server" />
            <asp:HiddenField ID="hdnEquipType" runat="server" />
            <asp:HiddenField ID="hdnProductCategoryValue" runat="server" />
            <asp:HiddenField ID="hdnPhysicalStatusValue" runat="server" />
            <asp:HiddenField ID="hdnOwnershipStatusValue" runat="server" />
            <asp:HiddenField ID="hdnCustomerDetails" runat="server" />
            <asp:HiddenField ID="hdnToggleAtEuip" runat="server" />
            <asp:HiddenField ID="hdnToggleAtJobrp" runat="server" />
            <asp:HiddenField ID="hdnToggleAtWrkSite" runat="server" />
            <asp:HiddenField ID="hdnJobCode" runat="server" />
            <asp:HiddenField ID="hdnEquipmentOwnerCustomerCode" runat="server" />
            <asp:HiddenField ID="hdnEquipmentOwnerCustomerName" runat="server" />
            <asp:HiddenField ID="hdnRentalCustomerCode" runat="server" />
            <asp:HiddenField ID="hdnRentalCustomerName" runat="server" />
            <asp:ScriptManager ID="smAddSegment" runat="server" EnablePageMethods="true" />
            <asp:UpdatePanel ID="upAddSegment" runat="server"><ContentTemplate>
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:ImageButton ID="imgBtnClose" runat="server" ImageUrl="~/Images/close.png" OnClientClick="return imgcloseWindow();" />
            <ajaxToolkit:TabContainer ID="tcAddSegment" runat="server">
            <ajaxToolkit:TabPanel ID="tpSegmentDetails" runat="server" HeaderText="tpSegmentDetails"><ContentTemplate>
            <br />
            <asp:Panel ID="pnlSegDetails" runat="server"></asp:Panel>
            <div id="fsEquipment" runat="server"></div>
            <asp:Label ID="lgdEquipment" runat="server" />
            <asp:Label ID="lblEquipment" runat="server" />
            <input type="text" id="txtEquipment" runat="server" />
            <asp:ImageButton ID="imgSearchEquipment" runat="server" ImageUrl="~/Images/blank.png" />
            <asp:HiddenField ID="hdnModelDescription" runat="server" />
            <asp:Label ID="srcByModel" runat="server" />
            <asp:Button ID="btnAddEquipment" runat="server" OnClick="btnAddEquipment_Click" OnClientClick="window.location.href = 'AddEquipment.aspx?company=' + encodeURIComponent(field('hdnCompany').value) + '&amp;custCode=' + encodeURIComponent(field('hdnCustomerCode').value); return false;" />
            <asp:Label ID="lblUnit" runat="server" />
            <asp:Label ID="lblUnitValue" runat="server" />
            <asp:Label ID="lblModelCode" runat="server" />
            <asp:Label ID="lblModelCodeValue" runat="server" />
            <asp:Label ID="lblSerialNo" runat="server" />
            <asp:Label ID="lblSerialNoValue" runat="server" />
            <asp:Label ID="lblManufacturer" runat="server" />
            <asp:Label ID="lblManufacturerValue" runat="server" />
            <asp:Label ID="lblEquipmentType" runat="server" />
            <asp:Label ID="lblEquipmentTypeValue" runat="server" />
            <asp:Label ID="lblProductCategory" runat="server" />
            <asp:Label ID="lblProductCategoryValue" runat="server" />
            <asp:Label ID="lblPhysicalStatus" runat="server" />
            <asp:Label ID="lblPhysicalStatusValue" runat="server" />
            <asp:Label ID="lblOwnershipStatus" runat="server" />
            <asp:Label ID="lblOwnershipStatusValue" runat="server" />
            <div id="fldCustomer" runat="server"></div>
            <asp:Label ID="lgdCustomer" runat="server" />
            <br />
            <asp:Panel ID="pnlCustomerDetails" runat="server"></asp:Panel>
            <asp:Label ID="lblCustomer" runat="server" />
            <asp:TextBox ID="txtCustomer" runat="server" />
            <asp:ImageButton ID="imgSearchCustomer" runat="server" ImageUrl="~/Images/blank.png" />
            <asp:RadioButtonList ID="rbCustType" runat="server" />
            <asp:Button ID="btnAddCustomer" runat="server" Text="Add customer" OnClientClick="window.location.href = 'AddCustomer.aspx'; return false;" />
            <asp:Label ID="lblCust" runat="server" />
            <br />
            <asp:Label ID="lblCustomerDetails" runat="server" />
            <div id="fldWorkDetails" runat="server"></div>
            <asp:Label ID="lgdWorkDetails" runat="server" />
            <asp:Label ID="lblJobCode" runat="server" />
            <asp:HiddenField ID="hdnJobCodeUniqueID" runat="server" />
            <asp:TextBox ID="txtJobCode" runat="server" />
            <asp:ImageButton ID="imgJobCode" runat="server" ImageUrl="~/Images/blank.png" />
            <asp:Label ID="lblJobCodeValue" runat="server" />
            <br />
            <asp:Panel ID="pnlJobGroup" runat="server"></asp:Panel>
            <asp:Label ID="lblJobGroup" runat="server" />
            <asp:TextBox ID="txtJobGroup" runat="server" />
            <asp:HiddenField ID="hdnJobGroup" runat="server" />
            <asp:ImageButton ID="imgJobGroup" runat="server" ImageUrl="~/Images/blank.png" />
            <asp:Label ID="lblJobGroupValue" runat="server" />
            <asp:Label ID="lblByModel" runat="server" />
            <asp:Label ID="lblServiceType" runat="server" />
            <asp:TextBox ID="txtServiceType" runat="server" />
            <asp:HiddenField ID="hdnServiceType" runat="server" />
            <asp:Label ID="lblServiceTypeDesc" runat="server" />
            <asp:HiddenField ID="hdnServiceTypeDesc" runat="server" />
            <asp:ImageButton ID="imgSearchType" runat="server" ImageUrl="~/Images/blank.png" />
            <asp:Label ID="lblServiceTypeValue" runat="server" />
            <asp:Label ID="lblWorkLocation" runat="server" />
            <asp:TextBox ID="txtAddress" runat="server" />
            <asp:Button ID="btnAddAddress" runat="server" />
            <asp:Label ID="lblWorkAddress" runat="server" />
            <asp:Label ID="lblWorksiteAddress" runat="server" />
            <asp:HiddenField ID="hdnWorksiteAddress" runat="server" />
            <asp:HiddenField ID="hdnAddressCode" runat="server" />
            </ContentTemplate></ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="tpOtherDetails" runat="server" HeaderText="tpOtherDetails"><ContentTemplate>
            </ContentTemplate></ajaxToolkit:TabPanel>
            </ajaxToolkit:TabContainer>
            <asp:Button ID="btnCreateSegment" runat="server" Visible="false" OnClick="btnCreateSegment_Click" />
            <asp:Button ID="btnCreateOrder" runat="server" Visible="false" OnClick="btnCreateOrder_Click" />
            <asp:Button ID="btnCancel" runat="server" OnClientClick="return imgcloseWindow();" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="upgrAddSegment" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    <script type="text/javascript">
        // The form's look-ups (page methods, as the text is typed): each choice fills the hidden
        // fields that the create buttons send.
        function field(id) { return document.getElementById(id); }
        function company() { return field('hdnCompany').value; }
        function show(id, text) { if (field(id)) field(id).textContent = text || ''; }
        // The page's code calls it when the equipment is known by its model alone (true) or not at
        // all: the model's search text is the model then.
        function setRestEquipmentData(byModel) { field('txtEquipment').value = byModel ? field('hdnModelCodeValue').value : ''; }
        suggest('txtCustomer', function (text, done) { PageMethods.GetCustomerDetails(company(), text, done, pageFailure); },
            function (c) { return c.CustomerID + ' - ' + c.CustomerName; }, function (c) {
                if (!c) return;
                field('txtCustomer').value = field('hdnCustomerCode').value = field('hdnEquipmentOwnerCustomerCode').value = c.CustomerID;
                show('lblCustomerDetails', c.CustomerName + ' (' + c.CustomerID + ')');
            });
        suggest('txtEquipment', function (text, done) { PageMethods.GetCustomerEquipmentDetails(company(), text, field('hdnCustomerCode').value, done, pageFailure); },
            function (u) { return u.UnitNumber + ' - ' + u.ModelCode + ' ' + u.SerialNo; }, function (u) {
                if (!u) return;
                field('txtEquipment').value = field('hdnUnitValue').value = u.UnitNumber;
                field('hdnModelCodeValue').value = u.ModelCode; field('hdnManufacturerCodeValue').value = u.Manufacturer; field('hdnSerialNo').value = u.SerialNo;
                show('lblUnitValue', u.UnitNumber); show('lblModelCodeValue', u.ModelCode); show('lblSerialNoValue', u.SerialNo); show('lblManufacturerValue', u.Manufacturer);
                show('lblEquipmentTypeValue', u.EquipmentType); show('lblProductCategoryValue', u.ProductCategory); show('lblPhysicalStatusValue', u.PhysicalStatus);
            });
        suggest('txtJobCode', function (text, done) { PageMethods.GetJobCodes(company(), text, done, pageFailure); },
            function (j) { return j.JobCode + ' - ' + j.Description; }, function (j) {
                if (!j) return;
                field('txtJobCode').value = field('hdnJobCode').value = j.JobCode;
                field('hdnJobCodeUniqueID').value = j.JobCodeUniqueID;
                show('lblJobCodeValue', j.Description);
                if (j.ServiceType) { field('txtServiceType').value = field('hdnServiceType').value = j.ServiceType; show('lblServiceTypeDesc', j.ServiceTypeDescription); }
            });
        suggest('txtServiceType', function (text, done) { PageMethods.GetServiceType(company(), text, done, pageFailure); },
            function (t) { return t.ServiceType + ' - ' + t.Description; }, function (t) {
                if (!t) return;
                field('txtServiceType').value = field('hdnServiceType').value = t.ServiceType;
                show('lblServiceTypeDesc', t.Description);
            });
        suggest('txtAddress', function (text, done) { PageMethods.GetAllAddresses(company(), text, field('hdnCustomerCode').value, done, pageFailure); },
            function (a) { return a.AddressCode + ' - ' + a.AddressLine + ', ' + a.City; }, function (a) {
                if (!a) return;
                field('txtAddress').value = field('hdnAddressCode').value = a.AddressCode;
                show('lblWorksiteAddress', a.AddressLine + ', ' + a.City + ' (' + a.AddressCode + ')');
            });
    </script>
    </form>
</body>
</html>
