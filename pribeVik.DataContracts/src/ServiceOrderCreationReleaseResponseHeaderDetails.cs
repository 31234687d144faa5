using System.Xml.Serialization;


[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class ServiceOrderCreationReleaseResponseHeaderDetails {
    
    private string serviceCentreField;
    
    private string orderNoField;
    
    private string modelCodeField;
    
    private string manufacturerField;
    
    private string modelWithManfField;
    
    private string customerField;
    
    private string workSiteAddressField;
    
    private string jobGroupField;
    
    private string unitNoField;
    
    private string technicianField;
    
    private string statusField;
    
    private string errorMessageField;
    
    private string assignSegmentFromErpField;
    
    public string ServiceCentre {
        get {
            return this.serviceCentreField;
        }
        set {
            this.serviceCentreField = value;
        }
    }
    
    public string OrderNo {
        get {
            return this.orderNoField;
        }
        set {
            this.orderNoField = value;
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
    
    public string ModelWithManf {
        get {
            return this.modelWithManfField;
        }
        set {
            this.modelWithManfField = value;
        }
    }
    
    public string Customer {
        get {
            return this.customerField;
        }
        set {
            this.customerField = value;
        }
    }
    
    public string WorkSiteAddress {
        get {
            return this.workSiteAddressField;
        }
        set {
            this.workSiteAddressField = value;
        }
    }
    
    public string JobGroup {
        get {
            return this.jobGroupField;
        }
        set {
            this.jobGroupField = value;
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
    
    public string Technician {
        get {
            return this.technicianField;
        }
        set {
            this.technicianField = value;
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
    
    public string AssignSegmentFromErp {
        get {
            return this.assignSegmentFromErpField;
        }
        set {
            this.assignSegmentFromErpField = value;
        }
    }
}
