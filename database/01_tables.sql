-- pribeVik database: the application's own tables (the pribeVik, NLog, eScheduler and
-- ePriroRia connection strings all point at this one database `dbo`).
-- Loaded first by db.sh into an empty database; plain MariaDB SQL.

-- Master configuration: one row per key; settings loading reads MasterKey and Attrib1, the
-- application-configuration page lists and edits the same rows (ID, MasterKey, MasterValue).
CREATE TABLE MasterConfiguration (
  ID          INT AUTO_INCREMENT PRIMARY KEY,
  MasterKey   VARCHAR(100)  NOT NULL UNIQUE,
  Attrib1     VARCHAR(4000) NOT NULL DEFAULT '',
  EntityType  VARCHAR(50)   NULL,
  ModifiedBy  VARCHAR(50)   NULL,
  ModifiedOn  DATETIME      NULL
);

CREATE TABLE TomTomMasterData (
  GroupID     INT          NOT NULL,
  GroupName   VARCHAR(100) NOT NULL,
  MasterKey   VARCHAR(100) NOT NULL,
  MasterValue VARCHAR(400) NOT NULL,
  DLCode      VARCHAR(10)  NOT NULL DEFAULT 'en_US'
);

-- Companies configured in the application.
CREATE TABLE Company (
  CompanyID         INT AUTO_INCREMENT PRIMARY KEY,
  Company           VARCHAR(20)  NOT NULL UNIQUE,
  Culture           INT          NOT NULL DEFAULT 1,
  ClientName        VARCHAR(100) NOT NULL DEFAULT '',
  SessionTimeOut    INT          NOT NULL DEFAULT 30,
  EmployeeShiftType VARCHAR(20)  NOT NULL DEFAULT '',
  EmployeeShiftHrs  INT          NOT NULL DEFAULT 8,
  OTCalType         VARCHAR(20)  NULL,
  OTCalHour         VARCHAR(20)  NULL
);

CREATE TABLE Culture (
  CultureID          INT          NOT NULL PRIMARY KEY,
  CultureCode        VARCHAR(20)  NOT NULL,
  CultureDescription VARCHAR(100) NOT NULL,
  ErpDataLang        VARCHAR(20)  NOT NULL DEFAULT 'en_US',
  ERPCultureID       VARCHAR(20)  NOT NULL DEFAULT ''
);

-- Resource texts per culture (I18N).
CREATE TABLE ContentMapping (
  CultureID     INT           NOT NULL,
  ResourceKey   VARCHAR(200)  NOT NULL,
  ResourceType  VARCHAR(50)   NOT NULL DEFAULT 'Label',
  ResourceValue VARCHAR(4000) NOT NULL DEFAULT '',
  PRIMARY KEY (CultureID, ResourceKey)
);

CREATE TABLE Theme (
  ThemeColor VARCHAR(50) NOT NULL PRIMARY KEY,
  ThemeValue VARCHAR(50) NOT NULL
);

CREATE TABLE DateFormat (
  DateFormat VARCHAR(50) NOT NULL PRIMARY KEY
);

-- Licence types and the number of seats of each type held.
CREATE TABLE LicenseType (
  LicenseTypeID INT          NOT NULL PRIMARY KEY,
  LicenseType   VARCHAR(50)  NOT NULL,
  Description   VARCHAR(200) NOT NULL DEFAULT '',
  LicenseCount  INT          NOT NULL DEFAULT 0
);

CREATE TABLE Role (
  RoleName  VARCHAR(100) NOT NULL PRIMARY KEY,
  RoleDesc  VARCHAR(400) NOT NULL DEFAULT '',
  CreatedOn DATETIME     NOT NULL,
  ModifiedOn DATETIME    NULL
);

-- Menus (pages and features) that access rights are given on.
CREATE TABLE Menu (
  MenuCode  VARCHAR(100) NOT NULL PRIMARY KEY,
  Menu      VARCHAR(200) NOT NULL,
  GroupCode VARCHAR(100) NOT NULL DEFAULT '',
  SortOrder INT          NOT NULL DEFAULT 0,
  IsHeader  TINYINT(1)   NOT NULL DEFAULT 0
);

