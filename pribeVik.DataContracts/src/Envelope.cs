/*
 * XmlSerializer reads a reply into these classes: Envelope is matched as the root element in the
 * SOAP envelope namespace, its Body property maps to the Body element, and the Body's single child
 * is read into getRequestXMLResponse.
 */
using System.Xml.Serialization;


/// <summary>
/// The SOAP envelope around an ERP integrator reply; Body holds the getRequestXMLResponse element.
/// </summary>
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xmlsoap.org/soap/envelope/")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.xmlsoap.org/soap/envelope/", IsNullable=false)]
public class Envelope {
    
    private EnvelopeBody bodyField;
    
    public EnvelopeBody Body {
        get {
            return this.bodyField;
        }
        set {
            this.bodyField = value;
        }
    }
}

/// <summary>
/// The Body element of the envelope. It sits in the same SOAP namespace as its parent and has no
/// schema type name of its own.
/// </summary>
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xmlsoap.org/soap/envelope/")]
public class EnvelopeBody {
    
    private getRequestXMLResponse getRequestXMLResponseField;
    
    /// <summary>
    /// Only a child element in this namespace is read into the property. A getRequestXMLResponse
    /// element in any other namespace is skipped, and the property stays null.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.infor.com/businessinterface/ERPIntegrator")]
    public getRequestXMLResponse getRequestXMLResponse {
        get {
            return this.getRequestXMLResponseField;
        }
        set {
            this.getRequestXMLResponseField = value;
        }
    }
}
