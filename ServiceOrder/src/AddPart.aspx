<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddPart.aspx.cs" Inherits="ServiceOrder.AddPart" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
            <asp:HiddenField ID="hdnPartCode" runat="server" />
            <asp:HiddenField ID="hdnPartDesc" runat="server" />
            <asp:HiddenField ID="hdnWarehouse" runat="server" />
            <asp:HiddenField ID="hdnPrice" runat="server" />
            <asp:HiddenField ID="hdnIndex" runat="server" />
            <asp:HiddenField ID="hdnSearchSeparate" runat="server" />
            <asp:HiddenField ID="hdnIsDescType" runat="server" />
            <asp:HiddenField ID="hdnIsSelected" runat="server" Value="false" />
            <asp:HiddenField ID="hdnErrorHeader" runat="server" />
            <asp:HiddenField ID="HdnErrorMsg" runat="server" />
            <asp:ScriptManager ID="ScriptManagerMain" runat="server" EnablePageMethods="true" />
            <asp:UpdatePanel ID="upAddPart" runat="server"><ContentTemplate>
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:Image ID="imgClose" runat="server" ImageUrl="~/Images/close.png" onclick="return imgcloseWindow();" />
            <br />
            <asp:Label ID="lblServiceOrderDetails" runat="server" />
            <br />
            <asp:Label ID="lblSOSegmentHeader" runat="server" />
            <asp:Label ID="lblSOSegment" runat="server" />
            <br />
            <asp:Label ID="lblCustomerNameHeader" runat="server" />
            <asp:Label ID="lblCustomerName" runat="server" />
            <asp:HiddenField ID="hdnQueryString" runat="server" />
            <asp:HiddenField ID="hdnBusinessPartner" runat="server" />
            <asp:HiddenField ID="hdnBusinessPartnerCurr" runat="server" />
            <asp:Label ID="lblPartCode" runat="server" />
            <asp:TextBox ID="txtPartCode" runat="server" />
            <asp:Label ID="lblReplacement" runat="server" /> <span id="replacementParts"></span>
            <asp:Button ID="btnClear" runat="server" OnClientClick="return clearPart();" />
            <asp:Label ID="lblDescription" runat="server" />
            <asp:TextBox ID="txtDescription" runat="server" />
            <asp:Label ID="lblQuantity" runat="server" />
            <asp:TextBox ID="txtQuantity" runat="server" />
            <asp:Label ID="lblSalesPrice" runat="server" />
            <asp:TextBox ID="txtSalesPrice" runat="server" />
            <asp:Label ID="lblWarehouse" runat="server" />
            <asp:DropDownList ID="ddlWarehouse" runat="server" AppendDataBoundItems="true" onchange="document.getElementById('hdnWarehouse').value = this.value;" />
            <asp:HyperLink ID="hlnkViewInv" runat="server" NavigateUrl="#" onclick="return viewInventory();"><span id="spanInventory" runat="server"></span></asp:HyperLink>
            <asp:Button ID="btnSaveNew" runat="server" OnClick="btnSaveNew_Click" OnClientClick="return validQuantity();" />
            <asp:Button ID="btnSaveClose" runat="server" OnClick="btnSaveClose_Click" OnClientClick="return validQuantity();" />
            <br />
            <asp:GridView ID="gvSegmentParts" runat="server" AutoGenerateColumns="false" CssClass="grid" DataKeyNames="LineNumber,PartCode"
                OnRowDataBound="gvSegmentParts_RowDataBound" OnRowCommand="gvSegmentParts_RowCommand">
                <Columns>
                    <asp:BoundField DataField="PartCode" HeaderText="Part" />
                    <asp:BoundField DataField="PartDescription" HeaderText="Description" />
                    <asp:BoundField DataField="Warehouse" HeaderText="Warehouse" />
                    <asp:TemplateField HeaderText="Quantity"><ItemTemplate><asp:TextBox ID="txtLineQuantity" runat="server" Width="60px" Text='<%# Eval("Quantity", "{0:0.##}") %>' Enabled='<%# Eval("IsEditable") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:BoundField DataField="ToBeDelivered" HeaderText="To be delivered" DataFormatString="{0:0.##}" />
                    <asp:BoundField DataField="Delivered" HeaderText="Delivered" DataFormatString="{0:0.##}" />
                    <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lnkUpdateQuantity" runat="server" Text="Update" CommandName="UpdateQuantity" CommandArgument='<%# Container.DataItemIndex %>' Visible='<%# Eval("IsEditable") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lnkDeletePart" runat="server" Text="Delete" CommandName="DeletePart" CommandArgument='<%# Container.DataItemIndex %>' Visible='<%# Eval("IsEditable") %>' OnClientClick="return confirm('Delete this part line?');" /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:HyperLink ID="lnkReturnPart" runat="server" Text="Return" /></ItemTemplate></asp:TemplateField>
                </Columns>
            </asp:GridView>
            <asp:Button ID="btnPickConfirm" runat="server" Text="Pick and confirm" OnClick="btnPickConfirm_Click" />
            <asp:HiddenField ID="hdnpartaddedSuccess" runat="server" />
            <asp:HiddenField ID="hdnSuccessHdr" runat="server" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressAddPart" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
    <script type="text/javascript">
        // The part is looked up as its code (or description) is typed; the chosen part brings its
        // description, its warehouse, its price and its replacement parts.
        function field(id) { return document.getElementById(id); }
        function partPicked(part) {
            field('hdnIsSelected').value = part ? 'true' : 'false';
            field('replacementParts').innerHTML = '';
            if (!part) return;
            field('txtPartCode').value = field('hdnPartCode').value = part.PartCode;
            field('txtDescription').value = field('hdnPartDesc').value = part.Description;
            if (part.SCWarehouse && part.SCWarehouse !== '-1') {
                field('ddlWarehouse').value = part.SCWarehouse;
                field('hdnWarehouse').value = field('ddlWarehouse').value;
            }
            PageMethods.GetPartPrice(part.PartCode, part.Unit || '', field('hdnBusinessPartner').value, field('hdnBusinessPartnerCurr').value,
                function (price) { if (price && field('txtSalesPrice')) field('txtSalesPrice').value = price.YourPrice; }, pageFailure);
            PageMethods.SetReplacementPart(part.PartCode, function (parts) {
                for (var i = 0; parts && i < parts.length; i++) {
                    var link = document.createElement('a');
                    link.href = '#';
                    link.textContent = parts[i].PartCode + ' ';
                    link.onclick = (function (code) {
                        return function () { PageMethods.GetReplacementPart(code, partPicked, pageFailure); return false; };
                    })(parts[i].PartCode);
                    field('replacementParts').appendChild(link);
                }
            }, pageFailure);
        }
        suggest('txtPartCode', function (text, done) {
            PageMethods.GetParts(text, field('txtDescription').value, field('hdnSearchSeparate').value, done, pageFailure);
        }, function (part) { return part.PartCode + ' - ' + part.Description; }, partPicked);
        function clearPart() {
            ['txtPartCode', 'txtDescription', 'txtQuantity', 'txtSalesPrice'].forEach(function (id) { if (field(id)) field(id).value = ''; });
            partPicked(null);
            return false;
        }
        function validQuantity() {
            var quantity = Number(field('txtQuantity').value);
            if (field('txtQuantity').value === '' || isNaN(quantity) || quantity <= 0) {
                jAlert(JSMessage.prototype.InvalidQtyMsg, JSMessage.prototype.InvalidQtyHdr);
                return false;
            }
            return true;
        }
        function viewInventory() {
            if (field('hdnIsSelected').value !== 'true') { jAlert(JSMessage.prototype.InvalidPartMsg, JSMessage.prototype.InvalidPartHdr); return false; }
            PageMethods.GetEncryptedPartDesc(field('hdnPartCode').value, field('hdnPartDesc').value, function (part) {
                showDialog('ViewInventory.aspx?partcode=' + encodeURIComponent(part.PartCode) + '&partdesc=' + encodeURIComponent(part.Description) +
                    '&warehouse=' + encodeURIComponent(field('hdnWarehouse').value));
            }, pageFailure);
            return false;
        }
    </script>
</body>
</html>
