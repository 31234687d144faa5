/*
 * Defines two data-contract types exchanged with a scheduling service. AssignmentRequest carries
 * the caller's identifiers and settings for assigning a work order to a technician, and
 * AssignmentResponse carries back the outcome, the status text and the assigned dates. Both are
 * plain property bags serialized by DataContractSerializer under one contract namespace, and every
 * member is optional. Each setter stores the value and raises PropertyChanged only when the new
 * value differs from the current one. Each type keeps unrecognized incoming members in
 * ExtensionData so they survive a read-then-write round trip, and neither type validates or
 * interprets its values.
 */
namespace pribeVik.ServiceTechManager.eSchedulerAssignment {
    /// <summary>
    /// The serializer matches this class by the Name and Namespace in the attributes below, not by
    /// its C# name, so renaming the class is safe but changing either string breaks exchange with
    /// the service. DebuggerStepThrough makes the debugger step over these members, so a breakpoint
    /// is needed to stop inside an accessor.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="AssignmentRequest", Namespace="http://schemas.datacontract.org/2004/07/eService.eScheduler")]
    [global::System.SerializableAttribute()]
    public class AssignmentRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Holds members from incoming XML that this contract does not declare.
        /// DataContractSerializer fills it through IExtensibleDataObject on read and writes it back
        /// on write. NonSerialized keeps it out of the separate [Serializable]
        /// runtime-serialization path only.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets the [Serializable] formatter read older streams that lack this field,
        /// leaving it null instead of failing. Every data field in both classes carries this
        /// attribute.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CompanyNoField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CreatedByField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DeviceTokenField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DeviceTypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErpDataLangField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] SegmentsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServiceCenterCodeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SourceField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TechnicianCodeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TimeZoneField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WorkOrderNoField;
        
