<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ApproveLabors.aspx.cs" Inherits="ServiceOrder.ApproveLabors" MasterPageFile="~/Site.Master" %>
<%@ Register Src="~/UserControls/GridPagingControl.ascx" TagName="GridPagingControl" TagPrefix="uc" %>
<%@ Register Src="~/UserControls/ucDateTime.ascx" TagName="ucDateTime" TagPrefix="uc" %>
<asp:Content ID="ApproveLaborsContent" ContentPlaceHolderID="MainContent" runat="server">
            <asp:UpdatePanel ID="upApproveLabors" runat="server"><ContentTemplate>
            <asp:HiddenField ID="hdnEmployee" runat="server" />
            <asp:HiddenField ID="hdnValidEmployee" runat="server" />
            <asp:HiddenField ID="hdnEmpId" runat="server" />
            <asp:HiddenField ID="hdnFromDate" runat="server" />
            <asp:HiddenField ID="hdnToDate" runat="server" />
            <asp:HiddenField ID="hdnViewAllSC" runat="server" />
            <asp:HiddenField ID="hdnViewAllTech" runat="server" Value="false" />
            <asp:HiddenField ID="hdnvalidEmp" runat="server" />
            <asp:HiddenField ID="hdnenterEmp" runat="server" />
            <asp:HiddenField ID="hdnalert" runat="server" />
            <asp:HiddenField ID="hdnTotalCount" runat="server" />
            <asp:HiddenField ID="hdnSelectOne" runat="server" />
            <asp:HiddenField ID="hdnMobileView" runat="server" />
            <asp:HiddenField ID="hdnAuthorizedToManageTask" runat="server" />
            <asp:HiddenField ID="hdnAddLabor" runat="server" />
            <asp:HiddenField ID="hdnEditTask" runat="server" />
            <asp:HiddenField ID="hdnCancel" runat="server" />
            <asp:HiddenField ID="hdnSelectedEntriesLabel" runat="server" />
            <asp:HiddenField ID="hdnSendLaborData" runat="server" />
            <asp:HiddenField ID="hdnAccessViewAllTech" runat="server" Value="false" />
            <input type="hidden" name="labourEdit" id="labourEdit" />
            <asp:Label ID="lblCompany" runat="server" />
            <asp:DropDownList ID="lstCompany" runat="server" OnSelectedIndexChanged="lstCompany_SelectedIndexChanged" AutoPostBack="true" />
            <asp:Label ID="lblServiceCenter" runat="server" />
            <div id="divFilter" runat="server"></div>
            <asp:Label ID="lblSelectSC" runat="server" />
            <div id="filterbyservicecenterid" runat="server"></div>
            <input type="checkbox" id="chkViewAllSC" runat="server" onclick="ViewAllSC(this);" />
            <asp:Label ID="lblViewAllSC" runat="server" />
            <asp:Label ID="lblTechnician" runat="server" />
            <input type="text" id="txtTechnician" runat="server" onchange="FindTechnician(this, 'BindLabors');" />
            <input type="checkbox" id="chkViewAllTech" runat="server" disabled="disabled" onclick="ViewAllTech(this);" />
            <asp:Label ID="lblViewAllTech" runat="server" />
            <asp:Label ID="lblApprove" runat="server" />
            <asp:DropDownList ID="ddlStatus" runat="server">
                <asp:ListItem Value="" Text="All" />
                <asp:ListItem Value="0" Text="Unapproved" />
                <asp:ListItem Value="1" Text="Approved" />
            </asp:DropDownList>
            <asp:Label ID="lblFromDate" runat="server" />
            <uc:ucDateTime ID="ucFromDate" runat="server" />
            <uc:ucDateTime ID="ucToDate" runat="server" />
            <asp:Label ID="lblServiceOrder" runat="server" />
            <asp:TextBox ID="txtServiceOrder" runat="server" />
            <asp:Button ID="btnSubmit" runat="server" OnClick="btnSubmit_Click" />
            <asp:Button ID="btnReset" runat="server" OnClick="btnReset_Click" />
            <asp:Label ID="Label2" runat="server" />
            <asp:Label ID="lblTotalHrs" runat="server" />
            <asp:Label ID="lblAppHrs" runat="server" />
            <asp:Label ID="lblUnappHrs" runat="server" />
            <br />
            <asp:Panel ID="pnlConsolidatedHours" runat="server"></asp:Panel>
            <asp:Label ID="lblConsolidatedHrs" runat="server" />
            <asp:Label ID="lblTotalConsolidatedHrs" runat="server" />
            <asp:Label ID="lblAppConsolidatedHrs" runat="server" />
            <asp:Label ID="lblUnappConsolidatedHrs" runat="server" />
            <asp:Label ID="lblTotalTime" runat="server" />
            <asp:Label ID="lblTotalClockinHrs" runat="server" />
            <asp:Label ID="lblTotalClockinAppHrs" runat="server" />
            <asp:Label ID="lblTotalClockinUnappHr" runat="server" />
            <br />
            <asp:Panel ID="pnlNonService" runat="server"></asp:Panel>
            <asp:Label ID="lblLaborHrs" runat="server" />
            <asp:Label ID="lblTotalLaborHrs" runat="server" />
            <asp:Label ID="lblAppLaborHrs" runat="server" />
            <asp:Label ID="lblUnappLaborHrs" runat="server" />
            <asp:Label ID="lblIdleHours" runat="server" />
            <asp:Label ID="lblTotalIdleHrs" runat="server" />
            <asp:Label ID="lblAppIdleHrs" runat="server" />
            <asp:Label ID="lblUnappIdleHrs" runat="server" />
            <asp:Label ID="lblBreakHours" runat="server" />
            <asp:Label ID="lblTotalBreakHrs" runat="server" />
            <asp:Label ID="lblAppBreakHrs" runat="server" />
            <asp:Label ID="lblUnappBreakHrs" runat="server" />
            <table><tr id="trpaidmeal" runat="server"><td></td></tr></table>
            <asp:Label ID="lblPaidBreakHours" runat="server" />
            <asp:Label ID="lblTotalPaidBreakHrs" runat="server" />
            <asp:Label ID="lblAppPaidBreakHrs" runat="server" />
            <asp:Label ID="lblUnappPaidBreakHrs" runat="server" />
            <asp:Label ID="lblConsolidatedHrFormula" runat="server" />
            <asp:Button ID="btnLaborData" runat="server" />
            <asp:Button ID="btnMoreInfo" runat="server" />
            <asp:Button ID="btnLaborInfo" runat="server" />
            <asp:Label ID="lblCount" runat="server" />
            <asp:Button ID="btnApprove" runat="server" Visible="false" OnClick="btnApprove_Click" OnClientClick="return ApproveSelected();" />
            <asp:Button ID="btnAddClock" runat="server" Visible="false" />
            <asp:Button ID="btnAddLabor" runat="server" Visible="false" />
            <asp:Button ID="btnEditLabor" runat="server" Visible="false" />
            <asp:Button ID="btnDeleteLabor" runat="server" Visible="false" />
            <input type="button" value="Time card" onclick="return TimeCardPopup();" />
            <asp:Timer ID="dummyTimer" runat="server" Interval="100" OnTick="dummyTimer_Tick" />
            <br />
            <asp:GridView ID="ApproveLaborGrid" runat="server" AutoGenerateColumns="false" CssClass="grid" OnRowDataBound="ApproveLaborGrid_RowDataBound" OnRowCreated="ApproveLaborGrid_RowCreated">