CREATE TABLE AccessRights (
  RoleName   VARCHAR(100) NOT NULL,
  MenuCode   VARCHAR(100) NOT NULL,
  `View`     TINYINT(1)   NOT NULL DEFAULT 0,
  `New`      TINYINT(1)   NOT NULL DEFAULT 0,
  `Edit`     TINYINT(1)   NOT NULL DEFAULT 0,
  `Delete`   TINYINT(1)   NOT NULL DEFAULT 0,
  `Authorize` TINYINT(1)  NOT NULL DEFAULT 0,
  ModifiedBy VARCHAR(50)  NULL,
  ModifiedOn DATETIME     NULL,
  PRIMARY KEY (RoleName, MenuCode)
);

-- Shifts and breaks kept by the application (MaintainExtendShift off); times of day on 1900-01-01.
CREATE TABLE Shift (
  ShiftId       INT AUTO_INCREMENT PRIMARY KEY,
  ShiftName     VARCHAR(100) NOT NULL,
  StartTime     DATETIME     NOT NULL,
  EndTime       DATETIME     NOT NULL,
  ServiceCenter VARCHAR(20)  NOT NULL,
  IsDeleted     TINYINT(1)   NOT NULL DEFAULT 0
);

-- Shift names offered when a shift is set up.
CREATE TABLE ShiftMaster (
  Attrib1 VARCHAR(100) NOT NULL PRIMARY KEY
);

CREATE TABLE `Break` (
  BreakId        INT AUTO_INCREMENT PRIMARY KEY,
  ShiftId        INT          NOT NULL,
  BreakName      VARCHAR(100) NOT NULL,
  BreakStartTime DATETIME     NOT NULL,
  BreakEndTime   DATETIME     NOT NULL,
  BreakType      INT          NOT NULL DEFAULT 0,
  Duration       INT          NOT NULL DEFAULT 0
);

-- Employees of the application; PassKey holds the password as the program hands it over.
CREATE TABLE Employee (
  EmployeeID           INT AUTO_INCREMENT PRIMARY KEY,
  EmployeeNo           VARCHAR(50)  NOT NULL,
  EmployeeName         VARCHAR(200) NOT NULL DEFAULT '',
  Company              VARCHAR(20)  NOT NULL,
  ServiceCenter        VARCHAR(20)  NOT NULL DEFAULT '',
  OrderServiceCenter   VARCHAR(20)  NOT NULL DEFAULT '',
  PassKey              VARCHAR(128) NULL,
  IsForeman            TINYINT(1)   NOT NULL DEFAULT 0,
  IsAdministrator      TINYINT(1)   NOT NULL DEFAULT 0,
  IsActive             TINYINT(1)   NOT NULL DEFAULT 1,
  Shift                INT          NULL,
  Image                LONGBLOB     NULL,
  SelectedTheme        VARCHAR(50)  NULL,
  EmployeeTimeZone     VARCHAR(100) NULL,
  CultureID            INT          NULL,
  MobileView           TINYINT(1)   NULL,
  TechnicianAccrossCompany TINYINT(1) NOT NULL DEFAULT 0,
  RoleName             VARCHAR(100) NULL,
  ADUser               VARCHAR(200) NULL,
  AzureADUser          VARCHAR(200) NULL,
  ERPDataLang          VARCHAR(20)  NULL,
  IxberiaUserId        VARCHAR(100) NULL,
  IxberiaDistributerId VARCHAR(100) NULL,
  LicenseTypeID        INT          NOT NULL DEFAULT 0,
  LicenseActiveStatus  TINYINT(1)   NOT NULL DEFAULT 1,
  KioskName            VARCHAR(200) NOT NULL DEFAULT '',
  KioskSince           DATETIME     NULL,
  CreatedDate          DATETIME     NOT NULL,
  CreatedBy            VARCHAR(50)  NULL,
  ModifiedDate         DATETIME     NULL,
  ModifiedBy           VARCHAR(50)  NULL,
  UNIQUE KEY UX_Employee (EmployeeNo, Company)
);

