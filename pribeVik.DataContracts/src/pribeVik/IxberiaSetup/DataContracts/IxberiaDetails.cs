/*
 * Data contracts for one distributor's setup: its identifiers, its stored password and a
 * plain-text password, the stylesheet and callback URLs, and who last changed it and when.
 * IxberiaDetails carries the full record. IxberiaException carries just a message. Every member is
 * an automatic property or a public field with no logic, so values are stored and serialized
 * exactly as assigned. LastModifiedDate is a string, so any date format or parsing is left to
 * whoever fills it.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.IxberiaSetup.DataContracts
{
    [DataContract()]
    public class IxberiaDetails
    {
        [DataMember()]
        public String Distributer
        {
            get;
            set;
        }
        [DataMember()]
        public String DistributerId
        {
            get;
            set;
        }

        [DataMember()]
        public String DistributerPassword
        {
            get;
            set;
        }
        /// <summary>
        /// Distributer Password Plain Text
        /// NEVER SAVE THIS VALUE
        /// </summary>
        [DataMember()]
        public String DistributerPasswordPText
        {
            get;
            set;
        }
        [DataMember()]
        public String CSSUrl
        {
            get;
            set;
        }
        [DataMember()]
        public String CallbackUrl
        {
            get;
            set;
        }

        [DataMember()]
        public String LastModifiedBy
        {
            get;
            set;
        }

        [DataMember()]
        public String LastModifiedDate
        {
            get;
            set;
        }
        [DataMember()]
        public String IxberiaDistributerId
        {
            get;
            set;
        }
    }


    /// <summary>
    /// Holds only a text message and has no Exception base class, so it can travel as ordinary
    /// contract data.
    /// </summary>
    [DataContract()]
    public class IxberiaException
    {
        /// <summary>
        /// Declared as a public field rather than a property; [DataMember] makes the serializer
        /// include it all the same.
        /// </summary>
        [DataMember()]
        public string Message;

    }
}