<SelectedRowStyle CssClass="selected" />
<Columns>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblApprovedHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="chkIsApprooved" runat="server" Enabled="false" Checked='<%# Eval("Approved") %>' /><asp:HiddenField ID="hdnlaborid" runat="server" Value='<%# Eval("LaborTimeRecordID") %>' /><asp:HiddenField ID="hdnsegmentid" runat="server" Value='<%# Eval("SegmentID") %>' /><asp:HiddenField ID="hdntaskcode" runat="server" Value='<%# Eval("TaskCode") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblTechHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Employee") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblSONoHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("SONum") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblSOSNoHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("SOSNum") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblTaskHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Task") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblWorkDateHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:Label ID="lblWorkDateData" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblStartTimeHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:Label ID="lblStartTimeData" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblEndDateHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:Label ID="lblEndDateData" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblDurationHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Duration") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblRoundedDurationHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("RoundedDuration") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblCustomerHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Customer") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblSCHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("ServiceCenter") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblHLTHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("HLT") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblSegmentDescriptionHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("SegmentDescription") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblBatchCodeHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("BatchNumber") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblBatchSeqHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Batchsequence") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblLineNoHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("LaborLine") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblComponentHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("ComponentDescription") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblErrorDescriptionHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("ErrorDescription") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblCreatedByHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("CreatedBy") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblDurationInTimesHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:Label ID="lblDurationInTimeData" runat="server" /></ItemTemplate></asp:TemplateField>
</Columns>
            </asp:GridView>
            <br />
            <asp:GridView ID="MoreInfoGrid" runat="server" AutoGenerateColumns="false" CssClass="grid" OnRowDataBound="MoreInfoGrid_RowDataBound" OnRowCreated="MoreInfoGrid_RowCreated">
