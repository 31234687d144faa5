/*
 * Pairs an image's name and bytes with the SO and SOS strings, each serialized under its exact
 * property name.
 */
using System.Runtime.Serialization;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class ImageDetails
    {
        [DataMember]
        public string ImageName { get; set; }
        [DataMember]
        public byte[] ImageData { get; set; }
        [DataMember]
        public string SO { get; set; }
        [DataMember]
        public string SOS { get; set; }
    }

}
