using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using pribeVik.ServiceText.DataContracts;

namespace pribeVik.ServiceTechManager.DataContracts
{
    [DataContract]
    public class Address
    {
        [DataMember]
        public string AddressLine { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string ZipCode { get; set; }

        [DataMember]
        public string State { get; set; }

        [DataMember]
        public string Country { get; set; }

        [DataMember]
        public string AddressCode { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string LongName { get; set; }

        [DataMember]
        public string BusinessPartnerID { get; set; }

        [DataMember]
        public string DisplayWorksiteAddress { get; set; }
    }

    [DataContract]
    public class AlarmCode
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public int Color { get; set; }
    }

    /// <summary>
    /// This class for Stored filesdatails
    /// </summary>
    [DataContract]
    public class FilesData
    {
        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public string ServiceOrderNumber { get; set; }

        [DataMember]
        public string ServiceOrderSegment { get; set; }

        /// <summary>
        /// Holds the raw file content; FileUrl gives the file's location as a separate field.
        /// </summary>
        [DataMember]
        public byte[] Filedata { get; set; }

        [DataMember]
        public string FileUrl { get; set; }

        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public string FileType { get; set; }

        [DataMember]
        public string Title { get; set; }

        /// <summary>
        /// Each entry holds the annotation's points as bytes along with its comment text.
        /// </summary>
        [DataMember]
        public AnnotationDetails[] objAnnotationDetails { get; set; }
    }

    /// <summary>
    /// This class for annotation details of stored files
    /// </summary>
    [DataContract]
    public class AnnotationDetails
    {
        [DataMember]
        public byte[] Points { get; set; }

        [DataMember]
        public string Comments { get; set; }

        [DataMember]
        public string AnnotationsDetailId { get; set; }
    }

    [DataContract]
    public class ApproveLaborDetails : ICloneable
    {
        /// <summary>
        /// Starts at -1 so a record that was never given an ID can be told apart from a real one.
        /// </summary>
        public int laborTimeRecordID = -1;
        /// <summary>
        /// Starts empty rather than null, so reading EditedReason before it is set gives an empty
        /// string.
        /// </summary>
        public string editedReason = "";

        public DateTime registrationDate;

        [DataMember]
        public string Employee { get; set; }

        [DataMember]
        public string EmployeeNo { get; set; }

        /// <summary>
        /// Wraps the public field, so setting either one changes the same value.
        /// </summary>
        [DataMember]
        public int LaborTimeRecordID
        {
            get { return this.laborTimeRecordID; }
            set { this.laborTimeRecordID = value; }
        }

        [DataMember]
        public bool Approved { get; set; }

        [DataMember]
        public string SONum { get; set; }

        [DataMember]
        public string SOSNum { get; set; }

        [DataMember]
        public string Task { get; set; }

        [DataMember]
        public string UnitNo { get; set; }

        [DataMember]
        public string Model { get; set; }

        [DataMember]
        public string SerialNo { get; set; }

        [DataMember]
        public string ComponentDescription { get; set; }

        [DataMember]
        public string BatchNumber { get; set; }

        [DataMember]
        public string Batchsequence { get; set; }

        [DataMember]
        public string CreatedBy { get; set; }

        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public DateTime EstStartTime { get; set; }

        [DataMember]
        public DateTime EstEndTime { get; set; }

        [DataMember]
        public int TimeLogID { get; set; }

        [DataMember]
        public DateTime Workdate { get; set; }

        [DataMember]
        public DateTime EndTime { get; set; }

        [DataMember]
        public string HLT { get; set; }

        [DataMember]
        public string EditedReasonCode { get; set; }

        /// <summary>
        /// The setter stores the text as given, e.g. O'Neil stays O'Neil; a null value is stored as
        /// an empty string.
        /// </summary>
        [DataMember]
        public string EditedReason
        {
            get { return this.editedReason; }
            set { editedReason = value ?? ""; }
        }

        [DataMember]
        public double Duration { get; set; }

