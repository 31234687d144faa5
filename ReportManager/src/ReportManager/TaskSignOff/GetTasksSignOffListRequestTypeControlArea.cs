using System.Xml.Serialization;

namespace ReportManager.TaskSignOff {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESTGetTasksSignOffList")]
    public class GetTasksSignOffListRequestTypeControlArea {
        
        private processingScope processingScopeField;

        public GetTasksSignOffListRequestTypeControlArea() {
            this.processingScopeField = processingScope.request;
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(processingScope.request)]
        public processingScope processingScope {
            get {
                return this.processingScopeField;
            }
            set {
                this.processingScopeField = value;
            }
        }
    }
}
