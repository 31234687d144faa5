/*
 * Groups a company with a service center and an extended service center as three strings. Other
 * code can create it only through the three-argument constructor.
 */
using System;
using System.Runtime.Serialization;

namespace pribeVik.OrganisationManager.DataContracts
{
        [Serializable]
        [DataContract]
        public class CompanyServiceCenterPair
        {
            [DataMember]
            public string Company { get; set; }

            [DataMember]
            public string ServiceCenter { get; set; }

            [DataMember]
            public string ExtendServiceCenter { get; set; }

            /// <summary>
            /// Private, so callers cannot create an empty pair with new; it has no body and sets
            /// nothing.
            /// </summary>
            private CompanyServiceCenterPair()
            { }

            /// <summary>
            /// Copies the three arguments as given, with no null or empty checks.
            /// </summary>
            public CompanyServiceCenterPair(string company, string serviceCenter, string extendServiceCenter)
            {
                this.Company = company;
                this.ServiceCenter = serviceCenter;
                this.ExtendServiceCenter = extendServiceCenter;
            }
        }
    
}
