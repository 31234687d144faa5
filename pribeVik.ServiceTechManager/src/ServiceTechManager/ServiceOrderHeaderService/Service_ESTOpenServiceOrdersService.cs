using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace pribeVik.ServiceTechManager.ServiceOrderHeaderService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESTOpenServiceOrders")]
    public class GetOpenServiceOrdersRequestTypeESTOpenServiceOrdersServiceOrderOtherLine {
        
        private string costComponentField;
        
        private string descriptionField;
        
        private decimal actualQuantityField;
        
        private bool actualQuantityFieldSpecified;
        
        private decimal salesPriceField;

        private bool salesPriceFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string costComponent {
            get {
                return this.costComponentField;
            }
            set {
                this.costComponentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal actualQuantity {
            get {
                return this.actualQuantityField;
            }
            set {
                this.actualQuantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actualQuantitySpecified {
            get {
                return this.actualQuantityFieldSpecified;
            }
            set {
                this.actualQuantityFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal salesPrice {
            get {
                return this.salesPriceField;
            }
            set {
                this.salesPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool salesPriceSpecified {
            get {
                return this.salesPriceFieldSpecified;
            }
            set {
                this.salesPriceFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetOpenServiceOrdersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetOpenServiceOrdersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public pribeVik.ServiceTechManager.ServiceOrderHeaderService.GetOpenServiceOrdersResponseType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((pribeVik.ServiceTechManager.ServiceOrderHeaderService.GetOpenServiceOrdersResponseType)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetAllOpenServiceOrdersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetAllOpenServiceOrdersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public pribeVik.ServiceTechManager.ServiceOrderHeaderService.GetAllOpenServiceOrdersResponseType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((pribeVik.ServiceTechManager.ServiceOrderHeaderService.GetAllOpenServiceOrdersResponseType)(this.results[0]));
            }
        }
    }
}
