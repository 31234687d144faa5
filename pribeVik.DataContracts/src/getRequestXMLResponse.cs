/*
 * Serves as the XML root of a response envelope and holds one inner getRequestXMLResponse1 object.
 */
using System.Xml.Serialization;


[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ERPIntegrator")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.infor.com/businessinterface/ERPIntegrator", IsNullable=false)]
public class getRequestXMLResponse {
    
    private getRequestXMLResponse1 getRequestXMLResponse1Field;
    
    /// <summary>
    /// The inner element is named getRequestXMLResponse and written with an empty namespace, so it
    /// is unqualified even though the root element sits in the namespace set on XmlRoot.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("getRequestXMLResponse", Namespace="")]
    public getRequestXMLResponse1 getRequestXMLResponse1 {
        get {
            return this.getRequestXMLResponse1Field;
        }
        set {
            this.getRequestXMLResponse1Field = value;
        }
    }
}
