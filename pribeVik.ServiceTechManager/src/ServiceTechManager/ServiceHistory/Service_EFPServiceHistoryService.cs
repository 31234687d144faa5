using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace pribeVik.ServiceTechManager.ServiceHistory {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="EFPServiceHistorySoapBinding", Namespace="http://www.infor.com/businessinterface/EFPServiceHistory")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Message))]
    public class EFPServiceHistoryService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private ActivationType activationField;
        
        private System.Threading.SendOrPostCallback GetServiceHistoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompleteServiceHistoryOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public EFPServiceHistoryService() {
            this.Url = global::pribeVik.ServiceTechManager.Properties.Settings.Default.pribeVik_ServiceTechManager_ServiceHistory_EFPServiceHistoryService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public ActivationType Activation {
            get {
                return this.activationField;
            }
            set {
                this.activationField = value;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event GetServiceHistoryCompletedEventHandler GetServiceHistoryCompleted;
        
        public event GetCompleteServiceHistoryCompletedEventHandler GetCompleteServiceHistoryCompleted;
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [return: System.Xml.Serialization.XmlElementAttribute("GetServiceHistoryResponse")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/EFPServiceHistory", ResponseNamespace="http://www.infor.com/businessinterface/EFPServiceHistory", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        public GetServiceHistoryResponseType GetServiceHistory(GetServiceHistoryRequestType GetServiceHistoryRequest) {
            object[] results = this.Invoke("GetServiceHistory", new object[] {
                        GetServiceHistoryRequest});
            return ((GetServiceHistoryResponseType)(results[0]));
        }
        
        public void GetServiceHistoryAsync(GetServiceHistoryRequestType GetServiceHistoryRequest) {
            this.GetServiceHistoryAsync(GetServiceHistoryRequest, null);
        }
        
        public void GetServiceHistoryAsync(GetServiceHistoryRequestType GetServiceHistoryRequest, object userState) {
            if ((this.GetServiceHistoryOperationCompleted == null)) {
                this.GetServiceHistoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServiceHistoryOperationCompleted);
            }
            this.InvokeAsync("GetServiceHistory", new object[] {
                        GetServiceHistoryRequest}, this.GetServiceHistoryOperationCompleted, userState);
        }
        
        private void OnGetServiceHistoryOperationCompleted(object arg) {
            if ((this.GetServiceHistoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetServiceHistoryCompleted(this, new GetServiceHistoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [return: System.Xml.Serialization.XmlElementAttribute("GetCompleteServiceHistoryResponse")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/EFPServiceHistory", ResponseNamespace="http://www.infor.com/businessinterface/EFPServiceHistory", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        public GetCompleteServiceHistoryResponseType GetCompleteServiceHistory(GetCompleteServiceHistoryRequestType GetCompleteServiceHistoryRequest) {
            object[] results = this.Invoke("GetCompleteServiceHistory", new object[] {
                        GetCompleteServiceHistoryRequest});
            return ((GetCompleteServiceHistoryResponseType)(results[0]));
        }
        
        public void GetCompleteServiceHistoryAsync(GetCompleteServiceHistoryRequestType GetCompleteServiceHistoryRequest) {
            this.GetCompleteServiceHistoryAsync(GetCompleteServiceHistoryRequest, null);
        }
        
        public void GetCompleteServiceHistoryAsync(GetCompleteServiceHistoryRequestType GetCompleteServiceHistoryRequest, object userState) {
            if ((this.GetCompleteServiceHistoryOperationCompleted == null)) {
                this.GetCompleteServiceHistoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompleteServiceHistoryOperationCompleted);
            }
            this.InvokeAsync("GetCompleteServiceHistory", new object[] {
                        GetCompleteServiceHistoryRequest}, this.GetCompleteServiceHistoryOperationCompleted, userState);
        }
        
        private void OnGetCompleteServiceHistoryOperationCompleted(object arg) {
            if ((this.GetCompleteServiceHistoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCompleteServiceHistoryCompleted(this, new GetCompleteServiceHistoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/EFPServiceHistory")]
    [System.Xml.Serialization.XmlRootAttribute("Activation", Namespace="http://www.infor.com/businessinterface/EFPServiceHistory", IsNullable=false)]
    public class ActivationType : System.Web.Services.Protocols.SoapHeader {
        
        private string usernameField;
        
        private string passwordField;
        
        private int companyField;
        
        private bool companyFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/EFPServiceHistory")]
    public class GetCompleteServiceHistoryResponseType {
        
        private GetCompleteServiceHistoryResponseTypeEFPServiceHistory[] dataAreaField;
        
        private InformationMessage[] informationAreaField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("EFPServiceHistory", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetCompleteServiceHistoryResponseTypeEFPServiceHistory[] DataArea {
            get {
                return this.dataAreaField;
            }
            set {
                this.dataAreaField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/EFPServiceHistory")]
    public class GetCompleteServiceHistoryResponseTypeEFPServiceHistory {
        
        private string languageField;
        
        private GetCompleteServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbers[] serviceUnitNumbersField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("serviceUnitNumbers", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GetCompleteServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbers[] serviceUnitNumbers {
            get {
                return this.serviceUnitNumbersField;
            }
            set {
                this.serviceUnitNumbersField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/EFPServiceHistory")]
    public class GetCompleteServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbers {
        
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
        
        private string serviceCurrencyField;
        
        private string serviceModelSerialNumberField;
        
        private string serviceJobDescriptionField;
        
        private GetCompleteServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceParts[] servicePartsField;
        
        private GetCompleteServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceLabor[] serviceLaborField;
        
        private GetCompleteServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceOthers[] serviceOthersField;
        
        private long serviceUnitHistoryField;
        
        private bool serviceUnitHistoryFieldSpecified;
        
        private long serviceInvoiceStatusField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceSingleUnitNo {
            get {
                return this.serviceSingleUnitNoField;
            }
            set {
                this.serviceSingleUnitNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceModelNumber {
            get {
                return this.serviceModelNumberField;
            }
            set {
                this.serviceModelNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceOrderNumber {
            get {
                return this.serviceOrderNumberField;
            }
            set {
                this.serviceOrderNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string serviceSegmentNumber {
            get {
                return this.serviceSegmentNumberField;
            }
            set {
                this.serviceSegmentNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceCenter {
            get {
                return this.serviceCenterField;
            }
            set {
                this.serviceCenterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceOrderActivityStatus {
            get {
                return this.serviceOrderActivityStatusField;
            }
            set {
                this.serviceOrderActivityStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceOrderSegementType {
            get {
                return this.serviceOrderSegementTypeField;
            }
            set {
                this.serviceOrderSegementTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceOrderStartDate {
            get {
                return this.serviceOrderStartDateField;
            }
            set {
                this.serviceOrderStartDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceOrderEndDate {
            get {
                return this.serviceOrderEndDateField;
            }
            set {
                this.serviceOrderEndDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceJobGroup {
            get {
                return this.serviceJobGroupField;
            }
            set {
                this.serviceJobGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceOrderCompClass {
            get {
                return this.serviceOrderCompClassField;
            }
            set {
                this.serviceOrderCompClassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long serviceFlatParts {
            get {
                return this.serviceFlatPartsField;
            }
            set {
                this.serviceFlatPartsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long serviceFlatOthers {
            get {
                return this.serviceFlatOthersField;
            }
            set {
                this.serviceFlatOthersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long serviceFlatLabor {
            get {
                return this.serviceFlatLaborField;
            }
            set {
                this.serviceFlatLaborField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal servicePartFlatAmount {
            get {
                return this.servicePartFlatAmountField;
            }
            set {
                this.servicePartFlatAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal servicePartFlatSalesAmount {
            get {
                return this.servicePartFlatSalesAmountField;
            }
            set {
                this.servicePartFlatSalesAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceLaborFlatAmount {
            get {
                return this.serviceLaborFlatAmountField;
            }
            set {
                this.serviceLaborFlatAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceLaborFlatSalesAmount {
            get {
                return this.serviceLaborFlatSalesAmountField;
            }
            set {
                this.serviceLaborFlatSalesAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceOtherFlatAmount {
            get {
                return this.serviceOtherFlatAmountField;
            }
            set {
                this.serviceOtherFlatAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceOtherFlatSalesAmount {
            get {
                return this.serviceOtherFlatSalesAmountField;
            }
            set {
                this.serviceOtherFlatSalesAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceCurrency {
            get {
                return this.serviceCurrencyField;
            }
            set {
                this.serviceCurrencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceModelSerialNumber {
            get {
                return this.serviceModelSerialNumberField;
            }
            set {
                this.serviceModelSerialNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceJobDescription {
            get {
                return this.serviceJobDescriptionField;
            }
            set {
                this.serviceJobDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("serviceParts", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GetCompleteServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceParts[] serviceParts {
            get {
                return this.servicePartsField;
            }
            set {
                this.servicePartsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("serviceLabor", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GetCompleteServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceLabor[] serviceLabor {
            get {
                return this.serviceLaborField;
            }
            set {
                this.serviceLaborField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("serviceOthers", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GetCompleteServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceOthers[] serviceOthers {
            get {
                return this.serviceOthersField;
            }
            set {
                this.serviceOthersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long serviceUnitHistory {
            get {
                return this.serviceUnitHistoryField;
            }
            set {
                this.serviceUnitHistoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool serviceUnitHistorySpecified {
            get {
                return this.serviceUnitHistoryFieldSpecified;
            }
            set {
                this.serviceUnitHistoryFieldSpecified = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/EFPServiceHistory")]
    public class GetCompleteServiceHistoryResponseTypeEFPServiceHistoryServiceUnitNumbersServiceParts {
        
        private string serviceItemField;
        
        private string serviceItemDescriptionField;
        
        private decimal serviceItemActualQtyField;
        
        private bool serviceItemActualQtyFieldSpecified;
        
        private string serviceItemActualWarehouseField;
        
        private decimal serviceItemSalesPriceField;
        
        private bool serviceItemSalesPriceFieldSpecified;
        
        private decimal serviceItemActualCostPriceField;
        
        private bool serviceItemActualCostPriceFieldSpecified;
        
        private string serviceItemUnitField;
        
        private string serviceItemReturnTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceItem {
            get {
                return this.serviceItemField;
            }
            set {
                this.serviceItemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceItemDescription {
            get {
                return this.serviceItemDescriptionField;
            }
            set {
                this.serviceItemDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceItemActualQty {
            get {
                return this.serviceItemActualQtyField;
            }
            set {
                this.serviceItemActualQtyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool serviceItemActualQtySpecified {
            get {
                return this.serviceItemActualQtyFieldSpecified;
            }
            set {
                this.serviceItemActualQtyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceItemActualWarehouse {
            get {
                return this.serviceItemActualWarehouseField;
            }
            set {
                this.serviceItemActualWarehouseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceItemSalesPrice {
            get {
                return this.serviceItemSalesPriceField;
            }
            set {
                this.serviceItemSalesPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool serviceItemSalesPriceSpecified {
            get {
                return this.serviceItemSalesPriceFieldSpecified;
            }
            set {
                this.serviceItemSalesPriceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal serviceItemActualCostPrice {
            get {
                return this.serviceItemActualCostPriceField;
            }
            set {
                this.serviceItemActualCostPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool serviceItemActualCostPriceSpecified {
            get {
                return this.serviceItemActualCostPriceFieldSpecified;
            }
            set {
                this.serviceItemActualCostPriceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceItemUnit {
            get {
                return this.serviceItemUnitField;
            }
            set {
                this.serviceItemUnitField = value;
            }
        }
        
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
}
