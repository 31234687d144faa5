/*
 * Holds error details as plain strings plus an untyped dictionary, all marked for data contract
 * serialization. The string members carry the same names as System.Exception properties, which
 * lets the details travel where an exception object cannot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace pribeVik.CommonComponents.DataContracts
{
    //If Fault Exception Occured we have to use this class
    [DataContract]
    public class CustomError
    {
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public string Message { get; set; }
        [DataMember]
        public string StackTrace { get; set; }
        [DataMember]
        public string TargetSite { get; set; }
        [DataMember]
        public string ExceptionType { get; set; }
        /// <summary>
        /// Keys and values are typed as object, so any runtime type stored here must be one the
        /// data contract serializer can handle or knows about, or serialization fails.
        /// </summary>
        [DataMember]
        public IDictionary Data { get; set; }
    }
}
