/*
 * Models a change-service-order request as a chain of nested classes. External wraps one
 * ChangeServiceOrderRequest, which carries company, key, source and user strings plus
 * OrderDetails. OrderDetails holds order-level values and a SegmentDetails, which wraps a single
 * Segment with the segment-level values. Every reference starts null and no constructor creates
 * children, so a caller must set each link. Most values are typed object, so any value can be
 * assigned, and no setter validates or converts. The outer class has no members of its own and
 * only scopes these names, as in UpdateSegmentDetailsRequest.External.
 */
namespace DataContracts.ServiceManager {
    using System;
    using System.Runtime.Serialization;

    public class UpdateSegmentDetailsRequest
    {
        /// <summary>
        /// Each nested class carries its own [Serializable] and [DataContract], because neither
        /// attribute flows from an enclosing class, and the outer class carries neither.
        /// </summary>
        [Serializable()]
        [DataContract]
        public class External {
            /// <summary>
            /// This stays null until assigned; XmlSerializer leaves a null reference out of the
            /// output rather than writing an empty element.
            /// </summary>
            private ChangeServiceOrderRequest changeServiceOrderRequestField;

            public ChangeServiceOrderRequest ChangeServiceOrderRequest {
                get {
                    return this.changeServiceOrderRequestField;
                }
                set {
                    this.changeServiceOrderRequestField = value;
                }
            }
        }

        [Serializable()]
        [DataContract]
        public class ChangeServiceOrderRequest
        {
            /// <summary>
            /// CompanyId is a string here, while the response declares it as ushort. So "1200" can
            /// round-trip, but text such as "ABC" or "70000" cannot be read back into the response
            /// type.
            /// </summary>
            private string companyIdField;

            /// <summary>
            /// The key is stored and returned exactly as set; no member here checks or transforms
            /// it.
            /// </summary>
            private string aPIKeyField;

            private string sourceField;

            private string applicationUserField;

            /// <summary>
            /// All order and segment data hangs from this reference; left null, the request carries
            /// only the four header strings.
            /// </summary>
            private ChangeServiceOrderRequestOrderDetails orderDetailsField;

            /// <summary>
            /// Under XmlSerializer, property names become element names, while [Serializable]
            /// formatters use the private field names, so renaming either kind changes a different
            /// serialized form.
            /// </summary>
            public string CompanyId
            {
                get
                {
                    return this.companyIdField;
                }
                set
                {
                    this.companyIdField = value;
                }
            }

            public string APIKey
            {
                get
                {
                    return this.aPIKeyField;
                }
                set
                {
                    this.aPIKeyField = value;
                }
            }

            public string Source
            {
                get
                {
                    return this.sourceField;
                }
                set
                {
                    this.sourceField = value;
                }
            }

            public string ApplicationUser
            {
                get
                {
                    return this.applicationUserField;
                }
                set
                {
                    this.applicationUserField = value;
                }
            }

            public ChangeServiceOrderRequestOrderDetails OrderDetails
            {
                get
                {
                    return this.orderDetailsField;
                }
                set
                {
                    this.orderDetailsField = value;
                }
            }
        }

        /// <summary>
        /// Order-level values. Only OrderNo is typed string; the other scalar members are object,
        /// so a caller may assign a string, a number or another object, and the serializer writes
        /// each according to its runtime type.
        /// </summary>
        [Serializable()]
        [DataContract]
        public class ChangeServiceOrderRequestOrderDetails
        {
            /// <summary>
            /// XmlSerializer writes an object-typed member holding a string or primitive with an
            /// xsi:type attribute. Assigning an instance of a custom class throws at serialization
            /// unless that class is declared to the serializer, for example with [XmlInclude].
            /// </summary>
            private object tokenNumberField;

            /// <summary>
            /// This is the one typed identifier at order level; the response type also declares
            /// OrderNo as string.
            /// </summary>
            private string orderNoField;

            private object wOStatusField;

            private object pONumberField;

            private object modelCodeField;

            private object manufacturerField;

            private object modelWithManfField;

            private object customerField;

            private object contactField;

            /// <summary>
            /// Because this is typed object, an Address like the one in SODefaultParameters can be
            /// assigned here. It is then subject to the custom-class rule above.
            /// </summary>
            private object worksiteAddressField;

            private object unitNoField;

            /// <summary>
            /// Meters are typed object here but byte in the response, so a reading of 300 can be
            /// sent but cannot be read into the response's 0 to 255 range.
            /// </summary>
            private object meter1Field;

            private object meter2Field;

            private object internalTextField;

            private object externalTextField;

            private object technicianField;

