/*
 * Data contract describing one released app build for a platform: its version and build strings,
 * an active flag, warning and mandatory-update flags, an update date, a download URL and a
 * mismatch flag. Every member is an automatic property with no logic. Each flag is independent, so
 * how they combine, for example how a mandatory update relates to a mismatch, is decided by
 * whoever fills and reads the record.
 */
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract()]
    public class AppVersion
    {
        [DataMember()]
        public int AppVersionId
        {
            get;
            set;
        }

        [DataMember()]
        public string AppPlatform
        {
            get;
            set;
        }

        [DataMember()]
        public string VersionId
        {
            get;
            set;
        }
        [DataMember()]
        public string BuildNo
        {
            get;
            set;
        }

        [DataMember()]
        public bool IsActive
        {
            get;
            set;
        }

        [DataMember()]
        public bool UpdateWarning
        {
            get;
            set;
        }

        [DataMember()]
        public bool UpdateMandatory
        {
            get;
            set;
        }

        /// <summary>
        /// Kept as a string, so the update date is not parsed or checked here.
        /// </summary>
        [DataMember()]
        public string UpdateDate
        {
            get;
            set;
        }
        [DataMember()]
        public string AppDownloadURL
        {
            get;
            set;
        }
        [DataMember()]
        public bool VersionMisMatch
        {
            get;
            set;
        }
    }
}