-- Companies and service centres each employee may sign in to.
CREATE TABLE EmployeeCompanyServiceCenter (
  EmployeeID    INT         NOT NULL,
  Company       VARCHAR(20) NOT NULL,
  ServiceCenter VARCHAR(20) NOT NULL,
  PRIMARY KEY (EmployeeID, Company, ServiceCenter)
);

-- Employees whose calls are written to the trace log.
CREATE TABLE TraceLogEmployee (
  EmployeeNo    VARCHAR(50)  NOT NULL,
  Company       VARCHAR(20)  NOT NULL,
  TracingModule VARCHAR(200) NOT NULL DEFAULT 'All',
  PRIMARY KEY (EmployeeNo, Company)
);

CREATE TABLE LoginHistory (
  LoginHistoryID INT AUTO_INCREMENT PRIMARY KEY,
  `User`         VARCHAR(50)   NOT NULL,
  Company        VARCHAR(20)   NULL,
  ServiceCenter  VARCHAR(20)   NULL,
  DeviceInfo     VARCHAR(4000) NULL,
  LoginTime      DATETIME      NOT NULL,
  LogoutTime     DATETIME      NULL,
  Action         VARCHAR(20)   NULL
);

CREATE TABLE AccessToken (
  EmployeeNo  VARCHAR(50)  NOT NULL PRIMARY KEY,
  Company     VARCHAR(20)  NULL,
  AccessToken VARCHAR(100) NOT NULL,
  CreatedOn   DATETIME     NOT NULL
);

CREATE TABLE DeviceToken (
  DeviceTokenID  INT AUTO_INCREMENT PRIMARY KEY,
  DeviceToken    VARCHAR(500) NOT NULL,
  NewDeviceToken VARCHAR(500) NULL,
  EmployeeNo     VARCHAR(50)  NOT NULL,
  Company        VARCHAR(20)  NULL,
  DeviceType     VARCHAR(50)  NULL,
  Status         INT          NOT NULL DEFAULT 1,
  Model          VARCHAR(200) NULL,
  OS             VARCHAR(200) NULL,
  MoreInfo       VARCHAR(2000) NULL,
  ModifiedOn     DATETIME     NOT NULL
);

CREATE TABLE ADGroups (
  ADGroupsName VARCHAR(400) NOT NULL PRIMARY KEY
);

-- Settings kept per service centre (key/value).
CREATE TABLE Settings (
  `Key`         VARCHAR(100)  NOT NULL,
  KeyValue      VARCHAR(4000) NOT NULL DEFAULT '',
  ServiceCenter VARCHAR(20)   NOT NULL DEFAULT '',
  PRIMARY KEY (`Key`, ServiceCenter)
);

CREATE TABLE MachineDefault (
  MachineName   VARCHAR(200) NOT NULL PRIMARY KEY,
  Company       VARCHAR(20)  NOT NULL,
  ServiceCenter VARCHAR(20)  NOT NULL
);

CREATE TABLE InactiveServiceCenter (
  ServiceCode   VARCHAR(20)  NOT NULL PRIMARY KEY,
  ServiceCenter VARCHAR(200) NULL,
  ActiveFlag    TINYINT(1)   NOT NULL DEFAULT 0
);

