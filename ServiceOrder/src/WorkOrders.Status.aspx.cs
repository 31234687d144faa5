/*
 * Decides what a work-order page shows from the signed-in user's access rights, builds the segment
 * grid's columns from a column order fetched per employee from the order service, and sends
 * release or complete requests for a segment. The status methods share one flow: read the order
 * from the grid row, call UpdateSOSStatus, treat an empty reply as success, and turn any other
 * reply into a localized alert. On success the order's status is changed locally and passed to
 * UpdateOrders, and in the today view the action buttons are reset. CheckRights sets
 * IsacceptReject, which DisplayActionButtons later reads, and pressedbutton steers several
 * visibility rules.
 */
#region Using Directives

using pribeVik.OrganisationManager.DataContracts;
using pribeVik.ServiceTechManager;
using pribeVik.ServiceTechManager.DataContracts;
using ImageProcessor;
using Microsoft.Win32;
using Newtonsoft.Json;
using ServiceOrder.ServiceOrderService;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using Img = System.Drawing;
using ListItem = System.Web.UI.WebControls.ListItem;

#endregion


namespace ServiceOrder
{
    public partial class WorkOrders : ParentPage
    {
        /// <summary>
        /// If user have "View" right then showing the controls.
        /// </summary>
        private void CheckRights()
        {
            // Walks the user's access rights once, matching each menu code in lower case. Controls
            // whose right is absent keep the state the markup gave them, except for the three view
            // flags and the travel buttons.
            try
            {
                // The three view flags start true, so a missing entry for one of these menus keeps
                // that view; only an entry with View false turns it off. If a menu code occurs
                // more than once, the last entry wins.
                bool allocatedAccess = true;
                bool allAccess = true;
                bool startedAccess = true;

                // isDisplayCapture becomes true if any image, video or document right has View,
                // and TypeOfCapture keeps the kind from the first such right found in list order.
                bool isDisplayCapture = false; string TypeOfCapture = string.Empty;

                foreach (AccessRights right in pribeVik.UserAuthentication.Authentication.AccessRights)
                {
                    if (right.MenuCode.ToLower() == "assignedorders")
                    {
                        if (right.View) { allocatedAccess = true; ; } else { allocatedAccess = false; ; }
                    }
                    else if (right.MenuCode.ToLower() == "allorders")
                    {
                        if (right.View) { allAccess = true; ; } else { allAccess = false; ; }
                    }
                    else if (right.MenuCode.ToLower() == "startedtask")
                    {
                        if (right.View) { startedAccess = true; ; } else { startedAccess = false; ; }
                    }
                    else if (right.MenuCode.ToLower() == "acceptrejectorders")
                    {
                        // Accept and reject depend on Authorize, not View. This method only ever
                        // sets IsacceptReject to true, and DisplayActionButtons reads it later to
                        // decide whether it may toggle these two buttons.
                        if (right.Authorize) { IsacceptReject = true; btnAccept.Visible = true; btnReject.Visible = true; }
                        else { btnAccept.Visible = false; btnReject.Visible = false; }
                    }
                    else
                    {
                        // Codes other than the four above fall through to this block, where each
                        // check is independent of the others and only touches its own controls.
                        if (right.MenuCode.ToLower() == "parts" && right.View) { btnParts.Visible = true; }

                        if (right.MenuCode.ToLower() == "managetask" && right.View) { btnTasks.Visible = true; }

                        if (right.MenuCode.ToLower() == "segmentstatus")
                        {
                            // View alone shows segment grid column 2 read-only, while Edit shows
                            // it and enables changes. Because the Edit line runs second, a right
                            // with both flags ends up enabled, and Edit without View still shows
                            // the column.
                            if (right.View) { SegmentGrid.Columns[2].Visible = true; this.IsSegmentStatusEnabled = false; this.IsSegmentStatusView = true; }
                            if (right.Edit) { SegmentGrid.Columns[2].Visible = true; this.IsSegmentStatusEnabled = true; this.IsSegmentStatusView = true; }
                        }

                        if (right.MenuCode.ToLower() == "signoffreport" && right.View) { btnSignOffReport.Visible = true; }

                        if (right.MenuCode.ToLower() == "othersline" && right.View) { btnOthers.Visible = true; }

                        // An existing travel-time entry without Authorize hides both travel
                        // buttons here and in the master page. The check after the loop covers the
                        // case where no such entry exists.
                        if (right.MenuCode.ToLower() == "capturetraveltime" && right.Authorize == false)
                        {
                            btnTravelStart.Visible = false;
                            btnTravelEnd.Visible = false;
                            ((SiteMaster)Master).HideTravelButton();
                        }

                        // Image, video and document rights share one capture column. The first of
                        // them with View decides the value written to
                        // hdnDocumentManagementCallFor; for example, a video right listed before
                        // an image right gives "videos".
                        if (right.MenuCode.ToLower() == "captureimages" || right.MenuCode.ToLower() == "capturevideos" || right.MenuCode.ToLower() == "uploaddocuments")
                        {
                            if (right.View)
                            {
                                isDisplayCapture = true;
                                if (TypeOfCapture == string.Empty)
                                {
                                    if (right.MenuCode.ToLower() == "captureimages") { TypeOfCapture = "images"; }
                                    if (right.MenuCode.ToLower() == "capturevideos") { TypeOfCapture = "videos"; }
                                    if (right.MenuCode.ToLower() == "uploaddocuments") { TypeOfCapture = "others"; }
                                }

                            }
                        }

                        if (right.MenuCode.ToLower() == "createso")
                        {
                            // View decides whether the add-order button is shown at all. Authorize
                            // decides whether it is enabled and which css class it gets, and
                            // hdnSOAllowed carries the same answer as "true" or "false".
                            if (!right.View) { btnAddOrder.Visible = false; }
                            if (!right.Authorize)
                            {
                                hdnSOAllowed.Value = "false";
                                btnAddOrder.Enabled = false;
                                btnAddOrder.CssClass = "btnCommonStyleDisabled medium btnAddOrderDisabled CommonHeight";
                            }
                            else
                            {
                                hdnSOAllowed.Value = "true";
                            }
                        }

                        // Add-segment follows the create-order pattern: View shows the button, and
                        // Authorize decides its enabled state, css class and the hdnSOSAllowed
                        // value.
                        if (right.MenuCode.ToLower() == "addsos")
                        {
                            if (right.View) { btnAddSegment.Visible = true; }
                            if (right.Authorize)
                            {
                                hdnSOSAllowed.Value = "true";
                                btnAddSegment.Enabled = true;
                                btnAddSegment.CssClass = "btnCommonStyleDisabled medium btnAddSegment CommonHeight";
                            }
                            if (!right.Authorize)
                            {
                                hdnSOSAllowed.Value = "false";
                                btnAddSegment.Enabled = false;
                                btnAddSegment.CssClass = "btnCommonStyleDisabled medium btnAddSegmentDisabled CommonHeight";
                            }
                            else { hdnSOSAllowed.Value = "true"; }
                        }

                        // The proforma invoice button keys on Authorize rather than View.
                        if (right.MenuCode.ToLower() == "printproformainvoice" && right.Authorize)
                        {
                            btnProformaInvoice.Visible = true;
                        }
                    }
                }

                // Applied after the loop so that any one of the three capture rights is enough to
                // show segment grid column 1. If none has View, the column is hidden and the
                // hidden field is set to an empty value.
                SegmentGrid.Columns[1].Visible = isDisplayCapture;
                hdnDocumentManagementCallFor.Value = TypeOfCapture;

                // Hides the travel buttons when the rights list has no travel-time entry at all.
                // Together with the in-loop check, the buttons are left alone only when such an
                // entry exists and every such entry is authorized.
                if (pribeVik.UserAuthentication.Authentication.AccessRights.Where(item => item.MenuCode.ToLower() == "capturetraveltime").Select(item => item.MenuCode).Count() == 0)
                {
                    btnTravelStart.Visible = false;
                    btnTravelEnd.Visible = false;
                    ((SiteMaster)Master).HideTravelButton();
                }

                // && binds tighter than ||, so the table is hidden in three cases. The first is
                // all three views denied. The second is assigned and all-orders views denied while
                // pressedbutton is not "pendingorders". The third is the web app disabled in
                // settings. For example, with assigned and all denied and started allowed,
                // "todayorders" hides the table while "pendingorders" keeps it visible.
                if ((allocatedAccess == false) && (allAccess == false) && (startedAccess == false) || !allocatedAccess && !allAccess && pressedbutton != "pendingorders" || pribeVik.UserAuthentication.Authentication.CurrentSettings.IsWebAppEnabled == false)
                {
                    pagetable.Visible = false;
                }
                else { pagetable.Visible = true; }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true when auto meal break is switched off for the user. When it is on, returns
        /// false while the current time lies in the inclusive start-to-end window and true outside
        /// it. Example: with a window of 12:00 to 12:30, 12:30 gives false and 12:31 gives true.
        /// </summary>
        private bool ValidateAutoMealBreak()
        {
            bool automealbreak = false;
            try
            {
                if (pribeVik.UserAuthentication.Authentication.CurrentUser.AutoMealBreakEnabled == true)
                {
                    // Times come from Authentication.CurrentTime and the user's own window, and
                    // both bounds count as inside.
                    if (pribeVik.UserAuthentication.Authentication.CurrentTime >= pribeVik.UserAuthentication.Authentication.CurrentUser.AutoMealBreakStartTime && pribeVik.UserAuthentication.Authentication.CurrentTime <= pribeVik.UserAuthentication.Authentication.CurrentUser.AutoMealBreakEndTime)
                    {
                        automealbreak = false;
                    }
                    else
                    {
                        automealbreak = true;
                    }
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return automealbreak;
        }

        /// <summary>
        /// Appends one BoundField to SegmentGrid for each column the service reports, in the
        /// service's order, and applies view-specific visibility. It also hides task grid column 15
        /// under some work-progress settings.
        /// </summary>
        private void BindOrderAndVisibilitySpecificGrid()
        {
            try
            {
                string colname = string.Empty;
                string colvalue = string.Empty;
                // The work-progress setting is turned into an int because the percentage rules
                // compare it with 1 and 0. Any other value hides the percentage column in both
                // grids for the today and pending views.
                int IsWorkProgress = Convert.ToInt32(pribeVik.UserAuthentication.Authentication.CurrentSettings.IsWorkProgress);
                string sortExpression = string.Empty;

                // The proxy is opened only around this one call. The column list is chosen by
                // access token, employee number and company.
                ServiceOpen("ServiceOrderService");
                CustomizeGridColumn[] colorder = proxyServiceOrder.GetSegmentGridColumnOrder(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo, pribeVik.UserAuthentication.Authentication.CurrentUser.Company);
                ServiceClose("ServiceOrderService");

                BoundField bound = new BoundField();
                // Each call adds to the columns already in SegmentGrid and removes none. Entries
                // marked not visible are skipped entirely.
                int length = colorder.Length;
                for (int i = 0; i < length; i++)
                {
                    colname = colorder[i].ColumnName;
                    colvalue = colorder[i].ColumnValue;
                    bool colvisibilty = colorder[i].Visibility;

                    bound = new BoundField();
                    if (Convert.ToBoolean(colvisibilty))
                    {

                        // By default a column sorts on its data field name. Company and
                        // work-progress get an empty sort expression, which leaves their headers
                        // unsortable, and the two estimate columns get a fixed-case expression
                        // plus a date format.
                        sortExpression = colvalue;
                        if (colvalue.ToLower() == "company") { sortExpression = ""; }
                        if (colvalue.ToLower() == "estimatedstarttime")
                        {
                            sortExpression = "EstimatedStartTime";
                            // Any display format not containing "12 hr" falls through to the
                            // 24-hour pattern held by CommonFunctions.
                            if (pribeVik.UserAuthentication.Authentication.CurrentSettings.DisplayDateTimeFormat.Contains("12 hr"))
                            {
                                bound.DataFormatString = "{0:" + CommonFunctions.TwelveHr + "}";
                            }
                            else { bound.DataFormatString = "{0:" + CommonFunctions.TwentyFourHr + "}"; }

                        }
                        if (colvalue.ToLower() == "estimatedendtime")
                        {
                            sortExpression = "EstimatedEndTime"; if (pribeVik.UserAuthentication.Authentication.CurrentSettings.DisplayDateTimeFormat.Contains("12 hr"))
                            {
                                bound.DataFormatString = "{0:" + CommonFunctions.TwelveHr + "}";
                            }
                            else { bound.DataFormatString = "{0:" + CommonFunctions.TwentyFourHr + "}"; }
                        }

                        if (colvalue.ToLower() == "workprogress") { sortExpression = ""; }
                        // The header is the localized label for the column name. The rules below
                        // find the percentage, overtime and estimate columns by comparing this
                        // text with localized labels of fixed keys, so they fire only when both
                        // map to the same text.
                        bound.HeaderText = I18NResources.GetContMappByKey(colname);
                        bound.DataField = colvalue;
                        bound.SortExpression = sortExpression;
                        bound.HeaderStyle.ForeColor = Color.Black;

                        // The percentage column is right-aligned, and its sort expression is
                        // cleared even if one was set above.
                        if (bound.HeaderText.Trim() == I18NResources.GetContMappByKey("_Percentage_"))
                        {
                            bound.SortExpression = "";
                            bound.ItemStyle.HorizontalAlign = HorizontalAlign.Right;
                        }
                        // Overtime column visibility follows the OverTime setting in every view.
                        if (bound.HeaderText.Trim() == I18NResources.GetContMappByKey("_OverTime_"))
                        {
                            if (pribeVik.UserAuthentication.Authentication.CurrentSettings.OverTime)
                            {
                                bound.Visible = true;
                            }
                            else
                            {
                                bound.Visible = false;
                            }
                        }
                        // For the today and pending views: with IsWorkProgress 1, the segment grid
                        // keeps its percentage column and task grid column 15 is hidden. With 0,
                        // the segment grid's percentage column is hidden and task grid column 15
                        // is not touched here.
                        if (pressedbutton == "todayorders" && IsWorkProgress != 1)
                        {
                            if (bound.HeaderText.Trim() == I18NResources.GetContMappByKey("_Percentage_")) { bound.Visible = false; }
                        }
                        if (pressedbutton == "pendingorders" && IsWorkProgress != 1)
                        {
                            if (bound.HeaderText.Trim() == I18NResources.GetContMappByKey("_Percentage_")) { bound.Visible = false; }
                        }
                        if (pressedbutton == "pendingorders" && IsWorkProgress != 0)
                        {
                            if (bound.HeaderText.Trim() == I18NResources.GetContMappByKey("_Percentage_")) { TaskGrid.Columns[15].Visible = false; }
                        }
                        if (pressedbutton == "todayorders" && IsWorkProgress != 0)
                        {
                            if (bound.HeaderText.Trim() == I18NResources.GetContMappByKey("_Percentage_")) { TaskGrid.Columns[15].Visible = false; }
                        }
                        // Runs for every visible column, not just the percentage one. So with
                        // IsWorkProgress 1, task grid column 15 is hidden in every view whenever
                        // the service reports at least one visible column.
                        if (IsWorkProgress == 1) { TaskGrid.Columns[15].Visible = false; }

                        // The all-orders view hides both estimate times and the percentage column.
                        if (pressedbutton == "allorders")
                        {
                            if (bound.HeaderText.Trim() == I18NResources.GetContMappByKey("_EstStartTime_") || bound.HeaderText.Trim() == I18NResources.GetContMappByKey("_Percentage_") || bound.HeaderText.Trim() == I18NResources.GetContMappByKey("_EstEndTime_")) { bound.Visible = false; }
                        }

                        // Columns set to Visible false are still added, so they stay in the grid's
                        // column collection.
                        SegmentGrid.Columns.Add(bound);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        ///  It will call the UpdateSOSStatus webmethod to release or complete the segment. If success then it will update the order in the grid, else it will display the error message.
        /// </summary>
        private void UpdateStatus(string company, string so, string sos, bool isComplete, int rowIndex, bool isContinue = false)
        {
            try
            {
                // itsanErrorMsg records that the service reply was an error, which skips the
                // success alert and the local status update.
                bool itsanErrorMsg = false;
                string result = string.Empty;

                ServiceOpen("ServiceOrderService");
                // The order is looked up at rowIndex minus one, so callers pass an index one
                // higher than the grid row read.
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder order = GetServiceOrderFromGridRowIndex(rowIndex - 1);
                ServiceClose("ServiceOrderService");

                // Both branches run the same sequence. isComplete is forwarded to the service and
                // also chooses the success message and the new local status.
                if (isComplete)
                {
                    ServiceOpen("ServiceOrderService");
                    // An empty reply means the service accepted the change, and any other text is
                    // an error reply. isContinue is forwarded unchanged.
                    result = proxyServiceOrder.UpdateSOSStatus(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, company, isComplete, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeForeman, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeName, pribeVik.UserAuthentication.Authentication.CurrentUser.CultureID, order, pribeVik.UserAuthentication.Authentication.CurrentUser.ERPDataLang, isContinue);
                    ServiceClose("ServiceOrderService");

                    // Example: completing with an empty reply shows the complete-success text. A
                    // reply such as "MeterMandatory" goes to ShowSOCompleteErrors, and the success
                    // steps below are skipped.
                    if (result == string.Empty & isComplete == true)
                    { result = I18NResources.GetContMappByKey("_Msg_Succ_Complete_"); }
                    else if (result == string.Empty && isComplete == false)
                    { result = I18NResources.GetContMappByKey("_Msg_Succ_Release_"); }
                    else if (result != string.Empty)
                    { itsanErrorMsg = true; ShowSOCompleteErrors(isComplete, result, order.ServiceOrderNo, order.ServiceOrderSegmentNo); }

                    if (!itsanErrorMsg)
                    {
                        string Hdr_Succ = I18NResources.GetContMappByKey("_Hdr_Succ_");
                        // The message is script-encoded so that quotes in it cannot end the jAlert
                        // string early. Blocks registered with the same type and key are emitted
                        // once per request.
                        ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + ToScriptString(result) + "' , '" + ToScriptString(Hdr_Succ) + "');</script>", false);
                        if (order != null)
                        {
                            // The grid's copy of the order is updated in place rather than
                            // reloaded: Complete after completing and Realesed after releasing,
                            // then it is passed to UpdateOrders.
                            order.ServiceOrderStatus = isComplete ? OrderStatus.Complete : OrderStatus.Realesed;

                            UpdateOrders(order);

                            // In the today view the action buttons are shown again. After
                            // completing, the action workflow is switched off with both flags
                            // false; after releasing, it is switched on with both flags true.
                            if (pressedbutton == "todayorders")
                            {
                                DisplayActionButtons(true);
                                if (isComplete)
                                {
                                    ActivateDeactivateActionWorkflow(false, false);
                                }
                                else
                                {
                                    ActivateDeactivateActionWorkflow(true, true);
                                }
                            }
                        }
                        else
                        {
                            // With no order for that row, the page is refreshed and the
                            // deallocation message is shown, with the trimmed, HTML-encoded order
                            // and segment numbers filling its placeholders. The return skips the
                            // master page update at the end.
                            RefreshPage();
                            StringBuilder errorMsg = new StringBuilder();
                            errorMsg.AppendLine(I18NResources.GetContMappByKey("DeallocationMsg"));
                            errorMsg.Replace("<%SERVICE_ORDER%>", System.Web.HttpUtility.HtmlEncode(so.Trim()));
                            errorMsg.Replace("<%SERVICE_ORDER_SEGMENT%>", System.Web.HttpUtility.HtmlEncode(sos.Trim()));
                            ScriptManager.RegisterClientScriptBlock(this, GetType(), "Alert", "<script>jAlert('" + ToScriptString(errorMsg.ToString().Trim()) + "','" + ToScriptString(I18NResources.GetContMappByKey("AlertHdr")) + "');</script>", false);
                            return;
                        }
                    }
                }
                else
                {
                    // Here isComplete is false, so a successful reply yields the release message
                    // and the Realesed status.
                    ServiceOpen("ServiceOrderService");
                    result = proxyServiceOrder.UpdateSOSStatus(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, company, isComplete, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeForeman, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeName, pribeVik.UserAuthentication.Authentication.CurrentUser.CultureID, order, pribeVik.UserAuthentication.Authentication.CurrentUser.ERPDataLang, isContinue);
                    ServiceClose("ServiceOrderService");

                    if (result == string.Empty & isComplete == true)
                    {
                        result = I18NResources.GetContMappByKey("_Msg_Succ_Complete_");
                    }
                    else if (result == string.Empty && isComplete == false)
                    { result = I18NResources.GetContMappByKey("_Msg_Succ_Release_"); }
                    else if (result != string.Empty)
                    { itsanErrorMsg = true; ShowSOCompleteErrors(isComplete, result, order.ServiceOrderNo, order.ServiceOrderSegmentNo); }

                    if (!itsanErrorMsg)
                    {
                        string Hdr_Succ = I18NResources.GetContMappByKey("_Hdr_Succ_");
                        ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + ToScriptString(result) + "' , '" + ToScriptString(Hdr_Succ) + "');</script>", false);
                        if (order != null)
                        {
                            order.ServiceOrderStatus = isComplete ? OrderStatus.Complete : OrderStatus.Realesed;

                            UpdateOrders(order);

                            if (pressedbutton == "todayorders")
                            {
                                DisplayActionButtons(true);
                                if (isComplete)
                                {
                                    ActivateDeactivateActionWorkflow(false, false);
                                }
                                else
                                {
                                    ActivateDeactivateActionWorkflow(true, true);
                                }
                            }
                        }
                        else
                        {
                            RefreshPage();
                            StringBuilder errorMsg = new StringBuilder();
                            errorMsg.AppendLine(I18NResources.GetContMappByKey("DeallocationMsg"));
                            errorMsg.Replace("<%SERVICE_ORDER%>", System.Web.HttpUtility.HtmlEncode(so.Trim()));
                            errorMsg.Replace("<%SERVICE_ORDER_SEGMENT%>", System.Web.HttpUtility.HtmlEncode(sos.Trim()));
                            ScriptManager.RegisterClientScriptBlock(this, GetType(), "Alert", "<script>jAlert('" + ToScriptString(errorMsg.ToString().Trim()) + "','" + ToScriptString(I18NResources.GetContMappByKey("AlertHdr")) + "');</script>", false);
                            return;
                        }

                    }
                }
                ((SiteMaster)Master).setStopEndBreak = Convert.ToBoolean(pribeVik.UserAuthentication.Authentication.CurrentSettings.ShowStopButton);
                ((SiteMaster)Master).ShowButtons();
            }
            catch (Exception e)
            {
                // Errors are recognized by text in the exception message. Backend and connection
                // markers show the localized connection-failure alert, an authorization failure
                // sends the user to the forms login page, and any other message is shown HTML- and
                // script-encoded.
                if (e.Message.Contains("GenericBDEError") || e.Message.Contains("NORESPONSERECEIVED") || e.Message.Contains("Failure"))
                {
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                }
                else if (e.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    string loginURL = FormsAuthentication.LoginUrl;
                    // Passing true ends the response, so nothing after the redirect runs for this
                    // request.
                    Response.Redirect(loginURL, true);
                }
                else
                {
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + ToScriptString(System.Web.HttpUtility.HtmlEncode(e.Message)) + "','" + ToScriptString(I18NResources.GetContMappByKey("_Warning_")) + "');</script>", false);
                }
            }
        }

        /// <summary>
        /// Escapes quotes, backslashes and control characters but adds no surrounding quotes, so
        /// callers wrap the result in their own single quotes.
        /// </summary>
        private static string ToScriptString(string value)
        {
            return System.Web.HttpUtility.JavaScriptStringEncode(value);
        }

        /// <summary>
        /// Splits the service's error reply on '|'. Any part containing Mandatory or Warning
        /// produces a numbered checklist for the client ValidateSOComplete function. Otherwise, a
        /// three-part reply is read as a message naming a technician. Replies matching neither
        /// shape produce no message.
        /// </summary>
        private void ShowSOCompleteErrors(bool isComplete, string result, string SO, string SOS)
        {
            List<string> errorInfoStr = result.Split('|').ToList<string>();
            if (errorInfoStr.Any(s => s.Contains("Mandatory")) || errorInfoStr.Any(s => s.Contains("Warning")))
            {
                bool warningAvailable = false;
                string error_String = string.Empty;

                // Mandatory wins over Warning for the header, and warningAvailable is true only
                // when no part mentions Mandatory. For example, "CauseTextWarning|MeterMandatory"
                // gets the mandatory header and false.
                if (errorInfoStr.Any(s => s.Contains("Mandatory")))
                {
                    error_String = I18NResources.GetContMappByKey("_SOCompleteMandatoryHdr_") + "<br/>";
                }
                else if (errorInfoStr.Any(s => s.Contains("Warning")))
                {
                    warningAvailable = true;
                    error_String = I18NResources.GetContMappByKey("_SOCompleteWarningHdr_") + "<br/>";
                }
                // The header's {0} becomes "(SO-SOS)", with both numbers HTML-encoded.
                error_String = error_String.Replace("{0}", "(" + System.Web.HttpUtility.HtmlEncode(SO) + "-" + System.Web.HttpUtility.HtmlEncode(SOS) + ")");

                int sno = 1;
                foreach (string error in errorInfoStr)
                {
                    // These codes must match exactly, so a part with extra text or spaces is
                    // ignored. Only the image codes are matched with Contains.
                    if (error == "ComplaintTextWarning" || error == "ComplaintTextMandatory")
                    {
                        error_String = error_String + "<br/>" + sno.ToString() + ". " + I18NResources.GetContMappByKey("_SOCompleteComplaint_");
                        sno++;
                    }
                    else if (error == "CauseTextWarning" || error == "CauseTextMandatory")
                    {
                        error_String = error_String + "<br/>" + sno.ToString() + ". " + I18NResources.GetContMappByKey("_SOCompleteCauseText_");
                        sno++;

                    }
                    else if (error == "CorrectionTextWarning" || error == "CorrectionTextMandatory")
                    {
                        error_String = error_String + "<br/>" + sno.ToString() + ". " + I18NResources.GetContMappByKey("_SOCompleteCorrectionText_");
                        sno++;
                    }
                    else if (error == "CoverageTextWarning" || error == "CoverageTextMandatory")
                    {
                        error_String = error_String + "<br/>" + sno.ToString() + ". " + I18NResources.GetContMappByKey("_SOCompleteCoverageText_");
                        sno++;
                    }
                    else if (error == "GeneralTextWarning" || error == "GeneralTextMandatory")
                    {
                        error_String = error_String + "<br/>" + sno.ToString() + ". " + I18NResources.GetContMappByKey("_SOCompleteGeneralText_");
                        sno++;
                    }
                    else if (error == "MeterWarning" || error == "MeterMandatory")
                    {
                        error_String = error_String + "<br/>" + sno.ToString() + ". " + I18NResources.GetContMappByKey("_SOCompleteMeterReading_");
                        sno++;
                    }
                    else if (error.Contains("ImgWarning") || error.Contains("ImgMandatory"))
                    {
                        // The name is the text before the first '-'. With no '-', the whole part
                        // is used, since Split always returns at least one element.
                        string name = error.Split('-').FirstOrDefault();
                        error_String = error_String + "<br/>" + sno.ToString() + ". " + I18NResources.GetContMappByKey("_SOCompletePictures_").Replace("{0}", System.Web.HttpUtility.HtmlEncode(name));
                        sno++;
                    }
                    else if (error == "SignOffWarning" || error == "SignOffMandatory")
                    {                        
                        error_String = error_String + "<br/>" + sno.ToString() + ". " + I18NResources.GetContMappByKey("_SOCompleteSignOff_");
                        sno++;
                    }
                }
                // Registered as a startup script so it runs after the page's elements exist.
                // warningAvailable is sent as "True" or "False", the form that bool.ToString
                // gives.
                ScriptManager.RegisterStartupScript(this, GetType(), "Confirm", "<script>ValidateSOComplete('" + ToScriptString(error_String.Trim()) + "','" + ToScriptString(I18NResources.GetContMappByKey("_InformationHdr_").Trim()) + "','" + warningAvailable.ToString() + "');</script>", false);
                return;
            }
            else if (errorInfoStr.Count == 3)
            {
                if (isComplete)
                {
                    result = I18NResources.GetContMappByKey("_Msg_Val_Err_Complete_").Replace("<<TechnicianCode>>", System.Web.HttpUtility.HtmlEncode(errorInfoStr[1])).Replace("<<TechnicianName>>", System.Web.HttpUtility.HtmlEncode(errorInfoStr[2]));
                }
                else
                {
                    result = I18NResources.GetContMappByKey("_Msg_Val_Err_Release_").Replace("<<TechnicianCode>>", System.Web.HttpUtility.HtmlEncode(errorInfoStr[1])).Replace("<<TechnicianName>>", System.Web.HttpUtility.HtmlEncode(errorInfoStr[2]));
                }
                string Hdr_Err = I18NResources.GetContMappByKey("_Hdr_Err_");

                ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + ToScriptString(result) + "' , '" + ToScriptString(Hdr_Err) + "');</script>", false);
            }
        }

        /// <summary>
        /// Runs the same release or complete call as UpdateStatus but always sends isContinue false
        /// and handles error replies itself. A three-part reply becomes the technician message, and
        /// any other reply is shown as sent under the error header. The master page buttons are not
        /// refreshed here.
        /// </summary>
        private void UpdateStatusWithWarning(string company, string so, string sos, bool isComplete, int rowIndex)
        {
            try
            {
                bool itsanErrorMsg = false;
                string result = string.Empty;
                ServiceOpen("ServiceOrderService");
                // Same rowIndex minus one lookup as UpdateStatus, with the proxy opened separately
                // around the lookup and the status call.
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder order = GetServiceOrderFromGridRowIndex(rowIndex - 1);
                ServiceClose("ServiceOrderService");
                ServiceOpen("ServiceOrderService");
                result = proxyServiceOrder.UpdateSOSStatus(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, company, isComplete, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeForeman, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeName, pribeVik.UserAuthentication.Authentication.CurrentUser.CultureID, order, pribeVik.UserAuthentication.Authentication.CurrentUser.ERPDataLang, false);
                ServiceClose("ServiceOrderService");
                if (result == string.Empty & isComplete == true)
                {
                    result = I18NResources.GetContMappByKey("_Msg_Succ_Complete_");
                }
                else if (result == string.Empty && isComplete == false)
                { result = I18NResources.GetContMappByKey("_Msg_Succ_Release_"); }
                else if (result != string.Empty)
                {
                    itsanErrorMsg = true;
                    string[] errorInfoStr = result.Split('|');
                    // Only a three-part reply is rewritten; other error text is shown as the
                    // service sent it.
                    if (errorInfoStr.Length == 3)
                    {
                        if (isComplete)
                        {
                            result = I18NResources.GetContMappByKey("_Msg_Val_Err_Complete_").Replace("<<TechnicianCode>>", System.Web.HttpUtility.HtmlEncode(errorInfoStr[1])).Replace("<<TechnicianName>>", System.Web.HttpUtility.HtmlEncode(errorInfoStr[2]));
                        }
                        else
                        {
                            result = I18NResources.GetContMappByKey("_Msg_Val_Err_Release_").Replace("<<TechnicianCode>>", System.Web.HttpUtility.HtmlEncode(errorInfoStr[1])).Replace("<<TechnicianName>>", System.Web.HttpUtility.HtmlEncode(errorInfoStr[2]));
                        }
                    }
                }
                if (!itsanErrorMsg)
                {
                    string Hdr_Succ = I18NResources.GetContMappByKey("_Hdr_Succ_");
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + ToScriptString(result) + "' , '" + ToScriptString(Hdr_Succ) + "');</script>", false);
                    // A missing order triggers the same refresh and deallocation message as in
                    // UpdateStatus.
                    if (order != null)
                    {
                        order.ServiceOrderStatus = isComplete ? OrderStatus.Complete : OrderStatus.Realesed;

                        UpdateOrders(order);
                        if (pressedbutton == "todayorders")
                        {
                            DisplayActionButtons(true);
                            if (isComplete)
                            {
                                ActivateDeactivateActionWorkflow(false, false);
                            }
                            else
                            {
                                ActivateDeactivateActionWorkflow(true, true);
                            }
                        }
                    }
                    else
                    {
                        RefreshPage();
                        StringBuilder errorMsg = new StringBuilder();
                        errorMsg.AppendLine(I18NResources.GetContMappByKey("DeallocationMsg"));
                        errorMsg.Replace("<%SERVICE_ORDER%>", System.Web.HttpUtility.HtmlEncode(so.Trim()));
                        errorMsg.Replace("<%SERVICE_ORDER_SEGMENT%>", System.Web.HttpUtility.HtmlEncode(sos.Trim()));
                        ScriptManager.RegisterClientScriptBlock(this, GetType(), "Alert", "<script>jAlert('" + ToScriptString(errorMsg.ToString().Trim()) + "','" + ToScriptString(I18NResources.GetContMappByKey("AlertHdr")) + "');</script>", false);
                        return;
                    }
                }
                else
                {
                    string Hdr_Err = I18NResources.GetContMappByKey("_Hdr_Err_");
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Warning", "<script>jAlert('" + ToScriptString(result) + "' , '" + ToScriptString(Hdr_Err) + "');</script>", false);
                }
            }
            catch (Exception ex)
            {
                // Connection and authorization failures are handled as in UpdateStatus, while any
                // other exception is rethrown to the caller instead of being shown.
                if (ex.Message.Contains("GenericBDEError") || ex.Message.Contains("NORESPONSERECEIVED") || ex.Message.Contains("Failure"))
                {
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);
                }
                else if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    string loginURL = FormsAuthentication.LoginUrl;
                    Response.Redirect(loginURL, true);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Display visible false/true it
        /// </summary>
        /// <param name="actionButtons"></param>
        private void DisplayActionButtons(bool actionButtons)
        {
            // Accept and reject are toggled only when CheckRights found the accept/reject right
            // authorized; otherwise they keep the state CheckRights gave them. ShowSegmentTask
            // runs in every case.
            try
            {
                if (IsacceptReject) { btnAccept.Visible = actionButtons; btnReject.Visible = actionButtons; }
                ShowSegmentTask();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
