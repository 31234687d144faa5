/*
 * Carries one labor-approval exchange as a data contract: numeric Company and SequenceNo keys, the
 * approver, origin and language, a question code with its question and answer, and message and
 * status text.
 */
namespace DataContracts.ServiceManager {
    using System.Runtime.Serialization;

    [DataContract]
    public class ApproveLaborData
    {
        /// <summary>
        /// When these ints are missing on the wire, they deserialize as 0, which cannot be told
        /// apart from a zero that was sent.
        /// </summary>
        [DataMember]
        public int Company { get; set; }

        [DataMember]
        public int SequenceNo { get; set; }

        [DataMember]
        public string Approver { get; set; }

        [DataMember]
        public string Origin { get; set; }

        [DataMember]
        public string Language { get; set; }

        [DataMember]
        public string QuestionCode { get; set; }

        [DataMember]
        public string Question { get; set; }

        [DataMember]
        public string Answer { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string Status { get; set; }
    }
}
