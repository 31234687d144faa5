/*
 * Starts a punch-out session with the Ixberia catalogue, takes back its cart as validated parts,
 * and retries the assign or release step for a selected service-order segment. The Ixberia button
 * matches the session's distributor id to the stored distributor records and posts a cXML login
 * built by IxberiaXMLHelper. On status 200 it saves the new session id through the service,
 * abandons the session and redirects the browser. While redirecting it writes the selected order
 * and grid state into the SODetails cookie, which ValidateIxberiaParts later reads together with
 * the returned cart. The retry handler branches on the row's OrderCreationAction, reads the
 * service replies by fixed position and reports through client script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using pribeVik.CommonComponents.DataContracts;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.UserAuthentication;
using Microsoft.Reporting.WebForms;
using ServiceOrder.IxberiaService;
using ServiceOrder.ServiceOrderService;
using System.Net;
using System.IO;
using System.Text;
using System.Web;
using System.Web.SessionState;
using pribeVik.IxberiaSetup.DataContracts;
using pribeVik.OrganisationManager.DataContracts;

namespace ServiceOrder
{
	public partial class WorkOrders :
		ParentPage
	{
		#region Private Variables

		/// <summary>
		/// Set from the first matching distributor record in btnIxberia_Click; if nothing matches,
		/// these keep their empty defaults.
		/// </summary>
		string callbackURL = string.Empty;
		string ixberiaURL = string.Empty;
		/// <summary>
		/// A freshly generated session id that goes into the callback query and is saved through
		/// the service, so the catalogue's return can be linked to this user.
		/// </summary>
		string uniqueID = string.Empty;
		string showlistprice = string.Empty;
		string callRequest = string.Empty;
		string userid = string.Empty;
		string password = string.Empty;
		string so = string.Empty;
		string sos = string.Empty;
		private bool isAddNewSegment = true;
		#endregion

		#region Ixberia Button Click Event

		protected void btnIxberia_Click(object sender, EventArgs e)
		{
			try
			{
				// A missing, "-1" or empty distributor id all stop here with the same message,
				// before any service call.
				if (Session["IXBERIA_DISTRIBUTERID"] == null || Session["IXBERIA_DISTRIBUTERID"].ToString() == "-1" || Session["IXBERIA_DISTRIBUTERID"].ToString() == string.Empty)
				{
					ShowMessage(I18NResources.GetContMappByKey("lbl_NoIxberiaUserIDError"));
					return;
				}
				IxberiaDetails[] ixberiaDetails = null;
				this.ServiceOpen("IxberiaService");
				ixberiaDetails = proxyIxberiaService.GetAllIxberiaDetails(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo);
				this.ServiceClose("IxberiaService");

				if (ixberiaDetails != null && ixberiaDetails.Length > 0)
				{
					Session["IxberiaDistributerInfoList"] = ixberiaDetails;
					// Records are matched by comparing Distributer as a string with the session
					// value, and only the first match supplies the credentials and both URLs.
					if (ixberiaDetails.ToList().Where(ixberiadistr => ixberiadistr.Distributer.ToString() == Session["IXBERIA_DISTRIBUTERID"].ToString()).ToList() is List<IxberiaDetails> rlist &&
						rlist.Count() > 0)
					{
						userid = rlist[0].DistributerId;
						password = rlist[0].DistributerPasswordPText;
						callbackURL = rlist[0].CallbackUrl;
						ixberiaURL = rlist[0].CSSUrl;
					}
				}
				else
				{
					ShowMessage(I18NResources.GetContMappByKey("lbl_NoIxberiaUserIDError"));
					return;
				}
				// Reads IXBERIA_USERID, not the distributor id checked above; a missing session
				// value throws here rather than showing a message.
				Authentication.CurrentUser.IxberiaDistributerid = Session["IXBERIA_USERID"].ToString();
				if (Authentication.CurrentUser.IxberiaDistributerid != "")
				{
					// CreateSessionID generates a new id string in the ASP.NET session-id format
					// without attaching it to the current request.
					SessionIDManager manager = new SessionIDManager();
					uniqueID = manager.CreateSessionID(Context);
					// For example, a callback URL "Callback.aspx" becomes
					// "Callback.aspx?UserSession=" followed by the generated id.
					callbackURL = callbackURL + "?UserSession=" + uniqueID;
					// The login XML carries the distributor credentials, the user's own Ixberia id
					// and the callback URL, and is checked against the cXML DTD found on disk
					// beside the page.
					string _authXML = IxberiaXMLHelper.GenerateAuthenticationXML(userid, password, Authentication.CurrentUser.IxberiaDistributerid, callbackURL, Server.MapPath("cXML/cXML.dtd"));
					byte[] byteArray = Encoding.UTF8.GetBytes(_authXML);
					WebRequest request = WebRequest.Create(ixberiaURL);
					request.Method = "POST";
					request.ContentType = "text/plain; charset=utf-8";
					// ContentLength comes from the UTF-8 byte count, not from the string length,
					// so multi-byte characters are counted correctly.
					request.ContentLength = byteArray.Length;
					// The request stream must be written and closed before GetResponse is called.
					using (Stream dataStream = request.GetRequestStream())
					{
						dataStream.Write(byteArray, 0, byteArray.Length);
					}
					string readResponse;
					// A failed HTTP exchange surfaces as a WebException from GetResponse, and the
					// catch below rethrows it to the application's error handling.
					using (WebResponse response = request.GetResponse())
					using (Stream stream = response.GetResponseStream())
					using (StreamReader reader = new StreamReader(stream))
					{
						readResponse = reader.ReadToEnd();
					}
					string authenticationStatusCode = "";
					string authenticationStatusMsg = "";
					string callBackURL = "";
					// Returns the URL to send the browser to, and reports a status code through an
					// out parameter: "200" continues, "500" means wrong configuration, and any
					// other value is shown as a network error.
					callBackURL = IxberiaXMLHelper.GetAuthenticationResponse(readResponse, Server.MapPath("cXML/cXML.dtd"), out authenticationStatusCode, out authenticationStatusMsg);
					if (authenticationStatusCode == "200")
					{
						this.ServiceOpen("IxberiaService");
						proxyIxberiaService.SaveUserSessionID(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo, Authentication.CurrentUser.EmployeeID, uniqueID);
						this.ServiceClose("IxberiaService");
						// Abandon takes effect at the end of the request. Redirect with false does
						// not stop the page, so the rest of this branch still runs and its cookie
						// goes out with the redirect.
						Session.Abandon();
						Response.Redirect(callBackURL, false);

						// With a SortingColumnName of "ServiceOrderNo" sorted descending, this
						// gives "ServiceOrderNo DESC, ServiceOrderSegmentNo DESC", so segments of
						// the same order stay grouped.
						string orderBy = SortingColumnName + " " + (dir == SortDirection.Ascending ? "ASC" : "DESC");
						if (orderBy.Contains("ServiceOrderNo"))
						{
							orderBy += ", ServiceOrderSegmentNo DESC";
						}
						// The cookie lasts one day. It carries the order, customer and grid state
						// that are read after the catalogue returns.
						HttpCookie cookie = new HttpCookie("SODetails");
						cookie.Expires = DateTime.Now.AddDays(1);
						// With no segment row selected, SelectedRow is null and the order values
						// are left empty.
						cookie.Values.Add("so", (SegmentGrid.SelectedRow?.FindControl("hdnSO") as HiddenField)?.Value);
						cookie.Values.Add("sos", (SegmentGrid.SelectedRow?.FindControl("hdnSeg") as HiddenField)?.Value);
						cookie.Values.Add("customer", (SegmentGrid.SelectedRow?.FindControl("hdnCustomer") as HiddenField)?.Value);
						cookie.Values.Add("company", Authentication.CurrentSettings.CompanyName);
						cookie.Values.Add("customercode", (SegmentGrid.SelectedRow?.FindControl("hdnCustomerCode") as HiddenField)?.Value);
						cookie.Values.Add("customercurrency", (SegmentGrid.SelectedRow?.FindControl("hdnCustomerCurrency") as HiddenField)?.Value);
						cookie.Values.Add("servicecenter", Authentication.CurrentSettings.ApplicationServiceCenter);
						cookie.Values.Add("currentPage", ucPaging.CurrentPage.ToString());
						cookie.Values.Add("pageSize", ucPaging.PageSize.ToString());
						cookie.Values.Add("orderBy", orderBy.ToString());
						// Single quotes are doubled, as they are inside SQL string literals.
						cookie.Values.Add("searchText", txtSearch.Text.ToString().Replace("'", "''"));
						cookie.Values.Add("pageType", pressedbutton.ToString());
						cookie.Values.Add("selectedDate", ucWorkOrderSelectDate.SelectedDate.ToString());
						cookie.Values.Add("endDate", ucWorkOrderEndDate.SelectedDate.ToString());
						// Drops any incoming SODetails from this request's cookie collection
						// before the new one is added to the response.
						HttpContext.Current.Request.Cookies.Remove("SODetails");
						HttpContext.Current.Response.Cookies.Add(cookie);
					}
					else if (authenticationStatusCode == "500")
					{
						ShowMessage(I18NResources.GetContMappByKey("lbl_IxberiaIncorrectConfig"));
					}
					else
					{
						ShowMessage(I18NResources.GetContMappByKey("lbl_IxberiaNetworkError"));
					}
				}
				else if (Authentication.CurrentUser.EmployeeID == 0)
				{
					ShowMessage(I18NResources.GetContMappByKey("lbl_NoIxberiaIDError"));
				}
				else if (Authentication.CurrentUser.IxberiaUserId == "")
				{
					ShowMessage(I18NResources.GetContMappByKey("lbl_NoIxberiaUserIDError"));
				}
				else
				{
					ShowMessage(I18NResources.GetContMappByKey("lbl_IxberiaError"));
				}
			}
			catch (WebException webEx)
			{
				throw;
			}
			catch (Exception generalException)
			{
				throw;
			}
		}


		/// <summary>
		/// Back from the catalogue: the cart it sent (LoginForm keeps it in Session["XML"]) is read
		/// into its items, which the service validates into parts for the customer of the order the
		/// punch-out was started from (the SODetails cookie); IxberiaInterface lists them from
		/// Session["IXBERIA_PARTS_DATA"].
		/// </summary>
		private void ValidateIxberiaParts()
		{
			// The cookie written by btnIxberia_Click before the redirect to the catalogue.
			HttpCookie soDetails = Request.Cookies["SODetails"];
			string statusCode, statusMessage;
			DataContracts.IxberiaSetup.Items[] items = null;
			// Convert.ToString turns a missing session value into an empty string, so a missing
			// cart or a missing cookie both skip parsing and leave items null.
			if (Convert.ToString(Session["XML"]) != string.Empty && soDetails != null)
			{
				items = IxberiaXMLHelper.GetItemsFromCart(Session["XML"].ToString(), Server.MapPath("cXML/cXML.dtd"), out statusCode, out statusMessage);
			}
			if (items == null)
			{
				// Clearing the data keeps parts from an earlier punch-out from being listed again.
				Session["IXBERIA_PARTS_DATA"] = null;
				return;
			}
			// Items "AB12 " with quantity 2 and "CD3" with quantity 1 give "AB12|2,CD3|1". Only
			// the part id is trimmed.
			string partList = string.Join(",", items.Select(item => item.SupplierPartID.Trim() + "|" + item.Quantity));
			this.ServiceOpen("IxberiaService");
			// The customer code and currency come from the cookie, and missing IXBERIA_SESSION or
			// IXBERIA_USER values are sent as empty strings.
			Session["IXBERIA_PARTS_DATA"] = proxyIxberiaService.ValidatePartsFromIxberia(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.EmployeeNo,
				Authentication.CurrentUser.Company, soDetails["customercode"], soDetails["customercurrency"], partList, items, Convert.ToString(Session["IXBERIA_SESSION"]),
				Session.SessionID, Convert.ToString(Session["IXBERIA_USER"]), Authentication.CurrentSettings.PartSegmentLength, Authentication.CurrentUser.ERPDataLang);
			this.ServiceClose("IxberiaService");
		}

		#endregion
		#region Utility Methods for Work Orders Page

		#region HideAllButton()
		/// <summary>
		/// This method hides all the buttons on the WorkOrders Page.
		/// </summary>
		private void HideAllButton()
		{
			btnShowAll.Visible = false;
			btnSegmentText.Visible = false;
			btnSegmentStart.Visible = false;
			btnSegmentStop.Visible = false;
			btnTaskStart.Visible = false;
			btnTaskStop.Visible = false;
			btnSegmentDetail.Visible = false;
			btnWorkOrderGridColOrder.Visible = false;
			btnAccept.Visible = false;
			btnReject.Visible = false;
			btnTravelStart.Visible = false;
			btnTravelEnd.Visible = false;
			btnParts.Visible = false;
			btnTasks.Visible = false;
			btnEquipmentDetails.Visible = false;
			btnSignOffReport.Visible = false;
			ucWorkOrderEndDate.Visible = false;
			ucWorkOrderSelectDate.Visible = false;
			btnOthers.Visible = false;
			lblSegment.Visible = false;
			lblTask.Visible = false;
			TaskGrid.Visible = false;
			btnAddSegment.Visible = false;
			btnAddOrder.Visible = false;
			txtSearch.Visible = false;
			imgbtnSearch.Visible = false;
			tblTaskGrid.Visible = false;
			btnProformaInvoice.Visible = false;
		}
		#endregion HideAllButton()

		#region ShowMessage()
		/// <summary>
		/// This method shows a client side message.
		/// </summary>
		/// <param name="message">Message to be displayed.</param>
		private void ShowMessage(string message)
		{
			// Registration is keyed by page type and "Warning", so only the first message
			// registered in a request is emitted. Line breaks are removed because a raw newline
			// would end the JavaScript string literal.
			ScriptManager.RegisterClientScriptBlock(
				this, this.GetType(),
				"Warning",
				"<script>jAlert('" +
				message.Replace("\r\n", "") +
				"' , '" +
				I18NResources.GetContMappByKey("_InformationHdr_") +
				"');</script>", false);
		}
		#endregion ShowMessage()
		#region refreshTaskgrid()
		/// <summary>
		/// This method is called by the javascript to refresh the task grid from the javascript.
		/// This method calls the BindTaskgrid method to rebind the Task Grid.
		/// </summary>
		/// <param name="gridindex">gridindex is the index value of the selected grid to refresh the servicetask</param>
		public void refreshTaskgrid(int gridindex)
		{
			try
			{
				// With no rows bound there is nothing to look up, and the task grid is left as it
				// is.
				if (SegmentGrid.Rows.Count > 0)
				{
					// gridindex is the segment grid row whose order supplies the tasks.
					pribeVik.ServiceTechManager.DataContracts.ServiceOrder serviceOrder = GetServiceOrderFromGridRowIndex(gridindex);
					BindTaskGrid(serviceOrder);
				}
			}
			catch (Exception EX)
			{
				throw;
			}
		}

		#endregion refreshTaskgrid()

		#region StartselectedTask()
		/// <summary>
		/// This Method is Called By the Javascript to Start an Service Task.
		/// Calls the StartSelectedSegment method to acheive this.
		/// </summary>
		public void StartselectedTask()
		{
			// Starting a task from script goes through the same path as starting the selected
			// segment.
			StartSelectedSegment();
		}
		#endregion StartselectedTask()

		#region HideStopButtons()
		/// <summary>
		/// This method hides all the stop buttons on the page that are visible by default.
		/// This method is called after checking the workflow settings.
		/// </summary>
		private void HideStopButtons()
		{
			// Only the three stop buttons are hidden; start buttons keep their visibility.
			btnSegmentStop.Visible = false;
			btnTaskStop.Visible = false;
			btnTravelEnd.Visible = false;
		}
		#endregion HideStopButtons()

		#endregion Utility Methods for Work Orders Page

		#region Settings Button Click Methods
		#region Rejectd/RetryOrder Button Click Event

        protected void btnRetryOrder_Click(object sender, EventArgs e)
        {
            // These values feed the client alerts and stay empty when the service returns no
            // entries.
            bool isSuccess = false;
            string allMessage = string.Empty;
            string overlappingServices = string.Empty;
            string pmExeptions = string.Empty;
            string warrantyMessage = string.Empty;
            string startDate = string.Empty;
            string endDate = string.Empty;
            string assignmentUnsuccessMessage = string.Empty;
            string releasemessage = string.Empty;
            // The finally block calls ServiceAbort for ServiceOrderService on every path,
            // including when no row is selected or a call throws.
            try
            {
                // A SelectedIndex of -1 means no segment is selected, so no service call is made.
                if (SegmentGrid.SelectedIndex != -1)
                {
                    pribeVik.ServiceTechManager.DataContracts.ServiceOrder order = GetServiceOrderFromGridRowIndex(SegmentGrid.SelectedIndex);
                    // The data key must hold a valid OrderCreationAction name, or Enum.Parse
                    // throws.
                    string ordeCretionActionAssignVsRelease = SegmentGrid.DataKeys[SegmentGrid.SelectedIndex].Values["OrderCreationAction"].ToString();
                    string AllSoSegmentNo = SegmentGrid.DataKeys[SegmentGrid.SelectedIndex].Values["AllSoSegmentNo"].ToString();
                    if (order != null)
                    {
                        order.OrderCreationAction = (OrderCreationAction)Enum.Parse(typeof(OrderCreationAction), ordeCretionActionAssignVsRelease);
                        order.AllSoSegmentNo = AllSoSegmentNo;
                    }

                    // Substring checks are used and Assign is tested first, so a value that
                    // contains both words takes the assign path.
                    if (ordeCretionActionAssignVsRelease.Contains("Assign"))
                    {

                        ServiceOpen("ServiceOrderService");
                        KeyValuePair[] studs = proxyServiceOrder.AssignServiceOrderSegment(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, order);
                        ServiceClose("ServiceOrderService");

                        // The assign reply is read by position: 0 is the status, 9 the message, 10
                        // the overlapping services, 11 the warranty note and 13 the PM exceptions.
                        // The assignment dates are looked up by key.
                        if (studs.Length > 0)
                        {
                            isSuccess = studs[0].Value.ToLower() == "success";
                            allMessage = studs[9].Value;
                            // Pipe separators become HTML line breaks and single quotes are
                            // removed before the text is encoded for the script call.
                            overlappingServices = studs[10].Value.Replace("|", "<br/>").Replace("'", "");
                            pmExeptions = studs[13].Value;
                            warrantyMessage = studs[11].Value;
                            if (isSuccess)
                            {
                                startDate = studs.Where(kv => kv.Key.Equals("AssignmentStartDate")).SingleOrDefault().Value;
                                endDate = studs.Where(kv => kv.Key.Equals("AssignmentEndDate")).SingleOrDefault().Value;
                            }
                        }
                        if (isSuccess)
                        {
                            // The success call passes true so the script tags are added, and the
                            // failure call below does the same.
                            ScriptManager.RegisterClientScriptBlock(
                            this, this.GetType(),
                            "Error",
                           "orderSuccessAlert('" + HttpUtility.JavaScriptStringEncode(overlappingServices) + "','" + HttpUtility.JavaScriptStringEncode(allMessage) + "','" + HttpUtility.JavaScriptStringEncode(pmExeptions) + "','" + HttpUtility.JavaScriptStringEncode(warrantyMessage) + "','" + HttpUtility.JavaScriptStringEncode(startDate) + "','" + HttpUtility.JavaScriptStringEncode(endDate) + "');",
                            true);

                        }
                        else
                        {
                            ScriptManager.RegisterClientScriptBlock(
                           this, this.GetType(),
                           "Error",
                          "orderFailureAlert('" + HttpUtility.JavaScriptStringEncode(overlappingServices + assignmentUnsuccessMessage) + "' , '" + HttpUtility.JavaScriptStringEncode(allMessage) + "');",
                           true);
                        }
                    }
                    else if (ordeCretionActionAssignVsRelease.Contains("Release"))
                    {
                        ServiceOpen("ServiceOrderService");
                        // The release reply uses a different layout from the assign reply: 1 is
                        // the status, compared case-sensitively with "Success", then 2 the
                        // message, 3 the overlapping services, 4 the warranty note, 5 the release
                        // message and 7 the PM exceptions.
                        var studs = proxyServiceOrder.ReleaseOrderSegments(
                            Authentication.CurrentUser.AccessToken,
                            Authentication.CurrentUser.EmployeeNo,
                            Authentication.CurrentUser.Company,
                            Convert.ToString(Authentication.CurrentUser.CultureID),
                            order, Authentication.CurrentUser);
                        ServiceClose("ServiceOrderService");

                        if (studs.Length > 0)
                        {
                            isSuccess = studs[1].Value == "Success";
                            allMessage = studs[2].Value;
                            overlappingServices = studs[3].Value.Replace("|", "<br/>").Replace("'", "");
                            pmExeptions = studs[7].Value;
                            warrantyMessage = studs[4].Value;
                            releasemessage = studs[5].Value;
                        }
                        // After a successful release the segment is also assigned. The assign
                        // reply overwrites the messages and the success flag, while the release
                        // message is kept for the alert.
                        if (isSuccess)
                        {
                            ServiceOpen("ServiceOrderService");
                            KeyValuePair[] assignstuds = proxyServiceOrder.AssignServiceOrderSegment(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, order);
                            ServiceClose("ServiceOrderService");
                            if (assignstuds.Length > 0)
                            {
                                isSuccess = assignstuds[0].Value.ToLower() == "success";
                                allMessage = assignstuds[9].Value;
                                overlappingServices = assignstuds[10].Value.Replace("|", "<br/>").Replace("'", "");
                                pmExeptions = assignstuds[13].Value;
                                warrantyMessage = assignstuds[11].Value;
                                if (isSuccess)
                                {
                                    startDate = assignstuds.Where(kv => kv.Key.Equals("AssignmentStartDate")).SingleOrDefault().Value;
                                    endDate = assignstuds.Where(kv => kv.Key.Equals("AssignmentEndDate")).SingleOrDefault().Value;
                                }
                            }
                        }
                        if (isSuccess)
                        {
                            ScriptManager.RegisterClientScriptBlock(
                            this, this.GetType(),
                            "Error",
                           "orderSuccessAlert('" + HttpUtility.JavaScriptStringEncode(overlappingServices + releasemessage + assignmentUnsuccessMessage) + "','" + HttpUtility.JavaScriptStringEncode(allMessage) + "','" + HttpUtility.JavaScriptStringEncode(pmExeptions) + "','" + HttpUtility.JavaScriptStringEncode(warrantyMessage) + "','" + HttpUtility.JavaScriptStringEncode(startDate) + "','" + HttpUtility.JavaScriptStringEncode(endDate) + "');",
                            true);
                        }
                        else
                        {
                            ScriptManager.RegisterClientScriptBlock(
                           this, this.GetType(),
                           "Error",
                          "orderFailureAlert('" + HttpUtility.JavaScriptStringEncode(overlappingServices + assignmentUnsuccessMessage) + "' , '" + HttpUtility.JavaScriptStringEncode(allMessage) + "');",
                           true);
                        }
                        ServiceClose("ServiceOrderService");
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally { ServiceAbort("ServiceOrderService"); }
        }
        #endregion
        #endregion
    }
}
