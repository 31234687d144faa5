/*
 * Handles an employee accepting or rejecting the selected work order segment, plus the helpers
 * that page logic relies on. EmployeeAction sets the order's Action, saves it through the
 * service-order client, then resets the action, segment, travel and task buttons, the segment
 * row's status image and tooltip, and shows a localized client alert. ServiceOpen, ServiceClose
 * and ServiceAbort pick the client proxy fields to create, open, close or abort by substring of a
 * name string, so each service call sits between ServiceOpen and ServiceClose. UpdateOrders merges
 * a changed order into the session-cached list and the assigned and started arrays, then rebinds
 * the grids. The remaining methods load travel settings to choose which travel buttons show,
 * disable everything for mobile view, and apply I18NResources texts to buttons, labels, grid
 * headers and hidden fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.XPath;
using pribeVik.ServiceTechManager.DataContracts;
using UserAuthentication = pribeVik.UserAuthentication;
namespace ServiceOrder
{
    using DataContracts = pribeVik.ServiceTechManager.DataContracts;
    /// <summary>
    /// Operations on Work Order Page
    /// </summary>
    /// 
    public partial class WorkOrders : ParentPage
    {

        /// <summary>
        /// To update the status of order.
        /// </summary> 
        private void EmployeeAction(bool accepted, int rowIndex)
        {
            // Any exception in this block, including a failed save, ends up in the catch below,
            // which shows only the "already deallocated" message.
            try
            {
                // The order comes from the grid's selected index, while rowIndex is used below
                // only to find the row whose status image and tooltip change.
                DataContracts.ServiceOrder order = this.GetServiceOrderFromGridRowIndex(SegmentGrid.SelectedIndex);
                // The Action set here drives everything after the save: the image variant, the
                // enabled state of the row button and the tooltip key all test it.
                if (accepted)
                {
                    order.Action = DataContracts.EmployeeAction.SAP_PENDING_ACCEPTED;
                }
                else
                {
                    order.Action = DataContracts.EmployeeAction.SAP_PENDING_REJECTED;
                }

                // ServiceOpen builds a fresh service-order client and opens it, and ServiceClose
                // closes it after the single save call.
                this.ServiceOpen("ServiceOrderService");
                // Sends the current user's access token and user object together with the order
                // carrying the new Action value.
                this.proxyServiceOrder.SaveEmployeeAction(UserAuthentication.Authentication.CurrentUser.AccessToken, UserAuthentication.Authentication.CurrentUser, order);
                this.ServiceClose("ServiceOrderService");

                // Enable/Disable Action Buttons
                this.DisplayActionButtons(true);

                // Enable/Disable Work Order Workflow
                if (accepted)
                {
                    // Accepting passes (false, true) to the action workflow, the reverse of the
                    // (true, false) used when rejecting.
                    this.ActivateDeactivateActionWorkflow(false, true);

                    // Enable/Disable Segment Workflow
                    if (order.ServiceOrderStatus == OrderStatus.Open)
                    {
                        // An order still in Open status gets every segment, travel and task flag
                        // set to false, so nothing can be started yet.
                        this.ActivateDeactivateSegmentWorkflow(false, false, false, false, false); //Not enabled when status is Open
                        // Enable/Disable Travel Workflow.
                        this.ActivateDeactivateTravelButtons(false, false);    //Not enabled when status is Open
                        this.ActivateDeactivateTaskButton(false, false, false, false, false, false); //Not enabled when status is Open
                    }
                    else
                    {
                        // For any other status, only the first segment flag and the first travel
                        // flag are switched on.
                        this.ActivateDeactivateSegmentWorkflow(true, false, false, false, false);

                        // Enable/Disable Travel Workflow.
                        this.ActivateDeactivateTravelButtons(true, false);

                        // The first task flag is set only when the task grid has rows, for example
                        // 0 rows gives all six flags false.
                        if (this.TaskGrid.Rows.Count > 0)
                        {
                            this.ActivateDeactivateTaskButton(true, false, false, false, false, false);
                        }
                        else
                        {
                            this.ActivateDeactivateTaskButton(false, false, false, false, false, false);
                        }

                    }

                    //Change to buttons on segment grid
                    if (this.IsSegmentStatusView)
                    {
                        // The status image button is looked up by its ID inside the row given by
                        // rowIndex.
                        ImageButton imgSOStatus = (ImageButton)SegmentGrid.Rows[rowIndex].FindControl("imgSOStatus");

                        if (imgSOStatus != null)
                        {
                            // An outbound order shows the release image and any other order shows
                            // the complete image. Each falls back to its disabled image for mobile
                            // view, when segment status is not enabled, or when the action is
                            // pending rejected.
                            if (order.ServiceOrderStatus != null && order.ServiceOrderStatus.Value == OrderStatus.OUTBOUND)
                                imgSOStatus.ImageUrl = (UserAuthentication.Authentication.CurrentUser.MobileView || !this.IsSegmentStatusEnabled) || order.Action == DataContracts.EmployeeAction.SAP_PENDING_REJECTED ? @"~/Images/ReleaseDisabled.png" : @"~/Images/release.png";
                            else
                                imgSOStatus.ImageUrl = UserAuthentication.Authentication.CurrentUser.MobileView || !this.IsSegmentStatusEnabled || order.Action == DataContracts.EmployeeAction.SAP_PENDING_REJECTED ? @"~/Images/CompleteDisabled.png" : @"~/Images/complete.png";

                        }

                        // The tooltip key is "_" + enum name + "_", so an accepted order looks up
                        // "_SAP_PENDING_ACCEPTED_".
                        SegmentGrid.Rows[rowIndex].ToolTip = I18NResources.GetContMappByKey("_" + order.Action.ToString() + "_");

                        // In the accept branch Action is SAP_PENDING_ACCEPTED, so only mobile view
                        // or a disabled segment status turns the button off here.
                        if (UserAuthentication.Authentication.CurrentUser.MobileView || !this.IsSegmentStatusEnabled || order.Action == DataContracts.EmployeeAction.SAP_PENDING_REJECTED)
                        {
                            imgSOStatus.Enabled = false;
                        }
                        else
                        {
                            imgSOStatus.Enabled = true;
                        }

                        // An Open order overrides the image and enabled state chosen above: it
                        // always shows OpenOrders.png and cannot be clicked.
                        if (order.ServiceOrderStatus != null && order.ServiceOrderStatus.Value == OrderStatus.Open)
                        {
                            imgSOStatus.ImageUrl = "~/Images/OpenOrders.png";
                            imgSOStatus.Enabled = false;
                            SegmentGrid.Rows[rowIndex].ToolTip = I18NResources.GetContMappByKey("_" + order.Action.ToString() + "_");
                        }
                    }

                    // Single quotes in the localized texts are escaped so they cannot end the
                    // JavaScript string literals passed to jAlert as message and header.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("_Msg_Accept_Succ").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("_Hdr_Succ_").Replace("'", "\\'") + "');</script>", false);
                }
                else
                {
                    // Enable/Disable Work Order Workflow
                    this.ActivateDeactivateActionWorkflow(true, false);

                    // Enable/Disable Segment Workflow
                    this.ActivateDeactivateSegmentWorkflow(false, false, false, false, false);

                    //Enable/Dibable Task Workflow
                    this.ActivateDeactivateTaskButton(false, false, false, false, false, false);

                    // Enable/Disable Travel Workflow.
                    this.ActivateDeactivateTravelButtons(false, false);

                    //Change to buttons on segment grid
                    if (this.IsSegmentStatusView)
                    {
                        // The same row update as the accept branch, run for a rejected order.
                        ImageButton imgSOStatus = (ImageButton)SegmentGrid.Rows[rowIndex].FindControl("imgSOStatus");

                        if (imgSOStatus != null)
                        {
                            // Action was set to SAP_PENDING_REJECTED above, so this always picks
                            // ReleaseDisabled.png for outbound orders and CompleteDisabled.png
                            // otherwise.
                            if (order.ServiceOrderStatus != null && order.ServiceOrderStatus.Value == OrderStatus.OUTBOUND)
                                imgSOStatus.ImageUrl = UserAuthentication.Authentication.CurrentUser.MobileView || !this.IsSegmentStatusEnabled || order.Action == DataContracts.EmployeeAction.SAP_PENDING_REJECTED ? @"~/Images/ReleaseDisabled.png" : @"~/Images/release.png";
                            else
                                imgSOStatus.ImageUrl = UserAuthentication.Authentication.CurrentUser.MobileView || !this.IsSegmentStatusEnabled || order.Action == DataContracts.EmployeeAction.SAP_PENDING_REJECTED ? @"~/Images/CompleteDisabled.png" : @"~/Images/complete.png";
                        }

                        SegmentGrid.Rows[rowIndex].ToolTip = I18NResources.GetContMappByKey("_" + order.Action.ToString() + "_");

                        // With Action set to SAP_PENDING_REJECTED, the third test is true, so the
                        // row's status button ends up disabled whatever the view or segment
                        // setting.
                        if (UserAuthentication.Authentication.CurrentUser.MobileView || !this.IsSegmentStatusEnabled || order.Action == DataContracts.EmployeeAction.SAP_PENDING_REJECTED)
                        {
                            imgSOStatus.Enabled = false;
                        }
                        else
                        {
                            imgSOStatus.Enabled = true;
                        }

                        // As in the accept branch, an Open order switches to the OpenOrders image
                        // and stays disabled.
                        if (order.ServiceOrderStatus != null && order.ServiceOrderStatus.Value == OrderStatus.Open)
                        {
                            imgSOStatus.ImageUrl = "~/Images/OpenOrders.png";
                            imgSOStatus.Enabled = false;
                            SegmentGrid.Rows[rowIndex].ToolTip = I18NResources.GetContMappByKey("_" + order.Action.ToString() + "_");
                        }
                    }

                    // Uses the reject success message with the same success header and quote
                    // escaping as the accept alert.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("_Msg_Reject_Succ").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("_Hdr_Succ_").Replace("'", "\\'") + "');</script>", false);
                }

                // Update the row status tooltip
                this.UpdateSegmentRowStatusTooltip(SegmentGrid.SelectedIndex, order.Action);

                // Re-runs the task grid's selection handler with null sender and arguments so the
                // task buttons follow the new state, so that handler must work without them.
                if (TaskGrid.Rows.Count > 0)
                {
                    this.TaskGrid_SelectedIndexChanged(null, null);
                }

                (this.Master as SiteMaster).setStopEndBreak = Convert.ToBoolean(UserAuthentication.Authentication.CurrentSettings.ShowStopButton);
                (this.Master as SiteMaster).ShowButtons();
            }
            catch (Exception)
            {
                // Every failure, whatever its cause, is reported with the single "already
                // deallocated" message and the exception is not rethrown.
                this.ShowMessage(I18NResources.GetContMappByKey("_Serviceorderalreadydeallocated_"));
            }
        }

        #region Application Private Methods

        /// <summary>
        /// Fetches Travel Details for current engineer .
        /// </summary>
        private void SetTravelData()
        {
            // The service is called only when the session has no "TravelDetails" entry; otherwise
            // the existing travelDetails field is used as it stands, and this method neither reads
            // nor writes that session entry.
            if (Session["TravelDetails"] == null)
            {
                this.ServiceOpen("SettingsService");
                // Travel settings are fetched for the current user's company, ERP data language
                // and employee number.
                travelDetails = proxySettings.GetTravelDetails(UserAuthentication.Authentication.CurrentUser.AccessToken, UserAuthentication.Authentication.CurrentUser.Company,
                   UserAuthentication.Authentication.CurrentUser.ERPDataLang, UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                this.ServiceClose("SettingsService");
            }

            //set parameter
            this.IsTravelHours = travelDetails.IsTravelinHours;//IsTravelinHours
            // The values copied from travelDetails into page properties here decide which travel
            // buttons are shown below.
            this.TravelCode = travelDetails.TravelTaskCode;//TravelTaskCode
            this.WOSforHours = travelDetails.IsHoursWOS;//IsHoursWOS
            this.MWOforHours = travelDetails.IsHoursMOS;//IsHoursMOS
            this.IsTravelMiles = travelDetails.IsTravelinMiles;//IsTravelinMiles
            this.CostComp = travelDetails.CostCompCode;//CostCompCode
            this.WOSforMiles = travelDetails.IsMilesWOS;//IsMilesWOS
            this.MWOforMiles = travelDetails.IsMilesMOS;//IsMilesMOS
            // The bool is stored as "True" or "False" in a hidden field for client script.
            hdnmiles.Value = IsTravelMiles.ToString();
            // In miles mode the page's own travel buttons show when either hours or miles is
            // flagged WOS, and the master page's travel button shows otherwise. In hours mode WOS
            // hours shows the page buttons, MOS hours shows the master button, and if neither flag
            // is set no button is changed.
            if (this.IsTravelMiles)
            {
                // The else-if that follows tests the exact complement of this condition, so in
                // miles mode one of the two branches always runs.
                if (this.WOSforHours || this.WOSforMiles)
                {
                    btnTravelStart.Visible = true;
                    btnTravelEnd.Visible = true;
                    this.btnTravelStart.Enabled = true;
                    // After the travel buttons are made visible, UpdateWorkFlowButton sets
                    // segment, travel and task button states again from the current grid
                    // selections.
                    this.UpdateWorkFlowButton();
                }
                else if (!this.WOSforHours && !this.WOSforMiles)
                {
                    (this.Master as SiteMaster).ShowTravelButon();
                }
            }
            else
            {
                // Hours mode example: WOSforHours false and MWOforHours true lands in the else-if
                // and shows only the master page's travel button.
                if (this.WOSforHours)
                {
                    btnTravelStart.Visible = true;
                    btnTravelEnd.Visible = true;
                    this.btnTravelStart.Enabled = true;
                    this.UpdateWorkFlowButton();
                }
                else if (this.MWOforHours)
                {
                    (this.Master as SiteMaster).ShowTravelButon();
                }
            }
        }

        /// <summary>
        /// To Make Page Suitable For Mobile View
        /// </summary>
        private void MobileView()
        {
            // Disable All Action/Workflow buttons for mobile view page
            btnAccept.Enabled = false;
            // Every workflow button on this page is switched off, and the master page's travel
            // button is disabled as well.
            btnReject.Enabled = false;
            btnTaskStart.Enabled = false;
            btnTaskStop.Enabled = false;
            btnTravelStart.Enabled = false;
            btnTravelEnd.Enabled = false;
            btnTaskApprove.Enabled = false;
            btnTaskEdit.Enabled = false;
            btnSegmentStart.Enabled = false;
            btnSegmentStop.Enabled = false;
            btnSegmentApprove.Enabled = false;
            btnSegmentEdit.Enabled = false;
            btnSignOffReport.Enabled = false;
            btnProformaInvoice.Enabled = false;
            (this.Master as SiteMaster).disableTravelButton();

            // Each disabled button also gets a matching disabled CSS class; the travel start and
            // end buttons reuse the task start and stop disabled styles.
            btnAccept.CssClass = @"buttonStyleDisable medium btnAcceptDisabled CommonHeight";
            btnReject.CssClass = @"buttonStyleDisable medium btnRejectDisabled CommonHeight";
            btnTaskStart.CssClass = @"buttonStyleDisable medium btnTaskStartDisabled CommonHeight";
            btnTravelStart.CssClass = @"buttonStyleDisable medium btnTaskStartDisabled CommonHeight";
            btnTravelEnd.CssClass = @"buttonStyleDisable medium btnTaskStopDisabled CommonHeight";
            btnTaskStop.CssClass = @"buttonStyleDisable medium btnTaskStopDisabled CommonHeight";
            btnSegmentStart.CssClass = @"buttonStyleDisable medium btnSegmentStartDisabled CommonHeight";
            btnSegmentStop.CssClass = @"buttonStyleDisable medium btnSegmentStopDisabled CommonHeight";
            btnSegmentApprove.CssClass = @"buttonStyleDisable medium btnSegmentApproveDisabled CommonHeight";
            btnSegmentEdit.CssClass = @"buttonStyleDisable medium btnSegmentEditDisabled CommonHeight";
            btnSignOffReport.CssClass = @"buttonStyleDisable medium btnSignOffReportDisabled CommonHeight";
            btnProformaInvoice.CssClass = @"buttonStyleDisable medium btnProformaInvoiceDisabled CommonHeight";
        }

        /// <summary>
        /// To change the tooltip for the segment grid row.
        /// </summary>
        /// <param name="index">Index of the row.</param>
        /// <param name="currentStatus">Status to display for particular row.</param>
        private void UpdateSegmentRowStatusTooltip(int index, EmployeeAction currentStatus)
        {
            // Builds the key the same way as EmployeeAction, "_" + action name + "_", and index
            // must be a valid row of SegmentGrid.
            SegmentGrid.Rows[index].ToolTip = I18NResources.GetContMappByKey("_" + currentStatus.ToString() + "_");
        }

        /// <summary>
        /// To Start any of the service.
        /// </summary>
        /// <param name="servicesname"></param>
        private void ServiceOpen(string servicesname)
        {
            // Services are matched by substring, so one string such as
            // "ServiceOrderService,TaskService" creates and opens both clients in a single call.
            try
            {
                if (servicesname.Contains(@"ServiceOrderService"))
                {
                    // Each matching call assigns a new client to the field without closing the
                    // previous one, so callers pair it with ServiceClose, as EmployeeAction and
                    // SetTravelData do.
                    proxyServiceOrder = new ServiceOrderService.ServiceOrderClient();
                }
                if (servicesname.Contains(@"ServiceOrderService") && proxyServiceOrder.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    this.ServiceClose("SettingsService");
                }

                // A freshly created client is in the Created state, so Open runs right after
                // construction.
                if (servicesname.Contains(@"ServiceOrderService") && proxyServiceOrder.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyServiceOrder.Open();
                }

                // The authentication, task, settings and Ixberia blocks below repeat the same
                // create, faulted check and open steps for their own client fields.
                if (servicesname.Contains("AuthenticationService"))
                {
                    proxyAuthentication = new AuthenticationService.AuthenticationClient();
                }
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    this.ServiceClose("AuthenticationService");
                }
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyAuthentication.Open();
                }

                if (servicesname.Contains("TaskService"))
                {
                    proxyTask = new TaskService.TaskClient();
                }
                if (servicesname.Contains("TaskService") && proxyTask.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    this.ServiceClose("TaskService");
                }
                if (servicesname.Contains("TaskService") && proxyTask.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyTask.Open();
                }

                if (servicesname.Contains("SettingsService"))
                {
                    proxySettings = new SettingsService.SettingsClient();
                }
                if (servicesname.Contains("SettingsService") && proxySettings.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    this.ServiceClose("SettingsService");
                }
                if (servicesname.Contains("SettingsService") && proxySettings.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxySettings.Open();
                }
                if (servicesname.Contains("IxberiaService"))
                {
                    proxyIxberiaService = new IxberiaService.IxberiaClient();
                }
                if (servicesname.Contains("IxberiaService") && proxyIxberiaService.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    this.ServiceClose("IxberiaService");
                }
                if (servicesname.Contains("IxberiaService") && proxyIxberiaService.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyIxberiaService.Open();
                }
            }
            catch
            {
                // A bare throw rethrows the exception unchanged, with its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// To close the started services.
        /// </summary>
        /// <param name="servicesname">Name of the service to be closed.</param>
        private void ServiceClose(string servicesname)
        {
            try
            {
                // Close is skipped for a client that was never created or is already Closed, so
                // repeated calls are harmless. A faulted WCF client throws on Close, and that
                // exception is passed on to the caller.
                if (servicesname.Contains(@"ServiceOrderService") && proxyServiceOrder != null && proxyServiceOrder.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxyServiceOrder.Close();
                }

                if (servicesname.Contains(@"AuthenticationService") && proxyAuthentication != null && proxyAuthentication.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxyAuthentication.Close();
                }

                if (servicesname.Contains(@"TaskService") && proxyTask != null && proxyTask.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxyTask.Close();
                }

                if (servicesname.Contains(@"SettingsService") && proxySettings != null && proxySettings.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxySettings.Close();
                }
                // Uses the same substring matching as ServiceOpen, so one string can close several
                // clients at once.
                if (servicesname.Contains(@"IxberiaService") && proxyIxberiaService != null && proxyIxberiaService.State != System.ServiceModel.CommunicationState.Closed)
                {
                    proxyIxberiaService.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// To abort the started services.
        /// </summary>
        /// <param name="servicesname">Name of service to be aborted.</param>
        private void ServiceAbort(string servicesname)
        {
            try
            {
                // Unlike ServiceClose, Abort is called on any client that exists, whatever its
                // state, which makes it the way to tear down a faulted channel.
                if (servicesname.Contains(@"ServiceOrderService") && proxyServiceOrder != null)
                {
                    proxyServiceOrder.Abort();
                }
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication != null)
                {
                    proxyAuthentication.Abort();
                }
                if (servicesname.Contains("TaskService") && proxyTask != null)
                {
                    proxyTask.Abort();
                }
                if (servicesname.Contains("SettingsService") && proxySettings != null)
                {
                    proxySettings.Abort();
                }
                if (servicesname.Contains(@"IxberiaService") && proxyIxberiaService != null)
                {
                    proxyIxberiaService.Abort();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Updates the button worflow for work order.
        /// </summary>
        public void UpdateWorkFlowButton()
        {
            try
            {
                // The first segment and travel flags are on only while the segment grid has rows
                // and one of them is selected; SelectedIndex is -1 when nothing is selected.
                if (SegmentGrid.Rows.Count > 0 && SegmentGrid.SelectedIndex >= 0)
                {
                    this.ActivateDeactivateSegmentWorkflow(true, false, false, false, false); // Enabled only when record is selected from grid
                    this.ActivateDeactivateTravelButtons(true, false);  //Enabled only when record is selected from grid
                }
                else
                {
                    this.ActivateDeactivateSegmentWorkflow(false, false, false, false, false); // Enabled only when record is selected from grid
                    this.ActivateDeactivateTravelButtons(false, false);  //Enabled only when record is selected from grid
                }

                // Task buttons follow the same rule with the task grid's own selection.
                if (TaskGrid.Rows.Count > 0 && TaskGrid.SelectedIndex >= 0)
                {
                    this.ActivateDeactivateTaskButton(true, false, false, false, false, false); // Enabled only when record is selected from grid
                }
                else
                {
                    this.ActivateDeactivateTaskButton(false, false, false, false, false, false); // Enabled only when record is selected from grid
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sets the updated order in Serviceorderlist.
        /// </summary>
        /// <param name="updatedorder">Updated order.</param>
        public void UpdateOrders(DataContracts.ServiceOrder updatedorder)
        {
            try
            {
                // Reads the order array stored in session under cacheKey; if nothing is stored
                // there, this part is skipped.
                ServiceOrderList = (DataContracts.ServiceOrder[])CacheManager.GetSession(cacheKey);
                if (ServiceOrderList != null)
                {
                    IEnumerable<DataContracts.ServiceOrder> selectorder = from orders in ServiceOrderList
                                                                          where orders.ServiceOrderNo == updatedorder.ServiceOrderNo && orders.ServiceOrderSegmentNo == updatedorder.ServiceOrderSegmentNo && orders.IsAssignedOrder == updatedorder.IsAssignedOrder && orders.ServiceCenter == updatedorder.ServiceCenter
                                                                          select orders;

                    // An order matches on number, segment number, assigned flag and service center
                    // together, and only the first match is replaced.
                    if (selectorder.Count() > 0)
                    {
                        // Locates the matched element's slot so the new order can be written into
                        // the same position in the array.
                        int index = Array.IndexOf(ServiceOrderList, selectorder.ElementAt(0));
                        ServiceOrderList[index] = updatedorder;
                        // The changed array is written back to session under the same key, first
                        // removing the old entry.
                        CacheManager.RemoveSession(cacheKey);
                        CacheManager.SetSession(cacheKey, ServiceOrderList);
                    }
                }

                // Update the Assigned Orders
                if (AssignedServiceOrderList != null)
                {
                    // The assigned list is updated in place with the same four-key match, with no
                    // session write.
                    IEnumerable<DataContracts.ServiceOrder> selectorder = from orders in AssignedServiceOrderList
                                                                          where orders.ServiceOrderNo == updatedorder.ServiceOrderNo && orders.ServiceOrderSegmentNo == updatedorder.ServiceOrderSegmentNo && orders.IsAssignedOrder == updatedorder.IsAssignedOrder && orders.ServiceCenter == updatedorder.ServiceCenter
                                                                          select orders;

                    if (selectorder.Count() > 0)
                    {
                        int index = Array.IndexOf(AssignedServiceOrderList, selectorder.ElementAt(0));
                        AssignedServiceOrderList[index] = updatedorder;

                    }
                }

                // If the action is delegated, we have to remove it from Started order list.
                if (!updatedorder.IsPending && StartedServiceOrderList != null && StartedServiceOrderList.Length > 0)
                {
                    // When the order is no longer pending, every started entry with the same order
                    // and segment number is dropped; only these two keys are compared here. For
                    // example, order 100 segment 2 removes both assigned and unassigned copies.
                    List<DataContracts.ServiceOrder> starts = StartedServiceOrderList.ToList();
                    starts.RemoveAll(item => item.ServiceOrderNo == updatedorder.ServiceOrderNo && item.ServiceOrderSegmentNo == updatedorder.ServiceOrderSegmentNo);
                    StartedServiceOrderList = starts.ToArray();
                }

                // The segment grid is rebound first, so the selection checked next refers to the
                // refreshed rows.
                this.RfreshGrid();

                // Task rows are rebound for the selected segment only when the selection is still
                // inside the new row count.
                if (SegmentGrid.Rows.Count > 0 && SegmentGrid.SelectedIndex >= 0 && SegmentGrid.SelectedIndex < SegmentGrid.Rows.Count)
                {
                    this.BindTaskGrid(GetServiceOrderFromGridRowIndex(SegmentGrid.SelectedIndex));
                }
                else
                {
                    // With no valid selection the task grid is bound to null, which leaves it
                    // empty.
                    this.TaskGrid.DataSource = null;
                    this.TaskGrid.DataBind();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Invokes when page is refreshed.
        /// </summary>
        public override void RefreshPage()
        {
            try
            {
                // Blank the search text
                this.txtSearch.Text = string.Empty;
                // The search text is cleared before the rebind, so the search box is empty after
                // the refresh.
                this.BindSegmentGrid(); // Invoke GetServiceOrders method
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// To Apply Culture Specific Names To UI Components
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            try
            {
                // Set the Text of Labels
                this.btnSegmentText.Text = I18NResources.GetContMappByKey("_SegmentText_");
                // Segment and task buttons share the generic _Start_, _Stop_, _Approve_, _Edit_
                // and _Delete_ keys.
                this.btnSegmentDetail.Text = I18NResources.GetContMappByKey("_SegmentDetail_");
                this.btnSegmentStart.Text = I18NResources.GetContMappByKey("_Start_");
                this.btnSegmentStop.Text = I18NResources.GetContMappByKey("_Stop_");
                this.btnSegmentApprove.Text = I18NResources.GetContMappByKey("_Approve_");
                this.btnSegmentEdit.Text = I18NResources.GetContMappByKey("_Edit_");
                this.btnSegmentDelete.Text = I18NResources.GetContMappByKey("_Delete_");

                this.btnShowAll.Text = I18NResources.GetContMappByKey("_ShowAll_");

                this.btnTaskStart.Text = I18NResources.GetContMappByKey("_Start_");
                this.btnTaskStop.Text = I18NResources.GetContMappByKey("_Stop_");
                this.btnTaskApprove.Text = I18NResources.GetContMappByKey("_Approve_");
                this.btnTaskEdit.Text = I18NResources.GetContMappByKey("_Edit_");
                this.btnTaskDelete.Text = I18NResources.GetContMappByKey("_Delete_");

                //Set the Text of the Buttons
                this.btnAccept.Text = I18NResources.GetContMappByKey("_Accept_");
                this.btnReject.Text = I18NResources.GetContMappByKey("_Reject_");
                this.btnParts.Text = I18NResources.GetContMappByKey("_Parts_");
                this.btnTasks.Text = I18NResources.GetContMappByKey("_Tasks_");
                this.btnEquipmentDetails.Text = I18NResources.GetContMappByKey("_EquipmentDetails_");
                this.btnSignOffReport.Text = I18NResources.GetContMappByKey("_SignOffReport_");

                // Start/ End Travel avail the Text for 'Begintravellbl' key.
                this.btnTravelStart.Text = I18NResources.GetContMappByKey("_Begintravellbl_");
                // Start and end travel use separate label keys, unlike the shared start and stop
                // keys above.
                this.btnTravelEnd.Text = I18NResources.GetContMappByKey("_Endtravellbl_");

                // Others Button avail the 'Otherslbl' labels key value.
                this.btnOthers.Text = I18NResources.GetContMappByKey("_Otherslbl_");

                // Add Order/ Segment
                this.btnAddOrder.Text = I18NResources.GetContMappByKey("_btnAddOrder_");
                this.btnAddSegment.Text = I18NResources.GetContMappByKey("_btnAddSegment_");
                this.btnProformaInvoice.Text = I18NResources.GetContMappByKey("_btnProformaInvoice_");

                // The two date pickers take their labels through the user control's DateLabelText
                // property.
                this.ucWorkOrderSelectDate.DateLabelText = I18NResources.GetContMappByKey("_FromDate_");
                this.ucWorkOrderEndDate.DateLabelText = I18NResources.GetContMappByKey("_ToDate_");

                this.lblSegment.Text = I18NResources.GetContMappByKey("_SegmentNo_");
                this.lblTask.Text = I18NResources.GetContMappByKey("_Task_");

                // Last performed Activity
                this.lblLastPerforemdActivity.Text = I18NResources.GetContMappByKey("_LastPerformedActivity_");
                // These labels head the last-performed-activity panel.
                this.lblsok.Text = I18NResources.GetContMappByKey("_lblServiceNo_");
                this.lblsegk.Text = I18NResources.GetContMappByKey("_SegNo_");
                this.lbltaskcodek.Text = I18NResources.GetContMappByKey("_TaskCode_");
                this.lblsttimek.Text = I18NResources.GetContMappByKey("_StartTime_");
                this.lblettimek.Text = I18NResources.GetContMappByKey("_EndTime_");
                this.lbldurationk.Text = I18NResources.GetContMappByKey("_DurationHrs_");

                // To Set the Tool Tips

                imgbtnSearch.ToolTip = I18NResources.GetContMappByKey("_Search_");
                this.btnWorkOrderGridColOrder.Text = I18NResources.GetContMappByKey("_CustomizedGrid_");

                // To Set the Page Title on the basis of Query String
                if (Request.QueryString["id"] == "pendingorders")
                {
                    // The "id" query value chooses the title key; "pendingorders" uses
                    // _StartedTask_ rather than a pending-orders key.
                    this.Page.Header.Title = I18NResources.GetContMappByKey("_StartedTask_");
                }
                else if (Request.QueryString["id"] == "allorders")
                {
                    this.Page.Header.Title = I18NResources.GetContMappByKey("_AllOrder_");
                }
                else if (Request.QueryString["id"] == "failedorders")
                {
                    this.Page.Header.Title = I18NResources.GetContMappByKey("_FailedOrders_");
                }
                else
                {
                    // Any other id, and a missing one, falls through to the assigned orders title.
                    this.Page.Header.Title = I18NResources.GetContMappByKey("_AssignedOrder_");
                }

                // Set Hidden Variables for Client Side Validations/ Alert Messages
                this.hdnMsgComCnrm.Value = I18NResources.GetContMappByKey("_Msg_Complete_Confirmation_");
                // Hidden fields carry localized confirmation, warning and error texts for
                // client-side dialogs and validation.
                this.hdnMsgBeforeComplete.Value = I18NResources.GetContMappByKey("_Msg_Before_Complete_");
                this.hdnMsgRelCnrm.Value = I18NResources.GetContMappByKey("_Msg_Release_Confirmation_");
                this.hdnHdrCnrm.Value = I18NResources.GetContMappByKey("_Confirmation_");
                this.hdnHdrWar.Value = I18NResources.GetContMappByKey("_Warning_");
                this.hdnErrCom.Value = I18NResources.GetContMappByKey("_Msg_Err_Complete_");
                this.hdnErrRel.Value = I18NResources.GetContMappByKey("_Msg_Err_Release_");
                this.hdnAcceptConfm.Value = I18NResources.GetContMappByKey("_Msg_Conf_Accept_");
                this.hdnRejectConfm.Value = I18NResources.GetContMappByKey("_Msg_Conf_Reject_");
                // This key has no surrounding underscores, unlike the other keys.
                this.hdnunitNotFound.Value = I18NResources.GetContMappByKey("EquipmentNotmappedMsg");
                this.hdnYesTitle.Value = I18NResources.GetContMappByKey("_Yes_");
                this.hdnNoTitle.Value = I18NResources.GetContMappByKey("_No_");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// To Apply Culture Specific Names To Segment Grid Headers
        /// </summary>
        private void ApplySegmentGridHeaders(GridViewRowEventArgs e)
        {
            // Set the Text In BoundFields of Grid
            (e.Row.FindControl("lblCompanyHdr") as Label).Text = I18NResources.GetContMappByKey("_Company_");
            (e.Row.FindControl("lblServiceCenterHdr") as Label).Text = I18NResources.GetContMappByKey("_ServiceCenter_");
            (e.Row.FindControl("lblServiceOrderNoHdr") as Label).Text = I18NResources.GetContMappByKey("_SONumber_");
            (e.Row.FindControl("lblServiceOrderSegmentNoHdr") as Label).Text = I18NResources.GetContMappByKey("_SegNo_");
            (e.Row.FindControl("lblEstStartTimeHdr") as Label).Text = I18NResources.GetContMappByKey("_EstStartTime_");
            (e.Row.FindControl("lblEstEndTimeHdr") as Label).Text = I18NResources.GetContMappByKey("_EstEndTime_");
            (e.Row.FindControl("lblPromiseDateHdr") as Label).Text = I18NResources.GetContMappByKey("_PromisedDate_");
            (e.Row.FindControl("lblJobDescriptionHdr") as Label).Text = I18NResources.GetContMappByKey("_JobDescription_");
            (e.Row.FindControl("lblUnitNoHdr") as Label).Text = I18NResources.GetContMappByKey("_UnitNumber_");
            (e.Row.FindControl("lblSerialNoHdr") as Label).Text = I18NResources.GetContMappByKey("_SerialNo_");
            (e.Row.FindControl("lblModelNoHdr") as Label).Text = I18NResources.GetContMappByKey("_Model_");
            (e.Row.FindControl("lblComponentDescriptionHdr") as Label).Text = I18NResources.GetContMappByKey("_ComponentDescrpition_");
            (e.Row.FindControl("lblModelDescriptionHdr") as Label).Text = I18NResources.GetContMappByKey("_ModelDescription_");
            (e.Row.FindControl("lblServiceDescriptionHdr") as Label).Text = I18NResources.GetContMappByKey("_ServiceDescrption_");
            (e.Row.FindControl("lblCustomerHdr") as Label).Text = I18NResources.GetContMappByKey("_Customer_");
        }

        /// <summary>
        /// To Apply Culture Specific Names To Report Grid Headers
        /// </summary>
        private void ApplyTaskGridHeaders(GridViewRowEventArgs e)
        {
            // Header cells are written by position, so this array's order must match the grid's
            // column order starting at cell 1.
            try
            {

                // Set the Text In BoundFields of Grid

                string[] headers = { @"_SONumber_", "_SegNo_", "_TaskCode_", "_TaskDescription_", "_EstHours_", "_ComponentCode_", "_ComponentDescrpition_", "_HLT_", "_Shift_", "_StartTime_", "_Duration_", "_Reason_", "_TaskStatus_", "_EndTime_" };

                // Key i goes to cell i + 1, so cell 0 keeps its own header. For example, i = 0
                // writes _SONumber_ to cell 1 and i = 13 writes _EndTime_ to cell 14.
                for (int i = 0; i < headers.Length; i++)
                {
                    // Index 9, _StartTime_, is skipped here; the start-time header text is set
                    // through the lblTaskStartHdr label below instead.
                    if (i != 9)
                    {
                        (e.Row.Cells[i + 1] as DataControlFieldHeaderCell).Text = I18NResources.GetContMappByKey(headers[i]);
                    }
                }

                (e.Row.FindControl("lblworkprogressHdr") as Label).Text = I18NResources.GetContMappByKey("_Percentage_");
                (e.Row.FindControl("lblTaskStartHdr") as Label).Text = I18NResources.GetContMappByKey("_StartTime_");
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Explicitly make sure that all Culture Specific Names have been applied to the UI Components
        /// </summary>
        private void ForciblyApplyCulture()
        {
            try
            {
                // Holds the same 14 keys in the same order as ApplyTaskGridHeaders.
                string[] headers = { @"_SONumber_", "_SegNo_", "_TaskCode_", "_TaskDescription_", "_EstHours_", "_ComponentCode_", "_ComponentDescrpition_", "_HLT_", "_Shift_", "_StartTime_", "_Duration_", "_Reason_", "_TaskStatus_", "_EndTime_" };

                // Column i gets key i - 1, and column 0 is left alone. Unlike the row method,
                // index 9 is not skipped here. A grid with more than 15 columns would read past
                // the 14 keys and throw, and that exception is rethrown.
                for (int i = 1; i < this.TaskGrid.Columns.Count; i++)
                {
                    this.TaskGrid.Columns[i].HeaderText = I18NResources.GetContMappByKey(headers[i - 1]);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
