<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="WorkOrders.aspx.cs" Inherits="ServiceOrder.WorkOrders" %>
<%@ Register Src="~/UserControls/ucDateTime.ascx" TagName="ucDateTime" TagPrefix="uc" %>
<%@ Register Src="~/UserControls/GridPagingControl.ascx" TagName="GridPagingControl" TagPrefix="uc" %>
<asp:Content ID="WorkOrdersContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:UpdatePanel ID="workorderupdate" runat="server">
        <ContentTemplate>
            <asp:HiddenField ID="hdnMobileView" runat="server" />
            <asp:HiddenField ID="hdnfldVariable" runat="server" />
            <asp:HiddenField ID="hdnmiles" runat="server" />
            <asp:HiddenField ID="hdnmilesvalue" runat="server" />
            <asp:HiddenField ID="hdnLocalTime" runat="server" />
            <asp:HiddenField ID="hdnSOAllowed" runat="server" />
            <asp:HiddenField ID="hdnSOSAllowed" runat="server" />
            <asp:HiddenField ID="hdnSOCreationSetInERP" runat="server" />
            <asp:HiddenField ID="hdnMsgBeforeComplete" runat="server" />
            <asp:HiddenField ID="hdnHideCompletedOrder" runat="server" />
            <asp:HiddenField ID="hdnDocumentManagementCallFor" runat="server" />
            <asp:HiddenField ID="hdnChangeUnitNoFromEquipmentDetails" runat="server" />
            <asp:HiddenField ID="hdnMsgComCnrm" runat="server" />
            <asp:HiddenField ID="hdnMsgRelCnrm" runat="server" />
            <asp:HiddenField ID="hdnHdrCnrm" runat="server" />
            <asp:HiddenField ID="hdnHdrWar" runat="server" />
            <asp:HiddenField ID="hdnErrCom" runat="server" />
            <asp:HiddenField ID="hdnErrRel" runat="server" />
            <asp:HiddenField ID="hdnAcceptConfm" runat="server" />
            <asp:HiddenField ID="hdnRejectConfm" runat="server" />
            <asp:HiddenField ID="hdnunitNotFound" runat="server" />
            <asp:HiddenField ID="hdnYesTitle" runat="server" />
            <asp:HiddenField ID="hdnNoTitle" runat="server" />
            <asp:Timer ID="dummyTimer" runat="server" Enabled="false" Interval="60000" />

            <table id="pagetable" runat="server" class="workOrders">
                <tr>
                    <td>
                        <asp:Panel ID="pnlSearch" runat="server" DefaultButton="imgbtnSearch">
                            <asp:TextBox ID="txtSearch" runat="server" />
                            <asp:ImageButton ID="imgbtnSearch" runat="server" ImageUrl="~/Images/search.png" AlternateText="Search" OnClick="imgbtnSearch_Click" />
                            <uc:ucDateTime ID="ucWorkOrderSelectDate" runat="server" />
                            <uc:ucDateTime ID="ucWorkOrderEndDate" runat="server" />
                            <asp:Button ID="btnShowAll" runat="server" />
                            <asp:Button ID="btnWorkOrderGridColOrder" runat="server" />
                        </asp:Panel>
                    </td>
                </tr>
                <tr>
                    <td>
                        <asp:Label ID="lblSegment" runat="server" CssClass="popupHeader" />
                        <asp:GridView ID="SegmentGrid" runat="server" AutoGenerateColumns="false" CssClass="grid" PageSize="10"
                            DataKeyNames="ServiceOrderNo,ServiceOrderSegmentNo,EstimatedStartTime,EstimatedEndTime,ServiceCenter,Company,OrderCreationAction,AllSoSegmentNo"
                            OnSelectedIndexChanged="SegmentGrid_SelectedIndexChanged">
                            <SelectedRowStyle CssClass="selected" />
                            <Columns>
                                <asp:TemplateField>
                                    <ItemTemplate>
                                        <asp:LinkButton ID="lnkSelect" runat="server" CommandName="Select" Text="&#9654;" />
                                        <asp:HiddenField ID="hdnSO" runat="server" Value='<%# Eval("ServiceOrderNo") %>' />
                                        <asp:HiddenField ID="hdnSeg" runat="server" Value='<%# Eval("ServiceOrderSegmentNo") %>' />
                                        <asp:HiddenField ID="hdnCustomer" runat="server" Value='<%# Eval("Customer") %>' />
                                        <asp:HiddenField ID="hdnCustomerCode" runat="server" Value='<%# Eval("CustomerCode") %>' />
                                        <asp:HiddenField ID="hdnCustomerCurrency" runat="server" Value='<%# Eval("CustomerCurrency") %>' />
                                        <asp:HiddenField ID="hdnCompany" runat="server" Value='<%# Eval("Company") %>' />
                                        <asp:HiddenField ID="hdnServiceCenter" runat="server" Value='<%# Eval("ServiceCenter") %>' />
                                        <asp:HiddenField ID="hdnStatus" runat="server" Value='<%# Eval("ServiceOrderStatus") %>' />
                                        <asp:HiddenField ID="hdnUnitNo" runat="server" Value='<%# Eval("UnitNo") %>' />
                                        <asp:HiddenField ID="hdnSerialNo" runat="server" Value='<%# Eval("SerialNo") %>' />
                                        <asp:HiddenField ID="hdnModelNo" runat="server" Value='<%# Eval("ModelNo") %>' />
                                        <asp:HiddenField ID="hdnInterfaceID" runat="server" Value='<%# Eval("InterfaceID") %>' />
                                        <asp:HiddenField ID="hdnAllowUnitsMulConfigurations" runat="server" Value='<%# Eval("AllowUnitsMulConfigurations") %>' />
                                        <asp:HiddenField ID="hdnWorkAddress" runat="server" Value='<%# Eval("DisplayWorksiteAddress") %>' />
                                        <asp:HiddenField ID="hdnEstStart" runat="server" Value='<%# Eval("EstimatedStartTime", "{0:yyyy/MM/dd HH:mm:ss}") %>' />
                                        <asp:HiddenField ID="hdnEstEnd" runat="server" Value='<%# Eval("EstimatedEndTime", "{0:yyyy/MM/dd HH:mm:ss}") %>' />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Documents">
                                    <ItemTemplate>
                                        <a href="#" onclick="return DocumentsPopup(this);"><%# Eval("NoOfFilesAttached") %></a>
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Status" Visible="false">
                                    <ItemTemplate>
                                        <asp:ImageButton ID="imgSOStatus" runat="server" AlternateText="" OnClientClick="return SegmentStatus(this);" Enabled='<%# IsSegmentStatusEnabled %>'
                                            ImageUrl='<%# IsSegmentStatusEnabled ? "~/Images/complete.png" : "~/Images/CompleteDisabled.png" %>' />
                                    </ItemTemplate>
                                </asp:TemplateField>
                            </Columns>
                        </asp:GridView>
                        <uc:GridPagingControl ID="ucPaging" runat="server" />
                    </td>
                </tr>
                <tr>
                    <td class="buttons">
                        <asp:Button ID="btnSegmentText" runat="server" OnClientClick="return SegmentPopup('SegmentText.aspx');" />
                        <asp:Button ID="btnSegmentDetail" runat="server" OnClientClick="return SegmentPopup('SegmentDetails.aspx');" />
                        <asp:Button ID="btnSegmentStart" runat="server" OnClientClick="return WorkOrderCommand('SegmentStart');" />
                        <asp:Button ID="btnSegmentStop" runat="server" OnClientClick="return WorkOrderCommand('SegmentStop');" />
                        <asp:Button ID="btnSegmentApprove" runat="server" />
                        <asp:Button ID="btnSegmentEdit" runat="server" />
                        <asp:Button ID="btnSegmentDelete" runat="server" OnClientClick="return WorkOrderCommand('DeleteSegment', true);" />
                        <asp:Button ID="btnParts" runat="server" OnClientClick="return SegmentPopup('AddPart.aspx');" />
                        <asp:Button ID="btnOthers" runat="server" OnClientClick="return SegmentPopup('AddOthers.aspx');" />
                        <asp:Button ID="btnTasks" runat="server" OnClientClick="return SegmentPopup('SegmentTasks.aspx');" />
                        <asp:Button ID="btnEquipmentDetails" runat="server" OnClientClick="return SegmentPopup('EquipmentDetails.aspx');" />
                        <asp:Button ID="btnSignOffReport" runat="server" />
                        <asp:Button ID="btnAddOrder" runat="server" OnClientClick="return AddOrderPopup('order');" />
                        <asp:Button ID="btnAddSegment" runat="server" OnClientClick="return AddOrderPopup('seg');" />
                        <asp:Button ID="btnRetryOrder" runat="server" Text="Retry" OnClick="btnRetryOrder_Click" />
                        <asp:Button ID="btnProformaInvoice" runat="server" OnClientClick="return SegmentPopup('ProformaInvoiceOptions.aspx');" />
                        <asp:Button ID="btnAccept" runat="server" OnClientClick="return AcceptReject('Accept');" />
                        <asp:Button ID="btnReject" runat="server" OnClientClick="return AcceptReject('Reject');" />
                        <asp:Button ID="btnIxberia" runat="server" Text="Ixberia" OnClick="btnIxberia_Click" />
                        <asp:Button ID="btnTravelStart" runat="server" OnClientClick="return WorkOrderCommand('TravelStart');" />
                        <asp:Button ID="btnTravelEnd" runat="server" OnClick="btnTravelEnd_Click" />
                    </td>
                </tr>
                <tr>
                    <td id="tdlstperformactivity" runat="server">
                        <asp:Label ID="lblLastPerforemdActivity" runat="server" />:
                        <asp:Label ID="lblsok" runat="server" /> <asp:Label ID="lblsov" runat="server" />
                        <asp:Label ID="lblsegk" runat="server" /> <asp:Label ID="lblsegv" runat="server" />
                        <asp:Label ID="lbltaskcodek" runat="server" /> <asp:Label ID="lbltaskcodev" runat="server" />
                        <asp:Label ID="lblsttimek" runat="server" /> <asp:Label ID="lblsttimev" runat="server" />
                        <asp:Label ID="lblettimek" runat="server" /> <asp:Label ID="lblettimev" runat="server" />
                        <asp:Label ID="lbldurationk" runat="server" /> <asp:Label ID="lbldurationv" runat="server" />
                    </td>
                </tr>
                <tr>
                    <td>
                        <asp:Label ID="lblTask" runat="server" CssClass="popupHeader" />
                        <table id="tblTaskGrid" runat="server">
                            <tr>
                                <td>
                                    <asp:GridView ID="TaskGrid" runat="server" AutoGenerateColumns="false" CssClass="grid" DataKeyNames="SegmentID"
                                        OnSelectedIndexChanged="TaskGrid_SelectedIndexChanged">
                                        <SelectedRowStyle CssClass="selected" />
                                        <Columns>
                                            <asp:CommandField ShowSelectButton="true" SelectText="&#9654;" />
                                            <asp:BoundField DataField="SONumber" HeaderText="Service order" />
                                            <asp:BoundField DataField="SOSNumber" HeaderText="Segment" />
                                            <asp:BoundField DataField="TaskCode" HeaderText="Task code" />
                                            <asp:BoundField DataField="Description" HeaderText="Task description" />
                                            <asp:BoundField DataField="EstimatedHours" HeaderText="Estimated hours" />
                                            <asp:BoundField DataField="TaskComponentCode" HeaderText="Component code" />
                                            <asp:BoundField DataField="TaskComponentDescription" HeaderText="Component description" />
                                            <asp:BoundField DataField="LaborType" HeaderText="Labour type" />
                                            <asp:BoundField DataField="TaskShift" HeaderText="Shift" />
                                            <asp:TemplateField>
                                                <HeaderTemplate><asp:Label ID="lblTaskStartHdr" runat="server" Text="Start time" /></HeaderTemplate>
                                                <ItemTemplate><%# Eval("TaskStartString") %></ItemTemplate>
                                            </asp:TemplateField>
                                            <asp:BoundField DataField="TimeSpent" HeaderText="Duration" />
                                            <asp:BoundField DataField="EditedReason" HeaderText="Reason" />
                                            <asp:BoundField DataField="TaskStatus" HeaderText="Status" />
                                            <asp:BoundField DataField="TaskEndString" HeaderText="End time" />
                                            <asp:TemplateField>
                                                <HeaderTemplate><asp:Label ID="lblworkprogressHdr" runat="server" Text="%" /></HeaderTemplate>
                                                <ItemTemplate><a href="#" data-segmentid='<%# Eval("SegmentID") %>' data-actualhours='<%# Eval("ActualHours") %>' onclick="return TaskPercentagePopup(this);"><%# Eval("CompletionPercentage") %></a></ItemTemplate>
                                            </asp:TemplateField>
                                        </Columns>
                                    </asp:GridView>
                                </td>
                            </tr>
                        </table>
                        <div class="buttons">
                            <asp:Button ID="btnTaskStart" runat="server" OnClientClick="return WorkOrderCommand('TaskStart');" />
                            <asp:Button ID="btnTaskStop" runat="server" OnClientClick="return WorkOrderCommand('TaskStop');" />
                            <asp:Button ID="btnTaskApprove" runat="server" />
                            <asp:Button ID="btnTaskEdit" runat="server" />
                            <asp:Button ID="btnTaskDelete" runat="server" OnClientClick="return WorkOrderCommand('DeleteTask', true);" />
                        </div>
                    </td>
                </tr>
            </table>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgressWorkOrder" runat="server" AssociatedUpdatePanelID="workorderupdate">
        <ProgressTemplate>...</ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
