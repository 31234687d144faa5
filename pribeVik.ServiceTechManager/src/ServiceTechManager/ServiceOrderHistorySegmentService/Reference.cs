namespace pribeVik.ServiceTechManager.ServiceOrderHistorySegmentService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESTOrderLines")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESTOrderLines")]
    public enum filterAttributeListDT {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.orderNumber")]
        ESTOrderLinesorderNumber,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.companyNumber")]
        ESTOrderLinescompanyNumber,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.returnStruct")]
        ESTOrderLinesreturnStruct,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.language")]
        ESTOrderLineslanguage,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.mleLanguage")]
        ESTOrderLinesmleLanguage,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.model")]
        ESTOrderLinesmodel,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serialNumber")]
        ESTOrderLinesserialNumber,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.lineStatus")]
        ESTOrderLineslineStatus,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.sortBy")]
        ESTOrderLinessortBy,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.sortDirection")]
        ESTOrderLinessortDirection,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.pageStart")]
        ESTOrderLinespageStart,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.rowCount")]
        ESTOrderLinesrowCount,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.totalRecords")]
        ESTOrderLinestotalRecords,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.itemCode")]
        ESTOrderLinesitemCode,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.fetAndTireTax")]
        ESTOrderLinesfetAndTireTax,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.segmentNumber")]
        ESTOrderLinessegmentNumber,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.dataLanguage")]
        ESTOrderLinesdataLanguage,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.sysLanguage")]
        ESTOrderLinessysLanguage,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.rentalContractLine.rentalPositionNumber")]
        ESTOrderLinesrentalContractLinerentalPositionNumber,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.rentalContractLine.rentalUnitNumber")]
        ESTOrderLinesrentalContractLinerentalUnitNumber,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.rentalContractLine.rentalSequenceNumber")]
        ESTOrderLinesrentalContractLinerentalSequenceNumber,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.rentalContractLine.rentalModelCode")]
        ESTOrderLinesrentalContractLinerentalModelCode,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.rentalContractLine.rentalModelDescription")]
        ESTOrderLinesrentalContractLinerentalModelDescription,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.rentalContractLine.rentalTaxAmount")]
        ESTOrderLinesrentalContractLinerentalTaxAmount,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.rentalContractLine.rentalTotalAmount")]
        ESTOrderLinesrentalContractLinerentalTotalAmount,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.rentalContractLine.rentalStatus")]
        ESTOrderLinesrentalContractLinerentalStatus,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.rentalContractLine.rentalStartDate")]
        ESTOrderLinesrentalContractLinerentalStartDate,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.rentalContractLine.rentalEndDate")]
        ESTOrderLinesrentalContractLinerentalEndDate,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.rentalContractLine.rentalManufacturer")]
        ESTOrderLinesrentalContractLinerentalManufacturer,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.rentalContractLine.rentalSerialNumber")]
        ESTOrderLinesrentalContractLinerentalSerialNumber,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.rentalContractLine.rentalPlannedDeliveryDate")]
        ESTOrderLinesrentalContractLinerentalPlannedDeliveryDate,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.rentalContractLine.rentalInsurance")]
        ESTOrderLinesrentalContractLinerentalInsurance,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.rentalContractLine.rentalAmount")]
        ESTOrderLinesrentalContractLinerentalAmount,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.rentalContractLine.rentalItemType")]
        ESTOrderLinesrentalContractLinerentalItemType,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.rentalContractLine.rentalChargeCode")]
        ESTOrderLinesrentalContractLinerentalChargeCode,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.rentalContractLine.rentalChargeDesc")]
        ESTOrderLinesrentalContractLinerentalChargeDesc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.segmentNumber")]
        ESTOrderLinesserviceOrderLinesegmentNumber,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.serviceType")]
        ESTOrderLinesserviceOrderLineserviceType,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.modelCode")]
        ESTOrderLinesserviceOrderLinemodelCode,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.modelDescription")]
        ESTOrderLinesserviceOrderLinemodelDescription,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.jobCode")]
        ESTOrderLinesserviceOrderLinejobCode,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.jobDescription")]
        ESTOrderLinesserviceOrderLinejobDescription,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.promiseDate")]
        ESTOrderLinesserviceOrderLinepromiseDate,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.componentCode")]
        ESTOrderLinesserviceOrderLinecomponentCode,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.manufacturer")]
        ESTOrderLinesserviceOrderLinemanufacturer,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.serialNumber")]
        ESTOrderLinesserviceOrderLineserialNumber,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.customerUnit")]
        ESTOrderLinesserviceOrderLinecustomerUnit,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.serviceActualTaxAmount")]
        ESTOrderLinesserviceOrderLineserviceActualTaxAmount,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.serviceActualAmount")]
        ESTOrderLinesserviceOrderLineserviceActualAmount,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.serviceActualTotal")]
        ESTOrderLinesserviceOrderLineserviceActualTotal,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.serviceStatus")]
        ESTOrderLinesserviceOrderLineserviceStatus,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.serviceSegmentType")]
        ESTOrderLinesserviceOrderLineserviceSegmentType,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.serviceEstimateAmount")]
        ESTOrderLinesserviceOrderLineserviceEstimateAmount,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.serviceEstimateTotal")]
        ESTOrderLinesserviceOrderLineserviceEstimateTotal,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.serviceEstimateTaxAmount")]
        ESTOrderLinesserviceOrderLineserviceEstimateTaxAmount,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.legacyRecord")]
        ESTOrderLinesserviceOrderLinelegacyRecord,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.serviceUnitNumber")]
        ESTOrderLinesserviceOrderLineserviceUnitNumber,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.partsLine.partCode")]
        ESTOrderLinesserviceOrderLinepartsLinepartCode,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.partsLine.partDescription")]
        ESTOrderLinesserviceOrderLinepartsLinepartDescription,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.partsLine.warehouse")]
        ESTOrderLinesserviceOrderLinepartsLinewarehouse,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.partsLine.deliveryType")]
        ESTOrderLinesserviceOrderLinepartsLinedeliveryType,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.partsLine.deliveryQuantity")]
        ESTOrderLinesserviceOrderLinepartsLinedeliveryQuantity,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.partsLine.salesPrice")]
        ESTOrderLinesserviceOrderLinepartsLinesalesPrice,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.partsLine.aliasPart")]
        ESTOrderLinesserviceOrderLinepartsLinealiasPart,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.laborLine.taskCode")]
        ESTOrderLinesserviceOrderLinelaborLinetaskCode,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.laborLine.description")]
        ESTOrderLinesserviceOrderLinelaborLinedescription,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.laborLine.hourlyLaborType")]
        ESTOrderLinesserviceOrderLinelaborLinehourlyLaborType,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.laborLine.actualTime")]
        ESTOrderLinesserviceOrderLinelaborLineactualTime,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.laborLine.salesRate")]
        ESTOrderLinesserviceOrderLinelaborLinesalesRate,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.laborLine.workDate")]
        ESTOrderLinesserviceOrderLinelaborLineworkDate,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.laborLine.employee")]
        ESTOrderLinesserviceOrderLinelaborLineemployee,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.otherLine.costComponent")]
        ESTOrderLinesserviceOrderLineotherLinecostComponent,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.otherLine.description")]
        ESTOrderLinesserviceOrderLineotherLinedescription,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.otherLine.actualQuantity")]
        ESTOrderLinesserviceOrderLineotherLineactualQuantity,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.serviceOrderLine.otherLine.salesPrice")]
        ESTOrderLinesserviceOrderLineotherLinesalesPrice,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.partOrderLine.itemCode")]
        ESTOrderLinespartOrderLineitemCode,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.partOrderLine.itemDescription")]
        ESTOrderLinespartOrderLineitemDescription,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.partOrderLine.unitOfMeasure")]
        ESTOrderLinespartOrderLineunitOfMeasure,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.partOrderLine.weight")]
        ESTOrderLinespartOrderLineweight,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.partOrderLine.orderedQuantity")]
        ESTOrderLinespartOrderLineorderedQuantity,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.partOrderLine.shippedQuantity")]
        ESTOrderLinespartOrderLineshippedQuantity,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.partOrderLine.backOrderedQuantity")]
        ESTOrderLinespartOrderLinebackOrderedQuantity,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.partOrderLine.listPrice")]
        ESTOrderLinespartOrderLinelistPrice,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.partOrderLine.taxAmount")]
        ESTOrderLinespartOrderLinetaxAmount,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.partOrderLine.coreCharge")]
        ESTOrderLinespartOrderLinecoreCharge,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.partOrderLine.ecAmount")]
        ESTOrderLinespartOrderLineecAmount,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.partOrderLine.totalAmount")]
        ESTOrderLinespartOrderLinetotalAmount,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.partOrderLine.status")]
        ESTOrderLinespartOrderLinestatus,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.partOrderLine.itemPosition")]
        ESTOrderLinespartOrderLineitemPosition,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.partOrderLine.amount")]
        ESTOrderLinespartOrderLineamount,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.partOrderLine.aliasPart")]
        ESTOrderLinespartOrderLinealiasPart,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.equipmentOrderLine.eqPositionNumber")]
        ESTOrderLinesequipmentOrderLineeqPositionNumber,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.equipmentOrderLine.eqUnitNumber")]
        ESTOrderLinesequipmentOrderLineeqUnitNumber,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.equipmentOrderLine.eqModelCode")]
        ESTOrderLinesequipmentOrderLineeqModelCode,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.equipmentOrderLine.eqModelDescription")]
        ESTOrderLinesequipmentOrderLineeqModelDescription,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.equipmentOrderLine.equipmentOffice")]
        ESTOrderLinesequipmentOrderLineequipmentOffice,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.equipmentOrderLine.equipmentOfficeDescription")]
        ESTOrderLinesequipmentOrderLineequipmentOfficeDescription,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.equipmentOrderLine.eqTaxAmount")]
        ESTOrderLinesequipmentOrderLineeqTaxAmount,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.equipmentOrderLine.eqTotalAmount")]
        ESTOrderLinesequipmentOrderLineeqTotalAmount,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.equipmentOrderLine.eqSequenceNumber")]
        ESTOrderLinesequipmentOrderLineeqSequenceNumber,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.equipmentOrderLine.eqSerialNumber")]
        ESTOrderLinesequipmentOrderLineeqSerialNumber,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.equipmentOrderLine.eqLineType")]
        ESTOrderLinesequipmentOrderLineeqLineType,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.equipmentOrderLine.eqManufacturer")]
        ESTOrderLinesequipmentOrderLineeqManufacturer,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.equipmentOrderLine.eqStatus")]
        ESTOrderLinesequipmentOrderLineeqStatus,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.equipmentOrderLine.eqAmount")]
        ESTOrderLinesequipmentOrderLineeqAmount,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.equipmentOrderLine.eqChargeCode")]
        ESTOrderLinesequipmentOrderLineeqChargeCode,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ESTOrderLines.equipmentOrderLine.eqChargeDesc")]
        ESTOrderLinesequipmentOrderLineeqChargeDesc,
    }
}
