namespace pribeVik.ServiceTechManager.LaborEntry {
    using System.Xml.Serialization;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AddEditDeleteSoapBinding", Namespace="http://www.infor.com/businessinterface/AddEditDelete")]
    public partial class AddEditDeleteService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private ActivationType activationField;
        
        /// <remarks/>
        public AddEditDeleteService() {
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/AddEditDelete", ResponseNamespace="http://www.infor.com/businessinterface/AddEditDelete", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("addEditDeleteLaborEntryResponse")]
        public addEditDeleteLaborEntryResponseType addEditDeleteLaborEntry(addEditDeleteLaborEntryRequestType addEditDeleteLaborEntryRequest) {
            object[] results = this.Invoke("addEditDeleteLaborEntry", new object[] {
                        addEditDeleteLaborEntryRequest});
            return ((addEditDeleteLaborEntryResponseType)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/AddEditDelete")]
    [System.Xml.Serialization.XmlRootAttribute("Activation", Namespace="http://www.infor.com/businessinterface/AddEditDelete", IsNullable=false)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/AddEditDelete")]
    public partial class addEditDeleteLaborEntryRequestType {
        
        private addEditDeleteLaborEntryRequestTypeAddEditDelete[] dataAreaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AddEditDelete", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public addEditDeleteLaborEntryRequestTypeAddEditDelete[] DataArea {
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/AddEditDelete")]
    public partial class addEditDeleteLaborEntryRequestTypeAddEditDelete {
        
        private string actionFlagField;
        
        private addEditDeleteLaborEntryRequestTypeAddEditDeleteAddEditDeleteData[] addEditDeleteDataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string actionFlag {
            get {
                return this.actionFlagField;
            }
            set {
                this.actionFlagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AddEditDeleteData", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public addEditDeleteLaborEntryRequestTypeAddEditDeleteAddEditDeleteData[] AddEditDeleteData {
            get {
                return this.addEditDeleteDataField;
            }
            set {
                this.addEditDeleteDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/AddEditDelete")]
    public partial class addEditDeleteLaborEntryRequestTypeAddEditDeleteAddEditDeleteData {
        
        private string serviceOrderField;
        
        private string segmentNoField;
        
        private string taskField;
        
        private string employeeField;
        
        private string shiftField;
        
        private string startTimeField;
        
        private string endTimeField;
        
        private string timeField;
        
        private string linoField;
        
        private string hourlyLaborTypeField;
        
        private string editedReasonField;
        
        private string workDateField;
        
        private string createdByField;
        
        private string sourceField;
        
        private string sequenceField;
        
        private string mDeptField;
        
        private string pribeVikRefField;
        
        private string scheduledStartTimeField;
        
        private string scheduledEndTimeField;
        
        private string timeLoginIDField;
        
        private string componentCodeField;
        
        private string employeeForemanField;
        
        private string orderForemanField;
        
        private string estimatedHoursField;
        
        private string roundedStartTimeField;
        
        private string roundedEndTimeField;
        
        private string roundedHoursField;
        
        private string parentSeqField;
        
        private string manipulatedEntryField;
        
        private string timeZoneField;
        
        private string statusField;
        
        private string actionFlagLineField;
        
        private string dayField;
        
        private string fieldField;
        
        private string fieldWithCustSuppField;
        
        private string travelField;
        
        private string leadHandField;
        
        private string chargeHandField;
        
        private string confinedSpaceField;
        
        private string injuryFreeField;
        
        private string incidentFreeField;
        
        private string prc1Field;
        
        private string prc2Field;
        
        private string prc3Field;
        
        private string prc4Field;
        
        private string prc5Field;
        
        private string prcPresentField;
        
        private string distanceTravelledField;
        
        private string distanceTravelledUnitField;
        
        private string perDiemField;
        
        private string leaveOutAllowField;
        
        private string firstAidField;
        
        private string injuryCommentsField;
        
        private string incidentCommentsField;
        
        private string bankedTimeField;
        
        private string painterField;
        
        private string toolCribField;
        
        private string warehouseField;
        
        private string dataLanguageField;
        
        private string sysLanguageField;
        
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
        public string segmentNo {
            get {
                return this.segmentNoField;
            }
            set {
                this.segmentNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string task {
            get {
                return this.taskField;
            }
            set {
                this.taskField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string employee {
            get {
                return this.employeeField;
            }
            set {
                this.employeeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string shift {
            get {
                return this.shiftField;
            }
            set {
                this.shiftField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string startTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string endTime {
            get {
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string lino {
            get {
                return this.linoField;
            }
            set {
                this.linoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string hourlyLaborType {
            get {
                return this.hourlyLaborTypeField;
            }
            set {
                this.hourlyLaborTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string editedReason {
            get {
                return this.editedReasonField;
            }
            set {
                this.editedReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string workDate {
            get {
                return this.workDateField;
            }
            set {
                this.workDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string createdBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sequence {
            get {
                return this.sequenceField;
            }
            set {
                this.sequenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mDept {
            get {
                return this.mDeptField;
            }
            set {
                this.mDeptField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pribeVikRef {
            get {
                return this.pribeVikRefField;
            }
            set {
                this.pribeVikRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string scheduledStartTime {
            get {
                return this.scheduledStartTimeField;
            }
            set {
                this.scheduledStartTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string scheduledEndTime {
            get {
                return this.scheduledEndTimeField;
            }
            set {
                this.scheduledEndTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string timeLoginID {
            get {
                return this.timeLoginIDField;
            }
            set {
                this.timeLoginIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string componentCode {
            get {
                return this.componentCodeField;
            }
            set {
                this.componentCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string employeeForeman {
            get {
                return this.employeeForemanField;
            }
            set {
                this.employeeForemanField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string orderForeman {
            get {
                return this.orderForemanField;
            }
            set {
                this.orderForemanField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string estimatedHours {
            get {
                return this.estimatedHoursField;
            }
            set {
                this.estimatedHoursField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string roundedStartTime {
            get {
                return this.roundedStartTimeField;
            }
            set {
                this.roundedStartTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string roundedEndTime {
            get {
                return this.roundedEndTimeField;
            }
            set {
                this.roundedEndTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string roundedHours {
            get {
                return this.roundedHoursField;
            }
            set {
                this.roundedHoursField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string parentSeq {
            get {
                return this.parentSeqField;
            }
            set {
                this.parentSeqField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string manipulatedEntry {
            get {
                return this.manipulatedEntryField;
            }
            set {
                this.manipulatedEntryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string timeZone {
            get {
                return this.timeZoneField;
            }
            set {
                this.timeZoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string actionFlagLine {
            get {
                return this.actionFlagLineField;
            }
            set {
                this.actionFlagLineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string day {
            get {
                return this.dayField;
            }
            set {
                this.dayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string field {
            get {
                return this.fieldField;
            }
            set {
                this.fieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fieldWithCustSupp {
            get {
                return this.fieldWithCustSuppField;
            }
            set {
                this.fieldWithCustSuppField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string travel {
            get {
                return this.travelField;
            }
            set {
                this.travelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string leadHand {
            get {
                return this.leadHandField;
            }
            set {
                this.leadHandField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string chargeHand {
            get {
                return this.chargeHandField;
            }
            set {
                this.chargeHandField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string confinedSpace {
            get {
                return this.confinedSpaceField;
            }
            set {
                this.confinedSpaceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string injuryFree {
            get {
                return this.injuryFreeField;
            }
            set {
                this.injuryFreeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string incidentFree {
            get {
                return this.incidentFreeField;
            }
            set {
                this.incidentFreeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string prc1 {
            get {
                return this.prc1Field;
            }
            set {
                this.prc1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string prc2 {
            get {
                return this.prc2Field;
            }
            set {
                this.prc2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string prc3 {
            get {
                return this.prc3Field;
            }
            set {
                this.prc3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string prc4 {
            get {
                return this.prc4Field;
            }
            set {
                this.prc4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string prc5 {
            get {
                return this.prc5Field;
            }
            set {
                this.prc5Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string prcPresent {
            get {
                return this.prcPresentField;
            }
            set {
                this.prcPresentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string distanceTravelled {
            get {
                return this.distanceTravelledField;
            }
            set {
                this.distanceTravelledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string distanceTravelledUnit {
            get {
                return this.distanceTravelledUnitField;
            }
            set {
                this.distanceTravelledUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string perDiem {
            get {
                return this.perDiemField;
            }
            set {
                this.perDiemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string leaveOutAllow {
            get {
                return this.leaveOutAllowField;
            }
            set {
                this.leaveOutAllowField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string firstAid {
            get {
                return this.firstAidField;
            }
            set {
                this.firstAidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string injuryComments {
            get {
                return this.injuryCommentsField;
            }
            set {
                this.injuryCommentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string incidentComments {
            get {
                return this.incidentCommentsField;
            }
            set {
                this.incidentCommentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bankedTime {
            get {
                return this.bankedTimeField;
            }
            set {
                this.bankedTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string painter {
            get {
                return this.painterField;
            }
            set {
                this.painterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string toolCrib {
            get {
                return this.toolCribField;
            }
            set {
                this.toolCribField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string warehouse {
            get {
                return this.warehouseField;
            }
            set {
                this.warehouseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dataLanguage {
            get {
                return this.dataLanguageField;
            }
            set {
                this.dataLanguageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sysLanguage {
            get {
                return this.sysLanguageField;
            }
            set {
                this.sysLanguageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/AddEditDelete")]
    public partial class addEditDeleteLaborEntryResponseType {
        
        private InformationMessage[] informationAreaField;
        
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/AddEditDelete")]
    public partial class InformationMessage {
        
        private string messageTextField;
        
        private MessageTypeType messageTypeField;
        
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public MessageTypeType messageType {
            get {
                return this.messageTypeField;
            }
            set {
                this.messageTypeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/AddEditDelete")]
    public enum MessageTypeType {
        /// <remarks/>
        Error,
        
        /// <remarks/>
        Warning,
        
        /// <remarks/>
        Information,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class addEditDeleteLaborEntryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal addEditDeleteLaborEntryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public addEditDeleteLaborEntryResponseType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((addEditDeleteLaborEntryResponseType)(this.results[0]));
            }
        }
    }
}
