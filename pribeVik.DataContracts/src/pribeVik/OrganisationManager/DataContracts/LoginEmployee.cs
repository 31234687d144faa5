/*
 * Carries the identity of a logged-in employee: number, name, directory user, a display field and
 * an image as raw bytes.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.OrganisationManager.DataContracts
{
    [Serializable]
    [DataContract]
    public class LoginEmployee
    {
        [DataMember]
        public string EmployeeNo { get; set; }

        [DataMember]
        public string EmployeeName { get; set; }

        [DataMember]
        public string ADUser { get; set; }

        [DataMember]
        public string DisplayField { get; set; }

        /// <summary>
        /// Data contract serializers write byte arrays as base64 text, so large images make the
        /// message much bigger.
        /// </summary>
        [DataMember]
        public byte[] EmployeeImage { get; set; }
    }
}
