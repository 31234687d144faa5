<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddOthers.aspx.cs" Inherits="ServiceOrder.AddOthers" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <link rel="stylesheet" type="text/css" href="Styles/DefaultStyle.css" />
    <script type="text/javascript" src="Scripts/site.js"></script>
</head>
<body>
    <form id="form1" runat="server" class="popup">
            <asp:HiddenField ID="hdnCostComponent" runat="server" />
            <asp:HiddenField ID="hdnDesc" runat="server" />
            <asp:HiddenField ID="hdnactmsg" runat="server" />
            <asp:HiddenField ID="hdnestmsg" runat="server" />
            <asp:HiddenField ID="hdnIndex" runat="server" />
            <asp:ScriptManager ID="ScriptManagerMain" runat="server" EnablePageMethods="true" />
            <asp:UpdatePanel ID="upAddOthers" runat="server"><ContentTemplate>
            <br />
            <asp:Label ID="lblHeader" runat="server" />
            <asp:ImageButton ID="imgClose" runat="server" ImageUrl="~/Images/close.png" OnClick="imgClose_Click" />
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
            <asp:HiddenField ID="hdnalert" runat="server" />
            <asp:Label ID="lblCostComponent" runat="server" />
            <asp:TextBox ID="txtCostComponent" runat="server" />
            <asp:Label ID="lblDescription" runat="server" />
            <asp:TextBox ID="txtDescription" runat="server" />
            <asp:Label ID="lblEstQuantity" runat="server" />
            <asp:TextBox ID="txtEstQuantity" runat="server" />
            <asp:Label ID="lblActualQuantity" runat="server" />
            <asp:TextBox ID="txtActualQuantity" runat="server" />
            <asp:Button ID="btnSaveNew" runat="server" OnClick="btnSaveNew_Click" OnClientClick="return validQuantities();" />
            <asp:Button ID="btnSaveClose" runat="server" OnClick="btnSaveClose_Click" OnClientClick="return validQuantities();" />
            <br />
            <asp:GridView ID="gvSegmentOthers" runat="server" AutoGenerateColumns="false" CssClass="grid" DataKeyNames="LineNumber" OnRowCommand="gvSegmentOthers_RowCommand">
                <Columns>
                    <asp:BoundField DataField="CostComponent" HeaderText="Cost component" />
                    <asp:BoundField DataField="Description" HeaderText="Description" />
                    <asp:BoundField DataField="EstimatedQuantity" HeaderText="Estimated quantity" DataFormatString="{0:0.##}" />
                    <asp:TemplateField HeaderText="Actual quantity"><ItemTemplate><asp:TextBox ID="txtLineActualQuantity" runat="server" Width="60px" Text='<%# Eval("ActualQuantity", "{0:0.##}") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lnkUpdateQuantity" runat="server" Text="Update" CommandName="UpdateQuantity" CommandArgument='<%# Container.DataItemIndex %>' /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lnkDeleteOther" runat="server" Text="Delete" CommandName="DeleteOther" CommandArgument='<%# Container.DataItemIndex %>' OnClientClick="return confirm('Delete this line?');" /></ItemTemplate></asp:TemplateField>
                </Columns>
            </asp:GridView>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressAddOthers" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
    </form>
    <script type="text/javascript">
        // The cost component is looked up as it is typed; the chosen one brings its description.
        function field(id) { return document.getElementById(id); }
        suggest('txtCostComponent', function (text, done) { PageMethods.GetCostComponent(text, done, pageFailure); },
            function (other) { return other.CostComponent + ' - ' + other.Description; },
            function (other) {
                if (!other) return;
                field('txtCostComponent').value = field('hdnCostComponent').value = other.CostComponent;
                field('txtDescription').value = field('hdnDesc').value = other.Description;
            });
        function validQuantities() {
            var checks = [['txtEstQuantity', 'hdnestmsg'], ['txtActualQuantity', 'hdnactmsg']];
            for (var i = 0; i < checks.length; i++) {
                var box = field(checks[i][0]);
                if (box.value === '' || isNaN(Number(box.value)) || Number(box.value) < 0) {
                    jAlert(field(checks[i][1]).value, field('hdnalert').value);
                    return false;
                }
            }
            return true;
        }
    </script>
</body>
</html>
