#pragma warning disable 1591

namespace ServiceOrder {
    
    
    public partial class ReturnParts {
        /// <summary>
        /// form1 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// ScriptManagerMain control.
        /// </summary>
        protected global::System.Web.UI.ScriptManager ScriptManagerMain;
        
        /// <summary>
        /// upReturnParts control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel upReturnParts;
        
        /// <summary>
        /// lblHeader control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblHeader;
        
        /// <summary>
        /// imgClose control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Image imgClose;
        
        /// <summary>
        /// lblPartDetails control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblPartDetails;
        
        /// <summary>
        /// tdPartCodeHeader control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdPartCodeHeader;
        
        /// <summary>
        /// lblPartCodeHeader control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblPartCodeHeader;
        
        /// <summary>
        /// lblPartCode control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblPartCode;
        
        /// <summary>
        /// tdDescriptionHeader control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdDescriptionHeader;
        
        /// <summary>
        /// lblDescriptionHeader control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblDescriptionHeader;
        
        /// <summary>
        /// lblDescription control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblDescription;
        
        /// <summary>
        /// lblServiceOrderDetails control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblServiceOrderDetails;
        
        /// <summary>
        /// lblSOSegmentHeader control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSOSegmentHeader;
        
        /// <summary>
        /// lblSOSegment control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSOSegment;
        
        /// <summary>
        /// lblCustomerNameHeader control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblCustomerNameHeader;
        
        /// <summary>
        /// lblCustomerName control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblCustomerName;
        
        /// <summary>
        /// hdnQueryString control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdnQueryString;
        
        /// <summary>
        /// hdnBusinessPartner control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdnBusinessPartner;
        
        /// <summary>
        /// hdnBusinessPartnerCurr control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdnBusinessPartnerCurr;
        
        /// <summary>
        /// lblQuantity control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblQuantity;
        
        /// <summary>
        /// txtQuantity control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtQuantity;
        
        /// <summary>
        /// lblMaxReturnQtyHeader control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblMaxReturnQtyHeader;
        
        /// <summary>
        /// lblMaxReturnQty control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblMaxReturnQty;
        
        /// <summary>
        /// lblDeliveredQtyHeader control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblDeliveredQtyHeader;
        
        /// <summary>
        /// lblDeliveredQty control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblDeliveredQty;
        
        /// <summary>
        /// lblWarehouse control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblWarehouse;
        
        /// <summary>
        /// ddlWarehouse control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlWarehouse;
        
        /// <summary>
        /// btnSaveClose control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnSaveClose;
        
        /// <summary>
        /// btnSaveConfirmReceipt control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnSaveConfirmReceipt;
        
        /// <summary>
        /// UpdateProgressAddPart control.
        /// </summary>
        protected global::System.Web.UI.UpdateProgress UpdateProgressAddPart;
    }
}

#pragma warning restore 1591
