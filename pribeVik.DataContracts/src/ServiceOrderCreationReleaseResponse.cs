using System.Xml.Serialization;


[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class ServiceOrderCreationReleaseResponse {
    
    private string companyNoField;
    
    private string sourceField;
    
    private string applicationUserField;
    
    private string languageField;
    
    private string actionField;
    
    private ServiceOrderCreationReleaseResponseHeaderDetails headerDetailsField;
    
    private ServiceOrderCreationReleaseResponseSegment[] segmentDetailsField;
    
    private ServiceOrderCreationReleaseResponseInformationArea[] informationAreaField;
    
    public string CompanyNo {
        get {
            return this.companyNoField;
        }
        set {
            this.companyNoField = value;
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
    
    public string ApplicationUser {
        get {
            return this.applicationUserField;
        }
        set {
            this.applicationUserField = value;
        }
    }
    
    public string Language {
        get {
            return this.languageField;
        }
        set {
            this.languageField = value;
        }
    }
    
    public string Action {
        get {
            return this.actionField;
        }
        set {
            this.actionField = value;
        }
    }
    
    public ServiceOrderCreationReleaseResponseHeaderDetails HeaderDetails {
        get {
            return this.headerDetailsField;
        }
        set {
            this.headerDetailsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("Segment", IsNullable=false)]
    public ServiceOrderCreationReleaseResponseSegment[] SegmentDetails {
        get {
            return this.segmentDetailsField;
        }
        set {
            this.segmentDetailsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("Message", IsNullable=false)]
    public ServiceOrderCreationReleaseResponseInformationArea[] InformationArea {
        get {
            return this.informationAreaField;
        }
        set {
            this.informationAreaField = value;
        }
    }
}
