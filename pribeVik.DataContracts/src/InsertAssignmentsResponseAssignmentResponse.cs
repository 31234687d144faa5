using System;


[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
public class InsertAssignmentsResponseAssignmentResponse {
    
    private System.DateTime assignmentDateField;
    
    private string assignmentStatusField;
    
    private string exceptionOcurredField;
    
    private byte segmentField;
    
    private string validationMessageField;
    
    private string workOrderField;
    
    public System.DateTime AssignmentDate {
        get {
            return this.assignmentDateField;
        }
        set {
            this.assignmentDateField = value;
        }
    }
    
    public string AssignmentStatus {
        get {
            return this.assignmentStatusField;
        }
        set {
            this.assignmentStatusField = value;
        }
    }
    
    public string ExceptionOcurred {
        get {
            return this.exceptionOcurredField;
        }
        set {
            this.exceptionOcurredField = value;
        }
    }
    
    public byte Segment {
        get {
            return this.segmentField;
        }
        set {
            this.segmentField = value;
        }
    }
    
    public string ValidationMessage {
        get {
            return this.validationMessageField;
        }
        set {
            this.validationMessageField = value;
        }
    }
    
    public string WorkOrder {
        get {
            return this.workOrderField;
        }
        set {
            this.workOrderField = value;
        }
    }
}
