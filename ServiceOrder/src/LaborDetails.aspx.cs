/*
 * Backs a labor-details form, shown inside a parent window, that captures a technician's shift,
 * allowances, safety flags, comments and the split of time into normal, overtime and premium
 * hours. The form is used when a running task ends, when labor is added by hand, and when a record
 * is edited. Page_Load fills the form once, either from session handoff values or from the
 * employee's currently started task. btnSubmit_Click packs the form into key/value pairs and
 * routes them, by whichever session flag the caller set, to ending the task, clocking out,
 * starting travel, inserting or editing. Each remote call is bracketed by ServiceOpen and
 * ServiceClose on per-page WCF client fields, and results reach the parent window through
 * registered startup scripts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using pribeVik.UserAuthentication;
using pribeVik.ServiceTechManager.DataContracts;
using pribeVik.CommonComponents;
using pribeVik.Settings;
using pribeVik.CommonComponents.DataContracts;
using pribeVik.OrganisationManager.DataContracts;
using Settings = pribeVik.Settings.Settings;
using System.ServiceModel;
using System.Globalization;
using System.Web.Security;
using Newtonsoft.Json;

namespace ServiceOrder
{
    public partial class LaborDetails : System.Web.UI.Page
    {

        /// <summary>
        /// Created with the page, but ServiceOpen builds a fresh client into this field whenever
        /// ServiceOrderService is named. Every order-service call therefore runs on a newly opened
        /// instance rather than this initial one.
        /// </summary>
        ServiceOrderService.ServiceOrderClient proxyServiceOrder = new ServiceOrderService.ServiceOrderClient();
        TaskService.TaskClient proxyTask = new TaskService.TaskClient();
        /// <summary>
        /// Stays null until ServiceOpen is called with AuthenticationService. ClockOut and
        /// DeleteAccessToken open it immediately before use.
        /// </summary>
        AuthenticationService.AuthenticationClient proxyAuthentication;

        pribeVik.ServiceTechManager.DataContracts.ServiceOrder[] Orders;


        /// <summary>
        /// Stays null until ServiceOpen is called with LaborTimeRecordsService. EditLabor uses it
        /// for record updates, and the abort paths touch it only when it is non-null.
        /// </summary>
        LaborTimeRecordsService.LaborTimeRecordsClient proxyLaborTimeRecords;



        /// <summary>
        /// Replaced by ServiceOpen like the other clients. Page_Load uses it only to turn stored
        /// text numbers back into comment text.
        /// </summary>
        ServiceTextService.ServiceTextClient proxyServiceText = new ServiceTextService.ServiceTextClient();

        /// <summary>
        /// Stays null until ServiceOpen is called with EmployeeService. It is used only by
        /// DeleteAccessToken.
        /// </summary>
        EmployeeService.EmployeeClient proxyEmployee;

        /// <summary>
        /// Gets or sets SegmentTask which is used to assign task
        /// </summary>
        public pribeVik.ServiceTechManager.DataContracts.SegmentTask segmentTask
        {
            // Never returns null. On first read an empty SegmentTask is stored under
            // "segmentTask", and later reads in the session return that same object. EndActiveTask
            // writes the key directly, clearing it before ending a task and storing the ended task
            // afterwards.
            get
            {
                if (Session["segmentTask"] == null)
                {
                    Session["segmentTask"] = new pribeVik.ServiceTechManager.DataContracts.SegmentTask();
                }
                return (pribeVik.ServiceTechManager.DataContracts.SegmentTask)Session["segmentTask"];
            }
            set
            {
                Session["SegmentTask"] = value;
            }
        }

        /// <summary>
        /// Gets or sets StartedSegmentTask which is used to assign task
        /// </summary>
        public pribeVik.ServiceTechManager.DataContracts.SegmentTask startedSegmentTask
        {
            // Uses the same lazy pattern as segmentTask, under "startedSegmentTask".
            // btnSubmit_Click overwrites this key with the task it fetches from the service before
            // that task is ended.
            get
            {
                if (Session["startedSegmentTask"] == null)
                {
                    Session["startedSegmentTask"] = new pribeVik.ServiceTechManager.DataContracts.SegmentTask();
                }
                return (pribeVik.ServiceTechManager.DataContracts.SegmentTask)Session["startedSegmentTask"];
            }
            set
            {
                Session["startedSegmentTask"] = value;
            }
        }
        /// <summary>
        /// Page_Load Event
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // On the first request the form is filled in one of three modes. In edit mode Session
            // "EditLabor" holds the record. In add-with-details mode the start and end dates are
            // preset in session. Otherwise the form ends the currently started task, with now as
            // the end time. diff holds end minus start and stays null only when no started task is
            // found.
            pribeVik.ServiceTechManager.DataContracts.LaborTimeRecord LaborRecord = null;

            string empHLT = string.Empty;
            string empOTHLT = string.Empty;
            string empPremiumHLT = string.Empty;
            TimeSpan? diff = null;
            try
            {
                // Postbacks skip this whole block, so values typed by the user survive. Only the
                // column width set further down is applied on every request.
                if (!IsPostBack)
                {
                    ApplyCultureSpecificNames();

                    // Both date pickers are read-only here. The span comes from session or from
                    // the started task, and the user works only with the hour split and the flags.
                    ucStartDate.DateEnable = false;
                    ucStartDate.TimeEnable = false;
                    ucStartDate.DateMandatory = false;

                    ucEndDate.DateEnable = false;
                    ucEndDate.TimeEnable = false;
                    ucEndDate.DateMandatory = false;

                    // A 24-hour display format, or CultureID 4 with its ja-JP page culture, moves
                    // the pickers onto their jap* properties. The same test decides below which
                    // properties are written and subtracted, so those tests must stay in step with
                    // this one.
                    if (Authentication.CurrentSettings.DisplayDateTimeFormat.Contains("24 hr"))
                    {
                        ucStartDate.is12hr = false;
                        ucEndDate.is12hr = false;
                    }
                    if (Authentication.CurrentUser.CultureID == 4)
                    {
                        ucStartDate.Page.Culture = "ja-JP";
                        ucEndDate.Page.Culture = "ja-JP";
                    }

                    // Edit mode copies every flag and text of the stored LaborTimeRecord into its
                    // control before the span and the hour split are rebuilt.
                    if (Session["EditLabor"] != null)
                    {
                        LaborRecord = (LaborTimeRecord)Session["EditLabor"];
                        if (LaborRecord != null)
                        {

                            ddlShift.ClearSelection();
                            // A non-empty Days must match an item value in ddlShift. FindByValue
                            // returns null for an unknown value, and setting Selected on that null
                            // would throw.
                            if (!string.IsNullOrEmpty(LaborRecord.Days))
                            {
                                ddlShift.Items.FindByValue(LaborRecord.Days).Selected = true;
                            }

                            chkField.Checked = LaborRecord.Field;
                            chkTravel.Checked = LaborRecord.Travel;
                            txtDstTrvl.Text = LaborRecord.DistanceTravelled;
                            ddlDistUnit.SelectedValue = LaborRecord.DistanceUnit;
                            chkPerDeim.Checked = LaborRecord.PerDiem;
                            chkLivingOut.Checked = LaborRecord.LivingOutAllowance;
                            chkCustTrans.Checked = LaborRecord.FieldWithCustTransport;
                            chkLeadHand.Checked = LaborRecord.LeadHand;
                            chkChargeHand.Checked = LaborRecord.ChargeHand;
                            chkFirstAid.Checked = LaborRecord.FirstAid;
                            ChkCoSpace.Checked = LaborRecord.ConfinedSpace;
                            chkPainter.Checked = LaborRecord.Painter;
                            txtBankedTime.Text = LaborRecord.BankedTime;
                            chkToolCrip.Checked = LaborRecord.ToolCrib;
                            chkWarehouse.Checked = LaborRecord.Warehouse;

                            // If the record is not incident-free, the comment row is made visible.
                            // IncidentComments holds a text number, not the text itself. It goes
                            // through Convert.ToInt32, which throws FormatException on non-numeric
                            // content. A parsed 0 skips the lookup and leaves the box unchanged.
                            chkIncidentFee.Checked = LaborRecord.IncidentFree;
                            if (!LaborRecord.IncidentFree)
                            {
                                tdIncidentComments.Style["display"] = "";
                                if ((LaborRecord.IncidentComments != null) && (LaborRecord.IncidentComments != ""))
                                {
                                    int[] intIds = new int[1];
                                    intIds[0] = Convert.ToInt32(LaborRecord.IncidentComments);

                                    if (intIds[0] != 0)
                                    {
                                        // The text is looked up by number through the service-text
                                        // client. Only the first returned entry is used, and a
                                        // null entry becomes an empty box.
                                        ServiceOpen("ServiceTextService");
                                        string[] Texts = proxyServiceText.GetTextByNumber(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, intIds, "1", Authentication.CurrentUser.EmployeeNo);
                                        ServiceClose("ServiceTextService");
                                        if ((Texts != null) && (Texts.Length > 0))
                                        {
                                            txtIncidentComments.Text = Texts[0] == null ? "" : Texts[0];
                                        }
                                    }
                                }
                            }

                            // Injury comments follow the same text-number lookup as the incident
                            // comments above, filling the injury box instead.
                            chkInjuryFee.Checked = LaborRecord.InjuryFree;
                            if (!LaborRecord.InjuryFree)
                            {
                                tdInjuryComments.Style["display"] = "";
                                if ((LaborRecord.InjuryComments != null) && (LaborRecord.InjuryComments != ""))
                                {
                                    int[] intIds = new int[1];
                                    intIds[0] = Convert.ToInt32(LaborRecord.InjuryComments);
                                    if (intIds[0] != 0)
                                    {
                                        ServiceOpen("ServiceTextService");
                                        string[] Texts = proxyServiceText.GetTextByNumber(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.Company, intIds, "1", Authentication.CurrentUser.EmployeeNo);
                                        ServiceClose("ServiceTextService");
                                        if ((Texts != null) && (Texts.Length > 0))
                                        {
                                            txtInjuryComments.Text = Texts[0] == null ? "" : Texts[0];
                                        }
                                    }
                                }

                            }

                            // The session start and end are written to whichever picker properties
                            // the display mode uses. A missing session key leaves that picker as
                            // it was before the subtraction.
                            if ((Authentication.CurrentUser.CultureID == 4) || Authentication.CurrentSettings.DisplayDateTimeFormat.Contains("24 hr"))
                            {
                                if (Session["startDateLBR"] != null)
                                {
                                    ucStartDate.japSelectedDateTime = ((DateTime)Session["startDateLBR"]);
                                    ucStartDate.japSelectedTime = ((DateTime)Session["startDateLBR"]);
                                }
                                if (Session["endDateLBR"] != null)
                                {
                                    ucEndDate.japSelectedDateTime = ((DateTime)Session["endDateLBR"]);
                                    ucEndDate.japSelectedTime = ((DateTime)Session["endDateLBR"]);
                                }


                                diff = ucEndDate.japSelectedDateTime - ucStartDate.japSelectedDateTime; //difference in Start & End Date
                            }
                            else
                            {
                                if (Session["startDateLBR"] != null)
                                {
                                    ucStartDate.SelectedDateTime = ((DateTime)Session["startDateLBR"]);
                                }
                                if (Session["endDateLBR"] != null)
                                {
                                    ucEndDate.SelectedDateTime = ((DateTime)Session["endDateLBR"]);
                                }

                                diff = ucEndDate.SelectedDateTime - ucStartDate.SelectedDateTime; //difference in Start & End Date
                            }


                            // Only the Hours and Minutes components of the span are shown here, so
                            // each is below 24 and 60 respectively. A record from 08:15 to 16:45
                            // gives 8 and 30.
                            txtDurationHr.Text = diff.Value.Hours.ToString();
                            txtDurationMin.Text = diff.Value.Minutes.ToString();
                            // The three hours-type codes come from the current company's
                            // parameters. When those parameters are null, none of the codes is
                            // read from the company.
                            if (Authentication.CurrentCompanyParameters(Authentication.CurrentUser.Company) != null)
                            {
                                empHLT = Authentication.CurrentCompanyParameters(Authentication.CurrentUser.Company).NormalHLT;
                                empOTHLT = Authentication.CurrentCompanyParameters(Authentication.CurrentUser.Company).OverTimeHLT;
                                empPremiumHLT = Authentication.CurrentCompanyParameters(Authentication.CurrentUser.Company).PremiumHLT;
                            }

                            // The whole duration goes into the one bucket whose company code
                            // equals the record's HLT, and the other two buckets show 00. With the
                            // overtime code and a span of 8:30, the result is NT 00:00, OT 8:30
                            // and PT 00:00. If HLT matches none of the codes, the bucket boxes
                            // keep their markup values.
                            if (LaborRecord.HLT == empHLT)
                            {
                                txtNTHrs.Text = txtDurationHr.Text;
                                txtNTMins.Text = txtDurationMin.Text;
                                txtOTHrs.Text = "00";
                                txtOTMins.Text = "00";
                                txtPTHrs.Text = "00";
                                txtPTMins.Text = "00";
                            }
                            else if (LaborRecord.HLT == empOTHLT)
                            {
                                txtNTHrs.Text = "00";
                                txtNTMins.Text = "00";
                                txtOTHrs.Text = txtDurationHr.Text;
                                txtOTMins.Text = txtDurationMin.Text;
                                txtPTHrs.Text = "00";
                                txtPTMins.Text = "00";
                            }
                            else if (LaborRecord.HLT == empPremiumHLT)
                            {
                                txtNTHrs.Text = "00";
                                txtNTMins.Text = "00";
                                txtOTHrs.Text = "00";
                                txtOTMins.Text = "00";
                                txtPTHrs.Text = txtDurationHr.Text;
                                txtPTMins.Text = txtDurationMin.Text;
                            }
                        }
                    }
                    else
                    {
                        // Add-with-details mode: the caller stored the chosen start and end in
                        // session. They are shown exactly as stored, and diff is computed from the
                        // pickers afterwards.
                        if (Session["AddLaborWithDetails"] != null && (bool)Session["AddLaborWithDetails"])
                        {

                            if ((Authentication.CurrentUser.CultureID == 4) || Authentication.CurrentSettings.DisplayDateTimeFormat.Contains("24 hr"))
                            {
                                if (Session["startDateLBR"] != null)
                                {
                                    ucStartDate.japSelectedDateTime = ((DateTime)Session["startDateLBR"]);
                                    ucStartDate.japSelectedTime = ((DateTime)Session["startDateLBR"]);
                                }
                                if (Session["endDateLBR"] != null)
                                {
                                    ucEndDate.japSelectedDateTime = ((DateTime)Session["endDateLBR"]);
                                    ucEndDate.japSelectedTime = ((DateTime)Session["endDateLBR"]);

                                }

                                diff = ucEndDate.japSelectedDateTime - ucStartDate.japSelectedDateTime; //difference in Start & End Date
                            }
                            else
                            {
                                if (Session["startDateLBR"] != null)
                                {
                                    ucStartDate.SelectedDateTime = ((DateTime)Session["startDateLBR"]);
                                }
                                if (Session["endDateLBR"] != null)
                                {
                                    ucEndDate.SelectedDateTime = ((DateTime)Session["endDateLBR"]);

                                }

                                diff = ucEndDate.SelectedDateTime - ucStartDate.SelectedDateTime; //difference in Start & End Date;
                            }
                        }
                        else
                        {
                            // Otherwise the form ends the employee's currently started task. With
                            // TechStatusClockOut=true in the query string, the lookup is for the
                            // employee saved by the technician-status screen, using that
                            // employee's company and service center from session. In every other
                            // case the lookup is for the signed-in user.
                            pribeVik.ServiceTechManager.DataContracts.SegmentTask StartedTask = null;
                            if (Request.QueryString["TechStatusClockOut"] != null && Request.QueryString["TechStatusClockOut"] == "true")
                            {
                                Employee empTech = (Employee)Session["TechStatusClockOutEmp"];
                                string sercent = Convert.ToString(Session["TechStatusClockOutSC"]);
                                string company = Convert.ToString(Session["TechStatusClockOutCompany"]);
                                hndTechStatusClockOut.Value = "true";
                                ServiceOpen("ServiceOrderService");
                                StartedTask = proxyServiceOrder.GetStartedSegmentTask("accesstoken", empTech, company, sercent, false, false);
                                ServiceClose("ServiceOrderService");

                            }
                            else
                            {
                                hndTechStatusClockOut.Value = "";
                                ServiceOpen("ServiceOrderService");
                                StartedTask = proxyServiceOrder.GetStartedSegmentTask(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, false, false);
                                ServiceClose("ServiceOrderService");
                            }
                            // If there is no started task, or it has no Task, the pickers stay
                            // unset and diff stays null. The duration boxes below then fall back
                            // to "00".
                            if ((StartedTask != null) && (StartedTask.Task != null))
                            {

                                // The end time is now, converted to the clock-out employee's time
                                // zone in the technician-status case and through GetLocaltime
                                // otherwise. The start is the TaskStart value returned by the
                                // service.
                                DateTime utcNow = DateTime.UtcNow;
                                DateTime localdateTime;
                                if (Request.QueryString["TechStatusClockOut"] != null && Request.QueryString["TechStatusClockOut"] == "true")
                                {
                                    Employee empTech = (Employee)Session["TechStatusClockOutEmp"];
                                    localdateTime = CommonFunctions.GetLocaltimeTechStatusClockOut(utcNow, empTech.EmployeeTimeZone);
                                }
                                else
                                {
                                    localdateTime = CommonFunctions.GetLocaltime(utcNow);
                                }
                                if ((Authentication.CurrentUser.CultureID == 4) || Authentication.CurrentSettings.DisplayDateTimeFormat.Contains("24 hr"))
                                {
                                    ucStartDate.japSelectedDateTime = StartedTask.Task.TaskStart;
                                    ucStartDate.japSelectedTime = StartedTask.Task.TaskStart;
                                    ucEndDate.japSelectedDateTime = localdateTime;
                                    ucEndDate.japSelectedTime = localdateTime;

                                    diff = ucEndDate.japSelectedDateTime - ucStartDate.japSelectedDateTime; //difference in Start & End Date
                                }
                                else
                                {
                                    ucStartDate.SelectedDateTime = StartedTask.Task.TaskStart;
                                    ucEndDate.SelectedDateTime = localdateTime;

                                    diff = ucEndDate.SelectedDateTime - ucStartDate.SelectedDateTime; //difference in Start & End Date
                                }
                                // hdnEndTime receives the UTC instant captured above, not the
                                // local value shown in the end picker.
                                AssignValuetohdnEndTime(utcNow);
                            }
                        }

                        // Here whole days are folded into hours. A task started at 22:00 and ended
                        // at 23:30 the next day gives a span of 1 day 1:30, shown as 25 hours and
                        // 30 minutes. The whole duration is then placed in the normal-time bucket,
                        // and the shift is preset to Days.
                        txtDurationHr.Text = diff.HasValue ? ((diff.Value.Days * 24) + diff.Value.Hours).ToString() : "00";
                        txtDurationMin.Text = diff.HasValue ? diff.Value.Minutes.ToString() : "00";

                        txtNTHrs.Text = txtDurationHr.Text;
                        txtNTMins.Text = txtDurationMin.Text;

                        ddlShift.SelectedValue = "Days";

                    }
                    // && binds tighter than ||, so this reads as (AddLaborWithDetails is "true")
                    // or EditLabor is set. Either case marks the page as labor. Failing both, a
                    // pending travel start with map marks it as travel, and otherwise hdnPage is
                    // left unchanged.
                    if (Session["AddLaborWithDetails"] != null && Session["AddLaborWithDetails"].ToString().ToLower() == "true" || Session["EditLabor"] != null)
                    {
                        hdnPage.Value = "labor";
                    }
                    else if (Session["LaborTravelStartWithMap"] != null)
                    {
                        hdnPage.Value = "travel";
                    }

                }
                // This runs on every request, including postbacks. CultureID 2 gets a fixed 29%
                // width on the lead-hand cell.
                if (Authentication.CurrentUser.CultureID == 2)   //he
                {
                    tdlLeadHand.Width = "29%";
                }


            }

            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Formats with the invariant culture so that digits and separators never follow the user's
        /// culture. The output is day, month and year joined by dashes, then a space, a 24-hour
        /// HH:mm time and a trailing space. The three-letter year pattern still prints every digit
        /// of a four-digit year, and 14:07 UTC ends the string as "14:07 ".
        /// </summary>
        private void AssignValuetohdnEndTime(DateTime dateTime)
        {
            string dateFormat = "dd-MM-yyy";

            hdnEndTime.Value = dateTime.ToString(dateFormat + " HH:mm ", CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Event occurs on Click of Submit Button 
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // The 23 slots are fixed in both size and position. Keys are lowercase names, and
                // values are control states as strings; check boxes give "True" or "False" through
                // bool.ToString. Adding a pair means enlarging the array, otherwise the extra
                // assignment throws IndexOutOfRangeException.
                KeyValuePair[] laborData = new KeyValuePair[23];
                laborData[0] = new KeyValuePair();
                laborData[0].Key = "days";
                laborData[0].Value = ddlShift.SelectedValue;

                laborData[1] = new KeyValuePair();
                laborData[1].Key = "field";
                laborData[1].Value = chkField.Checked.ToString();
                laborData[2] = new KeyValuePair();
                laborData[2].Key = "incidentfree";
                laborData[2].Value = chkIncidentFee.Checked.ToString();
                laborData[3] = new KeyValuePair();
                laborData[3].Key = "travel";
                laborData[3].Value = chkTravel.Checked.ToString();
                laborData[4] = new KeyValuePair();
                laborData[4].Key = "chargehand";
                laborData[4].Value = chkChargeHand.Checked.ToString();
                laborData[5] = new KeyValuePair();
                laborData[5].Key = "fieldwithcusttransport";
                laborData[5].Value = chkCustTrans.Checked.ToString();


                laborData[6] = new KeyValuePair();
                laborData[6].Key = "injuryfree";
                laborData[6].Value = chkInjuryFee.Checked.ToString();
                laborData[7] = new KeyValuePair();
                laborData[7].Key = "distancetravelled";

                // The distance is sent as typed, with no numeric check here. The unit is taken
                // from the drop-down's selected value.
                laborData[7].Value = txtDstTrvl.Text.ToString();

                laborData[8] = new KeyValuePair();
                laborData[8].Key = "distanceunit";
                laborData[8].Value = ddlDistUnit.SelectedValue;
                laborData[9] = new KeyValuePair();
                laborData[9].Key = "perdiem";
                laborData[9].Value = chkPerDeim.Checked.ToString();

                laborData[10] = new KeyValuePair();
                laborData[10].Key = "livingoutallowance";
                laborData[10].Value = chkLivingOut.Checked.ToString();
                laborData[11] = new KeyValuePair();
                laborData[11].Key = "firstaid";
                laborData[11].Value = chkFirstAid.Checked.ToString();
                laborData[12] = new KeyValuePair();
                laborData[12].Key = "bankedtime";
                laborData[12].Value = txtBankedTime.Text.ToString();
                laborData[13] = new KeyValuePair();
                laborData[13].Key = "painter";
                laborData[13].Value = chkPainter.Checked.ToString();


                laborData[14] = new KeyValuePair();
                laborData[14].Key = "toolcrib";
                laborData[14].Value = chkToolCrip.Checked.ToString();
                laborData[15] = new KeyValuePair();
                laborData[15].Key = "leadhand";
                laborData[15].Value = chkLeadHand.Checked.ToString();
                laborData[16] = new KeyValuePair();
                laborData[16].Key = "warehouse";
                laborData[16].Value = chkWarehouse.Checked.ToString();
                laborData[17] = new KeyValuePair();
                laborData[17].Key = "confinedspace";
                laborData[17].Value = ChkCoSpace.Checked.ToString();
                laborData[18] = new KeyValuePair();
                laborData[18].Key = "injurycomments";
                laborData[18].Value = txtInjuryComments.Text;
                laborData[19] = new KeyValuePair();
                laborData[19].Key = "incidentcomments";
                laborData[19].Value = txtIncidentComments.Text;


                // Each bucket is turned into decimal hours by GetHrsFromTime. Convert.ToInt32
                // throws FormatException on an empty or non-numeric box, which reaches the generic
                // branch of the catch below. Note that the array order is ot, pt, nt, not the
                // order computed here.
                string pt = GetHrsFromTime(Convert.ToInt32(txtPTHrs.Text), Convert.ToInt32(txtPTMins.Text));
                string nt = GetHrsFromTime(Convert.ToInt32(txtNTHrs.Text), Convert.ToInt32(txtNTMins.Text));
                string ot = GetHrsFromTime(Convert.ToInt32(txtOTHrs.Text), Convert.ToInt32(txtOTMins.Text));
                laborData[20] = new KeyValuePair();
                laborData[20].Key = "ot";
                laborData[20].Value = ot;
                laborData[21] = new KeyValuePair();
                laborData[21].Key = "pt";

                laborData[21].Value = pt;
                laborData[22] = new KeyValuePair();
                laborData[22].Key = "nt";
                laborData[22].Value = nt;
                // The started task is fetched again on submit rather than reused from Page_Load.
                // The same two-way choice of employee is made as on load.
                SegmentTask StartedSegmentTask = null;
                if (Request.QueryString["TechStatusClockOut"] != null && Request.QueryString["TechStatusClockOut"] == "true")
                {
                    Employee empTech = (Employee)Session["TechStatusClockOutEmp"];
                    string sercent = Convert.ToString(Session["TechStatusClockOutSC"]);
                    string company = Convert.ToString(Session["TechStatusClockOutCompany"]);
                    ServiceOpen("ServiceOrderService");
                    StartedSegmentTask = proxyServiceOrder.GetStartedSegmentTask("accesstoken", empTech, company, sercent, false, false);
                    ServiceClose("ServiceOrderService");
                    if (StartedSegmentTask != null)
                    {
                        // The fetched task is stored for startedSegmentTask. It is ended only
                        // outside add and edit mode, where the form stands in for the end of the
                        // running task. In add and edit mode the submit instead saves a record
                        // further down.
                        Session["startedSegmentTask"] = StartedSegmentTask;
                        if (Session["AddLaborWithDetails"] == null && Session["EditLabor"] == null)
                        {
                            EndActiveTask(StartedSegmentTask, laborData, empTech, "accesstoken", sercent);
                        }
                    }
                }
                else
                {//Getting Started segment task to check if Started task or not
                    ServiceOpen("ServiceOrderService");
                    StartedSegmentTask = proxyServiceOrder.GetStartedSegmentTask(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, false, false);
                    ServiceClose("ServiceOrderService");
                    if (StartedSegmentTask != null)
                    {
                        Session["startedSegmentTask"] = StartedSegmentTask;
                        if (Session["AddLaborWithDetails"] == null && Session["EditLabor"] == null)
                        {
                            EndActiveTask(StartedSegmentTask, laborData, Authentication.CurrentUser, Authentication.CurrentUser.AccessToken, Authentication.CurrentUser.ServiceCenter.Trim());
                        }
                        // A set TaskLBR or SegmentLBR queues parent.LaborData(), clears both keys
                        // and stops, so none of the branches below runs. This check exists only on
                        // the signed-in-user path, not the technician-status one.
                        if (Session["TaskLBR"] != null || Session["SegmentLBR"] != null)
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "BindTravelData", "parent.LaborData();", true);
                            Session["TaskLBR"] = null;
                            Session["SegmentLBR"] = null;
                            return;
                        }

                    }
                }

                // The remaining branches are tested in a fixed order, and only the first flag
                // found set is handled: meal break, clock-out, travel start, travel start with
                // map, add, edit, then travel without map. Most of them hand control back to the
                // parent window through a registered startup script.
                if (Session["LaborMealBreak"] != null)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "EndTravel", "parent.LaborMealBreak();", true);
                    Session["LaborMealBreak"] = null;
                    return;
                }
                if (Session["LaborClockOut"] != null)
                {
                    // ClockOut runs after any running task has been ended above. The 'true'
                    // argument to the parent function is passed only in the technician-status
                    // case.
                    ClockOut();
                    if (Request.QueryString["TechStatusClockOut"] != null && Request.QueryString["TechStatusClockOut"] == "true")
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "EndTravel", "parent.LaborClockOut('true');", true);
                    }
                    else
                    {
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "EndTravel", "parent.LaborClockOut();", true);
                    }
                    Session["LaborClockOut"] = null;
                    return;
                }

                else if (Session["LaborTravelStart"] != null)
                {
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "EndTravel", "parent.LaborTravelStart();", true);
                    Session["LaborTravelStart"] = null;
                    return;
                }

                else if (Session["LaborTravelStartWithMap"] != null)
                {
                    StartTravel();
                    Session["LaborTravelStartWithMap"] = null;
                    return;
                }
                else if (Session["AddLaborWithDetails"] != null && Session["AddLaborWithDetails"].ToString().ToLower() == "true")
                {
                    // InsertRecords reads LaborDetailsData and the other LBR keys from session, so
                    // they are set before the call and cleared after it. The parent's
                    // closeLoadPath receives the JavaScript-encoded indx query value, the selected
                    // date and the technician's employee ID.
                    Employee emp = (Employee)Session["TechAuth"];
                    string stDate = (string)Session["SelectedDateLBR"];
                    Session["LaborDetailsData"] = laborData;
                    InsertRecords();
                    Session["SelectedTaskLBR"] = null;
                    Session["SelectedOrderLBR"] = null;
                    Session["startTimeLBR"] = null;
                    Session["endTimeLBR"] = null;
                    Session["prcChangedLBR"] = null;
                    Session["AddLaborWithDetails"] = false;
                    Session["LaborDetailsData"] = null;
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "ClosePopUp", "parent.closeLoadPath('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["indx"]) + "','" + stDate + "','" + emp.EmployeeID.ToString().Trim() + "');", true);
                    return;
                }
                else if (Session["EditLabor"] != null)
                {
                    // Edit mode hands the labor data over the same way for EditLabor. Session
                    // "Technician" must be set, because its EmployeeID is sent to the parent when
                    // the popup closes.
                    Employee techEmp = (Employee)Session["Technician"];
                    string stDate = (string)Session["SelectedDateLBR"];
                    Session["LaborDetailsData"] = laborData;
                    this.EditLabor();
                    Session["EditLabor"] = null;
                    Session["startdateULBR"] = null;
                    Session["enddateULBR"] = null;
                    Session["milesLBR"] = null;
                    Session["IsTravelMilesLBR"] = null;
                    Session["isTaskChanged"] = null;
                    Session["prcChangedLBR"] = null;
                    Session["EditedSegmentTask"] = null;
                    Session["Technician"] = null;
                    Session["isHLTChanged"] = null;
                    Session["isPremiumCodeChanged"] = null;
                    Session["recordTaskCode"] = null;
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "ClosePopUp", "parent.closeLoadPath('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["indx"]) + "','" + stDate + "','" + techEmp.EmployeeID.ToString().Trim() + "');", true);
                    return;
                }
                else if (Session["StartTravelWithoutMap"] != null)
                {


                    // Unlike the other branches, this one registers its parent-window script
                    // inside StartTravelWithoutMap rather than here.
                    StartTravelWithoutMap();
                }
                return;
            }
            catch (Exception ex)
            {
                // Both clients are aborted before any message is shown. The exception message then
                // selects the alert: some tests are exact matches and others are substring
                // matches, and the first match wins. Unrecognised messages are shown as their raw
                // text.
                ServiceAbort("LaborTimeRecordsService,ServiceOrderService");
                if (ex.Message == "NOTCLOCKEDIN")
                {
                    // Apostrophes in the localized texts are escaped so that they cannot end the
                    // JavaScript string literal early.
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "alertAlreadyExistsMessage", "laborDetailsAlert('" + I18NResources.GetContMappByKey("LaborTime_Edit.btnEdit_Click.ClockTimeNotPresentMessage").Replace("'", "\\'")
                          + "' , '" + I18NResources.GetContMappByKey("LaborTime_Edit.btnEdit_Click.AlreadyExistsMessageHeader").Replace("'", "\\'") + "');", true);
                }
                else if (ex.Message == "RECORDWITHTIMEFRAMEEXISTS")
                {
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), I18NResources.GetContMappByKey("_Warning_"), "laborDetailsAlert('" + I18NResources.GetContMappByKey("LaborTime_Add.btn_add_Click.AlreadyExistsMsg").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("LaborTime_Add.btn_add_Click.AlreadyExistsHdr").Replace("'", "\\'") + "');", true);
                }
                else if (ex.Message.Contains("GenericBDEError"))
                {
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), I18NResources.GetContMappByKey("_Warning_"), "laborDetailsAlert('" + I18NResources.GetContMappByKey("Segment_Text.Window_Load.ConnFailToErpMsg").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("_Warning_").Replace("'", "\\'") + "');", true);


                }
                else if (ex.Message.Contains("AUTHORIZATIONFAILED"))
                {
                    // Authorization failures leave the page for the forms-authentication login
                    // URL. Passing true to Response.Redirect ends the current response.
                    string strPhysicalAppPath = FormsAuthentication.LoginUrl;
                    Response.Redirect(strPhysicalAppPath, true);
                }
                else if (ex.Message.Contains("CancelledStatusError"))
                {

                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), I18NResources.GetContMappByKey("_Warning_"), "<script>jAlert('" + I18NResources.GetContMappByKey("_CancelledStatusOrderMsg_") + "','" + I18NResources.GetContMappByKey("_Warning_") + "');</script>", false);

                }
                else if (ex.Message == "SOMETHINGWRONG")
                {
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Alert", "<script>jAlert('" + I18NResources.GetContMappByKey("SOMETHINGWRONG") + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                }

                else
                {

                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Alert", "<script>jAlert('" + ex.Message + "','" + I18NResources.GetContMappByKey("AlertHdr") + "');</script>", false);
                }
            }

            finally
            {
                // This block runs after every outcome, including the early returns and any
                // exception, so the session handoff keys never carry over to another submit.
                // Anything a branch needs must be read before control leaves the try block.
                // AddLaborWithDetails is assigned twice, and the later assignment leaves it null.
                Session["EditLabor"] = null;
                Session["startdateULBR"] = null;
                Session["enddateULBR"] = null;
                Session["milesLBR"] = null;
                Session["IsTravelMilesLBR"] = null;
                Session["isTaskChanged"] = null;
                Session["prcChangedLBR"] = null;
                Session["EditedSegmentTask"] = null;
                Session["Technician"] = null;
                Session["isHLTChanged"] = null;
                Session["isPremiumCodeChanged"] = null;
                Session["recordTaskCode"] = null;
                Session["SelectedTaskLBR"] = null;
                Session["SelectedOrderLBR"] = null;
                Session["startTimeLBR"] = null;
                Session["endTimeLBR"] = null;
                Session["prcChangedLBR"] = null;
                Session["AddLaborWithDetails"] = false;
                Session["LaborDetailsData"] = null;
                Session["TaskLBR"] = null;
                Session["SegmentLBR"] = null;
                Session["AddLaborWithDetails"] = null;
                Session["LaborMealBreak"] = null;
                Session["LaborClockOut"] = null;
                Session["LaborTravelStart"] = null;
                Session["LaborTravelStart"] = null;
                Session["LaborTravelStartWithMap"] = null;
                Session["StartTravelWithoutMap"] = null;

            }

        }


        /// <summary>
        /// hdnTrLocalTime holds the client's local time as text. DateTime.Parse gives an
        /// unspecified-kind value, which ToUniversalTime treats as server-local before converting.
        /// The resulting UTC time is stored as LaborTime and sent as the end time. Parse throws on
        /// an empty or unreadable value, and that error goes through the generic rethrow below.
        /// </summary>
        public void EndActiveTask(pribeVik.ServiceTechManager.DataContracts.SegmentTask StartedSegmentTask, KeyValuePair[] laborData, Employee EMP, String AccessToken, string SC)
        {
            try
            {
                DateTime d = DateTime.Parse(hdnTrLocalTime.Value);
                DateTime d1 = d.ToUniversalTime();
                Session["LaborTime"] = d1;

                // segmentTask is cleared first. A refused or failed end therefore leaves it empty,
                // and the property getter then hands out a new blank task.
                Session["segmentTask"] = null;
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder so = StartedSegmentTask.ServiceOrder;
                pribeVik.ServiceTechManager.DataContracts.Task t = StartedSegmentTask.Task;
                SegmentTask curr = null;
                // Ending is allowed in three cases. The first is when the company allows starting
                // orders of other service centers. The second is when the service center the task
                // was started in equals the user's; without a task, the order's started service
                // center is used. The third is when the task is in the lunch segment. Both sides
                // are trimmed, so padding differences alone do not block a match.
                if (Authentication.CurrentCompanyParameters(so.Company).AllowStartOtherServiceCenterOrder ||
                          (!Authentication.CurrentCompanyParameters(so.Company).AllowStartOtherServiceCenterOrder && ((t != null ? t.TaskStartedServiceCenter : so.TaskStartedServiceCenter).Trim() == Authentication.CurrentUser.ServiceCenter.Trim()
                          || (t != null && t.SegmentID.Trim() == Authentication.CurrentSettings.LunchSegmentID.Trim()))))
                {


                    // With no task, or a task in the general segment, the whole segment is ended;
                    // otherwise only the task is ended. The approval flag sent is the inverse of
                    // the company's SendForApproval setting.
                    if (t == null || t.SegmentID == Authentication.CurrentSettings.GeneralSegmentID)
                    {

                        ServiceOpen("ServiceOrderService");
                        // EndSegment receives the order's ServiceCenter. EndTask below receives
                        // the order's TaskStartedServiceCenter instead.
                        curr = proxyServiceOrder.EndSegment(AccessToken, EMP, so, so.ServiceCenter, so.Company, Authentication.CurrentUserIPAddress + " " + GetType().Name, Authentication.CurrentUserIPAddress, !Authentication.CurrentCompanyParameters(so.Company).SendForApproval, false, false, Authentication.CurrentUser.EmployeeName, d1, laborData);
                        ServiceClose("ServiceOrderService");

                        // The returned task takes the original start time, and the local task
                        // takes the server's end time and time spent. Both copies then describe
                        // the same interval.
                        if (curr != null && t != null)
                        {
                            curr.Task.TaskStart = t.TaskStart;
                            t.TaskEnd = curr.Task.TaskEnd;
                            t.TimeSpent = curr.Task.TimeSpent;
                        }
                    }
                    else
                    {
                        ServiceOpen("ServiceOrderService");
                        curr = proxyServiceOrder.EndTask(AccessToken, EMP,
                            t, so, so.TaskStartedServiceCenter, so.Company, Authentication.CurrentUserIPAddress + " " + GetType().Name, Authentication.CurrentUserIPAddress, !Authentication.CurrentCompanyParameters(so.Company).SendForApproval, false, false, Authentication.CurrentUser.EmployeeName, d1, laborData);
                        ServiceClose("ServiceOrderService");

                        if (curr != null && t != null)
                        {
                            curr.Task.TaskStart = t.TaskStart;
                            t.TaskEnd = curr.Task.TaskEnd;
                        }
                    }

                }
                else
                {
                    // A refused end shows a warning and returns before curr is stored, so
                    // segmentTask stays null. btnSubmit_Click still goes on to its later branches.
                    ScriptManager.RegisterClientScriptBlock((Page)this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("WorkOrders.EndActiveTask.CannotStopMessage") + "','" + I18NResources.GetContMappByKey("WorkOrders.EndActiveTask.CannotStopMessage") + "');</script>", false);
                    return;
                }
                Session["segmentTask"] = curr;

            }
            catch (Exception ex)
            {
                // RECORDEXISTS is shown as a duplicate-record warning and swallowed, so
                // btnSubmit_Click continues with its next branch. Any other error aborts the order
                // client and is rethrown to the caller's catch.
                if (ex.Message == "RECORDEXISTS")
                {
                    ScriptManager.RegisterClientScriptBlock((Page)this, this.GetType(), "Warning", "<script>jAlert('" + I18NResources.GetContMappByKey("LaborTime_Add.btn_add_Click.AlreadyExistsMsg").Replace("'", "\\'") + "' , '" + I18NResources.GetContMappByKey("LaborTime_Add.btn_add_Click.AlreadyExistsHdr").Replace("'", "\\'") + "');</script>", false);
                    return;

                }
                ServiceAbort("ServiceOrderService");
                throw;
            }
        }

        /// <summary>
        /// Open the specified service based on service name
        /// </summary>
        private void ServiceOpen(string servicesname)
        {
            try
            {
                // Service names are matched by substring, so a comma-separated list such as
                // "ServiceOrderService,LaborTimeRecordsService" opens several clients in one call.
                // For each matched name a new client replaces the field before its state is
                // checked, and it is then opened unless it already reports Opened.
                if (servicesname.Contains("ServiceOrderService"))
                {
                    proxyServiceOrder = new ServiceOrderService.ServiceOrderClient();
                }
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("ServiceOrderService");
                }
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyServiceOrder.Open();
                }

                if (servicesname.Contains("TaskService"))
                {
                    proxyTask = new TaskService.TaskClient();
                }
                if (servicesname.Contains("TaskService") && proxyTask.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("TaskService");
                }
                if (servicesname.Contains("TaskService") && proxyTask.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyTask.Open();
                }

                if (servicesname.Contains("AuthenticationService"))
                {
                    proxyAuthentication = new AuthenticationService.AuthenticationClient();
                }
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("AuthenticationService");
                }
                if (servicesname.Contains("AuthenticationService") && proxyAuthentication.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyAuthentication.Open();
                }

                if (servicesname.Contains("LaborTimeRecordsService"))
                {
                    proxyLaborTimeRecords = new LaborTimeRecordsService.LaborTimeRecordsClient();
                }
                if (servicesname.Contains("LaborTimeRecordsService") && proxyLaborTimeRecords.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("LaborTimeRecordsService");
                }
                if (servicesname.Contains("LaborTimeRecordsService") && proxyLaborTimeRecords.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyLaborTimeRecords.Open();
                }

                if (servicesname.Contains("ServiceTextService"))
                {
                    proxyServiceText = new ServiceTextService.ServiceTextClient();
                }
                if (servicesname.Contains("ServiceTextService") && proxyServiceText.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("ServiceTextService");
                }
                if (servicesname.Contains("ServiceTextService") && proxyServiceText.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyServiceText.Open();
                }
                if (servicesname.Contains("EmployeeService"))
                {
                    proxyEmployee = new EmployeeService.EmployeeClient();
                }
                if (servicesname.Contains("EmployeeService") && proxyEmployee.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ServiceClose("EmployeeService");
                }
                if (servicesname.Contains("EmployeeService") && proxyEmployee.State != System.ServiceModel.CommunicationState.Opened)
                {
                    proxyEmployee.Open();
                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Close the specified service based on service name
        /// </summary>
        private void ServiceClose(string servicesname)
        {
            try
            {
                // Only the order, authentication and labor-record clients are closed here, and any
                // other name in the list has no effect. A client already in Closed state is
                // skipped, so InsertRecords' second close of the order client does not call Close
                // again.
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder != null)
                {
                    if (proxyServiceOrder.State != System.ServiceModel.CommunicationState.Closed)
                    {
                        proxyServiceOrder.Close();
                    }
                }

                if (servicesname.Contains("AuthenticationService") && proxyAuthentication != null)
                {
                    if (proxyAuthentication.State != System.ServiceModel.CommunicationState.Closed)
                    {
                        proxyAuthentication.Close();
                    }
                }
                if (servicesname.Contains("LaborTimeRecordsService") && proxyLaborTimeRecords != null)
                {
                    if (proxyLaborTimeRecords.State != System.ServiceModel.CommunicationState.Closed)
                    {
                        proxyLaborTimeRecords.Close();
                    }
                }


            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Abort the opened service conections
        /// </summary>
        private void ServiceAbort(string servicesname)
        {
            try
            {
                // Abort drops a channel without the closing handshake, which WCF permits in any
                // state, including Faulted. Only the order and labor-record clients are handled,
                // and each only when its field is non-null.
                if (servicesname.Contains("ServiceOrderService") && proxyServiceOrder != null)
                {
                    proxyServiceOrder.Abort();
                }
                if (servicesname.Contains("LaborTimeRecordsService") && proxyLaborTimeRecords != null)
                {
                    proxyLaborTimeRecords.Abort();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Get hrs from time
        /// </summary>
        public string GetHrsFromTime(int hrs, int mins)
        {
            // totMinutes actually holds seconds: hours times 3600 plus minutes times 60. Dividing
            // by 3600 gives decimal hours, formatted to two places in the current culture. For
            // example, 1 h 30 min gives 5400, then 1.5, then "1.50", and 0 h 20 min gives 1200,
            // then "0.33".
            double totMinutes = ((hrs * 60 * 60) + (mins * 60));
            double fTot = (totMinutes / 3600);
            string Tot = fTot.ToString("0.00");
            return Tot;
        }


        private void ClockOut()
        {
            try
            {
                // The clock-out time is the client's local time from hdnTrLocalTime, converted to
                // UTC as in EndActiveTask. Both calls pass the company's MealIdleServiceCenter
                // trimmed, which needs the company parameters and that value to be present.
                DateTime d = DateTime.Parse(hdnTrLocalTime.Value);
                DateTime d1 = d.ToUniversalTime();
                ServiceOpen("AuthenticationService");



                // In the technician-status case another employee is clocked out, the returned
                // employee is not kept, and DeleteAccessToken ends that employee's session.
                // Otherwise the signed-in user is clocked out against their clock-in company and
                // service center, and CurrentUser is replaced by the employee the service returns.
                if (Request.QueryString["TechStatusClockOut"] != null && Request.QueryString["TechStatusClockOut"] == "true")
                {
                    Employee empTech = (Employee)Session["TechStatusClockOutEmp"];
                    string sercent = Convert.ToString(Session["TechStatusClockOutSC"]);
                    string company = Convert.ToString(Session["TechStatusClockOutCompany"]);
                    proxyAuthentication.ClockOut("accesstoken", this.GetType().Name, empTech, company, sercent, Authentication.CurrentUserIPAddress,
                       Authentication.CurrentCompanyParameters(company).MealIdleServiceCenter.Trim(), Authentication.CurrentUser.EmployeeName, d1);
                    DeleteAccessToken(empTech);
                }
                else
                {
                    Authentication.CurrentUser = proxyAuthentication.ClockOut(Authentication.CurrentUser.AccessToken, this.GetType().Name, Authentication.CurrentUser, Authentication.CurrentUser.ClockInCompany, Authentication.CurrentUser.ClockInServiceCenter, Authentication.CurrentUserIPAddress,
                        Authentication.CurrentCompanyParameters(Authentication.CurrentUser.ClockInCompany).MealIdleServiceCenter.Trim(), Authentication.CurrentUser.EmployeeName, d1);
                }
                ServiceClose("AuthenticationService");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Removes the clock-out employee's access token and logs that employee out with the "Web"
        /// channel name. It signs out of the OpenIdConnect and cookie schemes through OWIN only
        /// when the AD setting is "azuread" and that employee is the signed-in user. Any exception
        /// is caught and dropped: a failure skips the remaining steps, including the session
        /// cleanup at the end, and never reaches ClockOut.
        /// </summary>
        public void DeleteAccessToken(Employee clockOutEmployee)
        {
            try
            {
                ServiceOpen("EmployeeService");
                proxyEmployee.DeleteAccessTokenTechStatusClockOut(pribeVik.UserAuthentication.Authentication.CurrentUser.AccessToken, clockOutEmployee.EmployeeNo, pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo);
                ServiceClose("EmployeeService");

                if (clockOutEmployee != null)
                {
                    ServiceOpen("AuthenticationService");
                    proxyAuthentication.Logout(clockOutEmployee.EmployeeNo, clockOutEmployee.Company, clockOutEmployee.ServiceCenter, "Web");
                    ServiceClose("AuthenticationService");
                }

                if (pribeVik.Settings.Settings.ADUserDetails.ADCheck == "azuread" && clockOutEmployee.EmployeeNo == pribeVik.UserAuthentication.Authentication.CurrentUser.EmployeeNo)
                {
                    // These response headers are appended right before the OWIN sign-out, on the
                    // same response.
                    HttpContext.Current.Response.AppendHeader("Access-Control-Allow-Origin", "*");
                    HttpContext.Current.Response.AppendHeader("Access-Control-Allow-Methods", "Get");
                    HttpContext.Current.Response.AppendHeader("Access-Control-Allow-Headers", "Content-Type");
                    HttpContext.Current.GetOwinContext().Authentication.SignOut("OpenIdConnect", "Cookies");
                }

                // The three technician-status keys are cleared only here, once every earlier step
                // has completed.
                Session["TechStatusClockOutEmp"] = null;
                Session["TechStatusClockOutSC"] = null;
                Session["TechStatusClockOutCompany"] = null;
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Method to Insert LaborTime Records based on the Labor Type and Status Selected among the available Loaded on Page Load
        /// </summary>
        private void InsertRecords()
        {
            // Adds a manual labor record from the session handoff prepared by btnSubmit_Click: the
            // TechAuth employee, the selected task and order, the start and end times, the change
            // flag and the form's labor data. The unboxing casts for the two times and
            // prcChangedLBR throw NullReferenceException when a key is missing, before any client
            // is opened.
            KeyValuePair[] laborData = null;
            try
            {
                Employee emp = (Employee)Session["TechAuth"];
                SegmentTask selectedStDetailsLBR = (SegmentTask)Session["SelectedTaskLBR"];
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder selectedOrderLBR = (pribeVik.ServiceTechManager.DataContracts.ServiceOrder)Session["SelectedOrderLBR"];
                DateTime startTimeLBR = (DateTime)Session["startTimeLBR"];
                DateTime endTimeLBR = (DateTime)Session["endTimeLBR"];
                int prcChangeFlag = (int)Session["prcChangedLBR"];
                if (Session["LaborDetailsData"] != null)
                {
                    laborData = Session["LaborDetailsData"] as KeyValuePair[];
                }
                // Both clients are opened together so the catch can abort both. The branches below
                // then reopen the order client for their own call.
                ServiceOpen("ServiceOrderService,LaborTimeRecordsService");
                if (selectedStDetailsLBR != null)
                {
                    // The selected task is passed only when CanActivateSegment is "0" or "2". Any
                    // other value, or no selected task, sends null in place of the task. Every
                    // variant sends travel false and miles 0.
                    if (Authentication.CurrentCompanyParameters(emp.Company).CanActivateSegment == "0" || Authentication.CurrentCompanyParameters(emp.Company).CanActivateSegment == "2")
                    {
                        ServiceOpen("ServiceOrderService");
                        proxyServiceOrder.AddLaborManual(Authentication.CurrentUser.AccessToken, emp, selectedOrderLBR, selectedStDetailsLBR.Task, startTimeLBR, endTimeLBR, this.GetType().Name, emp.ServiceCenter, emp.Company, Authentication.CurrentUserIPAddress, false, 0, Authentication.CurrentUser.EmployeeName, laborData, Authentication.CurrentUser.EmployeeNo, prcChangeFlag.ToString());
                        ServiceClose("ServiceOrderService");
                    }
                    else
                    {
                        ServiceOpen("ServiceOrderService");
                        proxyServiceOrder.AddLaborManual(Authentication.CurrentUser.AccessToken, emp, selectedOrderLBR, null, startTimeLBR, endTimeLBR, this.GetType().Name, emp.ServiceCenter, emp.Company, Authentication.CurrentUserIPAddress, false, 0, Authentication.CurrentUser.EmployeeName, laborData, Authentication.CurrentUser.EmployeeNo, prcChangeFlag.ToString());
                        ServiceClose("ServiceOrderService");
                    }
                }
                else
                {

                    ServiceOpen("ServiceOrderService");
                    proxyServiceOrder.AddLaborManual(Authentication.CurrentUser.AccessToken, emp, selectedOrderLBR, null, startTimeLBR, endTimeLBR, this.GetType().Name, emp.ServiceCenter, emp.Company, Authentication.CurrentUserIPAddress, false, 0, Authentication.CurrentUser.EmployeeName, laborData, Authentication.CurrentUser.EmployeeNo, prcChangeFlag.ToString());
                    ServiceClose("ServiceOrderService");

                }

                // This second close reaches an order client that is already Closed, which
                // ServiceClose skips.
                ServiceClose("ServiceOrderService");

            }
            catch
            {
                ServiceAbort("ServiceOrderService,LaborTimeRecordsService");
                throw;
            }
        }

        /// <summary>
        /// Method to EditLabor 
        /// </summary>
        private void EditLabor()
        {

            // Every session value is cast directly, so editing needs startDateLBR, endDateLBR,
            // milesLBR, IsTravelMilesLBR, isTaskChanged, prcChangedLBR, isHLTChanged and
            // isPremiumCodeChanged all present. A missing value-type key throws before anything is
            // sent, and the catch then aborts the labor-record client.
            try
            {
                DateTime startLBR;
                DateTime endLBR;
                decimal miles;
                bool isTravelMiles;

                bool isTaskChanged;
                int prcChangeFlag = 0;
                pribeVik.ServiceTechManager.DataContracts.SegmentTask prd;
                Employee tech;
                bool isHoursTypeCodeChanged;
                bool isPremiumCodeChanged;
                string newTaskCode;
                KeyValuePair[] laborData = null;
                LaborTimeRecord EditRecord = (LaborTimeRecord)Session["EditLabor"];
                startLBR = (DateTime)Session["startDateLBR"];
                endLBR = (DateTime)Session["endDateLBR"];
                miles = (decimal)Session["milesLBR"];
                isTravelMiles = (bool)Session["IsTravelMilesLBR"];
                isTaskChanged = (bool)Session["isTaskChanged"];
                prcChangeFlag = (int)Session["prcChangedLBR"];
                prd = (pribeVik.ServiceTechManager.DataContracts.SegmentTask)Session["EditedSegmentTask"];
                tech = (Employee)Session["Technician"];
                isHoursTypeCodeChanged = (bool)Session["isHLTChanged"];
                isPremiumCodeChanged = (bool)Session["isPremiumCodeChanged"];
                newTaskCode = (string)Session["recordTaskCode"];
                var Segment = (string)Session["SegmentID"];
                if (Session["LaborDetailsData"] != null)
                {
                    laborData = Session["LaborDetailsData"] as KeyValuePair[];
                }
                // Without an edited segment task, the stored record itself is updated. Start, end,
                // task start, task end and registration date all take the new span.
                if (prd == null)
                {
                    EditRecord.StartTime = startLBR;
                    EditRecord.EndTime = endLBR;

                    EditRecord.TaskStart = EditRecord.StartTime;
                    EditRecord.TaskEnd = EditRecord.EndTime;
                    EditRecord.RegistrationDate = startLBR;
                    // In segment "-5", the estimated miles are kept from session only when the
                    // entry is flagged as travel miles; otherwise they are set to 0.
                    if (Segment == "-5")
                    {
                        if (isTravelMiles)
                        {
                            EditRecord.EstimatedMiles = miles;
                        }
                        else
                        {
                            EditRecord.EstimatedMiles = 0;
                        }
                    }
                    // When the task changed, a record in segment "-4" is moved to segment "-1"
                    // before the update is sent.
                    if (isTaskChanged)
                    {
                        if (EditRecord.SegmentID == "-4")
                        {
                            EditRecord.SegmentID = "-1";
                        }
                    }
                    ServiceOpen("LaborTimeRecordsService");
                    // prd is null on this branch, so the conditional always sends the record's own
                    // TimeLogID.
                    proxyLaborTimeRecords.Update(Authentication.CurrentUser.AccessToken, tech, this.GetType().Name, EditRecord, EditRecord.Company, EditRecord.ServiceCenter, Authentication.CurrentUserIPAddress, prd != null ? prd.Task.TimeLogID : EditRecord.TimeLogID, Authentication.CurrentUser.EmployeeName, laborData, prcChangeFlag.ToString(), Authentication.CurrentUser.EmployeeNo);
                    ServiceClose("LaborTimeRecordsService");

                }
                else
                {
                    // With an edited segment task, the change goes through EditTask on the order
                    // service instead. Only the task, the new start and end and the order are
                    // sent; the form's labor data is not.
                    ServiceOpen("ServiceOrderService");
                    proxyServiceOrder.EditTask(Authentication.CurrentUser.AccessToken, tech, prd.Task, startLBR, endLBR, prd.ServiceOrder, prd.ServiceOrder.Company, Authentication.CurrentUser.EmployeeNo);
                    ServiceClose("ServiceOrderService");

                }
            }
            catch
            {
                ServiceAbort("LaborTimeRecordsService");
                throw;
            }
        }


        /// <summary>
        /// Adds a manual travel entry from the same session handoff as InsertRecords, with the
        /// travel flag true, the distance from Session "Miles" and no labor data. Miles is unboxed
        /// as decimal, so that key must hold a decimal and not some other numeric type, or the cast
        /// throws InvalidCastException.
        /// </summary>
        private void InsertTravelRecord()
        {
            try
            {
                DateTime startTLBR;
                DateTime endTLBR;
                int prcChangeFlag = 0;
                decimal miles = 0;

                Employee tech = (Employee)Session["TechAuth"];
                pribeVik.ServiceTechManager.DataContracts.SegmentTask selectedStTravelLBR = (pribeVik.ServiceTechManager.DataContracts.SegmentTask)Session["SelectedTaskLBR"];
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder selectedSotLBR = (pribeVik.ServiceTechManager.DataContracts.ServiceOrder)Session["SelectedOrderLBR"];
                startTLBR = (DateTime)Session["startTimeLBR"];
                endTLBR = (DateTime)Session["endTimeLBR"];
                prcChangeFlag = (int)Session["prcChangedLBR"];
                miles = (decimal)Session["Miles"];

                ServiceOpen("ServiceOrderService,LaborTimeRecordsService");
                if (selectedStTravelLBR != null)
                {
                    ServiceOpen("ServiceOrderService");
                    proxyServiceOrder.AddLaborManual(Authentication.CurrentUser.AccessToken, tech, selectedSotLBR, selectedStTravelLBR.Task, startTLBR, endTLBR, this.GetType().Name, tech.ServiceCenter, tech.Company, Authentication.CurrentUserIPAddress, true, miles, Authentication.CurrentUser.EmployeeName, null, Authentication.CurrentUser.EmployeeNo, prcChangeFlag.ToString());
                    ServiceClose("ServiceOrderService");
                }
                else
                {
                    ServiceOpen("ServiceOrderService");
                    proxyServiceOrder.AddLaborManual(Authentication.CurrentUser.AccessToken, tech, selectedSotLBR, null, startTLBR, endTLBR, this.GetType().Name, tech.ServiceCenter, tech.Company, Authentication.CurrentUserIPAddress, true, miles, Authentication.CurrentUser.EmployeeName, null, Authentication.CurrentUser.EmployeeNo, prcChangeFlag.ToString());
                    ServiceClose("ServiceOrderService");
                }

                ServiceClose("ServiceOrderService");

            }
            catch (Exception)
            {
                ServiceAbort("ServiceOrderService,LaborTimeRecordsService");
                throw;
            }
        }

        /// <summary>
        /// Starts travel for the order stored under LaborTravelStartWithMap, using the trip info
        /// and map image from session and the client's time converted to UTC. It then picks a
        /// parent-window reload function from the IsTravelMiles, WOSfor* and MWOfor* flags and from
        /// ActLastTravelTask. Each flag is unboxed as bool, so every one the branches reach must be
        /// present.
        /// </summary>
        public void StartTravel()
        {
            pribeVik.ServiceTechManager.DataContracts.Travelinfo tin = new pribeVik.ServiceTechManager.DataContracts.Travelinfo();
            pribeVik.ServiceTechManager.DataContracts.FilesUserData filesUserData = new pribeVik.ServiceTechManager.DataContracts.FilesUserData();

            try
            {
                DateTime d = DateTime.Parse(hdnTrLocalTime.Value);
                DateTime d1 = d.ToUniversalTime();
                pribeVik.ServiceTechManager.DataContracts.ServiceOrder so = (pribeVik.ServiceTechManager.DataContracts.ServiceOrder)Session["LaborTravelStartWithMap"];
                tin = (pribeVik.ServiceTechManager.DataContracts.Travelinfo)Session["TriinfoLBR"];
                filesUserData = (pribeVik.ServiceTechManager.DataContracts.FilesUserData)Session["MapImageLBR"];
                ServiceOpen("ServiceOrderService");
                proxyServiceOrder.StartTravel(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, so, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, tin, filesUserData, false, false, d1);
                ServiceClose("ServiceOrderService");
                // Started is set to 1 only after the service call returns, so a failed start
                // leaves it unchanged.
                Session["Started"] = 1;
                // With travel miles, either WOSforMiles or WOSforHours selects TravelData, while
                // TravelDataMaster needs both MWOforMiles and MWOforHours. A set ActLastTravelTask
                // overrides either choice with LastTravelReload and is then cleared. If no flag
                // matches, no script is registered.
                if ((bool)Session["IsTravelMiles"])
                {
                    if ((bool)Session["WOSforMiles"] || (bool)Session["WOSforHours"])
                    {
                        if (Session["ActLastTravelTask"] != null)
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "BindTravelData", "parent.LastTravelReload();", true);
                            Session["ActLastTravelTask"] = null;
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "BindTravelData", "parent.TravelData();", true);
                        }
                    }
                    else if ((bool)Session["MWOforMiles"] && (bool)HttpContext.Current.Session["MWOforHours"])
                    {
                        if (Session["ActLastTravelTask"] != null)
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "BindTravelData", "parent.LastTravelReload();", true);
                            Session["ActLastTravelTask"] = null;
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "BindTravelData", "parent.TravelDataMaster();", true);
                        }
                    }
                }
                else
                {

                    // Without travel miles, only the hours flags decide between the same three
                    // parent functions, with the same ActLastTravelTask override.
                    if ((bool)Session["WOSforHours"])
                    {
                        if (Session["ActLastTravelTask"] != null)
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "BindTravelData", "parent.LastTravelReload();", true);
                            Session["ActLastTravelTask"] = null;
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "BindTravelData", "parent.TravelData();", true);
                        }
                    }
                    else if ((bool)HttpContext.Current.Session["MWOforHours"])
                    {
                        if (Session["ActLastTravelTask"] != null)
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "BindTravelData", "parent.LastTravelReload();", true);
                            Session["ActLastTravelTask"] = null;
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "BindTravelData", "parent.TravelDataMaster();", true);
                        }
                    }
                }
                // After a successful start, the address and coordinate keys are reset to empty
                // strings rather than null.
                Session["workaddress"] = "";
                Session["EquipmentAddress"] = "";
                Session["EquipmentLat"] = "";
                Session["EquipmentLong"] = "";
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Fills every label, both date-picker captions and the submit text from localized resource
        /// keys, and gives field labels a " : " suffix. Page_Load calls it only on the first
        /// request.
        /// </summary>
        private void ApplyCultureSpecificNames()
        {
            try
            {
                lblHeader.Text = I18NResources.GetContMappByKey("_LaborDetails_");
                lblShift.Text = I18NResources.GetContMappByKey("_Shift_") + (" : ");
                lblField.Text = I18NResources.GetContMappByKey("_Field_") + (" : ");
                lblTravel.Text = I18NResources.GetContMappByKey("_Travel_") + (" : ");
                lblDstTrvl.Text = I18NResources.GetContMappByKey("_DistanceTravelled_") + (" : ");
                lblPerDeim.Text = I18NResources.GetContMappByKey("_PerDiem_") + (" : ");
                lblLivingOut.Text = I18NResources.GetContMappByKey("_LivingOutAllowance_") + (" : ");
                lblCustTrans.Text = I18NResources.GetContMappByKey("_FieldWithCustomerTransport_") + (" : ");
                lblLeadHand.Text = I18NResources.GetContMappByKey("_LeadHand_") + (" : ");
                lblChargeHand.Text = I18NResources.GetContMappByKey("_ChargeHand_") + (" : ");
                lblFirstAid.Text = I18NResources.GetContMappByKey("_FirstAid_") + (" : ");
                lblCoSpace.Text = I18NResources.GetContMappByKey("_ConfinedSpace_") + (" : ");
                lblPainter.Text = I18NResources.GetContMappByKey("_Painter_") + (" : ");
                lblIncidentFee.Text = I18NResources.GetContMappByKey("_IncidentFree_") + (" : ");
                lblIncidentComments.Text = I18NResources.GetContMappByKey("_IncidentComments_") + (" : ");
                lblInjuryFee.Text = I18NResources.GetContMappByKey("_InjuryFree_") + (" : ");
                lblInjuryComments.Text = I18NResources.GetContMappByKey("_InjuryComments_") + (" : ");
                lblBankedTime.Text = I18NResources.GetContMappByKey("_BankedTime_") + (" : ");
                lblToolCrip.Text = I18NResources.GetContMappByKey("_ToolCrib_") + (" : ");
                lblWarehouse.Text = I18NResources.GetContMappByKey("_Warehouse_") + (" : ");
                lblDuration.Text = I18NResources.GetContMappByKey("_Duration_") + (" : ");
                lblNT.Text = I18NResources.GetContMappByKey("_NT_") + (" : ");
                lblOT.Text = I18NResources.GetContMappByKey("_OT_") + (" : ");
                lblPT.Text = I18NResources.GetContMappByKey("_PT_") + (" : ");
                ucStartDate.DateLabelText = I18NResources.GetContMappByKey("_StartTime_") + (" : ");
                ucEndDate.DateLabelText = I18NResources.GetContMappByKey("_EndTime_") + (" : ");
                btnSubmit.Text = I18NResources.GetContMappByKey("_lblSubmit_");


            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Resumes travel for the order under ResumeTravel, using trip info from Triinfo and no map
        /// file, then clears the address keys and calls parent.ShowTravelButons(). There is no
        /// catch here, so parse or service errors propagate to btnSubmit_Click, which aborts the
        /// clients and shows the alert.
        /// </summary>
        private void StartTravelWithoutMap()
        {
            pribeVik.ServiceTechManager.DataContracts.ServiceOrder so = null;
            pribeVik.ServiceTechManager.DataContracts.Travelinfo tin = null;
            so = (pribeVik.ServiceTechManager.DataContracts.ServiceOrder)Session["ResumeTravel"];
            tin = (pribeVik.ServiceTechManager.DataContracts.Travelinfo)Session["Triinfo"];
            DateTime d = DateTime.Parse(hdnTrLocalTime.Value);
            DateTime d1 = d.ToUniversalTime();
            ServiceOpen("ServiceOrderService");
            proxyServiceOrder.StartTravel(Authentication.CurrentUser.AccessToken, Authentication.CurrentUser, so, Authentication.CurrentUser.Company, Authentication.CurrentUser.ServiceCenter, tin, null, false, false, d1);
            ServiceClose("ServiceOrderService");
            Session["workaddress"] = "";
            Session["EquipmentAddress"] = "";
            Session["EquipmentLat"] = "";
            Session["EquipmentLong"] = "";
            ScriptManager.RegisterStartupScript(this, this.GetType(), "BindTravelData", "parent.ShowTravelButons();", true);
        }
    }
}
