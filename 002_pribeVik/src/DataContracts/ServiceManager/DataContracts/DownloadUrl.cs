using System.Runtime.Serialization;


namespace DataContracts.ServiceManager.DataContracts
{
    /// <summary>
    /// Download link and metadata for one generated report; all members default to null.
    /// </summary>
    [DataContract]
    public class DownloadUrl
    {
        public string filename { get; set; }
        public string fileurl { get; set; }
        public string reportName { get; set; }
        public string reportPid { get; set; }
        public string transactionId { get; set; }
    }
}