            /// <summary>
            /// When this is null, XmlSerializer leaves the whole segment part out of the output.
            /// </summary>
            private ChangeServiceOrderRequestOrderDetailsSegmentDetails segmentDetailsField;

            public object TokenNumber
            {
                get
                {
                    return this.tokenNumberField;
                }
                set
                {
                    this.tokenNumberField = value;
                }
            }

            public string OrderNo
            {
                get
                {
                    return this.orderNoField;
                }
                set
                {
                    this.orderNoField = value;
                }
            }

            public object WOStatus
            {
                get
                {
                    return this.wOStatusField;
                }
                set
                {
                    this.wOStatusField = value;
                }
            }

            public object PONumber
            {
                get
                {
                    return this.pONumberField;
                }
                set
                {
                    this.pONumberField = value;
                }
            }

            public object ModelCode
            {
                get
                {
                    return this.modelCodeField;
                }
                set
                {
                    this.modelCodeField = value;
                }
            }

            public object Manufacturer
            {
                get
                {
                    return this.manufacturerField;
                }
                set
                {
                    this.manufacturerField = value;
                }
            }

            public object ModelWithManf
            {
                get
                {
                    return this.modelWithManfField;
                }
                set
                {
                    this.modelWithManfField = value;
                }
            }

            public object Customer
            {
                get
                {
                    return this.customerField;
                }
                set
                {
                    this.customerField = value;
                }
            }

            public object Contact
            {
                get
                {
                    return this.contactField;
                }
                set
                {
                    this.contactField = value;
                }
            }

            public object WorksiteAddress
            {
                get
                {
                    return this.worksiteAddressField;
                }
                set
                {
                    this.worksiteAddressField = value;
                }
            }

            public object UnitNo
            {
                get
                {
                    return this.unitNoField;
                }
                set
                {
                    this.unitNoField = value;
                }
            }

            public object Meter1
            {
                get
                {
                    return this.meter1Field;
                }
                set
                {
                    this.meter1Field = value;
                }
            }

            public object Meter2
            {
                get
                {
                    return this.meter2Field;
                }
                set
                {
                    this.meter2Field = value;
                }
            }

            public object InternalText
            {
                get
                {
                    return this.internalTextField;
                }
                set
                {
                    this.internalTextField = value;
                }
            }

            public object ExternalText
            {
                get
                {
                    return this.externalTextField;
                }
                set
                {
                    this.externalTextField = value;
                }
            }

            /// <summary>
            /// Technician exists at order level and again at segment level as separate fields;
            /// setting one does not fill the other.
            /// </summary>
            public object Technician
            {
                get
                {
                    return this.technicianField;
                }
                set
                {
                    this.technicianField = value;
                }
            }

            public ChangeServiceOrderRequestOrderDetailsSegmentDetails SegmentDetails
            {
                get
                {
                    return this.segmentDetailsField;
                }
                set
                {
                    this.segmentDetailsField = value;
                }
            }
        }

        /// <summary>
        /// This wraps a single Segment rather than a collection, so one request describes at most
        /// one segment.
        /// </summary>
        [Serializable()]
        [DataContract]
        public class ChangeServiceOrderRequestOrderDetailsSegmentDetails
        {
            private ChangeServiceOrderRequestOrderDetailsSegmentDetailsSegment segmentField;

            public ChangeServiceOrderRequestOrderDetailsSegmentDetailsSegment Segment
            {
                get
                {
                    return this.segmentField;
                }
                set
                {
                    this.segmentField = value;
                }
            }
        }

        /// <summary>
        /// Segment-level values. SegmentNo, SaleType and SegmentUpdate are strings; everything else
        /// is object and follows the same runtime-type rules as the order-level members.
        /// </summary>
        [Serializable()]
        [DataContract]
        public class ChangeServiceOrderRequestOrderDetailsSegmentDetailsSegment
        {
            /// <summary>
            /// SegmentNo is a string here but byte in the response, so non-numeric text or numbers
            /// above 255 pass this type unchecked.
            /// </summary>
            private string segmentNoField;

            private string saleTypeField;

            /// <summary>
            /// ChargeableDepartment is object in both the request and the response, so neither side
            /// fixes its type.
            /// </summary>
            private object chargeableDepartmentField;

            private object serviceTypeField;

            private object unitNoField;

            private object modelCodeField;

            private object manufacturerField;

            private object modelWithManfField;

            /// <summary>
            /// WorksiteAddress appears at both order and segment level as separate object fields,
            /// each assigned on its own.
            /// </summary>
            private object worksiteAddressField;