<SelectedRowStyle CssClass="selected" />
<Columns>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblSequenceNoHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("LaborTimeRecordID") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblUnitNoHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("UnitNo") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblSerialNoHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("SerialNo") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblModelHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Model") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblRoundedStartTimeHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:Label ID="lblRoundedStartTimeData" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblRoundedEndTimeHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:Label ID="lblRoundedEndTimeData" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblApprovedByHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("ApprovedBy") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblApprovedDateHdr" runat="server" /></HeaderTemplate><ItemTemplate><asp:Label ID="lblApprovedDateData" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblApprovedSourceHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("ApprovedOrigin") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lbSourceHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Source") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblTimeLogIDHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("TimeLogID") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblPremiumCode1Hdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("PremiumCode1") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblPremiumCode2Hdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("PremiumCode2") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblPremiumCode3Hdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("PremiumCode3") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblPremiumCode4Hdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("PremiumCode4") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblPremiumCode5Hdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("PremiumCode5") %></ItemTemplate></asp:TemplateField>
</Columns>
            </asp:GridView>
            <br />
            <asp:GridView ID="LaborInfoGrid" runat="server" AutoGenerateColumns="false" CssClass="grid" OnRowDataBound="LaborInfoGrid_RowDataBound">
<SelectedRowStyle CssClass="selected" />
<Columns>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblShift" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Shift") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblField" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Field") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblTravel" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Travel") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblDstTrvl" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("DistanceTravelled") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblDistUnitHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("DistanceUnit") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblPerDeim" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("PerDiem") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblLivingOut" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("LivingOutAllowance") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblCustTrans" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("FieldWithCustTransport") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblLeadHand" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("LeadHand") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblChargeHand" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("ChargeHand") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblFirstAid" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("FirstAid") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblConfinedSpace" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("ConfinedSpace") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblPainter" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Painter") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblIncidentFree" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("IncidentFree") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblInjuryFreeHdr" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("InjuryFree") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblBankedTime" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("BankedTime") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblToolCrib" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("ToolCrib") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField><HeaderTemplate><asp:Label ID="lblWarehouse" runat="server" /></HeaderTemplate><ItemTemplate><%# Eval("Warehouse") %></ItemTemplate></asp:TemplateField>
</Columns>
            </asp:GridView>
            <uc:GridPagingControl ID="ucPaging" runat="server" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdateProgress ID="UpdateProgressApproveLabors" runat="server"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
</asp:Content>
