/*
 * Describes one menu entry and the rights granted on it: its id, name and code, its group code and
 * sort order, whether it is a header, and five flags for view, new, edit, delete and authorize.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.OrganisationManager.DataContracts
{
    [Serializable]
    [DataContract]
    public class AccessRights
    {
        [DataMember]
        public int MenuId { get; set; }

        [DataMember]
        public string Menu { get; set; }

        [DataMember]
        public string MenuCode { get; set; }

        [DataMember]
        public string GroupCode { get; set; }

        [DataMember]
        public int SortOrder { get; set; }

        /// <summary>
        /// The five operation flags below default to false, so any flag left unset in the data
        /// denies that operation.
        /// </summary>
        [DataMember]
        public bool IsHeader { get; set; }

        [DataMember]
        public bool View { get; set; }

        [DataMember]
        public bool New { get; set; }

        [DataMember]
        public bool Edit { get; set; }

        [DataMember]
        public bool Delete { get; set; }

        [DataMember]
        public bool Authorize { get; set; }
    }
}
