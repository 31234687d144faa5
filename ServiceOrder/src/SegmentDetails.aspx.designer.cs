namespace ServiceOrder {
    
    
    public partial class SegmentDetails {
        
        /// <summary>
        /// hdnPage control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdnPage;
        
        /// <summary>
        /// hdnCompany control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdnCompany;
        
        /// <summary>
        /// hdnIsInternalBP control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdnIsInternalBP;
        
        /// <summary>
        /// hdnOEMDesc control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdnOEMDesc;
        
        /// <summary>
        /// hdnServiceTypeDesc control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdnServiceTypeDesc;
        
        /// <summary>
        /// hdnWarrantyDesc control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdnWarrantyDesc;
        
        /// <summary>
        /// hdnChargeableDeptCode control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdnChargeableDeptCode;
        
        /// <summary>
        /// hdnEEMSPAPIKey control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdnEEMSPAPIKey;
        
        /// <summary>
        /// SegmentDetailSM control.
        /// </summary>
        protected global::System.Web.UI.ScriptManager SegmentDetailSM;
        
        /// <summary>
        /// upSegmentDetails control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel upSegmentDetails;
        
        /// <summary>
        /// lblHeader control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblHeader;
        
        /// <summary>
        /// imgClose control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Image imgClose;
        
        /// <summary>
        /// lblSerOrderDetail control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSerOrderDetail;
        
        /// <summary>
        /// lblSerOrdK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSerOrdK;
        
        /// <summary>
        /// lblSerOrdV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSerOrdV;
        
        /// <summary>
        /// lblSegK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSegK;
        
        /// <summary>
        /// lblSegV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSegV;
        
        /// <summary>
        /// lblSegTypeK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSegTypeK;
        
        /// <summary>
        /// ddlSegTypeV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlSegTypeV;
        
        /// <summary>
        /// lblServDescK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblServDescK;
        
        /// <summary>
        /// lblServDescV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblServDescV;
        
        /// <summary>
        /// lblServTypeK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblServTypeK;
        
        /// <summary>
        /// txtServiceType control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtServiceType;
        
        /// <summary>
        /// lblServiceCtrNameK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblServiceCtrNameK;
        
        /// <summary>
        /// lblServiceCtrNameV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblServiceCtrNameV;
        
        /// <summary>
        /// lblChargeableDeptK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblChargeableDeptK;
        
        /// <summary>
        /// lblChargeableDeptV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblChargeableDeptV;
        
        /// <summary>
        /// lblJobCodeK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblJobCodeK;
        
        /// <summary>
        /// lblJobCodeV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblJobCodeV;
        
        /// <summary>
        /// lblWarrantyCodeK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblWarrantyCodeK;
        
        /// <summary>
        /// chkShowAll control.
        /// </summary>
        protected global::System.Web.UI.WebControls.CheckBox chkShowAll;
        
        /// <summary>
        /// lblShowAll control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblShowAll;
        
        /// <summary>
        /// txtWarrantyCode control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtWarrantyCode;
        
        /// <summary>
        /// lblWarrantyDesc control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblWarrantyDesc;
        
        /// <summary>
        /// lblJobDescK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblJobDescK;
        
        /// <summary>
        /// lblJobDescV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblJobDescV;
        
        /// <summary>
        /// lblOEM control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblOEM;
        
        /// <summary>
        /// txtOEM control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtOEM;
        
        /// <summary>
        /// lblOEMDesc control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblOEMDesc;
        
        /// <summary>
        /// lblSegDesc control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSegDesc;
        
        /// <summary>
        /// lblSegDescValue control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSegDescValue;
        
        /// <summary>
        /// lblWorksiteAddress control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblWorksiteAddress;
        
        /// <summary>
        /// lblWorksiteAddressValue control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblWorksiteAddressValue;
        
        /// <summary>
        /// lblTimeDetails control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblTimeDetails;
        
        /// <summary>
        /// lblStartTimeK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblStartTimeK;
        
        /// <summary>
        /// lblStartTimeV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblStartTimeV;
        
        /// <summary>
        /// lblEndTimeK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblEndTimeK;
        
        /// <summary>
        /// lblEndTimeV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblEndTimeV;
        
        /// <summary>
        /// lblDurationK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblDurationK;
        
        /// <summary>
        /// lblDurationV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblDurationV;
        
        /// <summary>
        /// lblPromisedDateK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblPromisedDateK;
        
        /// <summary>
        /// lblPromisedDateV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblPromisedDateV;
        
        /// <summary>
        /// lblTotalActHours control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblTotalActHours;
        
        /// <summary>
        /// lblTotalActHrs control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblTotalActHrs;
        
        /// <summary>
        /// lblComponentDetails control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblComponentDetails;
        
        /// <summary>
        /// lblModelK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblModelK;
        
        /// <summary>
        /// lblModelV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblModelV;
        
        /// <summary>
        /// lblModelDescK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblModelDescK;
        
        /// <summary>
        /// lblModelDescV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblModelDescV;
        
        /// <summary>
        /// lblUnitK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblUnitK;
        
        /// <summary>
        /// lblUnitV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblUnitV;
        
        /// <summary>
        /// lblSerialK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSerialK;
        
        /// <summary>
        /// lblSerialV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSerialV;
        
        /// <summary>
        /// lblComponentCodeK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblComponentCodeK;
        
        /// <summary>
        /// lblComponentCodeV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblComponentCodeV;
        
        /// <summary>
        /// lblComponentDescK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblComponentDescK;
        
        /// <summary>
        /// lblComponentDescv control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblComponentDescv;
        
        /// <summary>
        /// lblCustDetails control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblCustDetails;
        
        /// <summary>
        /// hlnkViewMore control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HyperLink hlnkViewMore;
        
        /// <summary>
        /// lblCustK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblCustK;
        
        /// <summary>
        /// lblCustV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblCustV;
        
        /// <summary>
        /// lblContactNameK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblContactNameK;
        
        /// <summary>
        /// lblContactNameV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblContactNameV;
        
        /// <summary>
        /// lblCustContactK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblCustContactK;
        
        /// <summary>
        /// lblCustContactV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblCustContactV;
        
        /// <summary>
        /// lblPaymentTermsK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblPaymentTermsK;
        
        /// <summary>
        /// lblPaymentTermsV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblPaymentTermsV;
        
        /// <summary>
        /// lblCustomerPOK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblCustomerPOK;
        
        /// <summary>
        /// lblCustomerPOV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblCustomerPOV;
        
        /// <summary>
        /// btnSaveClose control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnSaveClose;
        
        /// <summary>
        /// btnWebtop control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnWebtop;
        
        /// <summary>
        /// btnCloseSegDetails control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnCloseSegDetails;
        
        /// <summary>
        /// UpdateSegmentDetails control.
        /// </summary>
        protected global::System.Web.UI.UpdateProgress UpdateSegmentDetails;
    }
}
