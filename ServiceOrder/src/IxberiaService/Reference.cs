namespace ServiceOrder.IxberiaService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IxberiaExceptions", Namespace="http://schemas.datacontract.org/2004/07/pribeVik.Ixberia.Services")]
    [System.SerializableAttribute()]
    public partial class IxberiaExceptions : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorDetailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorMessageField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorCodeField, value) != true)) {
                    this.ErrorCodeField = value;
                    this.RaisePropertyChanged("ErrorCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ErrorDetail {
            get {
                return this.ErrorDetailField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorDetailField, value) != true)) {
                    this.ErrorDetailField = value;
                    this.RaisePropertyChanged("ErrorDetail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorMessageField, value) != true)) {
                    this.ErrorMessageField = value;
                    this.RaisePropertyChanged("ErrorMessage");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}


namespace ServiceOrder.IxberiaService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IxberiaService.IIxberia")]
    public interface IIxberia {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IIxberia/SaveIxberiaDetails", ReplyAction="http://tempuri.org/IIxberia/SaveIxberiaDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceOrder.IxberiaService.IxberiaExceptions), Action="http://tempuri.org/IIxberia/SaveIxberiaDetailsIxberiaExceptionsFault", Name="IxberiaExceptions", Namespace="http://schemas.datacontract.org/2004/07/pribeVik.Ixberia.Services")]
        string SaveIxberiaDetails(string accesstoken, string employeeNo, string IxberiadistributerId, string Ixberiadistributer, string DistributerPassword, string DistributercallbackUrl, string Distributerid, string IxberiaCSSUrl, string Username);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IIxberia/DeleteIxberiaDetails", ReplyAction="http://tempuri.org/IIxberia/DeleteIxberiaDetailsResponse")]
        int DeleteIxberiaDetails(string accesstoken, string employeeNo, string Distributerid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IIxberia/GetAllIxberiaDetails", ReplyAction="http://tempuri.org/IIxberia/GetAllIxberiaDetailsResponse")]
        pribeVik.IxberiaSetup.DataContracts.IxberiaDetails[] GetAllIxberiaDetails(string accesstoken, string employeeNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IIxberia/GetIxberiaDetails", ReplyAction="http://tempuri.org/IIxberia/GetIxberiaDetailsResponse")]
        pribeVik.IxberiaSetup.DataContracts.IxberiaDetails GetIxberiaDetails(string accesstoken, string employeeNo, string Distributerid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IIxberia/SaveUserSessionID", ReplyAction="http://tempuri.org/IIxberia/SaveUserSessionIDResponse")]
        int SaveUserSessionID(string accesstoken, string employeeNo, int employeeId, string userSessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IIxberia/GetUser", ReplyAction="http://tempuri.org/IIxberia/GetUserResponse")]
        System.Collections.Generic.Dictionary<string, string> GetUser(string userSessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IIxberia/ValidatePartsFromIxberia", ReplyAction="http://tempuri.org/IIxberia/ValidatePartsFromIxberiaResponse")]
        pribeVik.ServiceTechManager.DataContracts.ServiceOrderParts[] ValidatePartsFromIxberia(string accesstoken, string employeeNo, string companyName, string businessPartnerId, string businessPartnerCurrency, string partList, DataContracts.IxberiaSetup.Items[] itemDetails, string ixberiaSession, string userSession, string userId, int segmentLength, string DataLanguage);
    }
}