        /// <summary>
        /// Browsable(false) hides ExtensionData from design-time property grids. Its setter has no
        /// change check and never raises PropertyChanged.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// DataMember has no Name, so the element name is the property name, and renaming any
        /// property here changes the wire format. With no Order set, the serializer writes members
        /// alphabetically, which matches the declaration order in this class.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CompanyNo {
            get {
                return this.CompanyNoField;
            }
            set {
                // This is reference equality, not string equality. Assigning a different string
                // object with the same text, such as a freshly built "C01" over a stored "C01",
                // still counts as a change and raises the event. Assigning the stored instance
                // again, or null over null, does not.
                if ((object.ReferenceEquals(this.CompanyNoField, value) != true)) {
                    this.CompanyNoField = value;
                    this.RaisePropertyChanged("CompanyNo");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CreatedBy {
            get {
                return this.CreatedByField;
            }
            set {
                if ((object.ReferenceEquals(this.CreatedByField, value) != true)) {
                    this.CreatedByField = value;
                    this.RaisePropertyChanged("CreatedBy");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DeviceToken {
            get {
                return this.DeviceTokenField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceTokenField, value) != true)) {
                    this.DeviceTokenField = value;
                    this.RaisePropertyChanged("DeviceToken");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DeviceType {
            get {
                return this.DeviceTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceTypeField, value) != true)) {
                    this.DeviceTypeField = value;
                    this.RaisePropertyChanged("DeviceType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ErpDataLang {
            get {
                return this.ErpDataLangField;
            }
            set {
                if ((object.ReferenceEquals(this.ErpDataLangField, value) != true)) {
                    this.ErpDataLangField = value;
                    this.RaisePropertyChanged("ErpDataLang");
                }
            }
        }
        
        /// <summary>
        /// Segments is stored by reference, so the caller and this object share the same array.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Segments {
            get {
                return this.SegmentsField;
            }
            set {
                // Because the comparison is by reference, changing elements inside the current
                // array raises no event. Only assigning a different array instance, or null,
                // notifies listeners.
                if ((object.ReferenceEquals(this.SegmentsField, value) != true)) {
                    this.SegmentsField = value;
                    this.RaisePropertyChanged("Segments");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceCenterCode {
            get {
                return this.ServiceCenterCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ServiceCenterCodeField, value) != true)) {
                    this.ServiceCenterCodeField = value;
                    this.RaisePropertyChanged("ServiceCenterCode");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Source {
            get {
                return this.SourceField;
            }
            set {
                if ((object.ReferenceEquals(this.SourceField, value) != true)) {
                    this.SourceField = value;
                    this.RaisePropertyChanged("Source");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TechnicianCode {
            get {
                return this.TechnicianCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.TechnicianCodeField, value) != true)) {
                    this.TechnicianCodeField = value;
                    this.RaisePropertyChanged("TechnicianCode");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TimeZone {
            get {
                return this.TimeZoneField;
            }
            set {
                if ((object.ReferenceEquals(this.TimeZoneField, value) != true)) {
                    this.TimeZoneField = value;
                    this.RaisePropertyChanged("TimeZone");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string WorkOrderNo {
            get {
                return this.WorkOrderNoField;
            }
            set {
                if ((object.ReferenceEquals(this.WorkOrderNoField, value) != true)) {
                    this.WorkOrderNoField = value;
                    this.RaisePropertyChanged("WorkOrderNo");
                }
            }
        }
        
        /// <summary>
        /// Raised after a setter stores a new value. Nothing in this class raises it for
        /// ExtensionData.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate to a local first means that a handler unsubscribing on another
            // thread, between the null check and the call, cannot leave a null delegate to invoke.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // With no subscribers the event field is null, so a setter then just stores the value.
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// The response uses the same contract binding as AssignmentRequest. Name and Namespace here,
    /// not the class name, decide how the service's response XML maps onto this type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="AssignmentResponse", Namespace="http://schemas.datacontract.org/2004/07/eService.eScheduler")]
    [global::System.SerializableAttribute()]
    public class AssignmentResponse : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// The four date members are nullable, so an absent or nil element deserializes to null
        /// rather than to DateTime.MinValue.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> AssignmentDateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> AssignmentEndDateField;
        
        /// <summary>
        /// AssignmentStatus, ValidationMessage and ExceptionOcurred are free text. Nothing in this
        /// type constrains their values or ties them to the dates.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AssignmentStatusField;
        
        /// <summary>
        /// The property name, spelled exactly as here, becomes the element name on the wire, so it
        /// must keep this spelling to match the service.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExceptionOcurredField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> FirstAssignedEndDateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> FirstAssignedStartDateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SegmentField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValidationMessageField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WorkOrderField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> AssignmentDate {
            get {
                return this.AssignmentDateField;
            }
            set {
                // Nullable<DateTime>.Equals compares values, unlike the reference checks on the
                // string members. Null over null raises nothing, and null to a date raises. A date
                // with the same ticks raises nothing even if its DateTimeKind differs, because
                // DateTime equality ignores Kind.
                if ((this.AssignmentDateField.Equals(value) != true)) {
                    this.AssignmentDateField = value;
                    this.RaisePropertyChanged("AssignmentDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> AssignmentEndDate {
            get {
                return this.AssignmentEndDateField;
            }
            set {
                if ((this.AssignmentEndDateField.Equals(value) != true)) {
                    this.AssignmentEndDateField = value;
                    this.RaisePropertyChanged("AssignmentEndDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AssignmentStatus {
            get {
                return this.AssignmentStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.AssignmentStatusField, value) != true)) {
                    this.AssignmentStatusField = value;
                    this.RaisePropertyChanged("AssignmentStatus");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ExceptionOcurred {
            get {
                return this.ExceptionOcurredField;
            }
            set {
                if ((object.ReferenceEquals(this.ExceptionOcurredField, value) != true)) {
                    this.ExceptionOcurredField = value;
                    this.RaisePropertyChanged("ExceptionOcurred");
                }
            }
        }
        
        /// <summary>
        /// FirstAssignedEndDate and FirstAssignedStartDate use the same value-based change check as
        /// AssignmentDate, so only a different tick count or a switch to or from null notifies
        /// listeners.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> FirstAssignedEndDate {
            get {
                return this.FirstAssignedEndDateField;
            }
            set {
                if ((this.FirstAssignedEndDateField.Equals(value) != true)) {
                    this.FirstAssignedEndDateField = value;
                    this.RaisePropertyChanged("FirstAssignedEndDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> FirstAssignedStartDate {
            get {
                return this.FirstAssignedStartDateField;
            }
            set {
                if ((this.FirstAssignedStartDateField.Equals(value) != true)) {
                    this.FirstAssignedStartDateField = value;
                    this.RaisePropertyChanged("FirstAssignedStartDate");
                }
            }
        }
        
        /// <summary>
        /// The response carries a single Segment string, while the request sends a Segments array.
        /// Nothing in these types links the two.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Segment {
            get {
                return this.SegmentField;
            }
            set {
                if ((object.ReferenceEquals(this.SegmentField, value) != true)) {
                    this.SegmentField = value;
                    this.RaisePropertyChanged("Segment");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ValidationMessage {
            get {
                return this.ValidationMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.ValidationMessageField, value) != true)) {
                    this.ValidationMessageField = value;
                    this.RaisePropertyChanged("ValidationMessage");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string WorkOrder {
            get {
                return this.WorkOrderField;
            }
            set {
                if ((object.ReferenceEquals(this.WorkOrderField, value) != true)) {
                    this.WorkOrderField = value;
                    this.RaisePropertyChanged("WorkOrder");
                }
            }
        }
        
        /// <summary>
        /// Each class declares its own event and raiser, so subscribing to a request instance says
        /// nothing about response instances.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// The raiser is protected, so a derived class can raise notifications for properties it
        /// adds. It passes the name string as given, so a listener filtering by name must use the
        /// exact property spelling.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
