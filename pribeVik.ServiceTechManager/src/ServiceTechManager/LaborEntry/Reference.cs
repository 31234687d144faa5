namespace pribeVik.ServiceTechManager.LaborEntry {
    using System.Xml.Serialization;
    using System.Web.Services;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/AddEditDelete")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/AddEditDelete")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/AddEditDelete", IncludeInSchema=false)]
    public enum ItemChoiceType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(":messageAdditionalHelpText")]
        messageAdditionalHelpText,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(":messageAdditionalHelpURI")]
        messageAdditionalHelpURI,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/AddEditDelete")]
    public enum LogicalExpressionTypeLogicalOperator {
        
        /// <remarks/>
        or,
        
        /// <remarks/>
        and,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/AddEditDelete")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/AddEditDelete")]
    public enum filterAttributeListDT {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.actionFlag")]
        AddEditDeleteactionFlag,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.serviceOrder")]
        AddEditDeleteAddEditDeleteDataserviceOrder,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.segmentNo")]
        AddEditDeleteAddEditDeleteDatasegmentNo,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.task")]
        AddEditDeleteAddEditDeleteDatatask,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.employee")]
        AddEditDeleteAddEditDeleteDataemployee,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.shift")]
        AddEditDeleteAddEditDeleteDatashift,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.startTime")]
        AddEditDeleteAddEditDeleteDatastartTime,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.endTime")]
        AddEditDeleteAddEditDeleteDataendTime,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.time")]
        AddEditDeleteAddEditDeleteDatatime,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.lino")]
        AddEditDeleteAddEditDeleteDatalino,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.hourlyLaborType")]
        AddEditDeleteAddEditDeleteDatahourlyLaborType,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.editedReason")]
        AddEditDeleteAddEditDeleteDataeditedReason,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.workDate")]
        AddEditDeleteAddEditDeleteDataworkDate,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.createdBy")]
        AddEditDeleteAddEditDeleteDatacreatedBy,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.source")]
        AddEditDeleteAddEditDeleteDatasource,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.sequence")]
        AddEditDeleteAddEditDeleteDatasequence,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.mDept")]
        AddEditDeleteAddEditDeleteDatamDept,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.pribeVikRef")]
        AddEditDeleteAddEditDeleteDatapribeVikRef,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.scheduledStartTime")]
        AddEditDeleteAddEditDeleteDatascheduledStartTime,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.scheduledEndTime")]
        AddEditDeleteAddEditDeleteDatascheduledEndTime,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.timeLoginID")]
        AddEditDeleteAddEditDeleteDatatimeLoginID,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.componentCode")]
        AddEditDeleteAddEditDeleteDatacomponentCode,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.employeeForeman")]
        AddEditDeleteAddEditDeleteDataemployeeForeman,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.orderForeman")]
        AddEditDeleteAddEditDeleteDataorderForeman,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.estimatedHours")]
        AddEditDeleteAddEditDeleteDataestimatedHours,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.roundedStartTime")]
        AddEditDeleteAddEditDeleteDataroundedStartTime,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.roundedEndTime")]
        AddEditDeleteAddEditDeleteDataroundedEndTime,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.roundedHours")]
        AddEditDeleteAddEditDeleteDataroundedHours,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.parentSeq")]
        AddEditDeleteAddEditDeleteDataparentSeq,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.manipulatedEntry")]
        AddEditDeleteAddEditDeleteDatamanipulatedEntry,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.timeZone")]
        AddEditDeleteAddEditDeleteDatatimeZone,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.errorMessage")]
        AddEditDeleteAddEditDeleteDataerrorMessage,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.status")]
        AddEditDeleteAddEditDeleteDatastatus,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.actionFlagLine")]
        AddEditDeleteAddEditDeleteDataactionFlagLine,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.role")]
        AddEditDeleteAddEditDeleteDatarole,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.apprentice")]
        AddEditDeleteAddEditDeleteDataapprentice,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.day")]
        AddEditDeleteAddEditDeleteDataday,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.field")]
        AddEditDeleteAddEditDeleteDatafield,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.fieldWithCustSupp")]
        AddEditDeleteAddEditDeleteDatafieldWithCustSupp,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.shop")]
        AddEditDeleteAddEditDeleteDatashop,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.travel")]
        AddEditDeleteAddEditDeleteDatatravel,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.leadHand")]
        AddEditDeleteAddEditDeleteDataleadHand,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.chargeHand")]
        AddEditDeleteAddEditDeleteDatachargeHand,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.confinedSpace")]
        AddEditDeleteAddEditDeleteDataconfinedSpace,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.injuryFree")]
        AddEditDeleteAddEditDeleteDatainjuryFree,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.incidentFree")]
        AddEditDeleteAddEditDeleteDataincidentFree,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.prc1")]
        AddEditDeleteAddEditDeleteDataprc1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.prc2")]
        AddEditDeleteAddEditDeleteDataprc2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.prc3")]
        AddEditDeleteAddEditDeleteDataprc3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.prc4")]
        AddEditDeleteAddEditDeleteDataprc4,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.prc5")]
        AddEditDeleteAddEditDeleteDataprc5,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.internalAppStat")]
        AddEditDeleteAddEditDeleteDatainternalAppStat,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.prcPresent")]
        AddEditDeleteAddEditDeleteDataprcPresent,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.distanceTravelled")]
        AddEditDeleteAddEditDeleteDatadistanceTravelled,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.distanceTravelledUnit")]
        AddEditDeleteAddEditDeleteDatadistanceTravelledUnit,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.perDiem")]
        AddEditDeleteAddEditDeleteDataperDiem,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.leaveOutAllow")]
        AddEditDeleteAddEditDeleteDataleaveOutAllow,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.firstAid")]
        AddEditDeleteAddEditDeleteDatafirstAid,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.injuryComments")]
        AddEditDeleteAddEditDeleteDatainjuryComments,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.incidentComments")]
        AddEditDeleteAddEditDeleteDataincidentComments,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.bankedTime")]
        AddEditDeleteAddEditDeleteDatabankedTime,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.painter")]
        AddEditDeleteAddEditDeleteDatapainter,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.toolCrib")]
        AddEditDeleteAddEditDeleteDatatoolCrib,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.warehouse")]
        AddEditDeleteAddEditDeleteDatawarehouse,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.dataLanguage")]
        AddEditDeleteAddEditDeleteDatadataLanguage,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AddEditDelete.AddEditDeleteData.sysLanguage")]
        AddEditDeleteAddEditDeleteDatasysLanguage,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void addEditDeleteLaborEntryCompletedEventHandler(object sender, addEditDeleteLaborEntryCompletedEventArgs e);
}