        /// <summary>
        /// The getter formats EndTime with the current culture; the setter ignores the incoming
        /// value and sets EndTime from RegistrationDate at minute precision, so RegistrationDate
        /// has to be set first or EndTime comes from its default.
        /// </summary>
        [DataMember]
        public string End
        {
            get { return EndTime.ToString(); }
            // Parsing the built date and time string back relies on the same culture that wrote
            // it.
            set { EndTime = Convert.ToDateTime(RegistrationDate.ToShortDateString() + " " +
                                               RegistrationDate.ToShortTimeString()); }
        }

        /// <summary>
        /// Wraps the public field, so setting either one changes the same value, and it is also the
        /// source for the End setter.
        /// </summary>
        [DataMember]
        public DateTime RegistrationDate
        {
            get { return this.registrationDate; }
            set { this.registrationDate = value; }
        }

        [DataMember]
        public string TaskCode { get; set; }

        [DataMember]
        public string Shift { get; set; }

        [DataMember]
        public string ComponentCode { get; set; }

        [DataMember]
        public string SegmentID { get; set; }

        [DataMember]
        public string SegmentDescription { get; set; }

        [DataMember]
        public string ServiceCenter { get; set; }

        [DataMember]
        public DateTime RoundedStartTime { get; set; }

        [DataMember]
        public DateTime RoundedEndTime { get; set; }

        [DataMember]
        public double RoundedDuration { get; set; }

        [DataMember]
        public string ErrorDescription { get; set; }

        [DataMember]
        public string Source { get; set; }

        [DataMember]
        public string LaborLine { get; set; }

        [DataMember]
        public string ApprovedBy { get; set; }

        [DataMember]
        public DateTime ApprovedDate { get; set; }

        [DataMember]
        public string ApprovedOrigin { get; set; }

        [DataMember]
        public string ServiceCenterCode { get; set; }

        [DataMember]
        public string Customer { get; set; }

        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public int RecordCount { get; set; }

        /// <summary>
        /// MemberwiseClone is a shallow copy; the clone has every field and property value of the
        /// original, including the -1 default when no ID was set.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        [DataMember]
        public string PremiumCode1 { get; set; }

        [DataMember]
        public string PremiumCode2 { get; set; }

        [DataMember]
        public string PremiumCode3 { get; set; }

        [DataMember]
        public string PremiumCode4 { get; set; }

        [DataMember]
        public string PremiumCode5 { get; set; }

        [DataMember]
        public string Days { get; set; }

        [DataMember]
        public bool Field { get; set; }

        [DataMember]
        public bool Travel { get; set; }

        [DataMember]
        public string DistanceTravelled { get; set; }

        [DataMember]
        public string DistanceUnit { get; set; }

        [DataMember]
        public bool PerDiem { get; set; }

        [DataMember]
        public bool LivingOutAllowance { get; set; }

        [DataMember]
        public bool FieldWithCustTransport { get; set; }

        [DataMember]
        public bool LeadHand { get; set; }

        [DataMember]
        public bool ChargeHand { get; set; }

        [DataMember]
        public bool FirstAid { get; set; }

        [DataMember]
        public bool ConfinedSpace { get; set; }

        [DataMember]
        public bool InjuryFree { get; set; }

        [DataMember]
        public string InjuryComments { get; set; }

        [DataMember]
        public bool IncidentFree { get; set; }

        [DataMember]
        public string IncidentComments { get; set; }

        [DataMember]
        public string BankedTime { get; set; }

        [DataMember]
        public bool Painter { get; set; }

        [DataMember]
        public bool ToolCrib { get; set; }

        [DataMember]
        public bool Warehouse { get; set; }

        /// <summary>
        /// The enum type comes from LaborTimeRecord, so its values must line up on both ends of the
        /// contract.
        /// </summary>
        [DataMember]
        public LaborTimeRecord.LaborStatus LaborRecordStatus { get; set; }

        /// <summary>
        /// Held separately from RoundedDuration and not computed from it.
        /// </summary>
        [DataMember]
        public int RoundedDurationMins { get; set; }

        [DataMember]
        public string Timezone { get; set; }

        [DataMember]
        public string ServiceDescription { get; set; }

        [DataMember]
        public string SegmentType { get; set; }

