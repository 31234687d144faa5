using System;


[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/eService.eScheduler")]
public class InsertAssignmentsRequest {
    
    private string companyNoField;
    
    private string createdByField;
    
    private string deviceTokenField;
    
    private string deviceTypeField;
    
    private string[] segmentNoField;
    
    private string serviceCenterCodeField;
    
    private string sourceField;
    
    private string technicianCodeField;
    
    private string timeZoneField;
    
    private string workOrderNoField;
    
    public string CompanyNo {
        get {
            return this.companyNoField;
        }
        set {
            this.companyNoField = value;
        }
    }
    
    public string CreatedBy {
        get {
            return this.createdByField;
        }
        set {
            this.createdByField = value;
        }
    }
    
    public string DeviceToken {
        get {
            return this.deviceTokenField;
        }
        set {
            this.deviceTokenField = value;
        }
    }
    
    public string DeviceType {
        get {
            return this.deviceTypeField;
        }
        set {
            this.deviceTypeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayAttribute()]
    [System.Xml.Serialization.XmlArrayItemAttribute("string", IsNullable=false, Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
    public string[] Segments {
        get {
            return this.segmentNoField;
        }
        set {
            this.segmentNoField = value;
        }
    }
    
    public string ServiceCenterCode {
        get {
            return this.serviceCenterCodeField;
        }
        set {
            this.serviceCenterCodeField = value;
        }
    }
    
    public string Source {
        get {
            return this.sourceField;
        }
        set {
            this.sourceField = value;
        }
    }
    
    public string TechnicianCode {
        get {
            return this.technicianCodeField;
        }
        set {
            this.technicianCodeField = value;
        }
    }
    
    public string TimeZone {
        get {
            return this.timeZoneField;
        }
        set {
            this.timeZoneField = value;
        }
    }
    
    public string WorkOrderNo {
        get {
            return this.workOrderNoField;
        }
        set {
            this.workOrderNoField = value;
        }
    }
}
