/*
 * Carries one string key and one string value, marked for both binary and data contract
 * serialization; it is a plain class, separate from the generic
 * System.Collections.Generic.KeyValuePair struct.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace pribeVik.CommonComponents.DataContracts
{
    [Serializable]
    [DataContract]
    public class KeyValuePair
    {
        [DataMember]
        public string Key { get; set; }
        [DataMember]
        public string Value { get; set; }
    }
}
