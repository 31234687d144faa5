using System.Xml.Serialization;


[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class ServiceOrderCreationReleaseResponseSegment {
    
    private string orderNoField;
    
    private string segmentNoField;
    
    private string unitNoField;
    
    private string modelCodeField;
    
    private string manufacturerField;
    
    private string jobCodeField;
    
    private string jobCodeUniqueIDField;
    
    private string serviceTypeField;
    
    private string technicianField;
    
    private string segmentTypeField;
    
    private string segmentStatusField;
    
    private string statusField;
    
    private string errorMessageField;
    
    public string OrderNo {
        get {
            return this.orderNoField;
        }
        set {
            this.orderNoField = value;
        }
    }
    
    public string SegmentNo {
        get {
            return this.segmentNoField;
        }
        set {
            this.segmentNoField = value;
        }
    }
    
    public string UnitNo {
        get {
            return this.unitNoField;
        }
        set {
            this.unitNoField = value;
        }
    }
    
    public string ModelCode {
        get {
            return this.modelCodeField;
        }
        set {
            this.modelCodeField = value;
        }
    }
    
    public string Manufacturer {
        get {
            return this.manufacturerField;
        }
        set {
            this.manufacturerField = value;
        }
    }
    
    public string JobCode {
        get {
            return this.jobCodeField;
        }
        set {
            this.jobCodeField = value;
        }
    }
    
    public string JobCodeUniqueID {
        get {
            return this.jobCodeUniqueIDField;
        }
        set {
            this.jobCodeUniqueIDField = value;
        }
    }
    
    public string ServiceType {
        get {
            return this.serviceTypeField;
        }
        set {
            this.serviceTypeField = value;
        }
    }
    
    public string Technician {
        get {
            return this.technicianField;
        }
        set {
            this.technicianField = value;
        }
    }
    
    public string SegmentType {
        get {
            return this.segmentTypeField;
        }
        set {
            this.segmentTypeField = value;
        }
    }
    
    public string SegmentStatus {
        get {
            return this.segmentStatusField;
        }
        set {
            this.segmentStatusField = value;
        }
    }
    
    public string Status {
        get {
            return this.statusField;
        }
        set {
            this.statusField = value;
        }
    }
    
    public string ErrorMessage {
        get {
            return this.errorMessageField;
        }
        set {
            this.errorMessageField = value;
        }
    }
}