            /// <summary>
            /// IsPM is object, so true, "Y" or 1 are all accepted here; nothing narrows it to a
            /// flag.
            /// </summary>
            private object isPMField;

            private object serviceEventField;

            private object planAdviceNoField;

            private object meter1Field;

            private object meter2Field;

            private object technicianField;

            private object causeTextField;

            private object complaintTextField;

            private object correctionTextField;

            private object internalTextField;

            private object externalTextField;

            private object warrantyCodeField;

            private object oEMField;

            private string segmentUpdateField;

            public string SegmentNo
            {
                get
                {
                    return this.segmentNoField;
                }
                set
                {
                    this.segmentNoField = value;
                }
            }

            public string SaleType
            {
                get
                {
                    return this.saleTypeField;
                }
                set
                {
                    this.saleTypeField = value;
                }
            }

            public object ChargeableDepartment
            {
                get
                {
                    return this.chargeableDepartmentField;
                }
                set
                {
                    this.chargeableDepartmentField = value;
                }
            }

            public object ServiceType
            {
                get
                {
                    return this.serviceTypeField;
                }
                set
                {
                    this.serviceTypeField = value;
                }
            }

            public object UnitNo
            {
                get
                {
                    return this.unitNoField;
                }
                set
                {
                    this.unitNoField = value;
                }
            }

            public object ModelCode
            {
                get
                {
                    return this.modelCodeField;
                }
                set
                {
                    this.modelCodeField = value;
                }
            }

            public object Manufacturer
            {
                get
                {
                    return this.manufacturerField;
                }
                set
                {
                    this.manufacturerField = value;
                }
            }

            public object ModelWithManf
            {
                get
                {
                    return this.modelWithManfField;
                }
                set
                {
                    this.modelWithManfField = value;
                }
            }

            public object WorksiteAddress
            {
                get
                {
                    return this.worksiteAddressField;
                }
                set
                {
                    this.worksiteAddressField = value;
                }
            }

            public object IsPM
            {
                get
                {
                    return this.isPMField;
                }
                set
                {
                    this.isPMField = value;
                }
            }

            public object ServiceEvent
            {
                get
                {
                    return this.serviceEventField;
                }
                set
                {
                    this.serviceEventField = value;
                }
            }

            /// <summary>
            /// PlanAdviceNo is typed object here, while the response holds it as byte, so plan
            /// advice numbers above 255 do not fit the response.
            /// </summary>
            public object PlanAdviceNo
            {
                get
                {
                    return this.planAdviceNoField;
                }
                set
                {
                    this.planAdviceNoField = value;
                }
            }

            public object Meter1
            {
                get
                {
                    return this.meter1Field;
                }
                set
                {
                    this.meter1Field = value;
                }
            }

            public object Meter2
            {
                get
                {
                    return this.meter2Field;
                }
                set
                {
                    this.meter2Field = value;
                }
            }

            public object Technician
            {
                get
                {
                    return this.technicianField;
                }
                set
                {
                    this.technicianField = value;
                }
            }

            /// <summary>
            /// The cause, complaint and correction texts are independent object members; nothing
            /// combines them or limits their length.
            /// </summary>
            public object CauseText
            {
                get
                {
                    return this.causeTextField;
                }
                set
                {
                    this.causeTextField = value;
                }
            }

            public object ComplaintText
            {
                get
                {
                    return this.complaintTextField;
                }
                set
                {
                    this.complaintTextField = value;
                }
            }

            public object CorrectionText
            {
                get
                {
                    return this.correctionTextField;
                }
                set
                {
                    this.correctionTextField = value;
                }
            }

            public object InternalText
            {
                get
                {
                    return this.internalTextField;
                }
                set
                {
                    this.internalTextField = value;
                }
            }

            public object ExternalText
            {
                get
                {
                    return this.externalTextField;
                }
                set
                {
                    this.externalTextField = value;
                }
            }

            /// <summary>
            /// WarrantyCode and OEM take any object here, while SegmentDetailsMaster offers the
            /// same kinds of codes as strings with descriptions.
            /// </summary>
            public object WarrantyCode
            {
                get
                {
                    return this.warrantyCodeField;
                }
                set
                {
                    this.warrantyCodeField = value;
                }
            }

            public object OEM
            {
                get
                {
                    return this.oEMField;
                }
                set
                {
                    this.oEMField = value;
                }
            }

            /// <summary>
            /// Returns the stored string unchanged; the value is null until a caller assigns it.
            /// </summary>
            public string SegmentUpdate
            {
                get
                {
                    return this.segmentUpdateField;
                }
                set
                {
                    this.segmentUpdateField = value;
                }
            }
        }
    }
}