-- Travel set-up (one row).
CREATE TABLE TravelSetting (
  ID               INT NOT NULL PRIMARY KEY DEFAULT 1,
  IsTravel         TINYINT(1)   NOT NULL DEFAULT 0,
  IsTravelinHours  TINYINT(1)   NOT NULL DEFAULT 0,
  IsTravelinMiles  TINYINT(1)   NOT NULL DEFAULT 0,
  TravelTaskCode   VARCHAR(50)  NOT NULL DEFAULT '',
  TravelTaskDesc   VARCHAR(200) NOT NULL DEFAULT '',
  CostCompCode     VARCHAR(50)  NOT NULL DEFAULT '',
  CostCompDesc     VARCHAR(200) NOT NULL DEFAULT '',
  IsHoursWOS       TINYINT(1)   NOT NULL DEFAULT 0,
  IsHoursMOS       TINYINT(1)   NOT NULL DEFAULT 0,
  IsMilesWOS       TINYINT(1)   NOT NULL DEFAULT 0,
  IsMilesMOS       TINYINT(1)   NOT NULL DEFAULT 0,
  DistanceUnit     VARCHAR(10)  NOT NULL DEFAULT 'mi',
  IsDefaultEquipmentAddress TINYINT(1) NOT NULL DEFAULT 0,
  DefaultWeatherUnit VARCHAR(10) NOT NULL DEFAULT 'F'
);

-- Monthly work orders that travel time is booked on, per service centre.
CREATE TABLE MonthlyWorkOrder (
  Company       VARCHAR(20) NOT NULL,
  ServiceCenter VARCHAR(20) NOT NULL,
  TravelMode    VARCHAR(10) NOT NULL,
  MWONo         VARCHAR(20) NOT NULL DEFAULT '',
  MWOSeg        VARCHAR(10) NOT NULL DEFAULT '',
  PRIMARY KEY (Company, ServiceCenter, TravelMode)
);

CREATE TABLE AppVersion (
  AppVersionId    INT AUTO_INCREMENT PRIMARY KEY,
  AppPlatform     VARCHAR(20)  NOT NULL,
  VersionId       VARCHAR(20)  NOT NULL,
  BuildNo         VARCHAR(20)  NOT NULL,
  IsActive        TINYINT(1)   NOT NULL DEFAULT 1,
  UpdateDate      DATETIME     NOT NULL,
  AppDownloadURL  VARCHAR(400) NOT NULL DEFAULT '',
  VersionMisMatch TINYINT(1)   NOT NULL DEFAULT 0,
  UpdateWarning   TINYINT(1)   NOT NULL DEFAULT 0,
  UpdateMandatory TINYINT(1)   NOT NULL DEFAULT 0,
  ModifiedBy      VARCHAR(50)  NULL
);

-- Log entries written by the NLog database target of LogUtility (logger "dbLogger"): the
-- logger properties callingMethod, userName, type, exceptionMsg, exceptionDetails, otherInfo
-- and the message.
CREATE TABLE NLog (
  LogID            BIGINT AUTO_INCREMENT PRIMARY KEY,
  LogDate          DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP,
  Technician       VARCHAR(100)  NULL,
  LogOrigin        VARCHAR(400)  NULL,
  LogType          VARCHAR(50)   NULL,
  TraceData        MEDIUMTEXT    NULL,
  ExceptionMsg     TEXT          NULL,
  ExceptionDetails MEDIUMTEXT    NULL,
  OtherInfo        TEXT          NULL,
  TranType         VARCHAR(50)   NULL,
  KEY IX_NLog_Date (LogDate)
);

-- Time logs of the technicians: clock in/out, breaks, idle, travel and segment tasks. Task holds
-- the segment id (generic ids -1 general, -2 lunch, -3 clock in/out, -4 idle, -5 travel, or the
-- task line of the segment); TaskStatus is 'WIP' while running. Times are UTC.
CREATE TABLE TimeLog (
  TimeLogID            INT AUTO_INCREMENT PRIMARY KEY,
  Technician           VARCHAR(50)  NOT NULL,
  ServiceOrder         VARCHAR(20)  NOT NULL DEFAULT '',
  SOSegment            VARCHAR(10)  NOT NULL DEFAULT '',
  Task                 VARCHAR(20)  NOT NULL DEFAULT '',
  Shift                INT          NULL,
  StartTime            DATETIME     NOT NULL,
  EndTime              DATETIME     NULL,
  TaskStatus           VARCHAR(20)  NOT NULL DEFAULT 'WIP',
  EstimatedStartTime   DATETIME     NULL,
  EstimatedEndTime     DATETIME     NULL,
  StartedCompany       VARCHAR(20)  NOT NULL DEFAULT '',
  StartedServiceCenter VARCHAR(20)  NOT NULL DEFAULT '',
  EditedReason         VARCHAR(400) NULL,
  Reason               VARCHAR(400) NULL,
  TravelID             INT          NULL,
  Status               VARCHAR(20)  NOT NULL DEFAULT 'Pending',
  CreatedOn            DATETIME     NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY IX_TimeLog_Tech (Technician, EndTime)
);

