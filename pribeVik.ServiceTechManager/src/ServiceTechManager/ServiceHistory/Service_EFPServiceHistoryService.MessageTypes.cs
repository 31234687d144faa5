namespace pribeVik.ServiceTechManager.ServiceHistory {
    using System.Xml.Serialization;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/EFPServiceHistory")]
    public partial class GetServiceHistoryRequestType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/EFPServiceHistory")]
    public partial class GetCompleteServiceHistoryRequestType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/EFPServiceHistory")]
    public partial class GetServiceHistoryResponseType {
        
        private GetServiceHistoryResponseTypeEFPServiceHistory[] dataAreaField;
        
        private InformationMessage[] informationAreaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("EFPServiceHistory", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetServiceHistoryResponseTypeEFPServiceHistory[] DataArea {
            get {
                return this.dataAreaField;
            }
            set {
                this.dataAreaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Message", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public InformationMessage[] InformationArea {
            get {
                return this.informationAreaField;
            }
            set {
                this.informationAreaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/EFPServiceHistory")]
    public partial class GetServiceHistoryResponseTypeEFPServiceHistory {
        
        private GetServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbers[] serviceUnitNumbersField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("serviceUnitNumbers", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GetServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbers[] serviceUnitNumbers {
            get {
                return this.serviceUnitNumbersField;
            }
            set {
                this.serviceUnitNumbersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/EFPServiceHistory")]
    public partial class GetServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbers {
        
        private string serviceSingleUnitNoField;
        
        private string serviceModelNumberField;
        
        private string serviceOrderNumberField;
        
        private string serviceSegmentNumberField;
        
        private string serviceCenterField;
        
        private string serviceOrderActivityStatusField;
        
        private string serviceOrderSegementTypeField;
        
        private string serviceOrderStartDateField;
        
        private string serviceOrderEndDateField;
        
        private string serviceJobGroupField;
        
        private string serviceOrderCompClassField;
        
        private long serviceFlatPartsField;
        
        private long serviceFlatOthersField;
        
        private long serviceFlatLaborField;
        
        private decimal servicePartFlatAmountField;
        
        private decimal servicePartFlatSalesAmountField;
        
        private decimal serviceLaborFlatAmountField;
        
        private decimal serviceLaborFlatSalesAmountField;
        
        private decimal serviceOtherFlatAmountField;
        
        private decimal serviceOtherFlatSalesAmountField;
        
        private string serviceModelSerialNumberField;
        
        private string serviceJobDescriptionField;
        
        private GetServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceParts[] servicePartsField;
        
        private GetServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceLabor[] serviceLaborField;
        
        private GetServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceOthers[] serviceOthersField;
        
        private long serviceInvoiceStatusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceSingleUnitNo {
            get {
                return this.serviceSingleUnitNoField;
            }
            set {
                this.serviceSingleUnitNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceModelNumber {
            get {
                return this.serviceModelNumberField;
            }
            set {
                this.serviceModelNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceOrderNumber {
            get {
                return this.serviceOrderNumberField;
            }
            set {
                this.serviceOrderNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceSegmentNumber {
            get {
                return this.serviceSegmentNumberField;
            }
            set {
                this.serviceSegmentNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceCenter {
            get {
                return this.serviceCenterField;
            }
            set {
                this.serviceCenterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceOrderActivityStatus {
            get {
                return this.serviceOrderActivityStatusField;
            }
            set {
                this.serviceOrderActivityStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceOrderSegementType {
            get {
                return this.serviceOrderSegementTypeField;
            }
            set {
                this.serviceOrderSegementTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceOrderStartDate {
            get {
                return this.serviceOrderStartDateField;
            }
            set {
                this.serviceOrderStartDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceOrderEndDate {
            get {
                return this.serviceOrderEndDateField;
            }
            set {
                this.serviceOrderEndDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceJobGroup {
            get {
                return this.serviceJobGroupField;
            }
            set {
                this.serviceJobGroupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceOrderCompClass {
            get {
                return this.serviceOrderCompClassField;
            }
            set {
                this.serviceOrderCompClassField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long serviceFlatParts {
            get {
                return this.serviceFlatPartsField;
            }
            set {
                this.serviceFlatPartsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long serviceFlatOthers {
            get {
                return this.serviceFlatOthersField;
            }
            set {
                this.serviceFlatOthersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long serviceFlatLabor {
            get {
                return this.serviceFlatLaborField;
            }
            set {
                this.serviceFlatLaborField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal servicePartFlatAmount {
            get {
                return this.servicePartFlatAmountField;
            }
            set {
                this.servicePartFlatAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal servicePartFlatSalesAmount {
            get {
                return this.servicePartFlatSalesAmountField;
            }
            set {
                this.servicePartFlatSalesAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceLaborFlatAmount {
            get {
                return this.serviceLaborFlatAmountField;
            }
            set {
                this.serviceLaborFlatAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceLaborFlatSalesAmount {
            get {
                return this.serviceLaborFlatSalesAmountField;
            }
            set {
                this.serviceLaborFlatSalesAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceOtherFlatAmount {
            get {
                return this.serviceOtherFlatAmountField;
            }
            set {
                this.serviceOtherFlatAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceOtherFlatSalesAmount {
            get {
                return this.serviceOtherFlatSalesAmountField;
            }
            set {
                this.serviceOtherFlatSalesAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceModelSerialNumber {
            get {
                return this.serviceModelSerialNumberField;
            }
            set {
                this.serviceModelSerialNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceJobDescription {
            get {
                return this.serviceJobDescriptionField;
            }
            set {
                this.serviceJobDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("serviceParts", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GetServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceParts[] serviceParts {
            get {
                return this.servicePartsField;
            }
            set {
                this.servicePartsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("serviceLabor", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GetServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceLabor[] serviceLabor {
            get {
                return this.serviceLaborField;
            }
            set {
                this.serviceLaborField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("serviceOthers", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GetServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceOthers[] serviceOthers {
            get {
                return this.serviceOthersField;
            }
            set {
                this.serviceOthersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long serviceInvoiceStatus {
            get {
                return this.serviceInvoiceStatusField;
            }
            set {
                this.serviceInvoiceStatusField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/EFPServiceHistory")]
    public partial class GetServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceParts {
        
        private string serviceItemField;
        
        private string serviceItemDescriptionField;
        
        private decimal serviceItemActualQtyField;
        
        private string serviceItemActualWarehouseField;
        
        private decimal serviceItemSalesPriceField;
        
        private decimal serviceItemActualCostPriceField;
        
        private string serviceItemReturnTypeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceItem {
            get {
                return this.serviceItemField;
            }
            set {
                this.serviceItemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceItemDescription {
            get {
                return this.serviceItemDescriptionField;
            }
            set {
                this.serviceItemDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceItemActualQty {
            get {
                return this.serviceItemActualQtyField;
            }
            set {
                this.serviceItemActualQtyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceItemActualWarehouse {
            get {
                return this.serviceItemActualWarehouseField;
            }
            set {
                this.serviceItemActualWarehouseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceItemSalesPrice {
            get {
                return this.serviceItemSalesPriceField;
            }
            set {
                this.serviceItemSalesPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceItemActualCostPrice {
            get {
                return this.serviceItemActualCostPriceField;
            }
            set {
                this.serviceItemActualCostPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceItemReturnType {
            get {
                return this.serviceItemReturnTypeField;
            }
            set {
                this.serviceItemReturnTypeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/EFPServiceHistory")]
    public partial class GetServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceLabor {
        
        private string serviceLaborDescriptionField;
        
        private decimal serviceLaborActualTimeField;
        
        private string serviceLaborActualEmpField;
        
        private string serviceLaborTypeField;
        
        private decimal serviceLaborSalesRateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceLaborDescription {
            get {
                return this.serviceLaborDescriptionField;
            }
            set {
                this.serviceLaborDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceLaborActualTime {
            get {
                return this.serviceLaborActualTimeField;
            }
            set {
                this.serviceLaborActualTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceLaborActualEmp {
            get {
                return this.serviceLaborActualEmpField;
            }
            set {
                this.serviceLaborActualEmpField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceLaborType {
            get {
                return this.serviceLaborTypeField;
            }
            set {
                this.serviceLaborTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceLaborSalesRate {
            get {
                return this.serviceLaborSalesRateField;
            }
            set {
                this.serviceLaborSalesRateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/EFPServiceHistory")]
    public partial class GetServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceOthers {
        
        private string serviceComponentField;
        
        private string serviceOtherDescriptionField;
        
        private decimal serviceOtherActQtyField;
        
        private decimal serviceOtherSalesPriceField;
        
        private decimal serviceOtherSalesAmntField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceComponent {
            get {
                return this.serviceComponentField;
            }
            set {
                this.serviceComponentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceOtherDescription {
            get {
                return this.serviceOtherDescriptionField;
            }
            set {
                this.serviceOtherDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceOtherActQty {
            get {
                return this.serviceOtherActQtyField;
            }
            set {
                this.serviceOtherActQtyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceOtherSalesPrice {
            get {
                return this.serviceOtherSalesPriceField;
            }
            set {
                this.serviceOtherSalesPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceOtherSalesAmnt {
            get {
                return this.serviceOtherSalesAmntField;
            }
            set {
                this.serviceOtherSalesAmntField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/EFPServiceHistory")]
    public partial class GetCompleteServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceLabor {
        
        private string serviceLaborDescriptionField;
        
        private decimal serviceLaborActualTimeField;
        
        private string serviceLaborActualEmpField;
        
        private string serviceLaborTypeField;
        
        private decimal serviceLaborSalesRateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceLaborDescription {
            get {
                return this.serviceLaborDescriptionField;
            }
            set {
                this.serviceLaborDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceLaborActualTime {
            get {
                return this.serviceLaborActualTimeField;
            }
            set {
                this.serviceLaborActualTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceLaborActualEmp {
            get {
                return this.serviceLaborActualEmpField;
            }
            set {
                this.serviceLaborActualEmpField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceLaborType {
            get {
                return this.serviceLaborTypeField;
            }
            set {
                this.serviceLaborTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceLaborSalesRate {
            get {
                return this.serviceLaborSalesRateField;
            }
            set {
                this.serviceLaborSalesRateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/EFPServiceHistory")]
    public partial class GetCompleteServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceOthers {
        
        private string serviceComponentField;
        
        private string serviceOtherDescriptionField;
        
        private decimal serviceOtherActQtyField;
        
        private decimal serviceOtherSalesPriceField;
        
        private decimal serviceOtherSalesAmntField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceComponent {
            get {
                return this.serviceComponentField;
            }
            set {
                this.serviceComponentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceOtherDescription {
            get {
                return this.serviceOtherDescriptionField;
            }
            set {
                this.serviceOtherDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceOtherActQty {
            get {
                return this.serviceOtherActQtyField;
            }
            set {
                this.serviceOtherActQtyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceOtherSalesPrice {
            get {
                return this.serviceOtherSalesPriceField;
            }
            set {
                this.serviceOtherSalesPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceOtherSalesAmnt {
            get {
                return this.serviceOtherSalesAmntField;
            }
            set {
                this.serviceOtherSalesAmntField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/EFPServiceHistory")]
    public partial class InformationMessage {
        
        private string messageTextField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string messageText {
            get {
                return this.messageTextField;
            }
            set {
                this.messageTextField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/EFPServiceHistory")]
    public partial class Message {
        
        private string messageTextField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string messageText {
            get {
                return this.messageTextField;
            }
            set {
                this.messageTextField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetServiceHistoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetServiceHistoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public GetServiceHistoryResponseType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetServiceHistoryResponseType)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetCompleteServiceHistoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetCompleteServiceHistoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public GetCompleteServiceHistoryResponseType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetCompleteServiceHistoryResponseType)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void GetServiceHistoryCompletedEventHandler(object sender, GetServiceHistoryCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void GetCompleteServiceHistoryCompletedEventHandler(object sender, GetCompleteServiceHistoryCompletedEventArgs e);
}
