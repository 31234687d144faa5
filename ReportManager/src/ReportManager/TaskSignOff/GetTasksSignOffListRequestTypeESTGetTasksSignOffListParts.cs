namespace ReportManager.TaskSignOff {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESTGetTasksSignOffList")]
    public partial class GetTasksSignOffListRequestTypeESTGetTasksSignOffListParts {
        
        private string partsItemField;
        
        private string partsDescField;
        
        private decimal partsQtyField;

        private bool partsQtyFieldSpecified;

        private decimal partsPriceField;

        private bool partsPriceFieldSpecified;

        private decimal partsCoreChargeField;

        private bool partsCoreChargeFieldSpecified;

        private decimal partsDiscountAmtField;

        private bool partsDiscountAmtFieldSpecified;

        private decimal partsAmtField;

        private bool partsAmtFieldSpecified;

        private decimal partsEstQtyField;

        private bool partsEstQtyFieldSpecified;

        private string aliasPartField;
        
        private decimal partsTobeDelQtyField;

        private bool partsTobeDelQtyFieldSpecified;

        private string partsWarehouseTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string partsItem {
            get {
                return this.partsItemField;
            }
            set {
                this.partsItemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string partsDesc {
            get {
                return this.partsDescField;
            }
            set {
                this.partsDescField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal partsQty {
            get {
                return this.partsQtyField;
            }
            set {
                this.partsQtyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partsQtySpecified {
            get {
                return this.partsQtyFieldSpecified;
            }
            set {
                this.partsQtyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal partsPrice {
            get {
                return this.partsPriceField;
            }
            set {
                this.partsPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partsPriceSpecified {
            get {
                return this.partsPriceFieldSpecified;
            }
            set {
                this.partsPriceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal partsCoreCharge {
            get {
                return this.partsCoreChargeField;
            }
            set {
                this.partsCoreChargeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partsCoreChargeSpecified {
            get {
                return this.partsCoreChargeFieldSpecified;
            }
            set {
                this.partsCoreChargeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal partsDiscountAmt {
            get {
                return this.partsDiscountAmtField;
            }
            set {
                this.partsDiscountAmtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partsDiscountAmtSpecified {
            get {
                return this.partsDiscountAmtFieldSpecified;
            }
            set {
                this.partsDiscountAmtFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal partsAmt {
            get {
                return this.partsAmtField;
            }
            set {
                this.partsAmtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partsAmtSpecified {
            get {
                return this.partsAmtFieldSpecified;
            }
            set {
                this.partsAmtFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal partsEstQty {
            get {
                return this.partsEstQtyField;
            }
            set {
                this.partsEstQtyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partsEstQtySpecified {
            get {
                return this.partsEstQtyFieldSpecified;
            }
            set {
                this.partsEstQtyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string aliasPart {
            get {
                return this.aliasPartField;
            }
            set {
                this.aliasPartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal partsTobeDelQty {
            get {
                return this.partsTobeDelQtyField;
            }
            set {
                this.partsTobeDelQtyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partsTobeDelQtySpecified {
            get {
                return this.partsTobeDelQtyFieldSpecified;
            }
            set {
                this.partsTobeDelQtyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string partsWarehouseType {
            get {
                return this.partsWarehouseTypeField;
            }
            set {
                this.partsWarehouseTypeField = value;
            }
        }
    }
}