-- Travel legs started from a segment (linked from TimeLog.TravelID).
CREATE TABLE TravelDetail (
  TravelDetailID     INT AUTO_INCREMENT PRIMARY KEY,
  TimeLogID          INT           NULL,
  ServiceOrder       VARCHAR(20)   NOT NULL DEFAULT '',
  ServiceSegment     VARCHAR(10)   NOT NULL DEFAULT '',
  SourceLat          DOUBLE        NULL,
  SourceLon          DOUBLE        NULL,
  DestinationLat     DOUBLE        NULL,
  DestinationLon     DOUBLE        NULL,
  EstimatedHours     DECIMAL(10,2) NULL,
  EstimatedMiles     DECIMAL(10,2) NULL,
  OtherLineNo        INT           NULL,
  FileId             INT           NULL,
  EstimatedStartTime DATETIME      NULL,
  EstimatedEndTime   DATETIME      NULL
);

-- Column order and visibility of the segment grid per employee.
CREATE TABLE SegmentGridColumn (
  EmployeeNo  VARCHAR(50)  NOT NULL,
  Company     VARCHAR(20)  NOT NULL,
  ColumnValue VARCHAR(100) NOT NULL,
  ColumnOrder INT          NOT NULL,
  Visibility  TINYINT(1)   NOT NULL DEFAULT 1,
  PRIMARY KEY (EmployeeNo, Company, ColumnValue)
);

-- Service-order creation log (segments whose creation is retried).
CREATE TABLE SOCreationLog (
  SOCreationLogID INT AUTO_INCREMENT PRIMARY KEY,
  Company         VARCHAR(20)  NOT NULL,
  ServiceOrder    VARCHAR(20)  NOT NULL,
  SegmentNo       VARCHAR(10)  NOT NULL DEFAULT '',
  ServiceCenter   VARCHAR(20)  NOT NULL DEFAULT '',
  EmployeeNo      VARCHAR(50)  NOT NULL,
  RetryAction     VARCHAR(50)  NOT NULL DEFAULT '',
  Status          VARCHAR(20)  NOT NULL DEFAULT '',
  ModifiedOn      DATETIME     NOT NULL
);

-- Ixberia (parts catalogue) distributors and user sessions.
CREATE TABLE IxberiaSetup (
  IxberiaDistributerId INT AUTO_INCREMENT PRIMARY KEY,
  Distributer          VARCHAR(200) NOT NULL,
  DistributerId        VARCHAR(100) NOT NULL,
  DistributerPassword  VARCHAR(400) NOT NULL DEFAULT '',
  CallbackUrl          VARCHAR(400) NOT NULL DEFAULT '',
  CSSUrl               VARCHAR(400) NOT NULL DEFAULT '',
  LastModifiedBy       VARCHAR(50)  NULL,
  LastModifiedDate     DATETIME     NULL
);

-- A punch-out session of an employee (the program signs the employee in again from it).
CREATE TABLE IxberiaUserSession (
  UserSessionID VARCHAR(200) NOT NULL PRIMARY KEY,
  EmployeeID    INT          NOT NULL,
  CreatedOn     DATETIME     NOT NULL
);

-- Default columns of the segment grid (ColumnName is the resource key of the header,
-- ColumnValue the service-order field shown).
CREATE TABLE SegmentGridColumnDefault (
  ColumnValue VARCHAR(100) NOT NULL PRIMARY KEY,
  ColumnName  VARCHAR(100) NOT NULL,
  ColumnOrder INT          NOT NULL,
  Visibility  TINYINT(1)   NOT NULL DEFAULT 1
);

