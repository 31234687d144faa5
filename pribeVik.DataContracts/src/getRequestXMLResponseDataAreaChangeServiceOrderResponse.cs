/*
 * Maps the change service order part of an XML response: company, source, user, language and
 * nested order details, with numeric types where the request uses strings.
 */
using System.Xml.Serialization;


[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class getRequestXMLResponseDataAreaChangeServiceOrderResponse {
    
    /// <summary>
    /// CompanyNo is a ushort, so the XML text must be a whole number from 0 to 65535; a value such
    /// as 70000, or one containing letters, makes deserialization fail.
    /// </summary>
    private ushort companyNoField;
    
    private string sourceField;
    
    private string applicationUserField;
    
    /// <summary>
    /// Language is a byte, so only 0 to 255 can be read; 2 fits, but 256 does not.
    /// </summary>
    private byte languageField;
    
    private getRequestXMLResponseDataAreaChangeServiceOrderResponseOrderDetails orderDetailsField;
    
    public ushort CompanyNo {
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
    
    public byte Language {
        get {
            return this.languageField;
        }
        set {
            this.languageField = value;
        }
    }
    
    public getRequestXMLResponseDataAreaChangeServiceOrderResponseOrderDetails OrderDetails {
        get {
            return this.orderDetailsField;
        }
        set {
            this.orderDetailsField = value;
        }
    }
}
