/*
 * Holds the messageType and messageText pair of a reply. The elements take the property names
 * exactly as spelled, lower-case first letter included, because no XmlElement attribute renames
 * them.
 */
using System.Xml.Serialization;


[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class ServiceOrderCreationReleaseResponseInformationArea {
    
    private string messageTypeField;
    
    private string messageTextField;
    
    public string messageType {
        get {
            return this.messageTypeField;
        }
        set {
            this.messageTypeField = value;
        }
    }
    
    public string messageText {
        get {
            return this.messageTextField;
        }
        set {
            this.messageTextField = value;
        }
    }
}
