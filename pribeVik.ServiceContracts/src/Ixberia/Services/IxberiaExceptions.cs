using System.Runtime.Serialization;

namespace pribeVik.Ixberia.Services
{
    /// <summary>
    /// Fault detail that IIxberia.SaveIxberiaDetails declares. The site's client reads it as the
    /// data contract IxberiaExceptions in this namespace.
    /// </summary>
    [DataContract]
    public class IxberiaExceptions
    {
        [DataMember(EmitDefaultValue = false)]
        public string ErrorCode { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string ErrorDetail { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string ErrorMessage { get; set; }
    }
}
