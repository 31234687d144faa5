/*
 * Describes one grid column setting for an employee and company: the column name and value, its
 * position and whether it shows.
 */
using System.Runtime.Serialization;

namespace DataContracts.ServiceManager.DataContracts
{
    [DataContract]
    public class GridColumn
    {
        [DataMember]
        public string EmployeeNo { get; set; }

        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public string ColumnName { get; set; }

        [DataMember]
        public string ColumnValue { get; set; }

        [DataMember]
        public int ColumnOrder { get; set; }

        /// <summary>
        /// When this is absent on the wire, it deserializes as false, so an omitted value reads the
        /// same as an explicit false.
        /// </summary>
        [DataMember]
        public bool Visibility { get; set; }
    }
}
