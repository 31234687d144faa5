/*
 * Drives the button workflow and the order lists of a work-order page. The pressedbutton mode
 * ("allorders", "todayorders" or "pendingorders") decides which list GetOrders loads, from the
 * order service or the session cache, and which list SearchRecords filters. The result is bound to
 * SegmentGrid, and its selected row, along with TaskGrid's, feeds the delete, end and workflow
 * methods. Button state is set in two passes: the ActivateDeactivate methods set Enabled and a CSS
 * class, then ShowSegmentTask, the Display methods and SetApproval set Visible from company
 * parameters. Each remote call sits between a ServiceOpen and a ServiceClose naming the same
 * service, and delete and end results are passed to UpdateOrders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.UserAuthentication;
using ImageProcessor;

namespace ServiceOrder
{
    /// <summary>
    /// Represents the WorkOrders class.
    /// </summary>
    public partial class WorkOrders : ParentPage
    {
        /// <summary>
        /// Activate Deactivate Segment Tasks
        /// </summary>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        /// <param name="approve">The approve.</param>
        /// <param name="edit">The edit.</param>
        /// <param name="delete">The delete.</param>
        public void ActivateDeactivateSegmentWorkflow(bool start, bool end, bool approve, bool edit, bool delete)
        {
            try
            {
                // Each of the five segment buttons is handled the same way. A true flag enables
                // the button with the active buttonStyle class. A false flag disables it and swaps
                // in btnCommonStyleDisabled with the matching Disabled suffix, so the look always
                // follows the Enabled state.
                if (start == true)
                {
                    btnSegmentStart.Enabled = start;
                    btnSegmentStart.CssClass = "buttonStyle medium btnSegmentStart CommonHeight";
                }
                else
                {
                    btnSegmentStart.Enabled = false;
                    btnSegmentStart.CssClass = "btnCommonStyleDisabled medium  btnSegmentStartDisabled CommonHeight";
                }

                if (end == true)
                {
                    btnSegmentStop.Enabled = end;
                    btnSegmentStop.CssClass = "buttonStyle medium btnSegmentStop CommonHeight";
                }
                else
                {
                    btnSegmentStop.Enabled = false;
                    btnSegmentStop.CssClass = "btnCommonStyleDisabled medium  btnSegmentStopDisabled CommonHeight";
                }

                btnSegmentApprove.Enabled = approve;
                if (approve == true)
                {
                    btnSegmentApprove.CssClass = "buttonStyle medium btnSegmentApprove CommonHeight";
                }
                else
                {
                    btnSegmentApprove.CssClass = "btnCommonStyleDisabled medium btnSegmentApproveDisabled CommonHeight";
                }

                btnSegmentEdit.Enabled = edit;
                if (edit == true)
                {
                    btnSegmentEdit.CssClass = "buttonStyle medium btnSegmentEdit CommonHeight";
                }
                else
                {
                    btnSegmentEdit.CssClass = "btnCommonStyleDisabled medium btnSegmentEditDisabled CommonHeight";
                }

                btnSegmentDelete.Enabled = delete;
                if (delete == true)
                {
                    btnSegmentDelete.CssClass = "buttonStyle medium btnSegmentDelete CommonHeight";
                }
                else
                {
                    btnSegmentDelete.CssClass = "btnCommonStyleDisabled medium btnSegmentDeleteDisabled CommonHeight";
                }

                // Enabling does not make a button visible. ShowSegmentTask then sets Visible from
                // the company's CanActivateSegment parameter, so a button enabled above can still
                // end up hidden.
                ShowSegmentTask();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Activate deactivate action work flow buttons
        /// </summary>
        /// <param name="accept">if set to <c>true</c> [accept].</param>
        /// <param name="reject">if set to <c>true</c> [reject].</param>
        private void ActivateDeactivateActionWorkflow(bool accept, bool reject)
        {
            try
            {
                // Only Enabled and the CSS class change here. The visibility of accept and reject
                // is not touched, and no visibility pass follows, unlike the segment variant.
                btnAccept.Enabled = accept;
                if (accept == true)
                {
                    btnAccept.CssClass = "buttonStyle medium btnAccept CommonHeight";
                }
                else
                {
                    btnAccept.CssClass = "btnCommonStyleDisabled medium btnAcceptDisabled CommonHeight";
                }

                btnReject.Enabled = reject;
                if (reject == true)
                {
                    btnReject.CssClass = "buttonStyle medium btnReject CommonHeight";
                }
                else
                {
                    btnReject.CssClass = "btnCommonStyleDisabled medium  btnRejectDisabled CommonHeight";
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Activates or deactivates Travel buttons.
        /// </summary>
        /// <param name="Start">indicates that start should be activated or deactivated</param>
        /// <param name="End">indicates that end should be activated or deactivated</param>
        public void ActivateDeactivateTravelButtons(bool Start, bool End)
        {
            // The travel buttons reuse the task start and stop CSS classes (btnTaskStart,
            // btnTaskStop and their Disabled forms), and no visibility pass follows.
            if (Start == true)
            {
                btnTravelStart.Enabled = Start;
                btnTravelStart.CssClass = "buttonStyle medium btnTaskStart CommonHeight";
            }
            else
            {
                btnTravelStart.Enabled = false;
                btnTravelStart.CssClass = "btnCommonStyleDisabled medium  btnTaskStartDisabled CommonHeight";
            }

            if (End == true)
            {
                btnTravelEnd.Enabled = End;
                btnTravelEnd.CssClass = "buttonStyle medium btnTaskStop CommonHeight";
            }
            else
            {
                btnTravelEnd.Enabled = false;
                btnTravelEnd.CssClass = "btnCommonStyleDisabled medium  btnTaskStopDisabled CommonHeight";
            }
        }

        /// <summary>
        /// Delete Task Method.
        /// </summary>
        private void DeleteTask()
        {
            try
            {
                // Both objects come from the rows currently selected in SegmentGrid and TaskGrid.
                // The selected segment row's order supplies the company passed to the delete call.
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder soOrder = this.GetServiceOrderFromGridRowIndex(SegmentGrid.SelectedIndex);
                pribeVik.ServiceTechManager.DataContracts.Task selectedTask = this.GetTaskFromGridRowIndex(TaskGrid.SelectedIndex);

                // Deletion only goes ahead for a task that was started and completed but is not
                // yet approved. A null task or any other state returns without a service call or a
                // message; for example, IsStarted true with IsCompleted false leaves the task in
                // place.
                if (selectedTask != null && selectedTask.IsApproved == false && selectedTask.IsCompleted == true && selectedTask.IsStarted == true)
                {
                    // The order service proxy is used only between this open and the matching
                    // close. The returned SegmentTask carries the updated order, which is then
                    // handed to UpdateOrders.
                    this.ServiceOpen("ServiceOrderService");

                    pribeVik.ServiceTechManager.DataContracts.SegmentTask serOrde = this.proxyServiceOrder.DeleteTask(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, selectedTask, soOrder, soOrder.Company);

                    this.ServiceClose("ServiceOrderService");

                    // update all the orders
                    this.UpdateOrders(serOrde.ServiceOrder);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Delete Segment Task Method.
        /// </summary>
        private void DeleteSegmentTask()
        {
            try
            {
                // Unlike DeleteTask, there is no task row and no state check here. The segment's
                // generic task is fetched from the task service by order number, segment number,
                // company and service center, and that task is the one deleted.
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder soOrder = this.GetServiceOrderFromGridRowIndex(SegmentGrid.SelectedIndex);

                // Both proxies are opened with one comma-separated list of names and closed with
                // the same string, because the generic-task lookup and the delete run back to
                // back.
                this.ServiceOpen("ServiceOrderService,TaskService");

                pribeVik.ServiceTechManager.DataContracts.Task generictask = this.proxyTask.GetGenericTask(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, soOrder.ServiceOrderNo, soOrder.ServiceOrderSegmentNo, soOrder.Company, soOrder.ServiceCenter);
                pribeVik.ServiceTechManager.DataContracts.SegmentTask serOrde = this.proxyServiceOrder.DeleteTask(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, generictask, soOrder, soOrder.Company);

                this.ServiceClose("ServiceOrderService,TaskService");

                // update all the orders
                this.UpdateOrders(serOrde.ServiceOrder);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Show Segment or Task Workflow.
        /// </summary>
        private void ShowSegmentTask()
        {
            try
            {
                // CanActivateSegment picks the workflow. "0" hides only the segment buttons, "1"
                // hides only the task buttons, and "2" decides from the selected order; any other
                // value changes nothing. In modes "0" and "1" the other workflow keeps whatever
                // visibility it had, and SetApproval is not run.
                string value = Authentication.CurrentCompanyParameters(Authentication.CurrentUser.Company).CanActivateSegment;

                if (value == "0")
                {
                    this.DisplaySegmentWorkFlow(false);
                }
                else if (value == "1")
                {
                    this.DisplayTaskWorkFlow(false);
                }
                else if (value == "2")
                {
                    //Get The current ServiceOrder
                    pribeVik.ServiceTechManager.DataContracts.ServiceOrder serviceOrder = this.GetServiceOrderFromGridRowIndex(SegmentGrid.SelectedIndex);

                    //Check if it has Task 
                    if (serviceOrder != null && serviceOrder.TaskCount > 0)
                    {
                        //Hide the segment
                        this.DisplaySegmentWorkFlow(false);

                        // In the failed-orders view a workflow is only ever hidden, never shown.
                        // For example, value "2" with a selected order whose TaskCount is 3 hides
                        // the segment buttons and shows the task buttons; in failed-orders mode
                        // the task buttons instead keep their prior visibility.
                        if (this.pressedbutton != "failedorders")
                        {
                            this.DisplayTaskWorkFlow(true);
                        }

                        // SetApproval
                        SetApproval();
                    }
                    else if (serviceOrder != null && serviceOrder.TaskCount == 0)
                    {
                        // With TaskCount 0 the segment buttons are shown instead, again not in
                        // failed-orders mode, and the task buttons are hidden. A null order,
                        // meaning no usable selected row, skips both branches and SetApproval.
                        if (this.pressedbutton != "failedorders")
                        {
                            this.DisplaySegmentWorkFlow(true);
                        }

                        this.DisplayTaskWorkFlow(false);

                        // SetApproval
                        SetApproval();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Display Segment Work Flow.
        /// </summary>
        /// <param name="isVisible">is visible.</param>
        private void DisplaySegmentWorkFlow(bool isVisible)
        {
            try
            {
                // All five segment buttons take the same visibility. The stop-button check comes
                // afterwards, so when ShowStopButton converts to false, HideStopButtons overrides
                // a true set here rather than being undone by it.
                btnSegmentStart.Visible = isVisible;
                btnSegmentStop.Visible = isVisible;
                btnSegmentEdit.Visible = isVisible;
                btnSegmentApprove.Visible = isVisible;
                btnSegmentDelete.Visible = isVisible;

                //Hide the stop buttons if they are not enabled in the settings
                if (Convert.ToBoolean(Authentication.CurrentSettings.ShowStopButton) == false)
                {
                    this.HideStopButtons();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Display Task Work Flow.
        /// </summary>
        /// <param name="isVisible">is visible.</param>
        private void DisplayTaskWorkFlow(bool isVisible)
        {
            try
            {
                // Mirrors DisplaySegmentWorkFlow for the five task buttons, with the same
                // stop-button override applied last.
                btnTaskStart.Visible = isVisible;
                btnTaskStop.Visible = isVisible;
                btnTaskApprove.Visible = isVisible;
                btnTaskDelete.Visible = isVisible;
                btnTaskEdit.Visible = isVisible;

                //Hide the stop buttons if they are not enabled in the settings
                if (Convert.ToBoolean(Authentication.CurrentSettings.ShowStopButton) == false)
                {
                    this.HideStopButtons();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set Approval For Task Or Segment.
        /// </summary>
        private void SetApproval()
        {
            try
            {
                // SetApproval runs after the workflow display, so it can make approve, delete and
                // edit visible again. With SendForApproval on, the segment trio shows unless
                // CanActivateSegment is "0", and the task trio shows unless it is "1". With "2"
                // both trios show, even for the workflow ShowSegmentTask just hid. With
                // SendForApproval off both trios are hidden, and start and stop keep what the
                // workflow display set.
                if (Authentication.CurrentCompanyParameters(Authentication.CurrentUser.Company).SendForApproval == true)
                {
                    string value = Authentication.CurrentCompanyParameters(Authentication.CurrentUser.Company).CanActivateSegment;
                    if (value != "0")
                    {
                        this.DisplaySegmentApproval(true);
                    }
                    else
                    {
                        this.DisplaySegmentApproval(false);
                    }

                    if (value != "1")
                    {
                        this.DisplayTaskApproval(true);
                    }
                    else
                    {
                        this.DisplayTaskApproval(false);
                    }
                }
                else
                {
                    this.DisplaySegmentApproval(false);
                    this.DisplayTaskApproval(false);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Display Approval For Segment.
        /// </summary>
        /// <param name="isVisible">if set to <c>true</c> [is visible].</param>
        private void DisplaySegmentApproval(bool isVisible)
        {
            try
            {
                // Only approve, delete and edit are affected; the segment start and stop buttons
                // keep their visibility.
                btnSegmentApprove.Visible = isVisible;
                btnSegmentDelete.Visible = isVisible;
                btnSegmentEdit.Visible = isVisible;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Display Approval For Task.
        /// </summary>
        /// <param name="isVisible">if set to <c>true</c> [is visible].</param>
        private void DisplayTaskApproval(bool isVisible)
        {
            try
            {
                // Task counterpart of DisplaySegmentApproval: approve, delete and edit only.
                btnTaskApprove.Visible = isVisible;
                btnTaskDelete.Visible = isVisible;
                btnTaskEdit.Visible = isVisible;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Searches the records.
        /// </summary>
        /// <param name="searchtext">The search text.</param>
        private void SearchRecords(string searchtext, bool setIndex = false)
        {
            try
            {
                // The list searched follows pressedbutton. An order matches when any of nine text
                // fields, lowered, contains searchtext. Because searchtext itself is not lowered,
                // matching ignores case only for lowercase input, and every field must be non-null
                // or ToLower throws. An empty searchtext matches every order; any other
                // pressedbutton value binds nothing.
                if (pressedbutton == "allorders")
                {
                    // A null list skips binding, so the grid keeps its earlier data.
                    if (ServiceOrderList != null)
                    {
                        IEnumerable<pribeVik.ServiceTechManager.DataContracts.ServiceOrder> orderFinalResults = from orders in ServiceOrderList
                                                                                                                    where orders.ServiceOrderNo.ToLower().Contains(searchtext) || orders.JobDescription.ToLower().Contains(searchtext)
                                                                                                                    || orders.UnitNo.ToLower().Contains(searchtext) || orders.ModelDescription.ToLower().Contains(searchtext)
                                                                                                                    || orders.SerialNo.ToLower().Contains(searchtext) || orders.ComponentDescription.ToLower().Contains(searchtext)
                                                                                                                    || orders.Customer.ToLower().Contains(searchtext) || orders.ModelNo.ToLower().Contains(searchtext)
                                                                                                                    || orders.ServiceDescription.ToLower().Contains(searchtext)
                                                                                                                    select orders;

                        // ToList runs the deferred query once and gives the grid a fixed list to
                        // bind.
                        this.SegmentGrid.DataSource = orderFinalResults.ToList();
                        this.SegmentGrid.DataBind();
                    }
                }
                else if (pressedbutton == "todayorders")
                {
                    if (AssignedServiceOrderList != null)
                    {
                        IEnumerable<pribeVik.ServiceTechManager.DataContracts.ServiceOrder> orderFinalResults = from orders in AssignedServiceOrderList
                                                                                                                    where orders.ServiceOrderNo.ToLower().Contains(searchtext) || orders.JobDescription.ToLower().Contains(searchtext)
                                                                                                                    || orders.UnitNo.ToLower().Contains(searchtext) || orders.ModelDescription.ToLower().Contains(searchtext)
                                                                                                                    || orders.SerialNo.ToLower().Contains(searchtext) || orders.ComponentDescription.ToLower().Contains(searchtext)
                                                                                                                    || orders.Customer.ToLower().Contains(searchtext) || orders.ModelNo.ToLower().Contains(searchtext)
                                                                                                                    || orders.ServiceDescription.ToLower().Contains(searchtext)
                                                                                                                    select orders;

                        SegmentGrid.DataSource = orderFinalResults.ToList();
                        SegmentGrid.DataBind();
                    }
                }
                else if (pressedbutton == "pendingorders")
                {
                    // The pending view always rebinds, because DataBind sits after the if/else.
                    // When there are no started orders, or none were loaded, the grid gets a list
                    // holding one blank ServiceOrder, so it renders a single empty row.
                    if (StartedServiceOrderList != null && StartedServiceOrderList.Count() > 0)
                    {
                        IEnumerable<pribeVik.ServiceTechManager.DataContracts.ServiceOrder> orderFinalResults = from orders in StartedServiceOrderList
                                                                                                                    where orders.ServiceOrderNo.ToLower().Contains(searchtext) || orders.JobDescription.ToLower().Contains(searchtext)
                                                                                                                    || orders.UnitNo.ToLower().Contains(searchtext) || orders.ModelDescription.ToLower().Contains(searchtext)
                                                                                                                    || orders.SerialNo.ToLower().Contains(searchtext) || orders.ComponentDescription.ToLower().Contains(searchtext)
                                                                                                                    || orders.Customer.ToLower().Contains(searchtext) || orders.ModelNo.ToLower().Contains(searchtext)
                                                                                                                    || orders.ServiceDescription.ToLower().Contains(searchtext)
                                                                                                                    select orders;

                        this.SegmentGrid.DataSource = orderFinalResults.ToList();
                    }
                    else
                    {
                        pribeVik.ServiceTechManager.DataContracts.ServiceOrder order = new pribeVik.ServiceTechManager.DataContracts.ServiceOrder();
                        List<pribeVik.ServiceTechManager.DataContracts.ServiceOrder> nullOrderlist = new List<pribeVik.ServiceTechManager.DataContracts.ServiceOrder>();
                        nullOrderlist.Add(order);
                        this.SegmentGrid.DataSource = nullOrderlist;
                    }
                    this.SegmentGrid.DataBind();
                }

                // With setIndex, the selection is cleared first and every segment button is then
                // disabled. ActivateDeactivateSegmentWorkflow also reruns ShowSegmentTask, which
                // reads the selection that was just cleared.
                if (setIndex)
                {
                    SegmentGrid.SelectedIndex = -1;

                    //Disable the controlls
                    this.ActivateDeactivateSegmentWorkflow(false, false, false, false, false);
                    this.ActivateDeactivateSegmentButton(false, false);
                    this.ActivateDeactivateSegmentButtons(false, false, false, false, false, false);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Bind Segments Grid.
        /// </summary>
        /// <param name="refresh">pass</param>
        private void GetOrders(bool refresh)
        {
            try
            {
                // Only the allorders branch uses the session cache and the refresh flag; the
                // pending and today branches call the service every time. Nothing is bound here,
                // so callers bind the loaded list.
                if (this.pressedbutton == "pendingorders")
                {
                    this.ServiceOpen("ServiceOrderService");

                    // 1. Get the pending order
                    pribeVik.ServiceTechManager.DataContracts.SegmentTask pend = this.proxyServiceOrder.GetStartedSegmentTask(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, false, false);
                    // Get the service orders that are started and sort it acordingly
                    this.StartedServiceOrderList = this.proxyServiceOrder.GetStartedOrderTasks(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, true, false);

                    this.ServiceClose("ServiceOrderService");

                    //In case that the status of the SERVICE ORDER is COSTED OR CANCELLED call update orders
                    if (pend != null && !string.IsNullOrEmpty(pend.ServiceOrder.Errormessage))
                    {
                        // The order carried by the started segment task is passed to UpdateOrders
                        // before the alert text is built from it.
                        UpdateOrders(pend.ServiceOrder);
                        StringBuilder str = new StringBuilder();
                        str.AppendLine(I18NResources.GetContMappByKey("CostedorCancelledMsg"));
                        // The resource text is a template whose <%SERVICE_ORDER%> and
                        // <%EXTEND_STATUS%> placeholders are replaced by the order number and
                        // status. AppendLine adds a line break, which Trim removes before the text
                        // is placed inside the script string.
                        str.Replace("<%SERVICE_ORDER%>", pend.ServiceOrder.ServiceOrderNo.ToString());
                        str.Replace("<%EXTEND_STATUS%>", pend.ServiceOrder.ServiceOrderStatus.ToString());
                        ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Alert", "<script>jAlert('" + str.ToString().Trim() + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                    }
                }
                else if (this.pressedbutton == "allorders")
                {
                    // The session entry under cacheKey must hold a ServiceOrder array, since the
                    // cast throws for any other type. A missing entry gives null, which forces a
                    // fetch below.
                    this.ServiceOrderList = (pribeVik.ServiceTechManager.DataContracts.ServiceOrder[])CacheManager.GetSession(this.cacheKey);

                    if (this.ServiceOrderList == null || refresh)
                    {
                        this.ServiceOpen("ServiceOrderService");

                        this.ServiceOrderList = this.proxyServiceOrder.GetServiceOrdersByServiceCenter(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, false, false);

                        this.ServiceClose("ServiceOrderService");

                        // The fresh list is written back under the same key, so later calls reuse
                        // it until refresh is requested.
                        CacheManager.SetSession(this.cacheKey, this.ServiceOrderList);
                    }
                }
                else if (this.pressedbutton == "todayorders")
                {
                    // The date comes from the date selector control. ShowAllAssigned uses the same
                    // service-center rule but passes no date.
                    string serviceCenter = Authentication.CurrentUser.ServiceCenter;

                    // If IgnoreServiceCenter_AssignedOrder then all service center will be shown
                    if (Authentication.CurrentSettings.IgnoreServiceCenter_AssignedOrder)
                    {
                        serviceCenter = "all";
                    }

                    this.GetAssignedOrders(serviceCenter, this.ucWorkOrderSelectDate.SelectedDate);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Load the orders into the list
        /// </summary>
        private void LoadOrders()
        {
            try
            {
                // This is the same fetch as the allorders refresh branch of GetOrders, but it runs
                // unconditionally and does not depend on pressedbutton. The result replaces the
                // session cache entry.
                this.ServiceOpen("ServiceOrderService");

                this.ServiceOrderList = this.proxyServiceOrder.GetServiceOrdersByServiceCenter(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, false, false);

                this.ServiceClose("ServiceOrderService");

                CacheManager.SetSession(this.cacheKey, this.ServiceOrderList);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Displays Master Page button
        /// </summary>
        private void DisplayMasterPageButton()
        {
            try
            {
                // ShowButtons is found by name at run time. The master page's runtime type must
                // therefore expose exactly one public method of that name taking no arguments. If
                // none is found, GetMethod returns null and Invoke throws; several overloads make
                // GetMethod itself throw.
                String url = Request.Url.ToString();
                System.Web.UI.MasterPage frmMaster = this.Master as System.Web.UI.MasterPage;

                // ShowButtons Method in the Master Page
                System.Reflection.MethodInfo info = frmMaster.GetType().GetMethod("ShowButtons");
                object[] args = null;
                info.Invoke(frmMaster, args);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Refrests the order Grid
        /// </summary>
        private void RfreshGrid()
        {
            try
            {
                // Delegates entirely to BindSegmentGrid.
                this.BindSegmentGrid();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Displays selected date's orders.
        /// </summary>
        private void ShowSelectedDateAssignedOrders()
        {
            try
            {
                // Delegates entirely to ShowServiceOrder.
                this.ShowServiceOrder();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// End Active Task
        /// </summary>
        /// <param name="StartedSegmentTask">The started Segment Task.</param>
        public void EndActiveTask(pribeVik.ServiceTechManager.DataContracts.SegmentTask StartedSegmentTask)
        {
            try
            {
                // Parse returns a value without an offset unless the text carries one, and
                // ToUniversalTime then converts it as server-local time. An empty or malformed
                // value throws FormatException, which the catch below rethrows after aborting the
                // service.
                DateTime currentDttm = DateTime.Parse(hdnLocalTime.Value).ToUniversalTime();

                // The first address argument is the user's IP text, a space, and then the page
                // class name; the bare IP is passed separately.
                string ipAddress = Authentication.CurrentUserIPAddress + " " + this.GetType().Name;

                pribeVik.ServiceTechManager.DataContracts.ServiceOrder activeorder = StartedSegmentTask.ServiceOrder;
                pribeVik.ServiceTechManager.DataContracts.Task activetask = StartedSegmentTask.Task;
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder objectOrder = null; //Currently selected orderafter a postback
                pribeVik.ServiceTechManager.DataContracts.SegmentTask posSegmnt = null;
                pribeVik.ServiceTechManager.DataContracts.Task objectTask = null; //Currently selected Task after a postback

                // A SelectedIndex of -1 means no row is selected, which leaves objectOrder or
                // objectTask null. objectOrder gates the task search below, and objectTask gates
                // the button reset.
                if (this.SegmentGrid.SelectedIndex >= 0)
                {
                    objectOrder = this.GetServiceOrderFromGridRowIndex(this.SegmentGrid.SelectedIndex);
                }

                if (this.TaskGrid.SelectedIndex >= 0)
                {
                    objectTask = this.GetTaskFromGridRowIndex(this.TaskGrid.SelectedIndex);
                }

                // Stop the segment or Task 
                if (Authentication.CurrentCompanyParameters(activeorder.Company).AllowStartOtherServiceCenterOrder == true ||
                    (Authentication.CurrentCompanyParameters(activeorder.Company).AllowStartOtherServiceCenterOrder == false && (activetask != null ? activetask.TaskStartedServiceCenter : activeorder.TaskStartedServiceCenter).Trim() == Authentication.CurrentUser.ServiceCenter.Trim()) ||
                     (activetask != null && activetask.SegmentID.Trim() == Authentication.CurrentSettings.LunchSegmentID.Trim()))
                {
                    // This branch runs when the company lets users start other service centers'
                    // orders, when the trimmed service center the task (or the order, if there is
                    // no task) was started in matches the user's, or when the task is in the lunch
                    // segment. For example, with the company flag off, "SC1 " against a user in
                    // "SC1" passes. shouldEnd is cleared again on refusal or on a caught failure.
                    shouldEnd = true;

                    // With no active task, or one in the general segment, the whole segment is
                    // ended through EndSegment instead of ending a single task.
                    if (activetask == null || activetask.SegmentID == Authentication.CurrentSettings.GeneralSegmentID) // For genric Segments
                    {
                        this.ServiceOpen("ServiceOrderService");

                        // The order's own ServiceCenter is sent here, while the task ends below
                        // send TaskStartedServiceCenter.
                        posSegmnt = this.proxyServiceOrder.EndSegment(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, activeorder, activeorder.ServiceCenter, activeorder.Company, ipAddress, Authentication.CurrentUserIPAddress, !Authentication.CurrentCompanyParameters(activeorder.Company).SendForApproval, false, false, Authentication.CurrentUser.EmployeeName, currentDttm, null);

                        this.ServiceClose("ServiceOrderService");

                        // EndSegment's returned task supplies the end time and the time spent,
                        // which are copied onto the active task before ShowLastActivity displays
                        // it.
                        if (activetask != null)
                        {
                            // ending the active task
                            activetask.TaskEnd = posSegmnt.Task.TaskEnd;
                            activetask.TimeSpent = posSegmnt.Task.TimeSpent;

                            // show the last activity
                            this.ShowLastActivity(activetask);
                        }
                    }
                    else
                    {
                        // activetask is non-null here, since the null case took the branch above,
                        // so the filter can read its fields. tasksEnded records whether any
                        // matching estimated task was ended; if none was, the active task itself
                        // is ended below.
                        bool tasksEnded = false;
                        // Matching tasks are only searched when the task grid shows rows;
                        // objectOrder comes from the selected segment row and is null when no row
                        // is selected, in which case the search is skipped.
                        if (TaskGrid.Rows.Count > 0 && objectOrder != null)
                        {
                            this.ServiceOpen("TaskService");

                            // Estimated tasks are fetched for the selected segment's order and its
                            // estimated window, the application service center and the user's
                            // employee number. The TaskService proxy is closed before the filter
                            // runs.
                            pribeVik.ServiceTechManager.DataContracts.Task[] tasks = this.proxyTask.GetEstimatedTasksForSegment(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser,
                                                                                                                                    objectOrder.ServiceOrderNo, objectOrder.ServiceOrderSegmentNo,
                                                                                                                                    objectOrder.EstimatedStartTime, objectOrder.EstimatedEndTime,
                                                                                                                                    objectOrder.Company, Authentication.CurrentSettings.ApplicationServiceCenter,
                                                                                                                                    Authentication.CurrentUser.EmployeeNo);
                            this.ServiceClose("TaskService");
                            // A task counts as the active one when its segment ID, order number,
                            // segment number and task code match after trimming and its estimated
                            // start and end times are equal. Several matches are each ended.
                            var activeTasks = from tasksToFind in tasks
                                              where tasksToFind.SegmentID.Trim() == activetask.SegmentID.Trim()
                                              && tasksToFind.SONumber.Trim().Equals(activetask.SONumber.Trim())
                                              && tasksToFind.SOSNumber.Trim().Equals(activetask.SOSNumber.Trim())
                                              && tasksToFind.TaskCode.Trim().Equals(activetask.TaskCode.Trim())
                                              && tasksToFind.EstimatedStartTime.Equals(activetask.EstimatedStartTime)
                                              && tasksToFind.EstimatedEndTime.Equals(activetask.EstimatedEndTime)
                                              select tasksToFind;

                            if (activeTasks.Count() > 0)
                            {
                                foreach (pribeVik.ServiceTechManager.DataContracts.Task stop in activeTasks)
                                {
                                    // Each match is ended with its own open and close of the order
                                    // service. posSegmnt keeps only the last result, which later
                                    // feeds UpdateOrders.
                                    this.ServiceOpen("ServiceOrderService");

                                    posSegmnt = this.proxyServiceOrder.EndTask(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, stop, activeorder, activeorder.TaskStartedServiceCenter, activeorder.Company, ipAddress, Authentication.CurrentUserIPAddress, !Authentication.CurrentCompanyParameters(activeorder.Company).SendForApproval, false, false, Authentication.CurrentUser.EmployeeName, currentDttm, null);

                                    this.ServiceClose("ServiceOrderService");
                                    tasksEnded = true;
                                }
                            }
                        }
                        // This is the fallback when the search was skipped or found nothing: the
                        // active task is ended as it was passed in.
                        if (!tasksEnded)
                        {
                            this.ServiceOpen("ServiceOrderService");

                            // The fallback passes activetask itself, with the same arguments as
                            // the per-match calls.
                            posSegmnt = this.proxyServiceOrder.EndTask(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, activetask, activeorder, activeorder.TaskStartedServiceCenter, activeorder.Company, ipAddress, Authentication.CurrentUserIPAddress, !Authentication.CurrentCompanyParameters(activeorder.Company).SendForApproval, false, false, Authentication.CurrentUser.EmployeeName, currentDttm, null);

                            this.ServiceClose("ServiceOrderService");
                        }
                        // Unlike the segment path, only the end time is copied here, not the time
                        // spent.
                        if (activetask != null)
                        {
                            // ending the active task
                            activetask.TaskEnd = posSegmnt.Task.TaskEnd;

                            // show the last activity
                            this.ShowLastActivity(activetask);
                        }
                        // set the buttton to deactivated if the object task is the same to the active task
                        if (objectTask == activetask)
                        {
                            // The task buttons are reset only when the selected task row is the
                            // active task. With no task row selected, objectTask stays null.
                            this.ActivateDeactivateTaskButton(false, false, true, true, true, false);
                        }
                    }

                    if (!Authentication.CurrentCompanyParameters(activeorder.Company).SendForApproval) //If Task is on approval mode don't close the card
                    {
                        // When approval mode is off, every order in ServiceOrderList with the same
                        // trimmed order and segment numbers and the same estimated start and end
                        // is marked no longer pending. With approval mode on, the orders are left
                        // pending.
                        if (this.ServiceOrderList != null && this.ServiceOrderList.Count() > 0)
                        {
                            // disable the active order from the ordelist
                            var selectedorder = from orders in this.ServiceOrderList
                                                where orders.ServiceOrderNo.Trim() == activeorder.ServiceOrderNo.Trim() &&
                                                    orders.ServiceOrderSegmentNo.Trim() == activeorder.ServiceOrderSegmentNo.Trim() &&
                                                     orders.EstimatedStartTime.Equals(activeorder.EstimatedStartTime) &&
                                                    orders.EstimatedEndTime.Equals(activeorder.EstimatedEndTime)
                                                select orders;

                            if (this.ServiceOrderList != null && selectedorder.Count() > 0)
                            {
                                foreach (pribeVik.ServiceTechManager.DataContracts.ServiceOrder serorder in selectedorder)
                                {
                                    // The flag is set on the list's objects in place, and the grid
                                    // is not rebound inside this loop.
                                    serorder.IsPending = false;
                                }
                            }
                        }

                        // set the buttton to deactivated if the object task is the same to the active task
                        if (objectTask == activetask)
                        {
                            // This reset runs on both paths, so with approval mode off the task
                            // buttons are also reset after a generic segment end.
                            this.ActivateDeactivateTaskButton(false, false, true, true, true, false);
                        }
                    }
                }
                else
                {
                    // A refused end shows the CannotStopMessage text as both body and title. It
                    // leaves shouldEnd false and returns before UpdateOrders and the master-page
                    // refresh.
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("WorkOrders.EndActiveTask.CannotStopMessage") + "','" + I18NResources.GetContMappByKey("WorkOrders.EndActiveTask.CannotStopMessage") + "');</script>", false);
                    shouldEnd = false;
                    return;
                }

                // update all the orders
                this.UpdateOrders(posSegmnt.ServiceOrder);

                //Refresh master page buttons
                this.DisplayMasterPageButton();
            }
            catch (Exception ex)
            {
                // On any failure, shouldEnd is cleared and the order service is aborted, and the
                // exception message then picks the response. GenericBDEError shows the
                // connection-failure alert, AUTHORIZATIONFAILED redirects to the forms login URL,
                // and CancelledStatusError shows the cancelled-order alert. Anything else is
                // rethrown.
                shouldEnd = false;
                this.ServiceAbort("ServiceOrderService");

                if (ex.Message.Contains("GenericBDEError"))
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                }
                else if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    string oldUrl = System.Web.Security.FormsAuthentication.LoginUrl;
                    // Redirect with endResponse true stops the request by aborting the thread, so
                    // nothing after it runs in this request.
                    Response.Redirect(oldUrl, true);
                }
                else if (ex.Message.Contains("CancelledStatusError"))
                {
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("_CancelledStatusOrderMsg_") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Starts Travel
        /// </summary>
        /// <param name="objSelectedOrder">Order starting Travel</param>
        /// <param name="Triinfo">The Travel Information</param>
        public void StartTravel(pribeVik.ServiceTechManager.DataContracts.ServiceOrder objSelectedOrder, pribeVik.ServiceTechManager.DataContracts.Travelinfo Triinfo)
        {
            // Unlike most methods here, there is no catch: a bad time value or a service failure
            // propagates, and the session entries below keep their values.
            DateTime currentDttm = DateTime.Parse(hdnLocalTime.Value).ToUniversalTime();
            //Start Travel
            this.ServiceOpen("ServiceOrderService");
            // The travel start sends the user's company and service center rather than the
            // order's, together with the travel info and the converted time.
            this.proxyServiceOrder.StartTravel(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, objSelectedOrder, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, Triinfo, null, false, false, currentDttm);
            this.ServiceClose("ServiceOrderService");

            // The work and equipment address and coordinate session entries are reset to empty
            // strings, and this happens only after the service accepts the travel start.
            Session["workaddress"] = "";

            Session["EquipmentAddress"] = "";
            Session["EquipmentLat"] = "";
            Session["EquipmentLong"] = "";

            //Enable Travel End Button
            ActivateDeactivateTravelButtons(true, false);

            //Activate or deactivate
            this.ActivateDeactivateSegmentWorkflow(true, false, false, false, false);
            //Bind Orders
            this.BindSegmentGrid();
            // After rebinding, the grid's selection handler is called directly with a null sender
            // and null arguments to redo the selection-driven button setup. That handler must
            // therefore not use either argument.
            SegmentGrid_SelectedIndexChanged(null, null);

        }

        /// <summary>
        /// Show All Assigned Orders If no date is selected
        /// Otherwise show all assigned orders for the selected date
        /// </summary>
        private void ShowAllAssigned()
        {
            try
            {
                // Uses the same service-center rule as the todayorders branch of GetOrders, but
                // passes a null date, so no date is sent to the service.
                string serviceCenter = Authentication.CurrentUser.ServiceCenter;

                // If IgnoreServiceCenter_AssignedOrder then all service center will be shown
                if (Authentication.CurrentSettings.IgnoreServiceCenter_AssignedOrder)
                {
                    serviceCenter = "all";
                }

                this.GetAssignedOrders(serviceCenter, null);

                if (this.AssignedServiceOrderList != null)
                {
                    // The list is sorted by a text expression made of SortingColumnName, a space
                    // and dir's text, which is handed to an OrderBy overload taking a string. A
                    // null list leaves the grid's current binding in place.
                    this.SegmentGrid.DataSource = this.AssignedServiceOrderList.ToList().OrderBy(this.SortingColumnName + " " + this.dir.ToString()).ToList();
                    this.SegmentGrid.DataBind();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Get assigned orders
        /// </summary>
        /// <param name="serviceCenter"> Service center</param>
        /// <param name="date">Nullable Date</param>
        private void GetAssignedOrders(string serviceCenter, DateTime? date)
        {
            try
            {
                // This method only loads. The result is stored in AssignedServiceOrderList and
                // binding is left to the caller: ShowAllAssigned sorts and binds it, while the
                // todayorders path of GetOrders does not bind.
                this.ServiceOpen("ServiceOrderService");

                // load the orders from mapics
                this.AssignedServiceOrderList = this.proxyServiceOrder.GetAssignedServiceOrders(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company, serviceCenter, date, false, false);

                this.ServiceClose("ServiceOrderService");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Clocks out the user for Lunch and In when user comes back from the lunch
        /// </summary>
        private void ClockOutClockIn()
        {
            try
            {
                // The time is converted to UTC the same way as in EndActiveTask. The service
                // returns the updated user, which replaces Authentication.CurrentUser only if the
                // call succeeds. The meal idle service center from the company parameters is sent
                // along with the user's own company and service center.
                DateTime currentDttm = DateTime.Parse(hdnLocalTime.Value).ToUniversalTime();

                this.ServiceOpen("AuthenticationService");

                Authentication.CurrentUser = this.proxyAuthentication.ClockOutClockIn(
                    Authentication.CurrentUser.AccessToken,
                    Authentication.CurrentUser,
                    this.GetType().Name,
                    Authentication.CurrentUserIPAddress,
                    Authentication.CurrentCompanyParameters(Authentication.CurrentUser.Company).MealIdleServiceCenter,
                    Authentication.CurrentUser.Company,
                    Authentication.CurrentUser.ServiceCenter,
                    Authentication.CurrentUser.EmployeeName,
                    currentDttm
                    );

                this.ServiceClose("AuthenticationService");
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
