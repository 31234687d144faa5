namespace ReportManager.TaskSignOff {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESTGetTasksSignOffList")]
    public class GetOrderSegsTaskSignOffListsRequestTypeESTGetTasksSignOffList {
        
        private string orderNumberField;
        
        private string segmentNoField;
        
        private string employeeNoField;
        
        private string estLangField;
        
        private string unitField;
        
        private string modelField;
        
        private string serailNoField;
        
        private string workSite1Field;
        
        private string workSite2Field;
        
        private string workSite3Field;
        
        private string workSite4Field;
        
        private string workSite5Field;
        
        private string workSite6Field;
        
        private string customerCodeField;
        
        private string customerNameField;
        
        private string serviceTypeField;
        
        private string compClassField;
        
        private string jobCodeField;
        
        private string dealerName1Field;
        
        private string dealerName2Field;
        
        private string dealerName3Field;
        
        private string dealerTelField;
        
        private string invTo1Field;
        
        private string invTo2Field;
        
        private string invTo3Field;
        
        private string invTo4Field;
        
        private string invTo5Field;

        private decimal meter1Field;

        private bool meter1FieldSpecified;
        
        private string jobDescriptionField;
        
        private string customerPOField;
        
        private string referenceNoField;
        
        private string contactNameField;
        
        private string contactTelField;
        
        private string modelEquipmentField;
        
        private string manfacturerField;

        private long retXMLTaskSignOffField;

        private bool retXMLTaskSignOffFieldSpecified;
        
        private GetOrderSegsTaskSignOffListsRequestTypeESTGetTasksSignOffListSegmentDetails[] segmentDetailsField;
        
        private string inputSegmentsField;
        
        private string jobCodeDescField;
        
        private string compDescField;
        
        private string custMachineNoField;
        
        private string branchAddressField;
        
        private string branchCityField;
        
        private string branchStateField;
        
        private string branchCountryField;
        
        private string branchCountyField;
        
        private string branchZipCodeField;
        
        private string branchTel1Field;
        
        private string branchTel2Field;
        
        private string branchInternetField;
        
        private string branchEmailField;
        
        private string dataLanguageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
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
        public string employeeNo {
            get {
                return this.employeeNoField;
            }
            set {
                this.employeeNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string estLang {
            get {
                return this.estLangField;
            }
            set {
                this.estLangField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serailNo {
            get {
                return this.serailNoField;
            }
            set {
                this.serailNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string workSite1 {
            get {
                return this.workSite1Field;
            }
            set {
                this.workSite1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string workSite2 {
            get {
                return this.workSite2Field;
            }
            set {
                this.workSite2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string workSite3 {
            get {
                return this.workSite3Field;
            }
            set {
                this.workSite3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string workSite4 {
            get {
                return this.workSite4Field;
            }
            set {
                this.workSite4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string workSite5 {
            get {
                return this.workSite5Field;
            }
            set {
                this.workSite5Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string workSite6 {
            get {
                return this.workSite6Field;
            }
            set {
                this.workSite6Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customerCode {
            get {
                return this.customerCodeField;
            }
            set {
                this.customerCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customerName {
            get {
                return this.customerNameField;
            }
            set {
                this.customerNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceType {
            get {
                return this.serviceTypeField;
            }
            set {
                this.serviceTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string compClass {
            get {
                return this.compClassField;
            }
            set {
                this.compClassField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string JobCode {
            get {
                return this.jobCodeField;
            }
            set {
                this.jobCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dealerName1 {
            get {
                return this.dealerName1Field;
            }
            set {
                this.dealerName1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dealerName2 {
            get {
                return this.dealerName2Field;
            }
            set {
                this.dealerName2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dealerName3 {
            get {
                return this.dealerName3Field;
            }
            set {
                this.dealerName3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dealerTel {
            get {
                return this.dealerTelField;
            }
            set {
                this.dealerTelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string invTo1 {
            get {
                return this.invTo1Field;
            }
            set {
                this.invTo1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string invTo2 {
            get {
                return this.invTo2Field;
            }
            set {
                this.invTo2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string invTo3 {
            get {
                return this.invTo3Field;
            }
            set {
                this.invTo3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string invTo4 {
            get {
                return this.invTo4Field;
            }
            set {
                this.invTo4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string invTo5 {
            get {
                return this.invTo5Field;
            }
            set {
                this.invTo5Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal meter1 {
            get {
                return this.meter1Field;
            }
            set {
                this.meter1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool meter1Specified {
            get {
                return this.meter1FieldSpecified;
            }
            set {
                this.meter1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string jobDescription {
            get {
                return this.jobDescriptionField;
            }
            set {
                this.jobDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customerPO {
            get {
                return this.customerPOField;
            }
            set {
                this.customerPOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string referenceNo {
            get {
                return this.referenceNoField;
            }
            set {
                this.referenceNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string contactName {
            get {
                return this.contactNameField;
            }
            set {
                this.contactNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string contactTel {
            get {
                return this.contactTelField;
            }
            set {
                this.contactTelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string modelEquipment {
            get {
                return this.modelEquipmentField;
            }
            set {
                this.modelEquipmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string manfacturer {
            get {
                return this.manfacturerField;
            }
            set {
                this.manfacturerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long retXMLTaskSignOff {
            get {
                return this.retXMLTaskSignOffField;
            }
            set {
                this.retXMLTaskSignOffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool retXMLTaskSignOffSpecified {
            get {
                return this.retXMLTaskSignOffFieldSpecified;
            }
            set {
                this.retXMLTaskSignOffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SegmentDetails", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GetOrderSegsTaskSignOffListsRequestTypeESTGetTasksSignOffListSegmentDetails[] SegmentDetails {
            get {
                return this.segmentDetailsField;
            }
            set {
                this.segmentDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string inputSegments {
            get {
                return this.inputSegmentsField;
            }
            set {
                this.inputSegmentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string jobCodeDesc {
            get {
                return this.jobCodeDescField;
            }
            set {
                this.jobCodeDescField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string compDesc {
            get {
                return this.compDescField;
            }
            set {
                this.compDescField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string custMachineNo {
            get {
                return this.custMachineNoField;
            }
            set {
                this.custMachineNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string branchAddress {
            get {
                return this.branchAddressField;
            }
            set {
                this.branchAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string branchCity {
            get {
                return this.branchCityField;
            }
            set {
                this.branchCityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string branchState {
            get {
                return this.branchStateField;
            }
            set {
                this.branchStateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string branchCountry {
            get {
                return this.branchCountryField;
            }
            set {
                this.branchCountryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string branchCounty {
            get {
                return this.branchCountyField;
            }
            set {
                this.branchCountyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string branchZipCode {
            get {
                return this.branchZipCodeField;
            }
            set {
                this.branchZipCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string branchTel1 {
            get {
                return this.branchTel1Field;
            }
            set {
                this.branchTel1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string branchTel2 {
            get {
                return this.branchTel2Field;
            }
            set {
                this.branchTel2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string branchInternet {
            get {
                return this.branchInternetField;
            }
            set {
                this.branchInternetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string branchEmail {
            get {
                return this.branchEmailField;
            }
            set {
                this.branchEmailField = value;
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESTGetTasksSignOffList")]
    public class GetOrderSegsTaskSignOffListsRequestTypeESTGetTasksSignOffListSegmentDetails {
        
        private string unitField;
        
        private string modelField;
        
        private string serailNoField;
        
        private string workSite1Field;
        
        private string workSite2Field;
        
        private string workSite3Field;
        
        private string workSite4Field;
        
        private string workSite5Field;
        
        private string workSite6Field;
        
        private string customerCodeField;
        
        private string customerNameField;
        
        private string serviceTypeField;
        
        private string compClassField;
        
        private string jobCodeField;
        
        private string dealerName1Field;
        
        private string dealerName2Field;
        
        private string dealerName3Field;
        
        private string dealerTelField;
        
        private string invTo1Field;
        
        private string invTo2Field;
        
        private string invTo3Field;
        
        private string invTo4Field;
        
        private string invTo5Field;

        private decimal meter1Field;

        private bool meter1FieldSpecified;
        
        private string jobDescriptionField;
        
        private string customerPOField;
        
        private string referenceNoField;
        
        private string contactNameField;
        
        private string contactTelField;
        
        private string modelEquipmentField;
        
        private string manfacturerField;
        
        private GetOrderSegsTaskSignOffListsRequestTypeESTGetTasksSignOffListSegmentDetailsSegDetTask[] segDetTaskField;
        
        private GetOrderSegsTaskSignOffListsRequestTypeESTGetTasksSignOffListSegmentDetailsSegDetCorrection[] segDetCorrectionField;
        
        private GetOrderSegsTaskSignOffListsRequestTypeESTGetTasksSignOffListSegmentDetailsSegDetOthers[] segDetOthersField;
        
        private GetOrderSegsTaskSignOffListsRequestTypeESTGetTasksSignOffListSegmentDetailsSegDetCause[] segDetCauseField;
        
        private GetOrderSegsTaskSignOffListsRequestTypeESTGetTasksSignOffListSegmentDetailsSegDetComplaint[] segDetComplaintField;
        
        private GetOrderSegsTaskSignOffListsRequestTypeESTGetTasksSignOffListSegmentDetailsSegDetParts[] segDetPartsField;
        
        private GetOrderSegsTaskSignOffListsRequestTypeESTGetTasksSignOffListSegmentDetailsSegDetCoverage[] segDetCoverageField;
        
        private string segmentNoField;
        
        private string jobCodeDescField;
        
        private string compDescField;
        
        private string custMachineNoField;
        
        private string branchAddressField;
        
        private string branchCityField;
        
        private string branchStateField;
        
        private string branchCountryField;
        
        private string branchCountyField;
        
        private string branchZipCodeField;
        
        private string branchTel1Field;
        
        private string branchTel2Field;
        
        private string branchEmailField;
        
        private string branchInternetField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serailNo {
            get {
                return this.serailNoField;
            }
            set {
                this.serailNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string workSite1 {
            get {
                return this.workSite1Field;
            }
            set {
                this.workSite1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string workSite2 {
            get {
                return this.workSite2Field;
            }
            set {
                this.workSite2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string workSite3 {
            get {
                return this.workSite3Field;
            }
            set {
                this.workSite3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string workSite4 {
            get {
                return this.workSite4Field;
            }
            set {
                this.workSite4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string workSite5 {
            get {
                return this.workSite5Field;
            }
            set {
                this.workSite5Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string workSite6 {
            get {
                return this.workSite6Field;
            }
            set {
                this.workSite6Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customerCode {
            get {
                return this.customerCodeField;
            }
            set {
                this.customerCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customerName {
            get {
                return this.customerNameField;
            }
            set {
                this.customerNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serviceType {
            get {
                return this.serviceTypeField;
            }
            set {
                this.serviceTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string compClass {
            get {
                return this.compClassField;
            }
            set {
                this.compClassField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string JobCode {
            get {
                return this.jobCodeField;
            }
            set {
                this.jobCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dealerName1 {
            get {
                return this.dealerName1Field;
            }
            set {
                this.dealerName1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dealerName2 {
            get {
                return this.dealerName2Field;
            }
            set {
                this.dealerName2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dealerName3 {
            get {
                return this.dealerName3Field;
            }
            set {
                this.dealerName3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dealerTel {
            get {
                return this.dealerTelField;
            }
            set {
                this.dealerTelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string invTo1 {
            get {
                return this.invTo1Field;
            }
            set {
                this.invTo1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string invTo2 {
            get {
                return this.invTo2Field;
            }
            set {
                this.invTo2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string invTo3 {
            get {
                return this.invTo3Field;
            }
            set {
                this.invTo3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string invTo4 {
            get {
                return this.invTo4Field;
            }
            set {
                this.invTo4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string invTo5 {
            get {
                return this.invTo5Field;
            }
            set {
                this.invTo5Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal meter1 {
            get {
                return this.meter1Field;
            }
            set {
                this.meter1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool meter1Specified {
            get {
                return this.meter1FieldSpecified;
            }
            set {
                this.meter1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string jobDescription {
            get {
                return this.jobDescriptionField;
            }
            set {
                this.jobDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string customerPO {
            get {
                return this.customerPOField;
            }
            set {
                this.customerPOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string referenceNo {
            get {
                return this.referenceNoField;
            }
            set {
                this.referenceNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string contactName {
            get {
                return this.contactNameField;
            }
            set {
                this.contactNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string contactTel {
            get {
                return this.contactTelField;
            }
            set {
                this.contactTelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string modelEquipment {
            get {
                return this.modelEquipmentField;
            }
            set {
                this.modelEquipmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string manfacturer {
            get {
                return this.manfacturerField;
            }
            set {
                this.manfacturerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SegDetTask", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GetOrderSegsTaskSignOffListsRequestTypeESTGetTasksSignOffListSegmentDetailsSegDetTask[] SegDetTask {
            get {
                return this.segDetTaskField;
            }
            set {
                this.segDetTaskField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SegDetCorrection", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GetOrderSegsTaskSignOffListsRequestTypeESTGetTasksSignOffListSegmentDetailsSegDetCorrection[] SegDetCorrection {
            get {
                return this.segDetCorrectionField;
            }
            set {
                this.segDetCorrectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SegDetOthers", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GetOrderSegsTaskSignOffListsRequestTypeESTGetTasksSignOffListSegmentDetailsSegDetOthers[] SegDetOthers {
            get {
                return this.segDetOthersField;
            }
            set {
                this.segDetOthersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SegDetCause", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GetOrderSegsTaskSignOffListsRequestTypeESTGetTasksSignOffListSegmentDetailsSegDetCause[] SegDetCause {
            get {
                return this.segDetCauseField;
            }
            set {
                this.segDetCauseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SegDetComplaint", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GetOrderSegsTaskSignOffListsRequestTypeESTGetTasksSignOffListSegmentDetailsSegDetComplaint[] SegDetComplaint {
            get {
                return this.segDetComplaintField;
            }
            set {
                this.segDetComplaintField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SegDetParts", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GetOrderSegsTaskSignOffListsRequestTypeESTGetTasksSignOffListSegmentDetailsSegDetParts[] SegDetParts {
            get {
                return this.segDetPartsField;
            }
            set {
                this.segDetPartsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SegDetCoverage", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GetOrderSegsTaskSignOffListsRequestTypeESTGetTasksSignOffListSegmentDetailsSegDetCoverage[] SegDetCoverage {
            get {
                return this.segDetCoverageField;
            }
            set {
                this.segDetCoverageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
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
        public string jobCodeDesc {
            get {
                return this.jobCodeDescField;
            }
            set {
                this.jobCodeDescField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string compDesc {
            get {
                return this.compDescField;
            }
            set {
                this.compDescField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string custMachineNo {
            get {
                return this.custMachineNoField;
            }
            set {
                this.custMachineNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string branchAddress {
            get {
                return this.branchAddressField;
            }
            set {
                this.branchAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string branchCity {
            get {
                return this.branchCityField;
            }
            set {
                this.branchCityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string branchState {
            get {
                return this.branchStateField;
            }
            set {
                this.branchStateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string branchCountry {
            get {
                return this.branchCountryField;
            }
            set {
                this.branchCountryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string branchCounty {
            get {
                return this.branchCountyField;
            }
            set {
                this.branchCountyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string branchZipCode {
            get {
                return this.branchZipCodeField;
            }
            set {
                this.branchZipCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string branchTel1 {
            get {
                return this.branchTel1Field;
            }
            set {
                this.branchTel1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string branchTel2 {
            get {
                return this.branchTel2Field;
            }
            set {
                this.branchTel2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string branchEmail {
            get {
                return this.branchEmailField;
            }
            set {
                this.branchEmailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string branchInternet {
            get {
                return this.branchInternetField;
            }
            set {
                this.branchInternetField = value;
            }
        }
    }
}
