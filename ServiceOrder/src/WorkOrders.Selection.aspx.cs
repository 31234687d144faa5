using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.UserAuthentication;

namespace ServiceOrder
{
    /// <summary>
    /// The grid selection, search and travel-end handlers of the Work Orders page that its other
    /// parts call.
    /// </summary>
    public partial class WorkOrders : ParentPage
    {
        /// <summary>
        /// A segment row was selected: its index is kept in the session (SegmentIndex), the
        /// segment buttons are enabled for a real order (not the blank placeholder row), its tasks
        /// are bound and the workflow buttons follow the selection: a segment, task or travel of
        /// the technician running on it has its stop enabled in place of its start.
        /// </summary>
        protected void SegmentGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (SegmentGrid.Rows.Count > 0 && SegmentGrid.SelectedIndex >= 0)
                {
                    Session["SegmentIndex"] = SegmentGrid.SelectedIndex;
                    pribeVik.ServiceTechManager.DataContracts.ServiceOrder order = GetServiceOrderFromGridRowIndex(SegmentGrid.SelectedIndex);
                    bool isOrder = order != null && order.ServiceOrderNo != null;
                    ActivateDeactivateSegmentButton(isOrder, isOrder);
                    ActivateDeactivateSegmentButtons(isOrder, isOrder, isOrder, isOrder, isOrder, isOrder);
                    if (order != null)
                    {
                        BindTaskGrid(order);
                    }
                    UpdateWorkFlowButton();
                    ServiceOpen("ServiceOrderService");
                    SegmentTask running = proxyServiceOrder.GetStartedSegmentTask(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, false, false);
                    ServiceClose("ServiceOrderService");
                    if (isOrder && running != null && running.Task != null && running.ServiceOrder.ServiceOrderNo == order.ServiceOrderNo && running.ServiceOrder.ServiceOrderSegmentNo == order.ServiceOrderSegmentNo)
                    {
                        if (running.ServiceOrder.IsTravelStarted)
                        {
                            ActivateDeactivateTravelButtons(false, true);
                        }
                        else if (running.ServiceOrder.IsSegmentStarted)
                        {
                            ActivateDeactivateSegmentWorkflow(false, true, false, false, false);
                        }
                        else
                        {
                            ActivateDeactivateTaskButton(false, true, false, false, false, false);
                        }
                    }
                }
                else
                {
                    UpdateWorkFlowButton();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// A task row was selected: task start is enabled while a task that is not running is
        /// selected, task stop while a running one is.
        /// </summary>
        protected void TaskGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                bool selected = TaskGrid.Rows.Count > 0 && TaskGrid.SelectedIndex >= 0;
                pribeVik.ServiceTechManager.DataContracts.Task task = selected ? GetTaskFromGridRowIndex(TaskGrid.SelectedIndex) : null;
                bool running = task != null && task.IsStarted && !task.IsCompleted;
                ActivateDeactivateTaskButton(selected && !running, running, false, false, false, false);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Selects the first row of a bound grid when none is selected (a hidden first row is the
        /// blank placeholder: nothing is selected) and runs the segment selection.
        /// </summary>
        private void SetGridDefaultSelection(object sender, EventArgs e)
        {
            try
            {
                GridView grid = (GridView)sender;
                if (grid.Rows.Count > 0 && grid.Rows[0].Visible)
                {
                    if (grid.SelectedIndex < 0)
                    {
                        grid.SelectedIndex = 0;
                    }
                    SegmentGrid_SelectedIndexChanged(sender, e);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Searches the orders of the current view with the search text and dates (the service
        /// pages and filters them): back to the first page, first row selected.
        /// </summary>
        protected void imgbtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                ucPaging.ResetPaging();
                SegmentGrid.PageIndex = 0;
                BindSegmentGrid();
                if (SegmentGrid.Rows.Count > 0)
                {
                    SegmentGrid.SelectedIndex = 0;
                    SegmentGrid_SelectedIndexChanged(null, null);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Ends the running travel. Travel booked in miles needs the distance, so the travel-end
        /// popup is opened instead; travel in hours is ended at the browser's local time.
        /// </summary>
        protected void btnTravelEnd_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsTravelMiles)
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "script", "TravelEnd();", true);
                    return;
                }
                DateTime eventDate = DateTime.Parse(hdnLocalTime.Value).ToUniversalTime();
                ServiceOpen("ServiceOrderService");
                SegmentTask started = proxyServiceOrder.GetStartedSegmentTask(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, false, false);
                if (started != null && started.ServiceOrder != null && started.ServiceOrder.IsTravelStarted)
                {
                    pribeVik.ServiceTechManager.DataContracts.ServiceOrder travelOrder = started.ServiceOrder;
                    proxyServiceOrder.EndTravel(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, travelOrder,
                        travelOrder.ServiceCenter, travelOrder.Company, Authentication.CurrentUserIPAddress + " " + this.GetType().Name, Authentication.CurrentUserIPAddress,
                        !Authentication.CurrentCompanyParameters(travelOrder.Company).SendForApproval, 0.0M, 0.0M, false, false, Authentication.CurrentUser.EmployeeName, eventDate);
                }
                ServiceClose("ServiceOrderService");
                ActivateDeactivateTravelButtons(true, false);
            }
            catch
            {
                ServiceAbort("ServiceOrderService");
                throw;
            }
        }

        /// <summary>
        /// Shows the assigned orders of the date chosen in the date picker (all service centres
        /// when IgnoreServiceCenter_AssignedOrder is set), ordered as the grid is sorted.
        /// </summary>
        private void ShowServiceOrder()
        {
            try
            {
                string serviceCenter = Authentication.CurrentSettings.IgnoreServiceCenter_AssignedOrder ? "all" : Authentication.CurrentUser.ServiceCenter;
                this.GetAssignedOrders(serviceCenter, this.ucWorkOrderSelectDate.SelectedDate);
                if (this.AssignedServiceOrderList != null)
                {
                    this.SegmentGrid.DataSource = OrderByHelper.OrderBy(this.AssignedServiceOrderList, this.SortingColumnName + " " + this.dir.ToString());
                    this.SegmentGrid.DataBind();
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
