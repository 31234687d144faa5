/*
 * Carries the result of a proforma invoice request: the order number it concerns, a status, the
 * document content and an error message, each a string behind a get/set property.
 */
using System;
using System.Runtime.Serialization;

namespace DataContracts.ReportManager
{
    [Serializable]
    [DataContract]
    public class GenerateProformaInvoiceResponse
    {
        private string serviceOrderNumberField;

        private string statusField;

        /// <summary>
        /// This is typed string, not byte[], so any binary document has to travel as text in an
        /// encoding chosen by whoever fills it.
        /// </summary>
        private string pDFBytesField;

        /// <summary>
        /// Unlike the other backing fields, this one is public, so callers can write it directly or
        /// through ErrorMessage, and both reach the same storage.
        /// </summary>
        public string errorMessageField;


        public string ServiceOrderNumber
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

        public string Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        public string PDFBytes
        {
            get
            {
                return this.pDFBytesField;
            }
            set
            {
                this.pDFBytesField = value;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return this.errorMessageField;
            }
            set
            {
                this.errorMessageField = value;
            }
        }
    }

}
