/*
 * Maps the order details inside a change service order response: service order and segment
 * numbers, customer, unit, model, serial number, technician, the unit change setting, and a status
 * with an error message. Every value is a string, so XmlSerializer takes element text as is
 * without numeric conversion, and a missing element leaves its property null. The names match the
 * request-side OrderDetails type, but ChangeUnitOnSOHeader is declared in a different position, so
 * copying between the two has to go by name.
 */
using System.Xml.Serialization;


[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class getRequestXMLResponseDataAreaChangeServiceOrderResponseOrderDetails {
    
    private string serviceOrderNoField;
    
    private string segmentNoField;
    
    private string customerField;
    
    private string unitNoField;
    
    private string modelCodeField;
    
    private string serialNumberField;
    
    private string technicianField;
    
    private string changeUnitOnSOHeaderField;
    
    /// <summary>
    /// Status and ErrorMessage are filled only when the response contains those elements; otherwise
    /// they stay null rather than empty.
    /// </summary>
    private string statusField;
    
    private string errorMessageField;
    
    public string ServiceOrderNo {
        get {
            return this.serviceOrderNoField;
        }
        set {
            this.serviceOrderNoField = value;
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
    
    public string Customer {
        get {
            return this.customerField;
        }
        set {
            this.customerField = value;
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
    
    public string SerialNumber {
        get {
            return this.serialNumberField;
        }
        set {
            this.serialNumberField = value;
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
    
    public string ChangeUnitOnSOHeader {
        get {
            return this.changeUnitOnSOHeaderField;
        }
        set {
            this.changeUnitOnSOHeaderField = value;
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
