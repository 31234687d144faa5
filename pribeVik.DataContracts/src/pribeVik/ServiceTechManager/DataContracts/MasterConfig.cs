/*
 * Data contract for one key/value configuration entry with its ID and last-modified details.
 * ModifiedOn is a string, so no date parsing happens here.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract()]
    public class MasterConfig
    {
        [DataMember()]
        public int ID
        {
            get;
            set;
        }
        
        [DataMember()]
        public String MasterKey
        {
            get;
            set;
        }

        [DataMember()]
        public String MasterValue
        {
            get;
            set;
        }
        
        [DataMember()]
        public String ModifiedBy
        {
            get;
            set;
        }
        [DataMember()]
        public String ModifiedOn
        {
            get;
            set;
        }

        /// <summary>
        /// Carried on each entry rather than in a wrapper, so a list of entries can report an
        /// overall count with every row.
        /// </summary>
        [DataMember()]
        public int TotalRecords
        {
            get;
            set;
        }
    }
}
