#pragma warning disable 1591

namespace pribeVik.ServiceTechManager.ServiceOrderService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ESTServiceOrderSoapBinding", Namespace="http://www.infor.com/businessinterface/ESTServiceOrder")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FilterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Message))]
    public partial class ESTServiceOrderService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private ActivationType activationField;
        
        private System.Threading.SendOrPostCallback InsertPartDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertLaborDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertOtherDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePartsQuantityOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeletePartsLinesOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateOthersQuantityOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteOthersLinesOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertPartReversalDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateReceiptOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateLaborQuantityOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteLaborLinesOperationCompleted;
        
        private System.Threading.SendOrPostCallback FetchTaskEstimatedHoursOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public ESTServiceOrderService() {
            this.Url = global::pribeVik.ServiceTechManager.Properties.Settings.Default.pribeVik_ServiceTechManager_ServiceOrderService_ESTServiceOrderService;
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
        /// <remarks/>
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
        /// <remarks/>
        public event InsertPartDetailsCompletedEventHandler InsertPartDetailsCompleted;
        
        /// <remarks/>
        public event InsertLaborDetailsCompletedEventHandler InsertLaborDetailsCompleted;
        
        /// <remarks/>
        public event InsertOtherDetailsCompletedEventHandler InsertOtherDetailsCompleted;
        
        /// <remarks/>
        public event UpdatePartsQuantityCompletedEventHandler UpdatePartsQuantityCompleted;
        
        /// <remarks/>
        public event DeletePartsLinesCompletedEventHandler DeletePartsLinesCompleted;
        
        /// <remarks/>
        public event UpdateOthersQuantityCompletedEventHandler UpdateOthersQuantityCompleted;
        
        /// <remarks/>
        public event DeleteOthersLinesCompletedEventHandler DeleteOthersLinesCompleted;
        
        /// <remarks/>
        public event InsertPartReversalDetailsCompletedEventHandler InsertPartReversalDetailsCompleted;
        
        /// <remarks/>
        public event CreateReceiptCompletedEventHandler CreateReceiptCompleted;
        
        /// <remarks/>
        public event UpdateLaborQuantityCompletedEventHandler UpdateLaborQuantityCompleted;
        
        /// <remarks/>
        public event DeleteLaborLinesCompletedEventHandler DeleteLaborLinesCompleted;
        
        /// <remarks/>
        public event FetchTaskEstimatedHoursCompletedEventHandler FetchTaskEstimatedHoursCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", ResponseNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("InsertPartDetailsResponse")]
        public InsertPartDetailsResponseType InsertPartDetails(InsertPartDetailsRequestType InsertPartDetailsRequest) {
            object[] results = this.Invoke("InsertPartDetails", new object[] {
                        InsertPartDetailsRequest});
            return ((InsertPartDetailsResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void InsertPartDetailsAsync(InsertPartDetailsRequestType InsertPartDetailsRequest) {
            this.InsertPartDetailsAsync(InsertPartDetailsRequest, null);
        }
        
        /// <remarks/>
        public void InsertPartDetailsAsync(InsertPartDetailsRequestType InsertPartDetailsRequest, object userState) {
            if ((this.InsertPartDetailsOperationCompleted == null)) {
                this.InsertPartDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertPartDetailsOperationCompleted);
            }
            this.InvokeAsync("InsertPartDetails", new object[] {
                        InsertPartDetailsRequest}, this.InsertPartDetailsOperationCompleted, userState);
        }
        
        private void OnInsertPartDetailsOperationCompleted(object arg) {
            if ((this.InsertPartDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertPartDetailsCompleted(this, new InsertPartDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", ResponseNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("InsertLaborDetailsResponse")]
        public InsertLaborDetailsResponseType InsertLaborDetails(InsertLaborDetailsRequestType InsertLaborDetailsRequest) {
            object[] results = this.Invoke("InsertLaborDetails", new object[] {
                        InsertLaborDetailsRequest});
            return ((InsertLaborDetailsResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void InsertLaborDetailsAsync(InsertLaborDetailsRequestType InsertLaborDetailsRequest) {
            this.InsertLaborDetailsAsync(InsertLaborDetailsRequest, null);
        }
        
        /// <remarks/>
        public void InsertLaborDetailsAsync(InsertLaborDetailsRequestType InsertLaborDetailsRequest, object userState) {
            if ((this.InsertLaborDetailsOperationCompleted == null)) {
                this.InsertLaborDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertLaborDetailsOperationCompleted);
            }
            this.InvokeAsync("InsertLaborDetails", new object[] {
                        InsertLaborDetailsRequest}, this.InsertLaborDetailsOperationCompleted, userState);
        }
        
        private void OnInsertLaborDetailsOperationCompleted(object arg) {
            if ((this.InsertLaborDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertLaborDetailsCompleted(this, new InsertLaborDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", ResponseNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("InsertOtherDetailsResponse")]
        public InsertOtherDetailsResponseType InsertOtherDetails(InsertOtherDetailsRequestType InsertOtherDetailsRequest) {
            object[] results = this.Invoke("InsertOtherDetails", new object[] {
                        InsertOtherDetailsRequest});
            return ((InsertOtherDetailsResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void InsertOtherDetailsAsync(InsertOtherDetailsRequestType InsertOtherDetailsRequest) {
            this.InsertOtherDetailsAsync(InsertOtherDetailsRequest, null);
        }
        
        /// <remarks/>
        public void InsertOtherDetailsAsync(InsertOtherDetailsRequestType InsertOtherDetailsRequest, object userState) {
            if ((this.InsertOtherDetailsOperationCompleted == null)) {
                this.InsertOtherDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertOtherDetailsOperationCompleted);
            }
            this.InvokeAsync("InsertOtherDetails", new object[] {
                        InsertOtherDetailsRequest}, this.InsertOtherDetailsOperationCompleted, userState);
        }
        
        private void OnInsertOtherDetailsOperationCompleted(object arg) {
            if ((this.InsertOtherDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertOtherDetailsCompleted(this, new InsertOtherDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", ResponseNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdatePartsQuantityResponse")]
        public UpdatePartsQuantityResponseType UpdatePartsQuantity(UpdatePartsQuantityRequestType UpdatePartsQuantityRequest) {
            object[] results = this.Invoke("UpdatePartsQuantity", new object[] {
                        UpdatePartsQuantityRequest});
            return ((UpdatePartsQuantityResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void UpdatePartsQuantityAsync(UpdatePartsQuantityRequestType UpdatePartsQuantityRequest) {
            this.UpdatePartsQuantityAsync(UpdatePartsQuantityRequest, null);
        }
        
        /// <remarks/>
        public void UpdatePartsQuantityAsync(UpdatePartsQuantityRequestType UpdatePartsQuantityRequest, object userState) {
            if ((this.UpdatePartsQuantityOperationCompleted == null)) {
                this.UpdatePartsQuantityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdatePartsQuantityOperationCompleted);
            }
            this.InvokeAsync("UpdatePartsQuantity", new object[] {
                        UpdatePartsQuantityRequest}, this.UpdatePartsQuantityOperationCompleted, userState);
        }
        
        private void OnUpdatePartsQuantityOperationCompleted(object arg) {
            if ((this.UpdatePartsQuantityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdatePartsQuantityCompleted(this, new UpdatePartsQuantityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", ResponseNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeletePartsLinesResponse")]
        public DeletePartsLinesResponseType DeletePartsLines(DeletePartsLinesRequestType DeletePartsLinesRequest) {
            object[] results = this.Invoke("DeletePartsLines", new object[] {
                        DeletePartsLinesRequest});
            return ((DeletePartsLinesResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void DeletePartsLinesAsync(DeletePartsLinesRequestType DeletePartsLinesRequest) {
            this.DeletePartsLinesAsync(DeletePartsLinesRequest, null);
        }
        
        /// <remarks/>
        public void DeletePartsLinesAsync(DeletePartsLinesRequestType DeletePartsLinesRequest, object userState) {
            if ((this.DeletePartsLinesOperationCompleted == null)) {
                this.DeletePartsLinesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeletePartsLinesOperationCompleted);
            }
            this.InvokeAsync("DeletePartsLines", new object[] {
                        DeletePartsLinesRequest}, this.DeletePartsLinesOperationCompleted, userState);
        }
        
        private void OnDeletePartsLinesOperationCompleted(object arg) {
            if ((this.DeletePartsLinesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeletePartsLinesCompleted(this, new DeletePartsLinesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", ResponseNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateOthersQuantityResponse")]
        public UpdateOthersQuantityResponseType UpdateOthersQuantity(UpdateOthersQuantityRequestType UpdateOthersQuantityRequest) {
            object[] results = this.Invoke("UpdateOthersQuantity", new object[] {
                        UpdateOthersQuantityRequest});
            return ((UpdateOthersQuantityResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateOthersQuantityAsync(UpdateOthersQuantityRequestType UpdateOthersQuantityRequest) {
            this.UpdateOthersQuantityAsync(UpdateOthersQuantityRequest, null);
        }
        
        /// <remarks/>
        public void UpdateOthersQuantityAsync(UpdateOthersQuantityRequestType UpdateOthersQuantityRequest, object userState) {
            if ((this.UpdateOthersQuantityOperationCompleted == null)) {
                this.UpdateOthersQuantityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateOthersQuantityOperationCompleted);
            }
            this.InvokeAsync("UpdateOthersQuantity", new object[] {
                        UpdateOthersQuantityRequest}, this.UpdateOthersQuantityOperationCompleted, userState);
        }
        
        private void OnUpdateOthersQuantityOperationCompleted(object arg) {
            if ((this.UpdateOthersQuantityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateOthersQuantityCompleted(this, new UpdateOthersQuantityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", ResponseNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeleteOthersLinesResponse")]
        public DeleteOthersLinesResponseType DeleteOthersLines(DeleteOthersLinesRequestType DeleteOthersLinesRequest) {
            object[] results = this.Invoke("DeleteOthersLines", new object[] {
                        DeleteOthersLinesRequest});
            return ((DeleteOthersLinesResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteOthersLinesAsync(DeleteOthersLinesRequestType DeleteOthersLinesRequest) {
            this.DeleteOthersLinesAsync(DeleteOthersLinesRequest, null);
        }
        
        /// <remarks/>
        public void DeleteOthersLinesAsync(DeleteOthersLinesRequestType DeleteOthersLinesRequest, object userState) {
            if ((this.DeleteOthersLinesOperationCompleted == null)) {
                this.DeleteOthersLinesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteOthersLinesOperationCompleted);
            }
            this.InvokeAsync("DeleteOthersLines", new object[] {
                        DeleteOthersLinesRequest}, this.DeleteOthersLinesOperationCompleted, userState);
        }
        
        private void OnDeleteOthersLinesOperationCompleted(object arg) {
            if ((this.DeleteOthersLinesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteOthersLinesCompleted(this, new DeleteOthersLinesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", ResponseNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("InsertPartReversalDetailsResponse")]
        public InsertPartReversalDetailsResponseType InsertPartReversalDetails(InsertPartReversalDetailsRequestType InsertPartReversalDetailsRequest) {
            object[] results = this.Invoke("InsertPartReversalDetails", new object[] {
                        InsertPartReversalDetailsRequest});
            return ((InsertPartReversalDetailsResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void InsertPartReversalDetailsAsync(InsertPartReversalDetailsRequestType InsertPartReversalDetailsRequest) {
            this.InsertPartReversalDetailsAsync(InsertPartReversalDetailsRequest, null);
        }
        
        /// <remarks/>
        public void InsertPartReversalDetailsAsync(InsertPartReversalDetailsRequestType InsertPartReversalDetailsRequest, object userState) {
            if ((this.InsertPartReversalDetailsOperationCompleted == null)) {
                this.InsertPartReversalDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertPartReversalDetailsOperationCompleted);
            }
            this.InvokeAsync("InsertPartReversalDetails", new object[] {
                        InsertPartReversalDetailsRequest}, this.InsertPartReversalDetailsOperationCompleted, userState);
        }
        
        private void OnInsertPartReversalDetailsOperationCompleted(object arg) {
            if ((this.InsertPartReversalDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertPartReversalDetailsCompleted(this, new InsertPartReversalDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", ResponseNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("CreateReceiptResponse")]
        public CreateReceiptResponseType CreateReceipt(CreateReceiptRequestType CreateReceiptRequest) {
            object[] results = this.Invoke("CreateReceipt", new object[] {
                        CreateReceiptRequest});
            return ((CreateReceiptResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void CreateReceiptAsync(CreateReceiptRequestType CreateReceiptRequest) {
            this.CreateReceiptAsync(CreateReceiptRequest, null);
        }
        
        /// <remarks/>
        public void CreateReceiptAsync(CreateReceiptRequestType CreateReceiptRequest, object userState) {
            if ((this.CreateReceiptOperationCompleted == null)) {
                this.CreateReceiptOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateReceiptOperationCompleted);
            }
            this.InvokeAsync("CreateReceipt", new object[] {
                        CreateReceiptRequest}, this.CreateReceiptOperationCompleted, userState);
        }
        
        private void OnCreateReceiptOperationCompleted(object arg) {
            if ((this.CreateReceiptCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateReceiptCompleted(this, new CreateReceiptCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", ResponseNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateLaborQuantityResponse")]
        public UpdateLaborQuantityResponseType UpdateLaborQuantity(UpdateLaborQuantityRequestType UpdateLaborQuantityRequest) {
            object[] results = this.Invoke("UpdateLaborQuantity", new object[] {
                        UpdateLaborQuantityRequest});
            return ((UpdateLaborQuantityResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateLaborQuantityAsync(UpdateLaborQuantityRequestType UpdateLaborQuantityRequest) {
            this.UpdateLaborQuantityAsync(UpdateLaborQuantityRequest, null);
        }
        
        /// <remarks/>
        public void UpdateLaborQuantityAsync(UpdateLaborQuantityRequestType UpdateLaborQuantityRequest, object userState) {
            if ((this.UpdateLaborQuantityOperationCompleted == null)) {
                this.UpdateLaborQuantityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLaborQuantityOperationCompleted);
            }
            this.InvokeAsync("UpdateLaborQuantity", new object[] {
                        UpdateLaborQuantityRequest}, this.UpdateLaborQuantityOperationCompleted, userState);
        }
        
        private void OnUpdateLaborQuantityOperationCompleted(object arg) {
            if ((this.UpdateLaborQuantityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateLaborQuantityCompleted(this, new UpdateLaborQuantityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", ResponseNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeleteLaborLinesResponse")]
        public DeleteLaborLinesResponseType DeleteLaborLines(DeleteLaborLinesRequestType DeleteLaborLinesRequest) {
            object[] results = this.Invoke("DeleteLaborLines", new object[] {
                        DeleteLaborLinesRequest});
            return ((DeleteLaborLinesResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteLaborLinesAsync(DeleteLaborLinesRequestType DeleteLaborLinesRequest) {
            this.DeleteLaborLinesAsync(DeleteLaborLinesRequest, null);
        }
        
        /// <remarks/>
        public void DeleteLaborLinesAsync(DeleteLaborLinesRequestType DeleteLaborLinesRequest, object userState) {
            if ((this.DeleteLaborLinesOperationCompleted == null)) {
                this.DeleteLaborLinesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteLaborLinesOperationCompleted);
            }
            this.InvokeAsync("DeleteLaborLines", new object[] {
                        DeleteLaborLinesRequest}, this.DeleteLaborLinesOperationCompleted, userState);
        }
        
        private void OnDeleteLaborLinesOperationCompleted(object arg) {
            if ((this.DeleteLaborLinesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteLaborLinesCompleted(this, new DeleteLaborLinesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", ResponseNamespace="http://www.infor.com/businessinterface/ESTServiceOrder", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("FetchTaskEstimatedHoursResponse")]
        public FetchTaskEstimatedHoursResponseType FetchTaskEstimatedHours(FetchTaskEstimatedHoursRequestType FetchTaskEstimatedHoursRequest) {
            object[] results = this.Invoke("FetchTaskEstimatedHours", new object[] {
                        FetchTaskEstimatedHoursRequest});
            return ((FetchTaskEstimatedHoursResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void FetchTaskEstimatedHoursAsync(FetchTaskEstimatedHoursRequestType FetchTaskEstimatedHoursRequest) {
            this.FetchTaskEstimatedHoursAsync(FetchTaskEstimatedHoursRequest, null);
        }
        
        /// <remarks/>
        public void FetchTaskEstimatedHoursAsync(FetchTaskEstimatedHoursRequestType FetchTaskEstimatedHoursRequest, object userState) {
            if ((this.FetchTaskEstimatedHoursOperationCompleted == null)) {
                this.FetchTaskEstimatedHoursOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFetchTaskEstimatedHoursOperationCompleted);
            }
            this.InvokeAsync("FetchTaskEstimatedHours", new object[] {
                        FetchTaskEstimatedHoursRequest}, this.FetchTaskEstimatedHoursOperationCompleted, userState);
        }
        
        private void OnFetchTaskEstimatedHoursOperationCompleted(object arg) {
            if ((this.FetchTaskEstimatedHoursCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FetchTaskEstimatedHoursCompleted(this, new FetchTaskEstimatedHoursCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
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
    
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESTServiceOrder")]
    [System.Xml.Serialization.XmlRootAttribute("Activation", Namespace="http://www.infor.com/businessinterface/ESTServiceOrder", IsNullable=false)]
    public partial class ActivationType :  System.Web.Services.Protocols.SoapHeader {
        private string usernameField;
        
        private string passwordField;
        
        private int companyField;
        
        private bool companyFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESTServiceOrder")]
    public partial class EmptyValueType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESTServiceOrder")]
    public partial class ComparisonExpressionType {
        
        private ComparisonExpressionTypeComparisonOperator comparisonOperatorField;
        
        private object itemField;
        
        private object item1Field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public ComparisonExpressionTypeComparisonOperator comparisonOperator {
            get {
                return this.comparisonOperatorField;
            }
            set {
                this.comparisonOperatorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("attributeName", typeof(filterAttributeListDT), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("emptyValue", typeof(EmptyValueType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("instanceValue", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("attributeName", typeof(filterAttributeListDT), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("emptyValue", typeof(EmptyValueType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("instanceValue", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public object Item1 {
            get {
                return this.item1Field;
            }
            set {
                this.item1Field = value;
            }
        }
    }
}

#pragma warning restore 1591
