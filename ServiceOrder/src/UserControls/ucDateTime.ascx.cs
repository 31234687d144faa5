/*
 * A date and time input user control, made of a date text box with a calendar picker, hour and
 * minute text boxes and an AM/PM list. The date text uses a per-session format that is taken from
 * Session on construction or computed once by CommonFunctions.getDateFormat and stored there. Most
 * properties map straight onto the visibility or enabled state of child controls. Two families of
 * accessors read and write the values: SelectedTime, SelectedDateTime and isValidDateTime work in
 * 12-hour form with AM/PM, while the jap-prefixed ones work in 24-hour form. When AutoPostBack is
 * on, a date change raises DateChanged.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;

using pribeVik.UserAuthentication;
namespace ServiceOrder.UserControls
{
    public partial class ucDateTime : System.Web.UI.UserControl
    {
        /// <summary>
        /// Get Session Date Format
        /// </summary>
        private string dateFormat = "";

        public ucDateTime()
        {
            // Reads HttpContext.Current.Session, so the control can only be built during a request
            // that has session state. An empty stored format counts as missing and is recomputed
            // and saved.
            if (HttpContext.Current.Session["SavedDateFormat"] != null && Convert.ToString(HttpContext.Current.Session["SavedDateFormat"]) != "")
                dateFormat = HttpContext.Current.Session["SavedDateFormat"].ToString();
            else
            {
                dateFormat = CommonFunctions.getDateFormat();
                HttpContext.Current.Session["SavedDateFormat"] = dateFormat;
            }
        }

        public event EventHandler DateChanged;

        #region Property

        public bool DateVisible
        {
            get { return pnlDate.Visible; }
            set { pnlDate.Visible = value; }
        }

        public bool TimeVisible
        {
            get { return pnlTime.Visible; }
            set { pnlTime.Visible = value; }
        }

        public bool ddlAMPMVisible
        {
            get { return ddlAMPM.Visible; }
            set { ddlAMPM.Visible = value; }
        }

        public bool LabelVisible
        {
            get { return Labeltd.Visible; }
            set { Labeltd.Visible = value; }
        }
        /// <summary>
        /// Shares ddlAMPM.Visible with ddlAMPMVisible, so setting either one changes both.
        /// </summary>
        public bool is12hr
        {
            get { return ddlAMPM.Visible; }
            set { ddlAMPM.Visible = value; }
        }

        public bool TimeLabelVisible
        {
            get { return pnlTimeLabel.Visible; }
            set { pnlTimeLabel.Visible = value; }
        }
        /// <summary>
        /// Date parsed from the user date format
        /// </summary>
        public DateTime? SelectedDate
        {
            get
            {
                // ParseExact with a null provider uses the current culture, and text that does not
                // match dateFormat throws FormatException. Returns null when the text is empty or
                // the date panel is hidden.
                return txtDate.Text != String.Empty && this.DateVisible ? DateTime.ParseExact(txtDate.Text, dateFormat, null) : new DateTime?();
            }
            set
            {
                if (value.HasValue)
                {
                    txtDate.Text = CommonFunctions.convertDateToString(value.Value, dateFormat);
                }
                else
                {
                    txtDate.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Sets the date as a short date string
        /// </summary>
        public DateTime? ChoosedDate
        {
            set
            {
                if (value.HasValue)
                {
                    // Unlike SelectedDate, this writes the current culture's short date pattern
                    // rather than dateFormat, while SelectedDate reads the text back with
                    // dateFormat.
                    txtDate.Text = (value.Value).ToShortDateString();
                }
                else
                {
                    txtDate.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Time in 12 hour format
        /// </summary>
        public DateTime? SelectedTime
        {
            get
            {
                // Returns null when both hour and minute are empty.
                return (txtHour.Text != String.Empty || txtMinute.Text != String.Empty) ? Convert.ToDateTime(DateTime.Today.ToShortDateString() + " " + txtHour.Text + ":" + txtMinute.Text + " " + ddlAMPM.SelectedValue) : new DateTime?();
            }
            set
            {
                if (value.HasValue)
                {
                    // 12-hour fields; AM/PM text uses the invariant designators, matching the
                    // list items.
                    txtHour.Text = value.Value.ToString("hh");
                    txtMinute.Text = value.Value.ToString("mm");
                    ddlAMPM.SelectedValue = value.Value.ToString("tt", CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Time in 24 hour format, or 12 hour format when the AM/PM list is visible
        /// </summary>
        public DateTime? japSelectedTime
        {
            get
            {

                // Without the AM/PM list the hour is read as 24-hour, e.g. hour 19 and minute 30
                // give today at 19:30.
                return (txtHour.Text != String.Empty || txtMinute.Text != String.Empty) ? Convert.ToDateTime(DateTime.Today.ToShortDateString() + " " + txtHour.Text + ":" + txtMinute.Text + (is12hr ? " " + ddlAMPM.SelectedValue : "")) : new DateTime?();
            }
            set
            {
                if (value.HasValue)
                {
                    var dt = value.Value;
                    // The 24-hour values are written first and then replaced by 12-hour values
                    // when the AM/PM list is visible.
                    txtHour.Text = dt.ToString("HH");
                    txtMinute.Text = dt.ToString("mm");
                }
                if (value.HasValue && is12hr)
                {
                    txtHour.Text = value.Value.ToString("hh");
                    txtMinute.Text = value.Value.ToString("mm");

                    // "tt" here uses the current culture, so either the English PM or the Japanese
                    // 午後 designator selects PM; any other designator selects AM.
                    if (( value.Value.ToString("tt")== "PM" )||( value.Value.ToString("tt") == "午後"))
                    {
                        ddlAMPM.SelectedValue = "PM";
                    }
                    else
                    {
                        ddlAMPM.SelectedValue = "AM";
                    }
                }
            }
        }
        
        public DateTime? SelectedDateTime
        {

            get
            {
                if (txtDate.Text != String.Empty && txtHour.Text != String.Empty && txtMinute.Text != String.Empty)
                {
                    // Parse and reformat normalises the date text before the time is appended; the
                    // date text is non-empty here.
                    string s_dtour = DateTime.ParseExact(txtDate.Text, dateFormat, null).ToString(dateFormat);

                    string s_dt = s_dtour + " " + txtHour.Text + ":" + txtMinute.Text + " " + ddlAMPM.SelectedValue;
                   
                    // ParseExact with a null provider uses the current culture's AM/PM strings,
                    // while the setter below fills the list with the invariant AM or PM.
                    string format = dateFormat + " " + "hh:mm tt";
                    return (DateTime.ParseExact(s_dt, format, null));
                }
                else
                {
                    return new DateTime?();
                }
            }
            set
            {
                if (value.HasValue)
                {
                    // The date is written with the invariant culture, but the getter parses it
                    // with the current culture.
                    this.txtDate.Text = Convert.ToDateTime(((DateTime)value)).ToString(dateFormat, CultureInfo.InvariantCulture);
                    txtHour.Text = value.Value.ToString("hh");
                    txtMinute.Text = value.Value.ToString("mm");
                    ddlAMPM.SelectedValue = value.Value.ToString("tt", CultureInfo.InvariantCulture);
                }
            }

        }

        /// <summary>
        /// Date and time in 24 hour format
        /// </summary>
        public DateTime? japSelectedDateTime
        {
            get
            {
                if (txtDate.Text != String.Empty && txtHour.Text != String.Empty && txtMinute.Text != String.Empty)
                {
                    DateTime d_resultdate;

                    DateTime d_form = DateTime.ParseExact(txtDate.Text, dateFormat, null);
                    d_resultdate = DateTime.ParseExact(d_form.ToString(dateFormat), dateFormat, null);
                    d_form = d_resultdate.Date;
                    // Hours and minutes are added as numbers to midnight of the date, so values
                    // past the normal range roll over, e.g. hour 25 gives 01:00 on the next day.
                    d_form = d_form.AddHours(Convert.ToDouble(txtHour.Text));
                    d_resultdate = d_form.AddMinutes(Convert.ToDouble(txtMinute.Text));
                    return d_resultdate;
                }
                else
                {
                    return new DateTime?();
                }
            }
            set
            {
                if (value.HasValue)
                {
                    this.txtDate.Text = Convert.ToDateTime(((DateTime)value)).ToString(dateFormat, CultureInfo.InvariantCulture);
                    // 24-hour text; the AM/PM list is left unchanged.
                    txtHour.Text = value.Value.ToString("HH");
                    txtMinute.Text = value.Value.ToString("mm");
                }
            }
        }

        public string DateLabelText
        {
            get { return lblDate.Text; }
            set { lblDate.Text = value; }
        }

        public string TimeLabelText
        {
            get { return lblTime.Text; }
            set { lblTime.Text = value; }
        }

        public bool DateEnable
        {
            get
            {
                // Reports only the picker button's visibility, which the setter keeps in step with
                // whether the text box is enabled.
                return DateImageButton.Visible;
            }
            set
            {
                DateImageButton.Visible = value;
                this.txtDate.Enabled = value;
            }
        }

        public bool TimeEnable
        {
            get
            {
                // True only when the hour box, the minute box and the AM/PM list are all enabled.
                return txtHour.Enabled && txtMinute.Enabled && ddlAMPM.Enabled;
            }
            set
            {
                txtHour.Enabled = value;
                txtMinute.Enabled = value;
                ddlAMPM.Enabled = value;
            }
        }

        public bool AutoPostBack
        {
            get
            {
                return txtDate.AutoPostBack;
            }
            set
            {
                txtDate.AutoPostBack = value;
            }
        }
        public bool DateMandatory
        {
            get
            {
                return snmandatory.Visible;
            }
            set
            {
                snmandatory.Visible = value;
            }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Attributes on a WebControl are kept in view state, so adding readOnly once keeps
                // it on postbacks; the date can then be set only through the picker.
                txtDate.Attributes.Add("readOnly", "readOnly");
            }
            // Set on every load so the picker writes text in the same format the getters parse.
            DateCE.Format = dateFormat;
        }

        protected void txtDate_TextChanged(object sender, EventArgs e)
        {
            // The event is raised only when AutoPostBack is on and a handler is attached.
            if (txtDate.AutoPostBack && DateChanged != null)
            {
                // Raised only when a handler is attached to DateChanged.
                DateChanged(sender, e);
            }
        }

        public bool isValidDateTime()
        {
            bool valid = true;
            // Each case builds a date and time string and parses it with the invariant culture, so
            // the AM/PM value must be the invariant AM or PM. If neither panel is visible, the
            // method returns true.
            string format = dateFormat + " " + "hh:mm tt";
            DateTime d_resultdate;
            if (DateVisible && TimeVisible)
            {
                // An unparseable date leaves the text empty, so the check below returns false.
                string s_dt = DateTime.TryParseExact(txtDate.Text, dateFormat, null, DateTimeStyles.None, out d_resultdate) ? d_resultdate.ToString(dateFormat) + " " + txtHour.Text + ":" + txtMinute.Text + " " + ddlAMPM.SelectedValue : String.Empty;
                if (!DateTime.TryParseExact(s_dt, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out d_resultdate))
                {
                    valid = false;
                }
            }
            else if (DateVisible && !TimeVisible)
            {
                // The raw date text is not reformatted here and must match dateFormat exactly; the
                // current time is appended only to satisfy the combined format.
                string s_dt = (this.txtDate.Text + " " + DateTime.Now.ToString("hh:mm tt", CultureInfo.InvariantCulture));
                if (!DateTime.TryParseExact(s_dt, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out d_resultdate))
                {
                    valid = false;
                }
            }
            else if (!DateVisible && TimeVisible)
            {
                // A time on its own is checked against today's date written in dateFormat.
                string s_dt = DateTime.Today.ToString(dateFormat) + " " + txtHour.Text + ":" + txtMinute.Text + " " + ddlAMPM.SelectedValue;
                if (!DateTime.TryParseExact(s_dt, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out d_resultdate))
                {
                    valid = false;
                }
            }
            return valid;
        }

        /// <summary>
        /// Validates date and time in 24 hour format
        /// </summary>
        public bool japisValidDateTime()
        {
            bool valid = true;
            // A 24-hour check with no AM/PM part; otherwise it follows the same three cases as
            // isValidDateTime.
            string format = dateFormat + " " + "HH:mm";
            DateTime d_resultdate;

            if (DateVisible && TimeVisible)
            {
                var StrDate = DateTime.TryParseExact(txtDate.Text, dateFormat, null, DateTimeStyles.None, out d_resultdate) ? d_resultdate.ToString(dateFormat) : String.Empty;
                string s_dt = StrDate + " " + txtHour.Text + ":" + txtMinute.Text;

                if (!DateTime.TryParseExact(s_dt, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out d_resultdate))
                {
                    valid = false;
                }
            }
            else if (DateVisible && !TimeVisible)
            {
                string s_dt = (this.txtDate.Text + " " + DateTime.Now.ToString("HH:mm"));
                if (!DateTime.TryParseExact(s_dt, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out d_resultdate))
                {
                    valid = false;
                }
            }
            else if (!DateVisible && TimeVisible)
            {
                // HH accepts only 00 to 23, so hour 19 with minute 30 passes but hour 24 fails.
                string s_dt = DateTime.Today.ToString(dateFormat) + " " + txtHour.Text + ":" + txtMinute.Text ;
                if (!DateTime.TryParseExact(s_dt, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out d_resultdate))
                {
                    valid = false;
                }
            }
            return valid;
        }
    }
}