-- Alarm codes reported for a segment's equipment (ePriroRia).
CREATE TABLE AlarmCode (
  Company       VARCHAR(20) NOT NULL,
  SONum         VARCHAR(20) NOT NULL,
  SOSNum        VARCHAR(10) NOT NULL,
  AlarmJson     TEXT        NOT NULL,
  IsRedAlarm    TINYINT(1)  NOT NULL DEFAULT 0,
  IsYellowAlarm TINYINT(1)  NOT NULL DEFAULT 0,
  IsGreenAlarm  TINYINT(1)  NOT NULL DEFAULT 0,
  IsGrayAlarm   TINYINT(1)  NOT NULL DEFAULT 0,
  PRIMARY KEY (Company, SONum, SOSNum)
);

-- Last local change of a segment (UPDATE_SOS).
CREATE TABLE SegmentLocalStatus (
  Company        VARCHAR(20) NOT NULL,
  ServiceOrder   VARCHAR(20) NOT NULL,
  ServiceSegment VARCHAR(10) NOT NULL,
  UpdatedDate    DATETIME    NOT NULL,
  PRIMARY KEY (Company, ServiceOrder, ServiceSegment)
);

-- Local copy of segment tasks (TASK_SAVE / TASK_GET).
CREATE TABLE SegmentTaskLocal (
  ID                       INT AUTO_INCREMENT PRIMARY KEY,
  SONum                    VARCHAR(20)   NOT NULL,
  SOSNum                   VARCHAR(10)   NOT NULL,
  TCode                    VARCHAR(20)   NOT NULL,
  TDesc                    VARCHAR(200)  NOT NULL DEFAULT '',
  EstTime                  DECIMAL(10,2) NOT NULL DEFAULT 0,
  ActualTime               BIGINT        NULL,
  LabType                  VARCHAR(20)   NOT NULL DEFAULT '',
  LabRat                   VARCHAR(20)   NOT NULL DEFAULT '',
  RateDesc                 VARCHAR(200)  NOT NULL DEFAULT '',
  Texts                    TEXT          NULL,
  TaskComponentCode        VARCHAR(20)   NOT NULL DEFAULT '',
  TaskComponentDescription VARCHAR(200)  NOT NULL DEFAULT ''
);

-- Files attached to segments (file system or IDM), with their annotations.
CREATE TABLE FileDetail (
  FileId                  INT AUTO_INCREMENT PRIMARY KEY,
  Company                 VARCHAR(20)  NOT NULL,
  EmployeeNo              VARCHAR(50)  NOT NULL DEFAULT '',
  EmployeeName            VARCHAR(200) NOT NULL DEFAULT '',
  ServiceOrder            VARCHAR(20)  NOT NULL DEFAULT '',
  SegmentNo               VARCHAR(10)  NOT NULL DEFAULT '',
  FileName                VARCHAR(400) NOT NULL,
  AnnotationsFileData     LONGBLOB     NULL,
  FileType                VARCHAR(20)  NOT NULL DEFAULT '',
  DateUploaded            DATETIME     NOT NULL,
  Title                   VARCHAR(400) NOT NULL DEFAULT '',
  IsFileUploadedToStaging TINYINT(1)   NOT NULL DEFAULT 0,
  IsIDMUpload             TINYINT(1)   NOT NULL DEFAULT 0,
  IDMUploaded             TINYINT(1)   NOT NULL DEFAULT 0,
  StagingFileID           INT          NULL,
  IDM_PID                 VARCHAR(200) NOT NULL DEFAULT ''
);

CREATE TABLE Annotation (
  AnnotationsDetailId INT AUTO_INCREMENT PRIMARY KEY,
  FileId              INT      NOT NULL,
  Points              LONGBLOB NULL,
  Comments            TEXT     NULL
);

-- Files an employee has pushed to IDM (uploaded-files page).
CREATE TABLE IDMUploadCounter (
  Company    VARCHAR(20) NOT NULL,
  EmployeeID VARCHAR(50) NOT NULL,
  FileID     INT         NOT NULL,
  UploadedOn DATETIME    NOT NULL,
  PRIMARY KEY (Company, EmployeeID, FileID)
);

