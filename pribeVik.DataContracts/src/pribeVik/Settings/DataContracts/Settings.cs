/*
 * Defines one serializable settings object for the data contract serializer, holding company-wide
 * options, flags, limits, endpoint addresses and credentials, with no behaviour of its own. Almost
 * every member is a public field or auto-property marked DataMember, so it is read and written by
 * name, and the class has no validation, fallback logic or required call order. Many on/off
 * options are stored as strings rather than booleans, which leaves parsing and the handling of
 * null or empty values to whoever reads them. A few fields have initializers, but these take
 * effect only on instances built with new, not on ones the serializer rebuilds from a payload.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace pribeVik.Settings.DataContracts
{
    /// <summary>
    /// The contract has no Name, Namespace or member Order. The contract name therefore comes from
    /// the class name, and members without an Order are written alphabetically, so moving
    /// declarations or regions around does not change the wire format. Renaming a member does
    /// change its element name, though, and a peer still using the old name would no longer match
    /// it.
    /// </summary>
    [DataContract]
    public class Settings
    {


        /// <summary>
        /// The data contract serializer creates instances without running constructors or field
        /// initializers. This default, and the ones on the next three fields and on the two lists
        /// near the end, therefore exist only on objects made with new. A deserialized object whose
        /// payload omits the element ends up with null or the type default here instead.
        /// </summary>
        [DataMember]
        public String DefaultTheme = "ResourceDictionaryStyle.xaml";
        [DataMember]
        public String WPFApplication_User_Interface_Layer = "WPFApplication :UI Layer";
        [DataMember]
        public String WEBApplication_User_Interface_Layer = "WEBApplication :UI Layer";
        /// <summary>
        /// The literal is parsed with the current culture each time an instance is constructed. Its
        /// day and month parts are equal, so day-first and month-first cultures give the same
        /// value. The result has DateTimeKind Unspecified, so no time zone is attached.
        /// </summary>
        [DataMember]
        public DateTime DefaultDate = Convert.ToDateTime("01/01/1970");
        /// <summary>
        /// From here on, fields have no initializer and start as null, false or 0. None of the
        /// members is marked IsRequired, so a payload that omits one leaves it at that default
        /// rather than failing to deserialize.
        /// </summary>
        [DataMember]
        public String CompanyName;
        /// <summary>
        /// This is typed as text even though it is named like a flag. No parsing happens in this
        /// class, so null, empty strings and any letter casing reach the reader unchanged.
        /// </summary>
        [DataMember]
        public String IsWorkProgress;
        [DataMember]
        public String APIKeyWeb;
        [DataMember]
        public String APIKeyiOS;
        [DataMember]
        public String APIKeyAndroid;
        [DataMember]
        public String IsCustomerSignRequired;

        [DataMember]
        public String SegmentTextSetup;
        [DataMember]
        public String ApplicationServiceCenter;
        /// <summary>
        /// This is the first auto-property. Once marked DataMember, a property serializes through
        /// its getter and setter just as a field does. An int member that is absent from the
        /// payload stays 0.
        /// </summary>
        [DataMember]
        public int SessionTimeOut { get; set; }
        /// <summary>
        /// This field has no DataMember attribute, so the serializer neither writes nor reads it.
        /// Whatever a local caller stores here is lost across the wire, and a deserialized instance
        /// has null.
        /// </summary>
        public Hashtable htServiceCenter;
        /// <summary>
        /// A non-generic Hashtable types its keys and values as object. Entries therefore travel
        /// with type information, and readers must cast each key and value they take out.
        /// </summary>
        [DataMember]
        public Hashtable htThemes;
        [DataMember]
        public Boolean IgnoreServiceCenter_AssignedOrder;
        [DataMember]
        public Boolean EnableSOCreationMenu;
        [DataMember]
        public Boolean ShowPartCode;
        [DataMember]
        public Boolean ShowLaborSummary;
        [DataMember]
        public Boolean ShowLaborDetails;
        [DataMember]
        public Boolean ShowOtherDetails;
        [DataMember]
        public Boolean ShowZeroQtyParts;
        [DataMember]
        public Boolean StoreSignatureOnMobile;
        [DataMember]
        public Boolean AutoPopulatEmailonSignoff;
        /// <summary>
        /// These segment identifiers are kept as strings, so no numeric range applies here. An
        /// identifier missing from the payload is null, not 0.
        /// </summary>
        [DataMember]
        public string GeneralSegmentID { get; set; }

        [DataMember]
        public string LunchSegmentID { get; set; }

        [DataMember]
        public string ClockInOutSegmentID { get; set; }

        [DataMember]
        public string IdleSegmentID { get; set; }

        [DataMember]
        public bool TechnicianAcrossTheCompanies { get; set; }

        [DataMember]
        public string ServerTimeZoneID { get; set; }

        [DataMember]
        public bool OverTime { get; set; }

        [DataMember]
        public bool MaintainExtendShift { get; set; }

        /// <summary>
        /// An absent element leaves this at 0, and nothing here rejects negative values. Any code
        /// that uses it as a length has to guard those cases itself.
        /// </summary>
        [DataMember]
        public int PartSegmentLength { get; set; }

        [DataMember]
        public string IxberiaViewStateID { get; set; }

        [DataMember]
        public int eXtendPrefixLength { get; set; }

        [DataMember]
        public bool AutoClockIn { get; set; }

        /// <summary>
        /// Using decimal keeps the payload's digits exactly; for example, 2.5 stays 2.5 rather than
        /// becoming a binary approximation. When the element is absent the value is 0.
        /// </summary>
        [DataMember]
        public decimal NotificationMiles { get; set; }

        [DataMember]
        public string ServiceAssistanceURL { get; set; }

        [DataMember]
        public bool IsWebAppEnabled { get; set; }

        [DataMember]
        public string ServiceAssistanceEncryptionURL { get; set; }

        /// <summary>
        /// This Boolean is a separate member from the String named SendSms further down. Element
        /// names match case-sensitively, so the two map to different elements and can hold
        /// unrelated values.
        /// </summary>
        [DataMember]
        public bool SendSmS { get; set; }

        [DataMember]
        public string DefaultDateRangeSetup { get; set; }

        [DataMember]
        public bool isSegmentTextCaps { get; set; }

        [DataMember]
        public string TravelDelayGraceTime { get; set; }

        [DataMember]
        public bool TravelDelayEnabled { get; set; }

        [DataMember]
        public bool isImageCount { get; set; }

        [DataMember]
        public string ImageCount { get; set; }

        [DataMember]
        public string ImageCountWarning { get; set; }

        [DataMember]
        public string DisplayDateTimeFormat { get; set; }


        #region New Permission Model
        [DataMember]
        public string ShowOldDocumentManagment { get; set; }
        [DataMember]
        public string ShowSegmentTextPopup { get; set; }

        #endregion

        [DataMember]
        public string FormSelectionOnSignOff { get; set; }


        /// <summary>
        /// These mobile count and size limits are stored as text, with no unit or range attached in
        /// this class. A reader must parse them and decide what null means when the payload leaves
        /// one out.
        /// </summary>
        [DataMember]
        public string MaxImageSelectionMobile { get; set; }

        [DataMember]
        public string MaxVideoSelectionMobile { get; set; }

        [DataMember]
        public string MaxDocumentSelectionMobile { get; set; }

        [DataMember]
        public string MaxSizeOfVideoMobile { get; set; }
        [DataMember]
        public string MaxTimeForVideoMobile { get; set; }
        [DataMember]
        public string MaxSizeOfImageMobile { get; set; }

        [DataMember]
        public string MaxSizeOfDocumentMobile { get; set; }

        [DataMember]
        public string MaxImageSelectionForUploadMobile { get; set; }

        [DataMember]
        public string MaxVideoSelectionForUploadMobile { get; set; }

        [DataMember]
        public string MaxDocumentSelectionForUploadMobile { get; set; }

        [DataMember]
        public string ShowAllServiceCenter { get; set; }
        [DataMember]
        public string MaxFormsSelect { get; set; }
        [DataMember]
        public string ApproveLaborPageSize { get; set; }
        [DataMember]
        public string ShowStopButton { get; set; }
        [DataMember]
        public string ShowTravelMap { get; set; }
        [DataMember]
        public string AddBreakInConsolidatedTime { get; set; }

        /// <summary>
        /// This is independent of the text member EnableStagingUpload further down. Setting one
        /// does not change the other, and the two can disagree.
        /// </summary>
        [DataMember]
        public bool IsStagingUpload { get; set; }
        [DataMember]
        public bool SendLaborData { get; set; }

        #region New Permission Model
        /// <summary>
        /// This field will be set once 
        /// License type creation program is developed.
        /// </summary>
        [DataMember]
        public string LicenseType { get; set; }
        #endregion

        [DataMember]
        public string ShowDurationInTime { get; set; }

        #region Integrating only eScheduler assignment for App < BDE
        [DataMember]
        public Boolean eSchedulerAssignment { get; set; }
        #endregion

        /// <summary>
        /// The ePriroRia members travel together, but nothing here links them. This flag being true
        /// does not force the client ID, tenant code, secret or base URL below to be filled in.
        /// </summary>
        [DataMember]
        public bool IntegrateWithePriroRia { get; set; }

        [DataMember]
        public String ePriroRiaClientId { get; set; }
        [DataMember]
        public String ePriroRiaTenantCode { get; set; }

        [DataMember]
        public String ePriroRiaClientSecretKey { get; set; }
        [DataMember]
        public Boolean ePriroRiaSendSOCreateAllocNotification { get; set; }
        [DataMember]
        public string ePriroRiaBaseServiceURL { get; set; }
        [DataMember]
        public Boolean ePriroRiaIsStandardAlloc { get; set; }

        [DataMember]
        public Boolean HideCompletedOrders { get; set; }

        [DataMember]
        public String LMS_NewUserKey { get; set; }
        [DataMember]
        public String LMS_ChangeLicenseType { get; set; }
        [DataMember]
        public String LMS_InActivateUser { get; set; }

        [DataMember]
        public String DealerCode { get; set; }
        [DataMember]
        public String BDESourceApp { get; set; }
        [DataMember]
        public String LMSURL { get; set; }
        [DataMember]
        public String REVERTLMSURL { get; set; }
        [DataMember]
        public String EnvironmentCode { get; set; }

        [DataMember]
        public String AllTechInSignoff { get; set; }
        [DataMember]
        public String AssignedOrderDateRangeForOfflineDownload { get; set; }
        [DataMember]
        public String SeparatePartSearch { get; set; }
        [DataMember]
        public String SeparateTaskSearch { get; set; }

        /// <summary>
        /// As with the ePriroRia group, these four eForms values are independent strings, and any
        /// of them may be null even when the others are set.
        /// </summary>
        [DataMember]
        public String eFormsTenantCode { get; set; }
        [DataMember]
        public String eFormsAPIURL { get; set; }
        [DataMember]
        public String eFormsClientId { get; set; }
        [DataMember]
        public String eFormsClientSecretKey { get; set; }

        [DataMember]
        public String ShowDateEmpInSegmentText { get; set; }

        [DataMember]
        public String ChecklistFormServiceURL { get; set; }
        [DataMember]
        public String ChecklistFormTemplateName { get; set; }

        [DataMember]
        public String DateFormat { get; set; }


        [DataMember]
        public Boolean ShowAlarmCodes { get; set; }

        [DataMember]
        public Boolean LoadImageCountMobile { get; set; }

        [DataMember]
        public Boolean LoadTPOCountMobile { get; set; }

        /// <summary>
        /// This is a separate member from LoadImageCountMobile above; this one is text, while that
        /// one is Boolean.
        /// </summary>
        [DataMember]
        public String LoadImageCount { get; set; }
        [DataMember]// Hide map by company
        public bool HideTravelMap { get; set; }
        [DataMember]
        public bool HideEquipmentMap { get; set; }
        [DataMember]
        public bool HideWorkSiteMap { get; set; }

        [DataMember]
        public String IOSNotificationAPIKey { get; set; }
        [DataMember]
        public String IOSNotificationSenderID { get; set; }
        [DataMember]
        public Boolean IsPushIOSFCM { get; set; }
        [DataMember]
        public String ImgScalingFactor { get; set; }
        [DataMember]
        public String MinResolutionEdge { get; set; }
        /// <summary>
        /// SignOffSignDays reads as 0 when the payload omits it, and this class sets no lower or
        /// upper bound.
        /// </summary>
        [DataMember]
        public int SignOffSignDays { get; set; }

        [DataMember]
        public String EVAAPIBaseURL { get; set; }
        [DataMember]
        public String LDAPValidateBy { get; set; }

        [DataMember]
        public String MaxDateRangeViewLaborDetails { get; set; }

        [DataMember]
        public String PaidBreakTaskCode { get; set; }

        [DataMember]
        public String ConfirmSegmentTextSave { get; set; }

        [DataMember]
        public String eToolsAPIBaseURL { get; set; }

        [DataMember]
        public String EnableTruckRouting { get; set; }

        [DataMember]
        public String TomTomAPIKey { get; set; }

        [DataMember]
        public String IsAutoAppUpdateEnabled { get; set; }

        /// <summary>
        /// Images, videos and other files each have their own chunk size and their own extension
        /// list further down. These are unrelated members, and an absent size reads as 0.
        /// </summary>
        [DataMember]
        public int ImagesChunkSize { get; set; }
        [DataMember]
        public int VideosChunkSize { get; set; }

        [DataMember]
        public int OthersChunkSize { get; set; }

        /// <summary>
        /// The extension list is a single string. This class does not define any separator or
        /// format, so splitting it up is left to the reader.
        /// </summary>
        [DataMember]
        public String ImagesExt { get; set; }
        [DataMember]
        public String VideosExt { get; set; }

        [DataMember]
        public String OthersExt { get; set; }

        [DataMember]
        public String VideoCompressionFromFileSizeWeb { get; set; }

        [DataMember]
        public String MaxVideoSelectionWeb { get; set; }

        [DataMember]
        public String MaxDocumentSelectionWeb { get; set; }

        [DataMember]
        public String MaxSizeOfVideoWeb { get; set; }

        [DataMember]
        public String MaxSizeOfDocumentWeb { get; set; }

        [DataMember]
        public String MaxSizeOfImageWeb { get; set; }

        [DataMember]
        public String MaxImageSelectionWeb { get; set; }

        [DataMember]
        public String iOSPushCertPwd { get; set; }
    
        [DataMember]
        public String SignOffSurveyURL { get; set; }
        [DataMember]
        public String P8keyId { get; set; }
        [DataMember]
        public String P8key { get; set; }
        /// <summary>
        /// No fallback exists between this member and MinResolutionEdge, or between
        /// DefaultImgScalingFactor and ImgScalingFactor. Each one is read on its own.
        /// </summary>
        [DataMember]
        public String DefaultMinResolutionEdge { get; set; }
        [DataMember]
        public String DefaultImgScalingFactor { get; set; }
        [DataMember]
        public String BundleId { get; set; }
        [DataMember]
        public String TeamId { get; set; }
        [DataMember]
        public String OfflineDownloadSegmentOtherLines { get; set; }

        /// <summary>
        /// This offline download option is Boolean, while the neighbouring offline download options
        /// are strings, so readers handle this one differently from the rest.
        /// </summary>
        [DataMember]
        public Boolean OfflineDownloadSegmentParts { get; set; }

        [DataMember]
        public String OfflineDownloadPartsInventory { get; set; }
        [DataMember]
        public String OfflineDownloadSegmentDebrief { get; set; }

        [DataMember]
        public String OfflineDownloadEquipmentDetails { get; set; }

        [DataMember]
        public String OfflineDownloadEquipmentMeterReading { get; set; }
        [DataMember]
        public String OfflineDownloadManageLabor { get; set; }

        [DataMember]
        public String OfflineDownloadEquipmentServiceHistory { get; set; }

        [DataMember]
        public String OfflineDownloadEquipmentWarrantyInfo { get; set; }

        [DataMember]
        public String OfflineDownloadImages { get; set; }

        /// <summary>
        /// The number of days is held as text, and null means the payload did not provide it.
        /// </summary>
        [DataMember]
        public String ManageLaborDaysForOfflineDownload { get; set; }
        //this is added for PartInventory WareHouse Flag.
        [DataMember]
        public String PartInventoryWarehouseForOfflineDownload { get; set; } 

        [DataMember]
        public String OfflineDownloadVideos { get; set; }

        [DataMember]
        public String OfflineDownloadDocuments { get; set; }

        [DataMember]
        public String OfflineDownloadSignOffReports { get; set; }


        [DataMember]
        public String EquipmentServiceHistoryOrderCountForOfflineDownload { get; set; }

        [DataMember]
        public String eVASourceApplication { get; set; }

        [DataMember]
        public String eVAWindowStyle { get; set; }

        [DataMember]
        public String eVALeftOffset { get; set; }

        [DataMember]
        public String eVATopOffset { get; set; }

        [DataMember]
        public String eVAWidth { get; set; }

        [DataMember]
        public String DistanceUnit { get; set; }

        [DataMember]
        public String IsDefaultEquipmentAddress { get; set; }

        [DataMember]
        public String DefaultWeatherUnit { get; set; }

        [DataMember]
        public String IsBreakCode { get; set; }

        [DataMember]
        public String IsMilesMOS { get; set; }

        [DataMember]
        public String IsMilesWOS { get; set; }

        [DataMember]
        public String IsHoursMOS { get; set; }

        [DataMember]
        public String CostCompDesc { get; set; }

        [DataMember]
        public String IsHoursWOS { get; set; }

        [DataMember]
        public String CostCompCode { get; set; }

        [DataMember]
        public String TravelTaskDesc { get; set; }

        [DataMember]
        public String IsTravelinMiles { get; set; }

        [DataMember]
        public String IsTravelinHours { get; set; }

        [DataMember]
        public String IsTravel { get; set; }

        [DataMember]
        public String SMTPServer { get; set; }

        /// <summary>
        /// The port is kept as a string, so it is not checked to be numeric or within the valid
        /// port range before a reader uses it.
        /// </summary>
        [DataMember]
        public String SMTPPort { get; set; }

        [DataMember]
        public String LDAPPath { get; set; }

        [DataMember]
        public String ADUser { get; set; }

        [DataMember]
        public String ADpwd { get; set; }

        [DataMember]
        public String CopyToEmailID { get; set; }

        [DataMember]
        public String IsSSL { get; set; }

        [DataMember]
        public String SMTPAuthUser { get; set; }

        [DataMember]
        public String SMTPAuthPwd { get; set; }

        [DataMember]
        public String ADCheck { get; set; }
        [DataMember]
        public String TravelTaskCode { get; set; }

        [DataMember]
        public String ProductName { get; set; }

        [DataMember]
        public String Ixberia { get; set; }

        [DataMember]
        public String TextSize { get; set; }

        [DataMember]
        public String ServiceCenterStartTime { get; set; }


        [DataMember]
        public String ServiceCenterEndTime { get; set; }

        [DataMember]
        public String MailSubject { get; set; }

        [DataMember]
        public String MailBody { get; set; }

        [DataMember]
        public String ExtendLogin { get; set; }

        [DataMember]
        public String AsynchronousSetSegmentText { get; set; }

        [DataMember]
        public String AutoMealBreak { get; set; }

        [DataMember]
        public String FolderFileExten { get; set; }

        [DataMember]
        public String FolderUserDomain { get; set; }

        [DataMember]
        public String FolderUID { get; set; }

        [DataMember]
        public String FolderPWD { get; set; }

        [DataMember]
        public String EnableLog { get; set; }

        [DataMember]
        public String EnableDBLog { get; set; }

        [DataMember]
        public String DBLogPath { get; set; }

        [DataMember]
        public String LogPath { get; set; }

        [DataMember]
        public String BDEPricingService { get; set; }

        [DataMember]
        public String BDEServiceOrderService { get; set; }

        [DataMember]
        public String UpdateMeterReadingWS { get; set; }

        [DataMember]
        public String ServiceOrderHistoryHeader { get; set; }

        [DataMember]
        public String ServiceOrderHistoryOrderLines { get; set; }

        [DataMember]
        public String BDEPickNConfirm { get; set; }

        [DataMember]
        public String SegmentTextDetailsService { get; set; }

        [DataMember]
        public String TaskSignOffWS { get; set; }

        [DataMember]
        public String LaborEntry { get; set; }

        [DataMember]
        public String ApproveLabor { get; set; }
        [DataMember]
        public String TextByNumber { get; set; }

        [DataMember]
        public String ServerAddress { get; set; }

        [DataMember]
        public String Protocol { get; set; }

        [DataMember]
        public String ServiceURI { get; set; }

        [DataMember]
        public String SignoffExt { get; set; }

        [DataMember]
        public String IdmDocumentManagemetService { get; set; }

        [DataMember]
        public String IdmTokenAttributeService { get; set; }

        [DataMember]
        public String SaveMapImage { get; set; }

        /// <summary>
        /// This text member is distinct from the Boolean SendSmS above, because member names differ
        /// by letter case and are matched case-sensitively.
        /// </summary>
        [DataMember]
        public String SendSms { get; set; }

        [DataMember]
        public String NotificationAPIKey { get; set; }

        [DataMember]
        public String NotificationSenderID { get; set; }

        [DataMember]
        public String CertificatePort { get; set; }

        [DataMember]
        public String AccountSID { get; set; }

        [DataMember]
        public String AuthToken { get; set; }

        [DataMember]
        public String APIKey { get; set; }

        [DataMember]
        public String APISecret { get; set; }

        [DataMember]
        public String VideoServiceURL { get; set; }

        [DataMember]
        public String SendEmpCodeForOthersBDE { get; set; }

        [DataMember]
        public String ApplicationIdMeterReadingBDE { get; set; }

        [DataMember]
        public String TextInSingleBDEArrayElement { get; set; }

        /// <summary>
        /// The timeout is text with no unit stated in this class. Its meaning depends entirely on
        /// the code that parses it.
        /// </summary>
        [DataMember]
        public String BDETimeout { get; set; } 
        [DataMember]
        public String EnableNlog { get; set; }

        [DataMember]
        public String EnableStagingUpload { get; set; }

        [DataMember]
        public String StagingFolderPath { get; set; }

        [DataMember]
        public String AndroidNotifyURL { get; set; }

        [DataMember]
        public String ERPIntegratorService { get; set; }

        [DataMember]
        public String QuickAddEquipment { get; set; }

        [DataMember]
        public String CertificateHostname { get; set; }

        [DataMember]
        public String ARAssistEnabled { get; set; }

        [DataMember]
        public String ESTInterfaceID { get; set; }

        [DataMember]
        public String XAPPSInterfaceID { get; set; }

        [DataMember]
        public String SegComComplainText { get; set; }
        [DataMember]
        public String SegComCauseText { get; set; }
        [DataMember]
        public String SegComCorrectionText { get; set; }
        [DataMember]
        public String SegComCoverageText { get; set; }
        [DataMember]
        public String SegComGeneralText { get; set; }
        [DataMember]
        public String SegComMeterReading { get; set; }
        [DataMember]
        public String SegComSignOffReport { get; set; }
        [DataMember]
        public String SegComPicture { get; set; }
        /// <summary>
        /// This Boolean sits next to SegComImgsCount, which is a string. The count is not tied to
        /// this flag being true.
        /// </summary>
        [DataMember]
        public bool SegComIncludeERPImages { get; set; }
        [DataMember]
        public string SegComImgsCount { get; set; }
        [DataMember]
        public bool EnableIDM { get; set; }

        #region Security Key
        /// <summary>
        /// Settings to use Azure key vault.
        /// </summary>
        [DataMember]
        public Boolean EnableAzureKV { get; set; }

        /// <summary>
        /// Settings to AD Connection Root.
        /// </summary>
        [DataMember]
        public String ADRoot { get; set; }

        /// <summary>
        /// Settings to AD Connection Filter.
        /// </summary>
        [DataMember]
        public String ADFilter { get; set; }

        /// <summary>
        /// Settings to Azure Service Name.
        /// </summary>
        [DataMember]
        public String AzServiceName { get; set; }

        /// <summary>
        /// Settings to Azure Tenant Name.
        /// </summary>
        [DataMember]
        public String AzTenantName { get; set; }

        /// <summary>
        /// Azure AD Tenant ID
        /// </summary>
        [DataMember]
        public String AzTenantId { get; set; }

        /// <summary>
        /// Azure AD Application Name
        /// </summary>
        [DataMember]
        public String AzAppName { get; set; }

        /// <summary>
        /// Azure domain name
        /// </summary>
        [DataMember]
        public String AzDomain { get; set; }

        /// <summary>
        /// Azure AD Application Client ID
        /// </summary>
        [DataMember]
        public String AzClientId { get; set; }

        /// <summary>
        /// Azure AD Instance URL
        /// </summary>
        [DataMember]
        public String AzInstanceUrl { get; set; }

        /// <summary>
        /// Azure AD Application Client Secret ID
        /// </summary>
        [DataMember]
        public String AzClientSecretId { get; set; }

        /// <summary>
        /// Azure AD Application Client Secret Value
        /// </summary>
        [DataMember]
        public String AzClientSecretValue { get; set; }

        /// <summary>
        /// Azure AD Application Redirect Uri for Web
        /// </summary>
        [DataMember]
        public String AzRedirectUriWeb { get; set; }

        /// <summary>
        /// Azure AD Application Redirect Uri for iOS
        /// </summary>
        [DataMember]
        public String AzRedirectUriiOS { get; set; }

        /// <summary>
        /// Azure AD Application MSAL Config for Android
        /// </summary>
        [DataMember]
        public String AzMSALConfigAndroid { get; set; }
        #endregion

        // Company rules and lists that SettingsClass (011) copies into the settings it hands out.
        [DataMember]
        public String Environment;
        /// <summary>
        /// This is a separate field from the DealerCode property earlier, and neither is copied
        /// into the other here.
        /// </summary>
        [DataMember]
        public String Dealer;
        /// <summary>
        /// Configurations has no initializer, so it is null on a new instance until something
        /// assigns it. A deserialized dictionary uses the default string comparer, which makes key
        /// lookup ordinal and case-sensitive.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.Dictionary<string, string> Configurations;
        [DataMember]
        public String CanActivateSegment;
        [DataMember]
        public Boolean SendForApproval;
        [DataMember]
        public String DefaultMainScreen;
        [DataMember]
        public Boolean MandatoryBreaks;
        [DataMember]
        public Boolean AllowClockEdit;
        [DataMember]
        public Boolean AllowLunchEdit;
        [DataMember]
        public String DefaultPassword;
        [DataMember]
        public Boolean ReasonCodeMandatory;
        [DataMember]
        public Boolean AllowStartOtherServiceCenterOrder;
        [DataMember]
        public String MealIdleServiceCenter;
        /// <summary>
        /// WorkDays is a single string, and this class defines no format for it.
        /// </summary>
        [DataMember]
        public String WorkDays;
        [DataMember]
        public Boolean IsSRTImplemented;
        [DataMember]
        public Boolean AllowSOCreation;
        /// <summary>
        /// On instances made with new, this starts as an empty list, so Add works there without a
        /// null check. A deserialized instance whose payload lacks the element has null instead,
        /// because the initializer does not run.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<string> EditedReasonCode = new System.Collections.Generic.List<string>();
        /// <summary>
        /// HLT follows the same rule as EditedReasonCode: it is empty on new instances and may be
        /// null after deserialization.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<string> HLT = new System.Collections.Generic.List<string>();
        /// <summary>
        /// TimeZones has no initializer, so it stays null until it is assigned or filled from a
        /// payload, and lookups on it use ordinal, case-sensitive keys.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.Dictionary<string, string> TimeZones;
        /// <summary>
        /// PremiumCodes behaves like TimeZones: it is null by default, and its keys are compared
        /// ordinally and case-sensitively.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.Dictionary<string, string> PremiumCodes;
    }

}
