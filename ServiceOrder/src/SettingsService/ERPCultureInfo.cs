namespace ServiceOrder.SettingsService {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ERPCultureInfo", Namespace="http://schemas.datacontract.org/2004/07/DataContracts.Settings")]
    [System.SerializableAttribute()]
    public partial class ERPCultureInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int CultureIDField;
        
        private string CultureDescriptionField;
        
        private string ERPCultureIDField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CultureID {
            get { return this.CultureIDField; }
            set { this.CultureIDField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CultureDescription {
            get { return this.CultureDescriptionField; }
            set { this.CultureDescriptionField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ERPCultureID {
            get { return this.ERPCultureIDField; }
            set { this.ERPCultureIDField = value; }
        }
    }
}