        [DataMember]
        public string ModelDescription { get; set; }
    }

    /// <summary>
    /// Has no DataContract attribute, so it is not part of the serialized contract shapes that the
    /// other classes define.
    /// </summary>
    public class Complaint
    {
        public List<AlarmCode> AlarmCodes { get; set; }

        public List<string> AlarmReasonTexts { get; set; }

        public Dictionary<string, string> NamedEntities { get; set; }
    }

    [DataContract]
    public class CustomerDetails
    {
        [DataMember]
        public string CustomerID { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string Address1 { get; set; }

        [DataMember]
        public string Address2 { get; set; }

        [DataMember]
        public string ContactID { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string ZipCode { get; set; }

        [DataMember]
        public string State { get; set; }

        [DataMember]
        public string Country { get; set; }

        [DataMember]
        public string LineOfBusiness { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string OldBPNumber { get; set; }
        /// <summary>
        /// Sent with each row so a client can show the total matching count next to a single page
        /// of results.
        /// </summary>
        [DataMember]
        public int TotalCount { get; set; }
    }

    [DataContract]
    public class CustomizeGridColumn
    {
        [DataMember]
        public string EmployeeNo { get; set; }

        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public string ColumnName { get; set; }

        [DataMember]
        public string ColumnValue { get; set; }

        [DataMember]
        public int ColumnOrder { get; set; }

        [DataMember]
        public bool Visibility { get; set; }
    }
    [DataContract]
    public class DocumentDetails
    {
        [DataMember]
        public int documentID { get; set; }
        [DataMember]
        public string fileName { get; set; }
        [DataMember]
        public string filePath { get; set; }
        /// <summary>
        /// A string, so any file attributes go over the wire as one text value.
        /// </summary>
        [DataMember]
        public string fileAttributeObj { get; set; }
        [DataMember]
        public bool isUploaded { get; set; }
        [DataMember]
        public string transactionNo { get; set; }
        /// <summary>
        /// Dates in this class are strings, so their format depends on whoever fills them in.
        /// </summary>
        [DataMember]
        public string createdDate { get; set; }
        [DataMember]
        public string applicationName { get; set; }
        [DataMember]
        public string status { get; set; }
        [DataMember]
        public string message { get; set; }
        [DataMember]
        public string tenantCode { get; set; }
        [DataMember]
        public string otherId { get; set; }
        [DataMember]
        public string userName { get; set; }
        [DataMember]
        public string userId { get; set; }
        [DataMember]
        public string startDatetime { get; set; }
        [DataMember]
        public bool sentAck { get; set; }
        [DataMember]
        public string ackDatetime { get; set; }
        [DataMember]
        public int attempt { get; set; }
        [DataMember]
        public string pId { get; set; }
        [DataMember]
        public string jobId { get; set; }
    }
    [DataContract]
    public class EmployeeDetails
    {
        [DataMember]
        public string EmployeeId { get; set; }
        [DataMember]
        public string EmployeeName { get; set; }
        [DataMember]
        public string Telephone { get; set; }
        [DataMember]
        public string Email { get; set; }
    }
    /// <summary>
    /// Marked Serializable as well as DataContract, so it can also be handled by serializers that
    /// rely on the Serializable attribute.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EquipmentInfo
    {
        [DataMember]
        public string EquipmentType { get; set; }

        /// <summary>
        /// Gets or Sets the UnitNumber for the Equipment info for the Selected Service Order and customer
        /// </summary>
        [DataMember]
        public string UnitNumber { get; set; }

        /// <summary>
        /// Gets or Sets the Model Code for the Equipment info for the Selected Service Order and customer
        /// </summary>
        [DataMember]
        public string ModelCode { get; set; }

        /// <summary>
        /// Gets or Sets the Product Category for the Equipment info for the Selected Service Order and customer
        /// </summary>
        [DataMember]
        public string ProductCategory { get; set; }

        /// <summary>
        /// Gets or Sets the Fleet Status for the Equipment info for the Selected Service Order and customer
        /// </summary>
        [DataMember]
        public string FleetStatus { get; set; }

        /// <summary>
        /// Gets or Sets the ModelYear for the Equipment info for the Selected Service Order and customer
        /// </summary>
        [DataMember]
        public int ModelYear { get; set; }

        /// <summary>
        /// Gets or Sets the Serial Number for the Equipment info for the Selected Service Order and customer
        /// </summary>
        [DataMember]
        public string SerialNo { get; set; }

        /// <summary>
        /// Gets or Sets the Rental product Location for the Equipment info for the Selected Service Order and customer
        /// </summary>
        [DataMember]
        public string RentalOffice { get; set; }

        /// <summary>
        /// Gets or Sets the Equipment Location for the Equipment info for the Selected Service Order and customer
        /// </summary>
        [DataMember]
        public string OwnerEquipmentOffice { get; set; }

        /// <summary>
        /// Gets or Sets whether the Equipment is allocated for the Selected Service Order and customer
        /// </summary>
        [DataMember]
        public bool Allocated { get; set; }

        /// <summary>
        /// Gets or Sets the Service Order Configuration list
        /// </summary>
        [DataMember]
        public List<EquipmentInfo> Configuration { get; set; }

        /// <summary>
        /// Gets or Sets the icon image URL list
        /// </summary>
        [DataMember]
        public List<string> IconImageURL { get; set; }

        /// <summary>
        /// Gets or Sets the medium image URL list
        /// </summary>
        [DataMember]
        public List<string> MediumImageURL { get; set; }

        /// <summary>
        /// Gets or Sets the large image URL list
        /// </summary>
        [DataMember]
        public List<string> LargeImageURL { get; set; }

        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string ProductCategoryCode { get; set; }

        [DataMember]
        public string PhysicalStatus { get; set; }

        [DataMember]
        public string OwnershipStatus { get; set; }

        [DataMember]
        public string RentalAvailabilityStatus { get; set; }

        [DataMember]
        public string EquipmentStatus { get; set; }

        [DataMember]
        public string MeterType { get; set; }

        [DataMember]
        public string MeterReading { get; set; }

        [DataMember]
        public string Manufacturer { get; set; }

        /// <summary>
        /// Gets or Sets the Description for the Equipment info for the Selected Service Order and customer
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Gets or Sets the ModelDescription for the Equipment info for the Selected Service Order and customer
        /// </summary>
        [DataMember]
        public string ModelDescription { get; set; }

        /// <summary>
        /// Gets or Sets the Customer for the Equipment info for the Selected Service Order and customer
        /// </summary>
        [DataMember]
        public string Customer { get; set; }

        /// <summary>
        /// Gets or Sets the CustomerMachine for the Equipment info for the Selected Service Order and customer
        /// </summary>
        [DataMember]
        public string CustomerMachine { get; set; }

        /// <summary>
        /// Gets or Sets the LineOfBusiness for the Equipment info for the Selected Service Order and customer
        /// </summary>
        [DataMember]
        public string LineOfBusiness { get; set; }

        [DataMember]
        public string LineOfBusinessCode { get; set; }

        /// <summary>
        /// Gets or Sets the CustomerName for the Equipment info for the Selected Service Order and customer
        /// </summary>
        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string Company { get; set; }

        /// <summary>
        /// Sent with each item so a client can show the total matching count next to a single page
        /// of results.
        /// </summary>
        [DataMember]
        public int TotalCount { get; set; }

        [DataMember]
        public string Model { get; set; }

        [DataMember]
        public string ConfigurationCode { get; set; }

        [DataMember]
        public string CustomerUnitNo { get; set; }

        [DataMember]
        public string RentalCustomerCode { get; set; }

        [DataMember]
        public string RentalCustomerName { get; set; }
    }

    /// <summary>
    /// This class capture the Equipment Location 
    /// </summary>
    [DataContract]
    public class EquipmentLocation
    {
        [DataMember]
        public string Longitude { get; set; }

        [DataMember]
        public string Latitude { get; set; }

        [DataMember]
        public string Address { get; set; }

        /// <summary>
        /// Nullable, so a location with no recorded update time can be sent without a fake date.
        /// </summary>
        [DataMember]
        public DateTime? Lastupdatedon { get; set; }

    }
}