-- Document index of the document archive (XI connection): documents per order, segment, unit.
CREATE TABLE XIDocument (
  DocumentID INT AUTO_INCREMENT PRIMARY KEY,
  Company    VARCHAR(20)  NOT NULL,
  EntityType VARCHAR(100) NOT NULL,
  MDS_ID1    VARCHAR(50)  NOT NULL DEFAULT '',
  MDS_ID2    VARCHAR(50)  NOT NULL DEFAULT '',
  MDS_ID11   VARCHAR(50)  NOT NULL DEFAULT '',
  MDS_ID17   VARCHAR(50)  NOT NULL DEFAULT '',
  FileName   VARCHAR(400) NOT NULL,
  IsERPImage TINYINT(1)   NOT NULL DEFAULT 0
);

-- Segment texts kept locally until they reach the ERP, and the ERP text settings per user.
CREATE TABLE SegmentTextLocal (
  ID             INT AUTO_INCREMENT PRIMARY KEY,
  CompanyName    VARCHAR(20)  NOT NULL,
  SONumber       VARCHAR(20)  NOT NULL,
  SOSegment      VARCHAR(10)  NOT NULL,
  ComplaintText  TEXT         NULL,
  CauseText      TEXT         NULL,
  CorrectionText TEXT         NULL,
  CoverageText   TEXT         NULL,
  Employee       VARCHAR(50)  NOT NULL DEFAULT '',
  LogOn          VARCHAR(50)  NOT NULL DEFAULT '',
  opwd           VARCHAR(100) NOT NULL DEFAULT '',
  txtg           VARCHAR(100) NOT NULL DEFAULT '',
  Processed      TINYINT(1)   NOT NULL DEFAULT 0,
  SavedOn        DATETIME     NOT NULL
);

CREATE TABLE SegmentTextConfig (
  `User` VARCHAR(50)  NOT NULL PRIMARY KEY,
  opwd   VARCHAR(100) NOT NULL DEFAULT '',
  txtg   VARCHAR(100) NOT NULL DEFAULT ''
);

-- Video calls between technicians, foremen and dispatchers.
CREATE TABLE CallHistory (
  CommunicationID    INT AUTO_INCREMENT PRIMARY KEY,
  Caller             VARCHAR(50)  NOT NULL,
  Receiver           VARCHAR(50)  NOT NULL,
  CommunicationType  VARCHAR(50)  NOT NULL DEFAULT '',
  CallerDeviceInfo   VARCHAR(400) NOT NULL DEFAULT '',
  ReceiverDeviceInfo VARCHAR(400) NOT NULL DEFAULT '',
  Status             VARCHAR(50)  NOT NULL DEFAULT '',
  ActionPerformed    VARCHAR(50)  NOT NULL DEFAULT '',
  Company            VARCHAR(20)  NOT NULL DEFAULT '',
  ServiceOrder       VARCHAR(20)  NOT NULL DEFAULT '',
  ServiceSegment     VARCHAR(10)  NOT NULL DEFAULT '',
  StartTime          DATETIME     NOT NULL,
  EndTime            DATETIME     NULL
);

-- Dispatchers (scheduler users) who can be called from a segment.
CREATE TABLE Dispatcher (
  EmployeeCode  VARCHAR(50)  NOT NULL,
  Company       VARCHAR(20)  NOT NULL,
  ServiceCenter VARCHAR(20)  NOT NULL DEFAULT '',
  Name          VARCHAR(200) NOT NULL DEFAULT '',
  PRIMARY KEY (EmployeeCode, Company)
);

