/*
 * Holds one item as plain public fields: the part, pricing and routing values as strings, and the
 * header, message and parts content as System.Xml objects. Without a DataContract attribute, this
 * class is not a WCF data contract.
 */
using System.Xml;

namespace DataContracts.IxberiaSetup
{
    public class Items
    {        
        public string CDomain1;
        public string CDomain2;
        public string ClassificationDMN1;
        public string ClassificationDMN2;
        public string Description;
        public string From;
        public XmlNodeList HeaderInfo;
        public string ManufacturerName;
        public string ManufacturerPartID;
        public XmlNodeList MessageInfo;
        /// <summary>
        /// Quantity and UnitPrice are text here, where CSSParts holds them as int and float.
        /// </summary>
        public string Quantity;
        public string Sender;
        public string SupplierPartAuxiliaryID;
        public string SupplierPartID;
        public string To;
        public string UnitPrice;
        public string UOM;
        public string UOMDescription;
        public XmlDocument xdParts;
    }
}
