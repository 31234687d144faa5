using System.Xml.Serialization;


[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
public class InsertAssignmentsResponse {
    
    private InsertAssignmentsResponseAssignmentResponse[] insertAssignmentsResultField;
    
    [System.Xml.Serialization.XmlArrayItemAttribute("AssignmentResponse", IsNullable=false)]
    public InsertAssignmentsResponseAssignmentResponse[] InsertAssignmentsResult {
        get {
            return this.insertAssignmentsResultField;
        }
        set {
            this.insertAssignmentsResultField = value;
        }
    }
}
