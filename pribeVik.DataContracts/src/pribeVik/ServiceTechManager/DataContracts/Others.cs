/*
 * A cost line with its component, description, decimal actual and estimated quantities, sales
 * price and line number. SONumber and SOSNumber are public fields rather than properties but
 * serialize the same way.
 */
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{

    [DataContract]
    public class Others
    {
        [DataMember]
        public string CostComponent { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public decimal ActualQuantity { get; set; }
        [DataMember]
        public decimal EstimatedQuantity { get; set; }
        [DataMember]
        public decimal SalesPrice { get; set; }
        [DataMember]
        public int LineNumber { get; set; }
        [DataMember]
        public string SONumber;
        [DataMember]
        public string SOSNumber;

    }
}
