namespace pribeVik.ServiceTechManager.ServiceOrderService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESTServiceOrder")]
    public enum processingScope {
        
        /// <remarks/>
        not_applicable,
        
        /// <remarks/>
        request,
        
        /// <remarks/>
        business_entity,
        
        /// <remarks/>
        business_entity_component,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESTServiceOrder")]
    public enum filterAttributeListDT {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.serviceOrderNo")]
        ESTServiceOrderserviceOrderNo,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.serviceSegmentNo")]
        ESTServiceOrderserviceSegmentNo,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.servicePart")]
        ESTServiceOrderservicePart,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.serviceDeliveryType")]
        ESTServiceOrderserviceDeliveryType,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.serviceEstimatedQuantity")]
        ESTServiceOrderserviceEstimatedQuantity,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.serviceTask")]
        ESTServiceOrderserviceTask,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.serviceEstimatedHours")]
        ESTServiceOrderserviceEstimatedHours,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.serviceCostComponent")]
        ESTServiceOrderserviceCostComponent,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.serviceOtherEstimatedQuantity")]
        ESTServiceOrderserviceOtherEstimatedQuantity,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.serviceOtherActualQuantity")]
        ESTServiceOrderserviceOtherActualQuantity,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.serviceWarehouse")]
        ESTServiceOrderserviceWarehouse,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.technician")]
        ESTServiceOrdertechnician,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.serviceLineNumber")]
        ESTServiceOrderserviceLineNumber,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.employeeCode")]
        ESTServiceOrderemployeeCode,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.returnLine")]
        ESTServiceOrderreturnLine,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.shipFromAddress")]
        ESTServiceOrdershipFromAddress,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.receiptNo")]
        ESTServiceOrderreceiptNo,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.reversalLineNo")]
        ESTServiceOrderreversalLineNo,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.dealerTime")]
        ESTServiceOrderdealerTime,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.dealerFactor")]
        ESTServiceOrderdealerFactor,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.estimatedHours")]
        ESTServiceOrderestimatedHours,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.timeGuideCode")]
        ESTServiceOrdertimeGuideCode,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.errorMessage")]
        ESTServiceOrdererrorMessage,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.laborRateTimeUnit")]
        ESTServiceOrderlaborRateTimeUnit,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.source")]
        ESTServiceOrdersource,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.user")]
        ESTServiceOrderuser,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.dataLanguage")]
        ESTServiceOrderdataLanguage,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.sysLanguage")]
        ESTServiceOrdersysLanguage,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.LineQuantity.lineNo")]
        ESTServiceOrderLineQuantitylineNo,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.LineQuantity.quantity")]
        ESTServiceOrderLineQuantityquantity,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.LineQuantity.message")]
        ESTServiceOrderLineQuantitymessage,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.LineQuantity.source")]
        ESTServiceOrderLineQuantitysource,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.LineQuantity.user")]
        ESTServiceOrderLineQuantityuser,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.LineQuantity.dataLanguage")]
        ESTServiceOrderLineQuantitydataLanguage,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTServiceOrder.LineQuantity.sysLanguage")]
        ESTServiceOrderLineQuantitysysLanguage,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESTServiceOrder", TypeName="tsmdm.dltp")]
    public enum tsmdmdltp {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item,
        
        /// <remarks/>
        warh,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("warh.car")]
        warhcar,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("warh.direct")]
        warhdirect,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("warh.kit")]
        warhkit,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("warh.serv")]
        warhserv,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("purch.order")]
        purchorder,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("purch.local")]
        purchlocal,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("return.car")]
        returncar,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("return.warh")]
        returnwarh,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESTServiceOrder")]
    public enum ComparisonExpressionTypeComparisonOperator {
        
        /// <remarks/>
        le,
        
        /// <remarks/>
        lt,
        
        /// <remarks/>
        ge,
        
        /// <remarks/>
        gt,
        
        /// <remarks/>
        ne,
        
        /// <remarks/>
        eq,
        
        /// <remarks/>
        like,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESTServiceOrder")]
    public enum LogicalExpressionTypeLogicalOperator {
        
        /// <remarks/>
        or,
        
        /// <remarks/>
        and,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESTServiceOrder")]
    public enum MessageMessageType {
        
        /// <remarks/>
        Error,
        
        /// <remarks/>
        Warning,
        
        /// <remarks/>
        Information,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESTServiceOrder", IncludeInSchema=false)]
    public enum ItemChoiceType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(":messageAdditionalHelpText")]
        messageAdditionalHelpText,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(":messageAdditionalHelpURI")]
        messageAdditionalHelpURI,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void CreateReceiptCompletedEventHandler(object sender, CreateReceiptCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void DeleteLaborLinesCompletedEventHandler(object sender, DeleteLaborLinesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void DeleteOthersLinesCompletedEventHandler(object sender, DeleteOthersLinesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void DeletePartsLinesCompletedEventHandler(object sender, DeletePartsLinesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void FetchTaskEstimatedHoursCompletedEventHandler(object sender, FetchTaskEstimatedHoursCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void InsertLaborDetailsCompletedEventHandler(object sender, InsertLaborDetailsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void InsertOtherDetailsCompletedEventHandler(object sender, InsertOtherDetailsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void InsertPartDetailsCompletedEventHandler(object sender, InsertPartDetailsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void InsertPartReversalDetailsCompletedEventHandler(object sender, InsertPartReversalDetailsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void UpdateLaborQuantityCompletedEventHandler(object sender, UpdateLaborQuantityCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void UpdateOthersQuantityCompletedEventHandler(object sender, UpdateOthersQuantityCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void UpdatePartsQuantityCompletedEventHandler(object sender, UpdatePartsQuantityCompletedEventArgs e);
}
