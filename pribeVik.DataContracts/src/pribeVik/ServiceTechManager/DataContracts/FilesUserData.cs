/*
 * Describes a stored file together with the user, unit and service order it belongs to, with its
 * content spread over several byte arrays and matching URLs. ChunkResults echoes back a file's id,
 * status and IDM_PID. Members serialize under their exact names, so renaming chunkData or
 * objAnnotationDetails changes the wire format. OfflineServiceOrderTaskList.FileDetails holds a
 * list of these.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class FilesUserData
    {
        [DataMember]
        public string Company { get; set; }
        [DataMember]
        public string EmployeeNo { get; set; }
        [DataMember]
        public string EmployeeName { get; set; }
        [DataMember]
        public string UnitNo { get; set; }
        [DataMember]
        public string ServiceOrderNumber { get; set; }
        [DataMember]
        public string ServiceOrderSegment { get; set; }
        [DataMember]
        public byte[] FileData { get; set; }

        [DataMember]
        public byte[] chunkData { get; set; }
        [DataMember]
        public byte[] OriginalData { get; set; }
        [DataMember]
        public byte[] ThumbnailData { get; set; }
        [DataMember]
        public string FileUrl { get; set; }
        [DataMember]
        public string OriginalUrl { get; set; }
        [DataMember]
        public string ThumbnailUrl { get; set; }
        [DataMember]
        public string FileName { get; set; }
        [DataMember]
        public int FileId { get; set; }
        [DataMember]
        public string ChunkName { get; set; }
        [DataMember]
        public string FileType { get; set; }
        /// <summary>
        /// Non-nullable, so an instance sent without setting it carries DateTime.MinValue rather
        /// than null.
        /// </summary>
        [DataMember]
        public DateTime DateUploaded { get; set; }

        [DataMember]
        public string Title { get; set; }
        [DataMember]
        public bool Status { get; set; }
        [DataMember]
        public string IDM_PID { get; set; }
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public AnnotationDetails[] objAnnotationDetails { get; set; }

        [DataMember]
        public bool IsIDMUpload { get; set; }
        [DataMember]
        public int TotalRecords { get; set; }
        [DataMember]
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Repeats FileId, Status and IDM_PID with the same types as FilesUserData, so a result can be
    /// matched to its file by FileId.
    /// </summary>
    [DataContract]
    public class ChunkResults
    {
        [DataMember]
        public int FileId { get; set; }
        [DataMember]
        public bool Status { get; set; }
        [DataMember]
        public string IDM_PID { get; set; }
    }
}
