/*
 * Lists the checks that can apply when a segment is completed, each as a separate bit so several
 * combine into one value.
 */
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
        /// <summary>
        /// Each value is a distinct power of two. For example, 1 | 4 = 5 means the image count and
        /// complaint text checks both apply, and HasFlag tests each one.
        /// </summary>
        [EnumMember]
        SegCom_ImgsCount = 1,
        [EnumMember]
        SegCom_IncludeERPImages = 2,
        [EnumMember]
        SegCom_ComplainText = 4,
        [EnumMember]
        SegCom_CauseText = 8,
        [EnumMember]
        SegCom_CorrectionText = 16,
        [EnumMember]
        SegCom_CoverageText = 32,
        [EnumMember]
        SegCom_GeneralText = 64,
        [EnumMember]
        SegCom_MeterReading = 128,
        [EnumMember]
        SegCom_Pictures = 256,
        [EnumMember]
        SegCom_SignOffReport = 512
    }
}
