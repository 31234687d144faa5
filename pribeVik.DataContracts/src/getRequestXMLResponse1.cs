/*
 * XmlSerializer reads a reply as a chain: the getRequestXMLResponse1 element holds a DataArea
 * element, which holds a ChangeServiceOrderResponse element. A caller walks that chain, and any
 * level whose element is absent stays null.
 */
using System.Xml.Serialization;


[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class getRequestXMLResponse1 {
    
    private getRequestXMLResponseDataArea dataAreaField;
    
    /// <summary>
    /// Read from a child element named DataArea, the property name. No namespace is given on the
    /// property.
    /// </summary>
    public getRequestXMLResponseDataArea DataArea {
        get {
            return this.dataAreaField;
        }
        set {
            this.dataAreaField = value;
        }
    }
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class getRequestXMLResponseDataArea {
    
    private getRequestXMLResponseDataAreaChangeServiceOrderResponse changeServiceOrderResponseField;
    
    /// <summary>
    /// Filled from the ChangeServiceOrderResponse element. It stays null when that element is
    /// missing from the DataArea.
    /// </summary>
    public getRequestXMLResponseDataAreaChangeServiceOrderResponse ChangeServiceOrderResponse {
        get {
            return this.changeServiceOrderResponseField;
        }
        set {
            this.changeServiceOrderResponseField = value;
        }
    }
}
