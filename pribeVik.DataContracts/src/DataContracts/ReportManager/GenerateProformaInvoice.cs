/*
 * Holds the parameters for generating a proforma invoice: a service order number, a from and a to
 * segment, and three billable-or-estimates values for parts, labor and others. Each is a string in
 * a private field behind a plain get/set property. No setter checks or converts anything, so null,
 * empty or reversed segment values pass through unchanged. DataContractSerializer writes only
 * members marked [DataMember], and none here carries that mark. [Serializable] formatters work
 * from the private fields instead.
 */
using System;
using System.Runtime.Serialization;

namespace DataContracts.ReportManager
{
    [Serializable]
    [DataContract]
    public class GenerateProformaInvoice
    {
        /// <summary>
        /// [Serializable] formatters write these backing fields by name, so renaming one changes
        /// the serialized form even when the property name stays the same.
        /// </summary>
        private string serviceOrderNumberField;

        private string fromSegmentField;

        private string toSegmentField;

        private string partsBillableOrEstimatesField;

        private string laborBillableOrEstimatesField;

        private string othersBillableOrEstimatesField;

        public string serviceOrderNumber
        {
            get
            {
                return this.serviceOrderNumberField;
            }
            set
            {
                this.serviceOrderNumberField = value;
            }
        }

        public string fromSegment
        {
            get
            {
                return this.fromSegmentField;
            }
            set
            {
                this.fromSegmentField = value;
            }
        }

        public string toSegment
        {
            get
            {
                return this.toSegmentField;
            }
            set
            {
                this.toSegmentField = value;
            }
        }

        public string partsBillableOrEstimates
        {
            get
            {
                return this.partsBillableOrEstimatesField;
            }
            set
            {
                this.partsBillableOrEstimatesField = value;
            }
        }

        public string laborBillableOrEstimates
        {
            get
            {
                return this.laborBillableOrEstimatesField;
            }
            set
            {
                this.laborBillableOrEstimatesField = value;
            }
        }

        public string othersBillableOrEstimates
        {
            get
            {
                return this.othersBillableOrEstimatesField;
            }
            set
            {
                this.othersBillableOrEstimatesField = value;
            }
        }
    }
}
