/*
 * Defines service order text contracts: an abstract base with order, segment, employee and
 * language keys, and two subclasses, one adding nothing and one adding five text sections, each
 * paired with an edit flag.
 */
using System.Runtime.Serialization;

namespace pribeVik.ServiceText.DataContracts
{
    /// <summary>
    /// DataContract on the base lets its four members serialize with each subclass; being abstract,
    /// it travels only as a subclass.
    /// </summary>
    [DataContract]
    public abstract class ServiceOrderTextEntity
    {
        [DataMember]
        public string SONo { get; set; }

        [DataMember]
        public string SOSegmentNo { get; set; }

        [DataMember]
        public string EmployeeNo { get; set; }

        [DataMember]
        public string Language { get; set; }
    }

    /// <summary>
    /// Represents the service order fields.
    /// </summary>
    [DataContract]
    public class ServiceOrderEntity : ServiceOrderTextEntity
    {
    }

    /// <summary>
    /// Represents the service order text. 
    /// </summary>
    [DataContract]
    public class ServiceTextEntity : ServiceOrderTextEntity
    {
        [DataMember]
        public string ComplaintText { get; set; }

        [DataMember]
        public string CoverageText { get; set; }

        [DataMember]
        public string CauseText { get; set; }

        [DataMember]
        public string CorrectionText { get; set; }

        [DataMember]
        public string GeneralText { get; set; }

        [DataMember]
        public int textOrderNumber { get; set; }

        [DataMember]
        public string errorMessage { get; set; }

        /// <summary>
        /// Each isXEdit flag pairs with the same-named text section, e.g. isCauseEdit with
        /// CauseText.
        /// </summary>
        [DataMember]
        public bool isComplaintEdit { get; set; }

        [DataMember]
        public bool isCoverageEdit { get; set; }

        [DataMember]
        public bool isCauseEdit { get; set; }

        [DataMember]
        public bool isCorrectionEdit { get; set; }

        [DataMember]
        public bool isGeneralEdit { get; set; }
    }
}
