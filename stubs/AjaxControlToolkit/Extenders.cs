// Stand-in for AjaxControlToolkit's extenders (the library is not served here), written from the
// site's callers. ModalPopupExtender hides the control named by PopupControlID unless Show() was
// called for this request; CalendarExtender and MaskedEditExtender render nothing (their client
// script is not rebuilt); MaskedEditValidator validates its control's text: a date when its
// ControlExtender's MaskType is Date, a number when Number, any text otherwise.
using System;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public abstract class ExtenderStandIn : WebControl
    {
        public string TargetControlID { get; set; }

        protected override void Render(HtmlTextWriter writer) { }
    }

    public class ModalPopupExtender : ExtenderStandIn
    {
        private bool shown;

        public string PopupControlID { get; set; }

        public void Show() { shown = true; }

        public void Hide() { shown = false; }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (NamingContainer?.FindControl(PopupControlID ?? string.Empty) is WebControl popup)
            {
                if (shown) popup.Style.Remove("display");
                else popup.Style["display"] = "none";
            }
        }
    }

    public class CalendarExtender : ExtenderStandIn
    {
        public string Format { get; set; }

        public string PopupButtonID { get; set; }
    }

    public class MaskedEditExtender : ExtenderStandIn
    {
        public string Mask { get; set; }

        public string MaskType { get; set; }
    }

    public class MaskedEditValidator : BaseValidator
    {
        public string ControlExtender { get; set; }

        public bool IsValidEmpty { get; set; } = true;

        protected override bool EvaluateIsValid()
        {
            string value = GetControlValidationValue(ControlToValidate) ?? string.Empty;
            if (value.Trim().Length == 0) return IsValidEmpty;
            MaskedEditExtender extender = NamingContainer?.FindControl(ControlExtender ?? string.Empty) as MaskedEditExtender;
            switch ((extender?.MaskType ?? string.Empty).ToLowerInvariant())
            {
                case "date":
                    return DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out _);
                case "number":
                    return decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out _);
                default:
                    return true;
            }
        }
    }
}
