namespace pribeVik.ServiceTechManager.PricingService {
    using System.Xml.Serialization;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ESTPricingSoapBinding", Namespace="http://www.infor.com/businessinterface/ESTPricing")]
    public partial class ESTPricingService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private ActivationType activationField;
        
        /// <remarks/>
        public ESTPricingService() {
        }
        
        /// <remarks/>
        public ActivationType Activation {
            get {
                return this.activationField;
            }
            set {
                this.activationField = value;
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESTPricing", ResponseNamespace="http://www.infor.com/businessinterface/ESTPricing", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetNewPricingInfoResponse")]
        public GetNewPricingInfoResponseType GetNewPricingInfo(GetNewPricingInfoRequestType GetNewPricingInfoRequest) {
            object[] results = this.Invoke("GetNewPricingInfo", new object[] {
                        GetNewPricingInfoRequest});
            return ((GetNewPricingInfoResponseType)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESTPricing", ResponseNamespace="http://www.infor.com/businessinterface/ESTPricing", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("RetrievePartPricingInfoResponse")]
        public RetrievePartPricingInfoResponseType RetrievePartPricingInfo(RetrievePartPricingInfoRequestType RetrievePartPricingInfoRequest) {
            object[] results = this.Invoke("RetrievePartPricingInfo", new object[] {
                        RetrievePartPricingInfoRequest});
            return ((RetrievePartPricingInfoResponseType)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESTPricing")]
    [System.Xml.Serialization.XmlRootAttribute("Activation", Namespace="http://www.infor.com/businessinterface/ESTPricing", IsNullable=false)]
    public partial class ActivationType : System.Web.Services.Protocols.SoapHeader {
        
        private int companyField;
        
        private bool companyFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool companySpecified {
            get {
                return this.companyFieldSpecified;
            }
            set {
                this.companyFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESTPricing")]
    public partial class GetNewPricingInfoRequestType {
        
        private GetNewPricingInfoRequestTypeESTPricing[] dataAreaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ESTPricing", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetNewPricingInfoRequestTypeESTPricing[] DataArea {
            get {
                return this.dataAreaField;
            }
            set {
                this.dataAreaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESTPricing")]
    public partial class GetNewPricingInfoRequestTypeESTPricing {
        
        private string compField;
        
        private string busPartnerIdField;
        
        private string langField;
        
        private string mleLangField;
        
        private GetNewPricingInfoRequestTypeESTPricingItemPriceInfo[] itemPriceInfoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string comp {
            get {
                return this.compField;
            }
            set {
                this.compField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string busPartnerId {
            get {
                return this.busPartnerIdField;
            }
            set {
                this.busPartnerIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string lang {
            get {
                return this.langField;
            }
            set {
                this.langField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mleLang {
            get {
                return this.mleLangField;
            }
            set {
                this.mleLangField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("itemPriceInfo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GetNewPricingInfoRequestTypeESTPricingItemPriceInfo[] itemPriceInfo {
            get {
                return this.itemPriceInfoField;
            }
            set {
                this.itemPriceInfoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESTPricing")]
    public partial class GetNewPricingInfoRequestTypeESTPricingItemPriceInfo {
        
        private string serviceOrderField;
        
        private string segmentNumberField;
        
        private string partCodeField;
        
        private decimal partQuantityField;
        
        private string partUnitCodeField;
        
        private string busPartnerCurrencyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceOrder {
            get {
                return this.serviceOrderField;
            }
            set {
                this.serviceOrderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string segmentNumber {
            get {
                return this.segmentNumberField;
            }
            set {
                this.segmentNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string partCode {
            get {
                return this.partCodeField;
            }
            set {
                this.partCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal partQuantity {
            get {
                return this.partQuantityField;
            }
            set {
                this.partQuantityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string partUnitCode {
            get {
                return this.partUnitCodeField;
            }
            set {
                this.partUnitCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string busPartnerCurrency {
            get {
                return this.busPartnerCurrencyField;
            }
            set {
                this.busPartnerCurrencyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESTPricing")]
    public partial class GetNewPricingInfoResponseType {
        
        private GetNewPricingInfoResponseTypeESTPricing[] dataAreaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ESTPricing", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetNewPricingInfoResponseTypeESTPricing[] DataArea {
            get {
                return this.dataAreaField;
            }
            set {
                this.dataAreaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESTPricing")]
    public partial class GetNewPricingInfoResponseTypeESTPricing {
        
        private GetNewPricingInfoResponseTypeESTPricingItemPriceInfo[] itemPriceInfoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("itemPriceInfo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GetNewPricingInfoResponseTypeESTPricingItemPriceInfo[] itemPriceInfo {
            get {
                return this.itemPriceInfoField;
            }
            set {
                this.itemPriceInfoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESTPricing")]
    public partial class GetNewPricingInfoResponseTypeESTPricingItemPriceInfo {
        
        private decimal yourPriceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal yourPrice {
            get {
                return this.yourPriceField;
            }
            set {
                this.yourPriceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESTPricing")]
    public partial class RetrievePartPricingInfoRequestType {
        
        private RetrievePartPricingInfoRequestTypeESTPricing[] dataAreaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ESTPricing", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public RetrievePartPricingInfoRequestTypeESTPricing[] DataArea {
            get {
                return this.dataAreaField;
            }
            set {
                this.dataAreaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESTPricing")]
    public partial class RetrievePartPricingInfoRequestTypeESTPricing {
        
        private string compField;
        
        private string busPartnerIdField;
        
        private string langField;
        
        private string mleLangField;
        
        private RetrievePartPricingInfoRequestTypeESTPricingItemPriceInfo[] itemPriceInfoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string comp {
            get {
                return this.compField;
            }
            set {
                this.compField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string busPartnerId {
            get {
                return this.busPartnerIdField;
            }
            set {
                this.busPartnerIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string lang {
            get {
                return this.langField;
            }
            set {
                this.langField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mleLang {
            get {
                return this.mleLangField;
            }
            set {
                this.mleLangField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("itemPriceInfo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RetrievePartPricingInfoRequestTypeESTPricingItemPriceInfo[] itemPriceInfo {
            get {
                return this.itemPriceInfoField;
            }
            set {
                this.itemPriceInfoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESTPricing")]
    public partial class RetrievePartPricingInfoRequestTypeESTPricingItemPriceInfo {
        
        private string partCodeField;
        
        private string manufacturerCodeField;
        
        private string orderTypeField;
        
        private decimal partQuantityField;
        
        private string partUnitCodeField;
        
        private string busPartnerCurrencyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string partCode {
            get {
                return this.partCodeField;
            }
            set {
                this.partCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string manufacturerCode {
            get {
                return this.manufacturerCodeField;
            }
            set {
                this.manufacturerCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string orderType {
            get {
                return this.orderTypeField;
            }
            set {
                this.orderTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal partQuantity {
            get {
                return this.partQuantityField;
            }
            set {
                this.partQuantityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string partUnitCode {
            get {
                return this.partUnitCodeField;
            }
            set {
                this.partUnitCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string busPartnerCurrency {
            get {
                return this.busPartnerCurrencyField;
            }
            set {
                this.busPartnerCurrencyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESTPricing")]
    public partial class RetrievePartPricingInfoResponseType {
        
        private RetrievePartPricingInfoResponseTypeESTPricing[] dataAreaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ESTPricing", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public RetrievePartPricingInfoResponseTypeESTPricing[] DataArea {
            get {
                return this.dataAreaField;
            }
            set {
                this.dataAreaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESTPricing")]
    public partial class RetrievePartPricingInfoResponseTypeESTPricing {
        
        private RetrievePartPricingInfoResponseTypeESTPricingItemPriceInfo[] itemPriceInfoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("itemPriceInfo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RetrievePartPricingInfoResponseTypeESTPricingItemPriceInfo[] itemPriceInfo {
            get {
                return this.itemPriceInfoField;
            }
            set {
                this.itemPriceInfoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESTPricing")]
    public partial class RetrievePartPricingInfoResponseTypeESTPricingItemPriceInfo {
        
        private string partCodeField;
        
        private decimal yourPriceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string partCode {
            get {
                return this.partCodeField;
            }
            set {
                this.partCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal yourPrice {
            get {
                return this.yourPriceField;
            }
            set {
                this.yourPriceField = value;
            }
        }
    }
}
