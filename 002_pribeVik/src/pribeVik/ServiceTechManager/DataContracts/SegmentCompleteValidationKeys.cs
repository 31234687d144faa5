using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    /// <summary>
    /// Reason codes
    /// </summary>
    [DataContract]
    [Flags]
    public enum SegmentCompleteValidationKeys
    {
        [EnumMember]
        SegCom_ImgsCount,
        [EnumMember]
        SegCom_IncludeERPImages,
        [EnumMember]
        SegCom_ComplainText,
        [EnumMember]
        SegCom_CauseText,
        [EnumMember]
        SegCom_CorrectionText,
        [EnumMember]
        SegCom_CoverageText,
        [EnumMember]
        SegCom_GeneralText,
        [EnumMember]
        SegCom_MeterReading,
        [EnumMember]
        SegCom_Pictures,
        [EnumMember]
        SegCom_SignOffReport
    }
}