-- Service quote requests and their items.
CREATE TABLE ServiceQuote (
  SQRID            INT AUTO_INCREMENT PRIMARY KEY,
  Company          VARCHAR(20)   NOT NULL,
  EquipmentDetails TEXT          NULL,
  CustomerDetails  TEXT          NULL,
  Notes            TEXT          NULL,
  CreatedBy        VARCHAR(50)   NOT NULL DEFAULT '',
  Createdon        DATETIME      NOT NULL,
  Mobileno         VARCHAR(50)   NOT NULL DEFAULT '',
  Email            VARCHAR(200)  NOT NULL DEFAULT '',
  ServiceCenter    VARCHAR(20)   NOT NULL DEFAULT '',
  ReceiverID       VARCHAR(50)   NOT NULL DEFAULT '',
  Status           VARCHAR(50)   NOT NULL DEFAULT 'New',
  Remark           VARCHAR(2000) NOT NULL DEFAULT ''
);

CREATE TABLE ServiceQuoteItem (
  ItemID      INT AUTO_INCREMENT PRIMARY KEY,
  SQRID       INT          NOT NULL,
  ItemDetails VARCHAR(400) NOT NULL DEFAULT '',
  ItemType    VARCHAR(50)  NOT NULL DEFAULT '',
  Quantity    VARCHAR(20)  NOT NULL DEFAULT ''
);

-- Scheduler side (eScheduler / ePriroRia connections): quote templates, SMS and e-mail
-- templates, SMTP settings and the notifications sent to dispatchers.
CREATE TABLE ServiceQuoteSetting (
  Company       VARCHAR(20)  NOT NULL DEFAULT '',
  ServiceCenter VARCHAR(20)  NOT NULL DEFAULT '',
  TemplateType  VARCHAR(50)  NOT NULL,
  TemplateName  VARCHAR(200) NOT NULL,
  Flag          TINYINT(1)   NOT NULL DEFAULT 1
);

CREATE TABLE NotificationTemplate (
  ResourceKey   VARCHAR(100)  NOT NULL,
  CultureID     INT           NOT NULL DEFAULT 1,
  Company       VARCHAR(20)   NOT NULL DEFAULT '',
  ServiceCenter VARCHAR(20)   NOT NULL DEFAULT '',
  SendMail      TINYINT(1)    NOT NULL DEFAULT 0,
  Subject       VARCHAR(400)  NOT NULL DEFAULT '',
  Body          TEXT          NOT NULL,
  RecipientTo   VARCHAR(400)  NOT NULL DEFAULT '',
  RecipientCC   VARCHAR(400)  NOT NULL DEFAULT '',
  FunctionalPointCode VARCHAR(100) NOT NULL DEFAULT '',
  ModuleName    VARCHAR(100)  NOT NULL DEFAULT '',
  SendToName    VARCHAR(50)   NOT NULL DEFAULT 'General To',
  Type          VARCHAR(10)   NOT NULL DEFAULT 'Email'
);

CREATE TABLE SmtpSetting (
  `Key`  VARCHAR(100) NOT NULL PRIMARY KEY,
  Value  VARCHAR(400) NOT NULL DEFAULT ''
);

CREATE TABLE Notification (
  NotificationID     INT AUTO_INCREMENT PRIMARY KEY,
  Company            VARCHAR(20)  NOT NULL,
  ServiceCenter      VARCHAR(20)  NOT NULL DEFAULT '',
  ServiceOrder       VARCHAR(20)  NOT NULL DEFAULT '',
  ServiceSegment     VARCHAR(10)  NOT NULL DEFAULT '',
  EstimatedStartTime DATETIME     NULL,
  EstimatedEndTime   DATETIME     NULL,
  OtherLineNo        INT          NULL,
  EmployeeNo         VARCHAR(50)  NOT NULL DEFAULT '',
  EmployeeForemen    VARCHAR(50)  NOT NULL DEFAULT '',
  MessageCode        VARCHAR(100) NOT NULL DEFAULT '',
  IsRead             VARCHAR(10)  NOT NULL DEFAULT '0',
  CreatedOn          DATETIME     NOT NULL
);

-- Sign-off report templates per culture.
CREATE TABLE SignOffTemplate (
  ResourceKey VARCHAR(100)  NOT NULL,
  CultureID   INT           NOT NULL,
  Attrib1     TEXT          NOT NULL,
  PRIMARY KEY (ResourceKey, CultureID)
);
