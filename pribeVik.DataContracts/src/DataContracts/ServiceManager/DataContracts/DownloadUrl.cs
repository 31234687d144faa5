/*
 * Describes a downloadable report file: its name and URL, plus the report name, report id and
 * transaction id, all as strings.
 */
using System.Runtime.Serialization;


namespace DataContracts.ServiceManager.DataContracts
{
    [DataContract]
    public class DownloadUrl
    {
        /// <summary>
        /// Wire names follow these lowercase property names exactly, so renaming a property changes
        /// the serialized key.
        /// </summary>
        [DataMember]
        public string filename { get; set; }
        [DataMember]
        public string fileurl { get; set; }
        [DataMember]
        public string reportName { get; set; }
        [DataMember]
        public string reportPid { get; set; }
        [DataMember]
        public string transactionId { get; set; }
    }
}
