/*
 * Loads service orders into the work-order page's segment grid, loads the tasks of a chosen order
 * into the task grid, and checks whether a selected task may be started, ended or approved. The
 * parameterless BindSegmentGrid is the main path: it builds a sort expression, may restore paging,
 * sort, search and dates from the SODetails cookie, and fetches one page of orders for the view in
 * pressedbutton. It caches that page in StartedServiceOrderList, ServiceOrderList or
 * AssignedServiceOrderList, then binds SegmentGrid and sets the button states.
 * BindSegmentGrid(type) later rebinds from those cached lists with in-memory text filtering and
 * sorting, without calling a service. SetPageContext reads the TotalCount that BindSegmentGrid
 * puts on the pager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Text.RegularExpressions;
using ServiceOrder.ServiceOrderService;
using ServiceOrder.UserControls;
using ServiceOrder.AuthenticationService;
using ServiceOrder.TaskService;
using ServiceOrder.SettingsService;
using pribeVik.UserAuthentication;
using pribeVik.ServiceTechManager.DataContracts;

namespace ServiceOrder
{
    /// <summary>
    /// Work order search page.
    /// 
    /// </summary>
    public partial class WorkOrders : ParentPage
    {

        #region IEvents

        /// <summary>
        /// Rebinds SegmentGrid from the list cached by the last fetch: "todays" uses
        /// AssignedServiceOrderList, "pending" uses StartedServiceOrderList and "all" uses
        /// ServiceOrderList. Any other type binds nothing but still calls ShowButtons.
        /// </summary>
        private void BindSegmentGrid(string type)
        {
            try
            {
                // When pressedFileterButton is "textfilter", only orders that match FilterText are
                // kept; otherwise the whole cached list is shown.
                if (type == "todays")
                {
                    //Search Filter
                    if (pressedFileterButton == "textfilter")
                    {
                        // An order is kept when any of nine fields, lowercased, contains
                        // FilterText, so FilterText is compared against lowercase text. The query
                        // is deferred and runs again at each ToList below. A null in any of these
                        // fields makes ToLower throw, and the catch rethrows it.
                        var filteredServiceOrderList = AssignedServiceOrderList.Where(orders =>
                                    orders.ServiceOrderNo.ToLower().Contains(FilterText) ||
                                    orders.JobDescription.ToLower().Contains(FilterText) ||
                                    orders.UnitNo.ToLower().Contains(FilterText) ||
                                    orders.ModelDescription.ToLower().Contains(FilterText) ||
                                    orders.SerialNo.ToLower().Contains(FilterText) ||
                                    orders.ComponentDescription.ToLower().Contains(FilterText) ||
                                    orders.Customer.ToLower().Contains(FilterText) ||
                                    orders.ModelNo.ToLower().Contains(FilterText) ||
                                    orders.ServiceDescription.ToLower().Contains(FilterText));
                        // The sort string uses SortDirection.ToString(), so it reads like "UnitNo
                        // Descending", not the "ASC"/"DESC" form built by the parameterless
                        // overload.
                        SegmentGrid.DataSource = OrderByHelper.OrderBy(filteredServiceOrderList.ToList(), SortingColumnName + " " + dir.ToString()).ToList();
                       
                        SegmentGrid.DataBind();

                        // The grid is bound before this check. An empty result then disables the
                        // segment buttons and clears TaskGrid, so tasks of an earlier selection
                        // are not left on screen.
                        if (filteredServiceOrderList == null || filteredServiceOrderList.ToList().Count == 0)
                        {
                            ActivateDeactivateSegmentButton(false, false);
                            ActivateDeactivateSegmentButtons(false, false, false, false, false, false);
                            TaskGrid.DataSource = null;
                            TaskGrid.DataBind();
                        }
                    }
                    //Search All
                    else
                    {
                        SegmentGrid.DataSource = OrderByHelper.OrderBy(AssignedServiceOrderList.ToList(), SortingColumnName + " " + dir.ToString()).ToList();
                        SegmentGrid.DataBind();
                        if (AssignedServiceOrderList == null || AssignedServiceOrderList.Length == 0)
                        {
                            ActivateDeactivateSegmentButton(false, false);
                            ActivateDeactivateSegmentButtons(false, false, false, false, false, false);
                            TaskGrid.DataSource = null;
                            TaskGrid.DataBind();
                        }
                    }

                }
                else if (type == "pending")
                {
                    // Column index 2 is hidden for every pending view, filtered or not.
                    SegmentGrid.Columns[2].Visible = false;
                    if (pressedFileterButton == "textfilter")
                    {
                        var filteredStartedServiceOrderList = StartedServiceOrderList.Where(orders =>
                                    orders.ServiceOrderNo.ToLower().Contains(FilterText) ||
                                    orders.JobDescription.ToLower().Contains(FilterText) ||
                                    orders.UnitNo.ToLower().Contains(FilterText) ||
                                    orders.ModelDescription.ToLower().Contains(FilterText) ||
                                    orders.SerialNo.ToLower().Contains(FilterText) ||
                                    orders.ComponentDescription.ToLower().Contains(FilterText) ||
                                    orders.Customer.ToLower().Contains(FilterText) ||
                                    orders.ModelNo.ToLower().Contains(FilterText) ||
                                    orders.ServiceDescription.ToLower().Contains(FilterText));
                        // Two sorts are applied. OrderByHelper orders by the chosen column, then
                        // OrderByDescending on ServiceOrderSegmentNo reorders the result. LINQ's
                        // sort is stable, so segment number wins and the column order only breaks
                        // ties (segments 1, 3 and 3 come out as 3, 3, 1).
                        SegmentGrid.DataSource = OrderByHelper.OrderBy(filteredStartedServiceOrderList.ToList(), SortingColumnName + " " + dir.ToString()).ToList().OrderByDescending(x => x.ServiceOrderSegmentNo).ToList();
                        SegmentGrid.DataBind();

                        if (filteredStartedServiceOrderList == null || filteredStartedServiceOrderList.ToList().Count == 0)
                        {
                            // Instead of an empty grid, one row made from a new ServiceOrder is
                            // bound, so SegmentGrid.Rows.Count is 1, not 0. Segment,
                            // segment-action and task buttons are all disabled.
                            pribeVik.ServiceTechManager.DataContracts.ServiceOrder SOR = new pribeVik.ServiceTechManager.DataContracts.ServiceOrder();
                            System.Collections.Generic.List<pribeVik.ServiceTechManager.DataContracts.ServiceOrder> SorList = new System.Collections.Generic.List<pribeVik.ServiceTechManager.DataContracts.ServiceOrder>();
                            SorList.Add(SOR);
                            SegmentGrid.DataSource = SorList;
                            SegmentGrid.DataBind();
                            ActivateDeactivateSegmentButton(false, false);
                            ActivateDeactivateSegmentButtons(false, false, false, false, false, false);
                            ActivateDeactivateTaskButton(false, false, false, false, false, false);
                            TaskGrid.DataSource = null;
                            TaskGrid.DataBind();
                        }
                    }
                    //Search All
                    else
                    {
                        // The unfiltered pending list is bound in the order the service returned
                        // it, with no OrderByHelper sort. Column 2 is hidden again after binding.
                        SegmentGrid.DataSource = StartedServiceOrderList;
                        SegmentGrid.DataBind();
                        SegmentGrid.Columns[2].Visible = false;

                        // A null or empty list is replaced by the one-row placeholder. This branch
                        // disables the segment and task buttons but does not call
                        // ActivateDeactivateSegmentButtons.
                        if (StartedServiceOrderList == null || StartedServiceOrderList.Length == 0)
                        {
                            pribeVik.ServiceTechManager.DataContracts.ServiceOrder SOR = new pribeVik.ServiceTechManager.DataContracts.ServiceOrder();
                            System.Collections.Generic.List<pribeVik.ServiceTechManager.DataContracts.ServiceOrder> SorList = new System.Collections.Generic.List<pribeVik.ServiceTechManager.DataContracts.ServiceOrder>();
                            SorList.Add(SOR);
                            SegmentGrid.DataSource = SorList;
                            SegmentGrid.DataBind();
                            ActivateDeactivateSegmentButton(false, false);
                            ActivateDeactivateTaskButton(false, false, false, false, false, false);
                            TaskGrid.DataSource = null;
                            TaskGrid.DataBind();
                        }
                        else
                        {
                            // Binds the same cached list a second time.
                            SegmentGrid.DataSource = StartedServiceOrderList;
                            SegmentGrid.DataBind();
                        }
                    }
                }
                else if (type == "all")
                {

                    if (pressedFileterButton == "textfilter")
                    {
                        var filteredServiceOrderList = ServiceOrderList.Where(orders =>
                                    orders.ServiceOrderNo.ToLower().Contains(FilterText) ||
                                    orders.JobDescription.ToLower().Contains(FilterText) ||
                                    orders.UnitNo.ToLower().Contains(FilterText) ||
                                    orders.ModelDescription.ToLower().Contains(FilterText) ||
                                    orders.SerialNo.ToLower().Contains(FilterText) ||
                                    orders.ComponentDescription.ToLower().Contains(FilterText) ||
                                    orders.Customer.ToLower().Contains(FilterText) ||
                                    orders.ModelNo.ToLower().Contains(FilterText) ||
                                    orders.ServiceDescription.ToLower().Contains(FilterText));


                        SegmentGrid.DataSource = OrderByHelper.OrderBy(filteredServiceOrderList.ToList(), SortingColumnName + " " + dir.ToString()).ToList().OrderByDescending(x => x.ServiceOrderSegmentNo).ToList();
                        SegmentGrid.DataBind();

                        if (filteredServiceOrderList == null || filteredServiceOrderList.ToList().Count == 0)
                        {
                            pribeVik.ServiceTechManager.DataContracts.ServiceOrder SOR = new pribeVik.ServiceTechManager.DataContracts.ServiceOrder();
                            System.Collections.Generic.List<pribeVik.ServiceTechManager.DataContracts.ServiceOrder> SorList = new System.Collections.Generic.List<pribeVik.ServiceTechManager.DataContracts.ServiceOrder>();
                            SorList.Add(SOR);
                            SegmentGrid.DataSource = SorList;
                            SegmentGrid.DataBind();
                            ActivateDeactivateSegmentButton(false, false);
                            ActivateDeactivateSegmentButtons(false, false, false, false, false, false);
                            TaskGrid.DataSource = null;
                            TaskGrid.DataBind();
                        }
                    }
                    else
                    {
                        // In the unfiltered "all" view, emptiness is checked before binding, so
                        // either the placeholder or the sorted list is bound, never both.
                        if (ServiceOrderList == null || ServiceOrderList.Length == 0)
                        {
                            pribeVik.ServiceTechManager.DataContracts.ServiceOrder SOR = new pribeVik.ServiceTechManager.DataContracts.ServiceOrder();
                            System.Collections.Generic.List<pribeVik.ServiceTechManager.DataContracts.ServiceOrder> SorList = new System.Collections.Generic.List<pribeVik.ServiceTechManager.DataContracts.ServiceOrder>();
                            SorList.Add(SOR);
                            SegmentGrid.DataSource = SorList;
                            SegmentGrid.DataBind();
                            ActivateDeactivateSegmentButton(false, false);
                            ActivateDeactivateSegmentButtons(false, false, false, false, false, false);
                            TaskGrid.DataSource = null;
                            TaskGrid.DataBind();
                        }
                        else
                        {
                            // Example: SortingColumnName "Customer" with an ascending dir passes
                            // "Customer Ascending" to OrderByHelper.
                            SegmentGrid.DataSource = OrderByHelper.OrderBy(ServiceOrderList.ToList(), SortingColumnName + " " + dir.ToString()).ToList();
                            SegmentGrid.DataBind();

                        }
                    }
                }
                // The as-cast yields null if the master page is not a SiteMaster, and ShowButtons
                // then throws a NullReferenceException.
                SiteMaster master = null;
                master = Master as SiteMaster;
                master.ShowButtons();

            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// Performs binding the results to the data grid.
        /// </summary>
        public void BindSegmentGrid()
        {
            // The method opens the service-order proxy, fetches a page for the view in
            // pressedbutton, binds it, then sets selection and button states. Any exception aborts
            // the proxy before being rethrown.
            try
            {
                // TaskGrid is emptied first so it does not show tasks of an order that may no
                // longer be in the list.
                TaskGrid.DataSource = null;
                TaskGrid.DataBind();
                // The pager takes the grid's configured page size; a restored cookie can replace
                // both below.
                ucPaging.PageSize = SegmentGrid.PageSize;
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] SoList = null;


                ServiceOpen("ServiceOrderService");
                // Builds the sort passed to the services. Example: "ServiceOrderNo" with an
                // ascending dir gives "ServiceOrderNo ASC", and the step below extends it to
                // "ServiceOrderNo ASC, ServiceOrderSegmentNo DESC".
                string OrderBy = SortingColumnName + " " +
                    ((dir == SortDirection.Ascending) ? "ASC" : "DESC");

                // Contains is a substring test, so any column name that includes ServiceOrderNo
                // also gets the segment tie-breaker.
                if (OrderBy.Contains("ServiceOrderNo"))
                {
                    OrderBy = OrderBy + ", ServiceOrderSegmentNo DESC";
                }

                // Getting value to display work order screen once persist fields again when completing Work order form from Ixberia.
                if (Session["IXBERIA_REQUEST"] != null && Session["IXBERIA_REQUEST"].ToString() == "true" && HttpContext.Current.Request.Cookies["SODetails"] != null)
                {
                    // Convert.ToInt32 gives 0 for a missing subkey and throws FormatException for
                    // non-numeric text.
                    ucPaging.CurrentPage = Convert.ToInt32(HttpContext.Current.Request.Cookies["SODetails"]["currentPage"]);
                    ucPaging.PageSize = SegmentGrid.PageSize = Convert.ToInt32(HttpContext.Current.Request.Cookies["SODetails"]["pageSize"]);
                    // ToString on a missing subkey throws a NullReferenceException; the same holds
                    // for the search and date subkeys below.
                    string savedOrderBy = HttpContext.Current.Request.Cookies["SODetails"]["orderBy"].ToString();
                    // The saved sort replaces OrderBy only if it passes IsOrderByExpression.
                    // "Customer DESC, UnitNo ASC" is taken; "Customer Descending" is ignored and
                    // the built sort is kept.
                    if (IsOrderByExpression(savedOrderBy))
                    {
                        OrderBy = savedOrderBy;
                    }
                    txtSearch.Text = HttpContext.Current.Request.Cookies["SODetails"]["searchText"].ToString();
                    string selDate = HttpContext.Current.Request.Cookies["SODetails"]["selectedDate"].ToString();
                    string enddate = HttpContext.Current.Request.Cookies["SODetails"]["endDate"].ToString();
                    // An empty saved date clears that date filter; any other text is parsed with
                    // Convert.ToDateTime under the current culture.
                    if (selDate == string.Empty)
                    {
                        ucWorkOrderSelectDate.SelectedDate = null;
                    }
                    else
                    {
                        ucWorkOrderSelectDate.SelectedDate = Convert.ToDateTime(selDate);
                    }
                    if (enddate == string.Empty)
                    {
                        ucWorkOrderEndDate.SelectedDate = null;
                    }
                    else
                    {
                        ucWorkOrderEndDate.SelectedDate = Convert.ToDateTime(enddate);
                    }
                }
                //If SOS Failed Orders are selected.
                if (pressedbutton == "failedorders")
                {
                    // The retry list is fetched without page, size, sort or search arguments.
                    SoList = proxyServiceOrder.GetOrdersForSOSRetry(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter);
                    // A null result becomes an empty array, so the later length checks set the
                    // pager total to 0. A non-null result is bound here.
                    if (SoList == null)
                    {
                        SoList = new pribeVik.ServiceTechManager.DataContracts.ServiceOrder[0];
                    }
                    else
                    {
                        SegmentGrid.DataSource = SoList;
                        SegmentGrid.DataBind();
                    }
                    HideAllButton();
                }
                //If "Pending Work Orders" are selected.
                if (pressedbutton == "pendingorders")
                {

                    // Travel settings are fetched only when the session holds no TravelDetails.
                    // The travel checks later in this method read travelDetails for every view,
                    // not just this one.
                    if (Session["TravelDetails"] == null)
                    {
                        // The settings proxy is opened and closed around this single call while
                        // the service-order proxy stays open.
                        ServiceOpen("SettingsService");
                        travelDetails = proxySettings.GetTravelDetails(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, Authentication.CurrentUser.ERPDataLang, Authentication.CurrentUser.EmployeeNo);
                        ServiceClose("SettingsService");

                    }
                    // The pending view hides both date pickers and the Show All button.
                    ucWorkOrderSelectDate.DateVisible = false;
                    ucWorkOrderEndDate.DateVisible = false;
                    btnShowAll.Visible = false;

                    // The started segment is used only for the costed/cancelled alert and for the
                    // travel check below; SoList drives the grid.
                    var segment = proxyServiceOrder.GetStartedSegmentTask(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, false, false);

                    // Single quotes in the search text are doubled before it is sent (O'Brien
                    // becomes O''Brien).
                    SoList = proxyServiceOrder.GetPagedStartedOrderTasks(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, ucPaging.CurrentPage, ucPaging.PageSize, OrderBy, txtSearch.Text.Replace("'", "''"), true, false);
                    foreach (var so in SoList)
                    {
                        // Assigned orders whose status text is "Complete" show 100% progress.
                        // Orders with travel started get the TravelStarted action.
                        if (so.IsAssignedOrder && Convert.ToString(so.ServiceOrderStatus) == "Complete")
                        {
                            so.WorkProgress = Convert.ToDecimal(100);
                        }
                        if (so.IsTravelStarted)
                        {
                            so.Action = pribeVik.ServiceTechManager.DataContracts.EmployeeAction.TravelStarted;
                        }
                    }

                    // Caches the page for BindSegmentGrid("pending").
                    StartedServiceOrderList = SoList;

                    if (SoList != null && SoList.Length != 0)
                    {
                        // Only the first row is checked. If its EstimatedStartTime is before 2
                        // January 1970, TaskGrid column 15 is hidden, and so is every SegmentGrid
                        // column whose header is exactly "Work Progress (%)".
                        if (SoList[0].EstimatedStartTime < new DateTime(1970, 1, 2))
                        {
                            TaskGrid.Columns[15].Visible = false;
                            foreach (DataControlField columns in SegmentGrid.Columns)
                            {
                                if (columns.HeaderText == "Work Progress (%)")
                                {
                                    // Changing Visible does not alter the column collection, so
                                    // using IndexOf inside the foreach is allowed.
                                    int columnIndex = SegmentGrid.Columns.IndexOf(columns);
                                    SegmentGrid.Columns[columnIndex].Visible = false;
                                }
                            }
                        }
                    }

                    //Alert the user if "Mobile 'Missed' Costed OR Mobile 'C' Cancelled Service Order "
                    if (segment != null)
                    {
                        // A non-empty error message on the started segment triggers UpdateOrders
                        // and a jAlert. The message is a resource text with its <%SERVICE_ORDER%>
                        // and <%EXTEND_STATUS%> markers replaced.
                        if (!string.IsNullOrEmpty(segment.ServiceOrder.Errormessage))
                        {
                            UpdateOrders(segment.ServiceOrder);
                            StringBuilder MyValue = new StringBuilder();
                            MyValue.AppendLine(I18NResources.GetContMappByKey("CostedorCancelledMsg"));
                            MyValue.Replace("<%SERVICE_ORDER%>", segment.ServiceOrder.ServiceOrderNo.ToString());
                            MyValue.Replace("<%EXTEND_STATUS%>", segment.ServiceOrder.ServiceOrderStatus.ToString());
                            // Trim removes the line break added by AppendLine; a raw newline
                            // inside the single-quoted script string would be a script syntax
                            // error.
                            ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "Alert", "<script>jAlert('" + MyValue.ToString().Trim() + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                            
                        }
                    }

                    // && binds tighter than ||, so the grid is cleared when the started segment is
                    // travelling and hours are MOS together with either miles MOS or travel not in
                    // miles. A later binding step can still rebind SoList, for example when the
                    // first row's istravelstarted is false.
                    if ((travelDetails.IsHoursMOS == true && travelDetails.IsMilesMOS == true
                        || (travelDetails.IsHoursMOS == true && travelDetails.IsTravelinMiles == false))
                        && segment != null && segment.ServiceOrder.IsTravelStarted == true)
                    {
                        SegmentGrid.DataSource = null;
                        SegmentGrid.DataBind();
                    }
                }
                //If "All Work Orders" are selected.
                else if (pressedbutton == "allorders")
                {
                    ucWorkOrderSelectDate.DateVisible = false;
                    ucWorkOrderEndDate.DateVisible = false;
                    btnShowAll.Visible = false;
                    // All orders of the user's service center are fetched one page at a time and
                    // cached for BindSegmentGrid("all").
                    SoList = proxyServiceOrder.GetPagedServiceOrdersByServiceCenter(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, ucPaging.CurrentPage, ucPaging.PageSize, OrderBy, txtSearch.Text.Replace("'", "''"), true, false);
                    ServiceOrderList = SoList;
                }
                //If "Today's Work Orders" are Selected.
                else if (pressedbutton == "todayorders")
                {
                    // The IgnoreServiceCenter_AssignedOrder setting widens the query by passing
                    // "all" instead of the user's service center.
                    string sc = Authentication.CurrentUser.ServiceCenter;
                    if (Authentication.CurrentSettings.IgnoreServiceCenter_AssignedOrder == true)
                    {
                        sc = "all";
                    }
                    // The date pickers give the range, and either bound may be null. The employee
                    // number limits the result to that employee's assigned orders.
                    SoList = proxyServiceOrder.GetPagedAssignedServiceOrders(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company, sc, ucWorkOrderSelectDate.SelectedDate, ucWorkOrderEndDate.SelectedDate, string.Empty, ucPaging.CurrentPage, ucPaging.PageSize, OrderBy, txtSearch.Text.Replace("'", "''"), true, false, Authentication.CurrentUser.EmployeeNo);
                    foreach (var so in SoList)
                    {
                        if (so.IsAssignedOrder)
                        {
                            // The status is checked for null before its text is compared with
                            // "Complete".
                            if (so.ServiceOrderStatus != null && Convert.ToString(so.ServiceOrderStatus) == "Complete")
                            {
                                so.WorkProgress = Convert.ToDecimal(100);
                            }
                        }
                    }

                    // Caches the page for BindSegmentGrid("todays").
                    AssignedServiceOrderList = SoList;

                }
                // The proxy is closed before binding, since nothing after this point calls the
                // service.
                ServiceClose("ServiceOrderService");

                if (SoList != null && SoList.Length != 0)
                {
                    // The total is read from the first row's TotalRecords; a page of 10 rows
                    // carrying 47 gives the pager a count of 47.
                    ucPaging.TotalCount = (int)SoList[0].TotalRecords;
                }
                else
                {
                    ucPaging.TotalCount = 0;
                }
                // The binding steps below are independent ifs, so several may bind the same
                // SoList. If none applies, the grid keeps its earlier binding. Example: travel not
                // in miles, hours MOS, and a non-empty list whose first row has istravelstarted
                // true.
                if (travelDetails.IsTravelinMiles == true)
                {
                    if (travelDetails.IsHoursMOS == false && travelDetails.IsMilesMOS == false)
                    {
                        SegmentGrid.DataSource = SoList;
                        SegmentGrid.DataBind();
                    }
                    else if (travelDetails.IsHoursMOS == true && travelDetails.IsMilesWOS == true)
                    {
                        SegmentGrid.DataSource = SoList;
                        SegmentGrid.DataBind();
                    }

                }
                if (travelDetails.IsHoursMOS == false)
                {
                    SegmentGrid.DataSource = SoList;
                    SegmentGrid.DataBind();
                }
                if (SoList != null && SoList.Length != 0 && SoList[0].istravelstarted == false)
                {
                    SegmentGrid.DataSource = SoList;
                    SegmentGrid.DataBind();
                }
                // An empty array is bound so the grid shows no rows. A null SoList is not bound by
                // this step.
                if (SoList != null && SoList.Length == 0)
                {
                    SegmentGrid.DataSource = SoList;
                    SegmentGrid.DataBind();
                }
                // When rows exist, a selection index of -1 or 0 becomes row 0 and the default
                // selection is applied; a higher index is kept as is.
                if (SegmentGrid.Rows.Count > 0)
                {
                    if (SegmentGrid.SelectedIndex < 0 || SegmentGrid.SelectedIndex == 0)
                    {
                        SegmentGrid.SelectedIndex = 0;
                        SetGridDefaultSelection(SegmentGrid, null);
                    }

                    ActivateDeactivateSOButtons(true);
                }
                else
                {
                    // With no rows, action buttons are shown only for the today view. Every
                    // workflow, segment, task and service-order button is then disabled.
                    if (pressedbutton == "todayorders")
                    {
                        DisplayActionButtons(true);
                    }
                    else
                    {
                        DisplayActionButtons(false);
                    }
                    ActivateDeactivateActionWorkflow(false, false);
                    ActivateDeactivateSegmentButton(false, false);
                    ActivateDeactivateSegmentButtons(false, false, false, false, false, false);
                    ActivateDeactivateSegmentWorkflow(false, false, false, false, false);
                    ActivateDeactivateTaskButton(false, false, false, false, false, false);
                    ActivateDeactivateSOButtons(false);
                }

                if (SegmentGrid.Rows.Count == 0)
                {
                    ActivateDeactivateTravelButtons(false, false);
                }

                // With searchflag 0 the selection handler runs with null sender and args, so it
                // must not depend on them.
                if (searchflag == 0)
                {
                    SegmentGrid_SelectedIndexChanged(null, null);
                }

                SiteMaster master = null;
                master = Master as SiteMaster;
                master.ShowButtons();

                // HideAllButton runs again after ShowButtons so that, for failed orders, hiding is
                // the last button step.
                if (pressedbutton == "failedorders")
                {
                    HideAllButton();
                }
            }
            catch (Exception ex)
            {
                // The service-order proxy is aborted on any failure, including after it was closed
                // above, before the exception is rethrown.
                ServiceAbort("ServiceOrderService");
                throw;
            }
        }

        /// <summary>
        /// Sets context for the page sorting, pagination etc.
        /// </summary>
        private void SetPageContext()
        {
            try
            {
                // The pager is shown only when there is more than one page. Example with PageSize
                // 10: TotalCount 25 shows it; TotalCount 8 hides it and resets to page 1;
                // TotalCount 0 hides it and leaves the page number unchanged.
                if (ucPaging.TotalCount > 0)
                {
                    if (ucPaging.TotalCount > ucPaging.PageSize)
                    {
                        ucPaging.Visible = true;
                    }
                    else
                    {
                        ucPaging.Visible = false;
                        ucPaging.CurrentPage = 1;
                    }
                }
                else
                {
                    ucPaging.Visible = false;
                }

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Accepts one or more comma-separated "column direction" pairs. A column starts with a
        /// letter or underscore followed by word characters or dots, and the direction is ASC or
        /// DESC in any case. Null, empty, "Customer" or "Customer DESC; x" returns false;
        /// "so.Customer desc , UnitNo ASC" returns true.
        /// </summary>
        private static bool IsOrderByExpression(string value)
        {
            return !string.IsNullOrEmpty(value) && Regex.IsMatch(value,
                @"^\s*[A-Za-z_][\w.]*\s+(ASC|DESC)(\s*,\s*[A-Za-z_][\w.]*\s+(ASC|DESC))*\s*$",
                RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        }

        /// <summary>
        /// Loads the estimated tasks of the selected order's segment into TaskGrid and disables the
        /// task buttons when there are none.
        /// </summary>
        private void BindTaskGrid(pribeVik.ServiceTechManager.DataContracts.ServiceOrder SelectedOrder)
        {
            try
            {
                // An order with no ServiceOrderNo gets an empty task list instead of a service
                // call.
                if (SelectedOrder.ServiceOrderNo != null)
                {
                    ServiceOpen("TaskService");
                    // Tasks are requested for the segment's estimated start-to-end window, within
                    // the order's company and service center, for the current employee.
                    pribeVik.ServiceTechManager.DataContracts.Task[] Tasks = proxyTask.GetEstimatedTasksForSegment(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, SelectedOrder.ServiceOrderNo,
                        SelectedOrder.ServiceOrderSegmentNo, SelectedOrder.EstimatedStartTime, SelectedOrder.EstimatedEndTime, SelectedOrder.Company, SelectedOrder.ServiceCenter, Authentication.CurrentUser.EmployeeNo);
                    ServiceClose("TaskService");

                    // On a completed order every task shows 100% completion, whatever the service
                    // reported.
                    if (Convert.ToString(SelectedOrder.ServiceOrderStatus) == "Complete")
                    {
                        for (int index = 0; index < Tasks.Length; index++)
                        {
                            Tasks[index].CompletionPercentage = 100;

                            foreach (DataControlField columns in TaskGrid.Columns)
                            {
                                if (columns.HeaderText == "Work Progress (%)")
                                {
                                    int columnIndex = TaskGrid.Columns.IndexOf(columns);
                                }
                            }
                        }
                    }

                    TaskGrid.DataSource = Tasks;
                    TaskGrid.DataBind();

                    // An empty task list clears the selection to -1 so no task stays selected.
                    if (Tasks == null || Tasks.Count() < 1)
                    {
                        TaskGrid.SelectedIndex = -1;
                        ActivateDeactivateTaskButton(false, false, false, false, false, false);
                    }
                }
                else
                {
                    List<pribeVik.ServiceTechManager.DataContracts.Task> emptyList = new List<pribeVik.ServiceTechManager.DataContracts.Task>();
                    TaskGrid.DataSource = emptyList;
                    TaskGrid.DataBind();
                    TaskGrid.SelectedIndex = -1;
                    ActivateDeactivateTaskButton(false, false, false, false, false, false);
                }
                // As in the other binding methods, ShowButtons runs last; a master that is not a
                // SiteMaster makes it throw.
                SiteMaster master = null;
                master = Master as SiteMaster;
                master.ShowButtons();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Validate work task for start or end task.
        /// </summary>
        /// <param name="type">Validate activity type.</param>
        /// <returns>Returns boolean value for valid or invalid activity.</returns>
        private bool ValidateOrderTask(string type)
        {
            // Returns true only when the requested action is allowed; otherwise it registers a
            // jAlert giving the reason and returns false.
            bool complete = false;
            // Both selections are read before the try, so exceptions here do not reach the
            // TaskService abort.
            pribeVik.ServiceTechManager.DataContracts.ServiceOrder SelectedOrder = GetServiceOrderFromGridRowIndex(SegmentGrid.SelectedIndex);
            var SelectedTask = GetTaskFromGridRowIndex(TaskGrid.SelectedIndex);
            try
            {
                // The hidden field's client time is parsed and converted to UTC, and it is used
                // only as the auto clock-in time. Empty or unparsable text throws FormatException,
                // which the catch rethrows after aborting.
                DateTime today = DateTime.Parse(hdnLocalTime.Value).ToUniversalTime();
                if (SelectedTask != null && SelectedOrder != null)
                {
                    // The service-center rule passes for approval, when the company allows
                    // starting other centers' orders, or when the application's center equals the
                    // order's after trimming.
                    if ((type == "approved") || Authentication.CurrentCompanyParameters(Authentication.CurrentUser.Company).AllowStartOtherServiceCenterOrder || (!Authentication.CurrentCompanyParameters(Authentication.CurrentUser.Company).AllowStartOtherServiceCenterOrder && Authentication.CurrentSettings.ApplicationServiceCenter.Trim().Equals(SelectedOrder.ServiceCenter.Trim())))
                    {
                        // Approval skips the clock-in requirement; start and end need the user
                        // clocked in.
                        if (Authentication.CurrentUser.IsClockedIn || type == "approved")
                        {
                            switch (type)
                            {
                                // Start needs a task that is neither completed nor started. End
                                // needs a started task that is not completed. Approval needs a
                                // task not yet approved. Any other type leaves the result false.
                                case "start":
                                    if (!SelectedTask.IsCompleted && !SelectedTask.IsStarted)
                                        complete = true;
                                    break;

                                case "end":
                                    if (!SelectedTask.IsCompleted && SelectedTask.IsStarted)
                                        complete = true;
                                    break;

                                case "approved":
                                    if (!SelectedTask.IsApproved)
                                        complete = true;
                                    else
                                        return complete;
                                    break;
                            }
                        }
                        else if (!Authentication.CurrentUser.IsClockedIn && Authentication.CurrentSettings.AutoClockIn)
                        {
                            // Auto clock-in replaces CurrentUser with the user returned by
                            // ClockIn, stamped with the client time, and then refreshes the master
                            // buttons.
                            ServiceOpen("AuthenticationService");
                            Authentication.CurrentUser = proxyAuthentication.ClockIn(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, today);
                            ServiceClose("AuthenticationService");

                            SiteMaster master = null;
                            master = Master as SiteMaster;
                            master.ShowButtons();
                            // Applies the same start and end rules as the switch. Approval cannot
                            // reach here because it always takes the branch above.
                            complete = (type == "start" && !SelectedTask.IsCompleted && !SelectedTask.IsStarted)
                                || (type == "end" && !SelectedTask.IsCompleted && SelectedTask.IsStarted);
                        }
                        else
                        {
                            // Not clocked in and no auto clock-in: single quotes in the resource
                            // texts are escaped as \' so they fit the single-quoted script
                            // strings.
                            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("WorkOrders.Validate.ClockInMsg").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("WorkOrders.Validate.ClockInHdr").Replace("'", "\\'") + "');</script>", false);
                        }
                    }
                    else
                    {
                        // The order belongs to another service center and the company does not
                        // allow that.
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("WorkOrders.Validate.StartTaskErrMsg").Replace("'", "\\'") + "','" + I18NResources.GetContMappByKey("WorkOrders.Validate.StartTaskErrHdr").Replace("'", "\\'") + "');</script>", false);
                    }
                }
                else
                {
                    // With a task selected, the missing order is reported as already deallocated;
                    // with no task selected, "no matching record" is shown.
                    if (SelectedTask == null)
                    {
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("_MsgNoMatchingRecord_") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                    }
                    else
                    {
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("_Serviceorderalreadydeallocated_") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                    }
                }
            }
            catch
            {
                // Any failure aborts the TaskService proxy, then the exception is rethrown.
                ServiceAbort("TaskService");
                throw;
            }
            return complete;
        }

        #endregion
    }


}
