/*
 * Models the reply to a change-service-order call as nested classes. External wraps an
 * ExternalChangeServiceOrderResponse, which carries company id, source and user plus two siblings,
 * OrderDetails and SegmentDetails; SegmentDetails wraps a single Segment. Unlike the request,
 * segment data sits beside the order details rather than inside them, and there is no key field.
 * Several members are ushort or byte where the request uses string or object, so reading text that
 * is not a number in range fails. Status and ErrorMessage appear at both order and segment level.
 */
namespace DataContracts.ServiceManager {
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    public class UpdateSegmentDetailsResponse
    {
        /// <summary>
        /// Only External carries [DataContract] here; the other nested types carry XmlSerializer
        /// attributes, so their XML shape follows XmlSerializer rules.
        /// </summary>
        [Serializable()]
        [DataContract]
        public class External {
            /// <summary>
            /// With no root attribute, XmlSerializer expects the root element to be named External;
            /// this field stays null until it is set or read in.
            /// </summary>
            private ExternalChangeServiceOrderResponse changeServiceOrderResponseField;

            public ExternalChangeServiceOrderResponse ChangeServiceOrderResponse {
                get {
                    return this.changeServiceOrderResponseField;
                }
                set {
                    this.changeServiceOrderResponseField = value;
                }
            }
        }

        /// <summary>
        /// DesignerCategory("code") makes designer-aware tools open the class as code rather than
        /// in a designer. XmlType(AnonymousType=true) tells XmlSerializer the type has no named
        /// schema type, so its contents are described inline under the element that uses it.
        /// </summary>
        [Serializable()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlType(AnonymousType=true)]
        public class ExternalChangeServiceOrderResponse {
            /// <summary>
            /// ushort limits CompanyId to 0 through 65535; an element holding "70000" or "A1" makes
            /// XmlSerializer throw while reading, and a missing element leaves 0.
            /// </summary>
            private ushort companyIdField;

            private string sourceField;

            private string applicationUserField;

            /// <summary>
            /// OrderDetails and SegmentDetails are siblings here, while in the request
            /// SegmentDetails sits inside OrderDetails, so mapping one shape to the other means
            /// moving it between levels.
            /// </summary>
            private ExternalChangeServiceOrderResponseOrderDetails orderDetailsField;

            private ExternalChangeServiceOrderResponseSegmentDetails segmentDetailsField;

            /// <summary>
            /// The property name becomes the XML element name under XmlSerializer, so CompanyId
            /// must keep this exact spelling and case to match incoming replies.
            /// </summary>
            public ushort CompanyId {
                get {
                    return this.companyIdField;
                }
                set {
                    this.companyIdField = value;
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

            public ExternalChangeServiceOrderResponseOrderDetails OrderDetails {
                get {
                    return this.orderDetailsField;
                }
                set {
                    this.orderDetailsField = value;
                }
            }

            public ExternalChangeServiceOrderResponseSegmentDetails SegmentDetails {
                get {
                    return this.segmentDetailsField;
                }
                set {
                    this.segmentDetailsField = value;
                }
            }
        }

        /// <summary>
        /// Order-level result values: strings for the order number, status and error text, bytes
        /// for the status code and meters, and object for the rest.
        /// </summary>
        [Serializable()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlType(AnonymousType=true)]
        public class ExternalChangeServiceOrderResponseOrderDetails {
            /// <summary>
            /// When XmlSerializer reads an object-typed element that has no xsi:type attribute, the
            /// value comes back as an XmlNode array rather than a string. Readers of these members
            /// therefore have to check the runtime type.
            /// </summary>
            private object tokenNumberField;

            private string orderNoField;

            /// <summary>
            /// WOStatus is a byte from 0 to 255, and 0 is also its value when the element is
            /// absent, so a missing status and a status of 0 look the same.
            /// </summary>
            private byte wOStatusField;

            private object pONumberField;

            private object modelCodeField;

            private object customerField;

            private object unitNoField;

            private object contactField;

            private object worksiteAddressField;

            /// <summary>
            /// A meter reading of 255 fits, while 256 fails to deserialize.
            /// </summary>
            private byte meter1Field;

            private byte meter2Field;

            private object internalTextField;

            private object externalTextField;

            private object technicianField;

            /// <summary>
            /// These are null when absent; the segment type has its own Status and ErrorMessage
            /// pair, which is read separately from this one.
            /// </summary>
            private string statusField;

            private string errorMessageField;

            public object TokenNumber {
                get {
                    return this.tokenNumberField;
                }
                set {
                    this.tokenNumberField = value;
                }
            }

            public string OrderNo {
                get {
                    return this.orderNoField;
                }
                set {
                    this.orderNoField = value;
                }
            }

            public byte WOStatus {
                get {
                    return this.wOStatusField;
                }
                set {
                    this.wOStatusField = value;
                }
            }

            public object PONumber {
                get {
                    return this.pONumberField;
                }
                set {
                    this.pONumberField = value;
                }
            }

            public object ModelCode {
                get {
                    return this.modelCodeField;
                }
                set {
                    this.modelCodeField = value;
                }
            }

            public object Customer {
                get {
                    return this.customerField;
                }
                set {
                    this.customerField = value;
                }
            }

            public object UnitNo {
                get {
                    return this.unitNoField;
                }
                set {
                    this.unitNoField = value;
                }
            }

            public object Contact {
                get {
                    return this.contactField;
                }
                set {
                    this.contactField = value;
                }
            }

            public object WorksiteAddress {
                get {
                    return this.worksiteAddressField;
                }
                set {
                    this.worksiteAddressField = value;
                }
            }

            public byte Meter1 {
                get {
                    return this.meter1Field;
                }
                set {
                    this.meter1Field = value;
                }
            }

            public byte Meter2 {
                get {
                    return this.meter2Field;
                }
                set {
                    this.meter2Field = value;
                }
            }

            public object InternalText {
                get {
                    return this.internalTextField;
                }
                set {
                    this.internalTextField = value;
                }
            }

            public object ExternalText {
                get {
                    return this.externalTextField;
                }
                set {
                    this.externalTextField = value;
                }
            }

            public object Technician {
                get {
                    return this.technicianField;
                }
                set {
                    this.technicianField = value;
                }
            }

            public string Status {
                get {
                    return this.statusField;
                }
                set {
                    this.statusField = value;
                }
            }

            public string ErrorMessage {
                get {
                    return this.errorMessageField;
                }
                set {
                    this.errorMessageField = value;
                }
            }
        }

        /// <summary>
        /// This holds a single Segment rather than a list, so one reply carries at most one
        /// segment's result.
        /// </summary>
        [Serializable()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlType(AnonymousType=true)]
        public class ExternalChangeServiceOrderResponseSegmentDetails {
            private ExternalChangeServiceOrderResponseSegmentDetailsSegment segmentField;

            public ExternalChangeServiceOrderResponseSegmentDetailsSegment Segment {
                get {
                    return this.segmentField;
                }
                set {
                    this.segmentField = value;
                }
            }
        }

        /// <summary>
        /// Segment-level result with numbers as byte, codes and status as strings, and free text as
        /// object. It adds ComponentCode and CoverageText, which the request segment lacks.
        /// </summary>
        [Serializable()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlType(AnonymousType=true)]
        public class ExternalChangeServiceOrderResponseSegmentDetailsSegment {
            /// <summary>
            /// The request's string "12" reads back as 12, while "300" or "A" fails when read into
            /// this byte.
            /// </summary>
            private byte segmentNoField;

            private string saleTypeField;

            private object chargeableDepartmentField;

            /// <summary>
            /// ServiceType is typed string here, where the request allows any object.
            /// </summary>
            private string serviceTypeField;

            private object unitNoField;

            private object modelCodeField;

            private object manufacturerField;

            private object modelWithManfField;

            private object worksiteAddressField;

            /// <summary>
            /// Reading "true" into this byte throws, and 0 is also the value when IsPM is absent.
            /// </summary>
            private byte isPMField;

            private object serviceEventField;

            /// <summary>
            /// PlanAdviceNo holds only 0 through 255; larger numbers fail to deserialize.
            /// </summary>
            private byte planAdviceNoField;

            private byte meter1Field;

            private byte meter2Field;

            private object technicianField;

            /// <summary>
            /// ComponentCode and CoverageText appear only in the response segment, so a type built
            /// from the request has nowhere to carry them.
            /// </summary>
            private object componentCodeField;

            private object causeTextField;

            private object complaintTextField;

            private object correctionTextField;

            private object coverageTextField;

            private object internalTextField;

            private object externalTextField;

            /// <summary>
            /// WarrantyCode and OEM are strings here, in contrast to the object-typed fields on the
            /// request side.
            /// </summary>
            private string warrantyCodeField;

            private string oEMField;

            /// <summary>
            /// This is the segment-level status pair, separate from the one on the order details.
            /// </summary>
            private string statusField;

            private string errorMessageField;

            public byte SegmentNo {
                get {
                    return this.segmentNoField;
                }
                set {
                    this.segmentNoField = value;
                }
            }

            public string SaleType {
                get {
                    return this.saleTypeField;
                }
                set {
                    this.saleTypeField = value;
                }
            }

            public object ChargeableDepartment {
                get {
                    return this.chargeableDepartmentField;
                }
                set {
                    this.chargeableDepartmentField = value;
                }
            }

            public string ServiceType {
                get {
                    return this.serviceTypeField;
                }
                set {
                    this.serviceTypeField = value;
                }
            }

            public object UnitNo {
                get {
                    return this.unitNoField;
                }
                set {
                    this.unitNoField = value;
                }
            }

            public object ModelCode {
                get {
                    return this.modelCodeField;
                }
                set {
                    this.modelCodeField = value;
                }
            }

            public object Manufacturer {
                get {
                    return this.manufacturerField;
                }
                set {
                    this.manufacturerField = value;
                }
            }

            public object ModelWithManf {
                get {
                    return this.modelWithManfField;
                }
                set {
                    this.modelWithManfField = value;
                }
            }

            public object WorksiteAddress {
                get {
                    return this.worksiteAddressField;
                }
                set {
                    this.worksiteAddressField = value;
                }
            }

            public byte IsPM {
                get {
                    return this.isPMField;
                }
                set {
                    this.isPMField = value;
                }
            }

            public object ServiceEvent {
                get {
                    return this.serviceEventField;
                }
                set {
                    this.serviceEventField = value;
                }
            }

            public byte PlanAdviceNo {
                get {
                    return this.planAdviceNoField;
                }
                set {
                    this.planAdviceNoField = value;
                }
            }

            public byte Meter1 {
                get {
                    return this.meter1Field;
                }
                set {
                    this.meter1Field = value;
                }
            }

            public byte Meter2 {
                get {
                    return this.meter2Field;
                }
                set {
                    this.meter2Field = value;
                }
            }

            public object Technician {
                get {
                    return this.technicianField;
                }
                set {
                    this.technicianField = value;
                }
            }

            public object ComponentCode {
                get {
                    return this.componentCodeField;
                }
                set {
                    this.componentCodeField = value;
                }
            }

            public object CauseText {
                get {
                    return this.causeTextField;
                }
                set {
                    this.causeTextField = value;
                }
            }

            public object ComplaintText {
                get {
                    return this.complaintTextField;
                }
                set {
                    this.complaintTextField = value;
                }
            }

            public object CorrectionText {
                get {
                    return this.correctionTextField;
                }
                set {
                    this.correctionTextField = value;
                }
            }

            public object CoverageText {
                get {
                    return this.coverageTextField;
                }
                set {
                    this.coverageTextField = value;
                }
            }

            public object InternalText {
                get {
                    return this.internalTextField;
                }
                set {
                    this.internalTextField = value;
                }
            }

            public object ExternalText {
                get {
                    return this.externalTextField;
                }
                set {
                    this.externalTextField = value;
                }
            }

            /// <summary>
            /// These codes are stored as strings only; no lookup against SegmentDetailsMaster or
            /// any other check happens in this type.
            /// </summary>
            public string WarrantyCode {
                get {
                    return this.warrantyCodeField;
                }
                set {
                    this.warrantyCodeField = value;
                }
            }

            public string OEM {
                get {
                    return this.oEMField;
                }
                set {
                    this.oEMField = value;
                }
            }

            /// <summary>
            /// Returns null when the reply carried no segment status.
            /// </summary>
            public string Status {
                get {
                    return this.statusField;
                }
                set {
                    this.statusField = value;
                }
            }

            public string ErrorMessage {
                get {
                    return this.errorMessageField;
                }
                set {
                    this.errorMessageField = value;
                }
            }
        }
    }
}
