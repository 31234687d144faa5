-- pribeVik database: the ERP (eXtend) data. The eXtend connection string points at the same
-- database `dbo`, so the ERP's procedures read and write these tables (prefix erp_).

-- Company parameters kept in the ERP (GET_CONFIG_SETTINGS).
CREATE TABLE erp_CompanyConfig (
  Company                VARCHAR(20)  NOT NULL PRIMARY KEY,
  CompanyName            VARCHAR(200) NOT NULL,
  IsSRTImplemented       TINYINT(1)   NOT NULL DEFAULT 0,
  WorkDays               VARCHAR(10)  NOT NULL DEFAULT '7',
  ReasonCode             TINYINT(1)   NOT NULL DEFAULT 0,
  DefaultPassword        VARCHAR(50)  NOT NULL DEFAULT '',
  DefaultMainScreen      VARCHAR(10)  NOT NULL DEFAULT '0',
  CanWorkonAnySCOrder    TINYINT(1)   NOT NULL DEFAULT 1,
  MandatoryBreaks        TINYINT(1)   NOT NULL DEFAULT 0,
  AllowEditClockTime     TINYINT(1)   NOT NULL DEFAULT 1,
  AllowEditLunch         TINYINT(1)   NOT NULL DEFAULT 1,
  Approved               TINYINT(1)   NOT NULL DEFAULT 0,
  LaborRecordingOption   VARCHAR(10)  NOT NULL DEFAULT '1',
  MealBreakTask          VARCHAR(20)  NOT NULL DEFAULT '',
  ClockInOutTask         VARCHAR(20)  NOT NULL DEFAULT '',
  GeneralTask            VARCHAR(20)  NOT NULL DEFAULT '',
  NormalHlT              VARCHAR(20)  NOT NULL DEFAULT '',
  OverTimeHLT            VARCHAR(20)  NOT NULL DEFAULT '',
  PremiumHLT             VARCHAR(20)  NOT NULL DEFAULT '',
  OverTimePremiumHLT     VARCHAR(20)  NOT NULL DEFAULT '',
  SundayHLT              VARCHAR(20)  NOT NULL DEFAULT '',
  MealIdleServiceCenter  VARCHAR(20)  NOT NULL DEFAULT '',
  RoundedTimesApproval   INT          NOT NULL DEFAULT 0,
  ByTechnician           VARCHAR(10)  NOT NULL DEFAULT '1',
  ClockInOutOrder        VARCHAR(20)  NOT NULL DEFAULT '',
  ClockInOutOrderSegment VARCHAR(10)  NOT NULL DEFAULT '',
  AllowSOCreation        INT          NOT NULL DEFAULT 0,
  SO_Model               VARCHAR(50)  NOT NULL DEFAULT '',
  SO_Manufacturer        VARCHAR(50)  NOT NULL DEFAULT '',
  SO_JobCode             VARCHAR(50)  NOT NULL DEFAULT '',
  SO_ActivityGroup       VARCHAR(50)  NOT NULL DEFAULT '',
  SO_ServiceType         VARCHAR(50)  NOT NULL DEFAULT '',
  SO_JobCodeUniqueID     INT          NOT NULL DEFAULT 0,
  SO_AutoReleaseON       INT          NOT NULL DEFAULT 0,
  RoundingType           INT          NOT NULL DEFAULT 0
);

-- Hourly labour types, edit reason codes and premium codes per company.
CREATE TABLE erp_HLT (
  Company     VARCHAR(20)  NOT NULL,
  HLT         VARCHAR(20)  NOT NULL,
  Description VARCHAR(200) NOT NULL DEFAULT '',
  PRIMARY KEY (Company, HLT)
);

CREATE TABLE erp_ReasonCode (
  Company     VARCHAR(20)  NOT NULL,
  ReasonCode  VARCHAR(20)  NOT NULL,
  Description VARCHAR(200) NOT NULL DEFAULT '',
  PRIMARY KEY (Company, ReasonCode)
);

CREATE TABLE erp_PremiumCode (
  Company      VARCHAR(20)  NOT NULL,
  Premium_Code VARCHAR(20)  NOT NULL,
  Description  VARCHAR(200) NOT NULL DEFAULT '',
  PRIMARY KEY (Company, Premium_Code)
);

-- Addresses (business partners, work sites, service centres).
CREATE TABLE erp_Address (
  AddressCode VARCHAR(20)  NOT NULL PRIMARY KEY,
  Name        VARCHAR(200) NOT NULL DEFAULT '',
  AddressLine VARCHAR(400) NOT NULL DEFAULT '',
  City        VARCHAR(100) NOT NULL DEFAULT '',
  State       VARCHAR(100) NOT NULL DEFAULT '',
  ZipCode     VARCHAR(20)  NOT NULL DEFAULT '',
  Country     VARCHAR(100) NOT NULL DEFAULT '',
  Telephone   VARCHAR(50)  NOT NULL DEFAULT '',
  Email       VARCHAR(200) NOT NULL DEFAULT '',
  Latitude    DOUBLE       NULL,
  Longitude   DOUBLE       NULL
);

-- Service centres (work centres) with their meal, idle and clock-in orders.
CREATE TABLE erp_ServiceCenter (
  Company             VARCHAR(20)  NOT NULL,
  ServiceCenter       VARCHAR(20)  NOT NULL,
  Description         VARCHAR(200) NOT NULL,
  StartTime           DATETIME     NOT NULL DEFAULT '1900-01-01 00:00:00',
  EndTime             DATETIME     NOT NULL DEFAULT '1900-01-01 00:00:00',
  MealOrder           VARCHAR(20)  NOT NULL DEFAULT '',
  MealSegment         VARCHAR(10)  NOT NULL DEFAULT '',
  MealTask            VARCHAR(20)  NOT NULL DEFAULT '',
  IdleOrder           VARCHAR(20)  NOT NULL DEFAULT '',
  IdleSegment         VARCHAR(10)  NOT NULL DEFAULT '',
  IdleTask            VARCHAR(20)  NOT NULL DEFAULT '',
  ClockinServiceOrder VARCHAR(20)  NOT NULL DEFAULT '',
  ClockinSegment      VARCHAR(10)  NOT NULL DEFAULT '',
  ClockinTask         VARCHAR(20)  NOT NULL DEFAULT '',
  AddressCode         VARCHAR(20)  NULL,
  Contact             VARCHAR(200) NOT NULL DEFAULT '',
  PRIMARY KEY (Company, ServiceCenter)
);

-- ERP shifts (used when MaintainExtendShift is on).
CREATE TABLE erp_Shift (
  ShiftId       INT AUTO_INCREMENT PRIMARY KEY,
  Company       VARCHAR(20)  NOT NULL,
  ServiceCenter VARCHAR(20)  NOT NULL,
  ShiftName     VARCHAR(100) NOT NULL,
  StartTime     VARCHAR(10)  NOT NULL,
  EndTime       VARCHAR(10)  NOT NULL
);

CREATE TABLE erp_Break (
  BreakId        INT AUTO_INCREMENT PRIMARY KEY,
  ShiftId        INT          NOT NULL,
  Company        VARCHAR(20)  NOT NULL,
  ServiceCenter  VARCHAR(20)  NOT NULL,
  BreakName      VARCHAR(100) NOT NULL,
  BreakStartTime VARCHAR(10)  NOT NULL DEFAULT '',
  BreakEndTime   VARCHAR(10)  NOT NULL DEFAULT '',
  BreakType      INT          NOT NULL DEFAULT 0,
  Duration       INT          NOT NULL DEFAULT 0
);

-- Employees as the ERP knows them.
CREATE TABLE erp_Employee (
  Company                VARCHAR(20)  NOT NULL,
  EmployeeNo             VARCHAR(50)  NOT NULL,
  EmployeeName           VARCHAR(200) NOT NULL,
  EmployeeType           VARCHAR(50)  NOT NULL DEFAULT 'Technician',
  Telephone              VARCHAR(50)  NOT NULL DEFAULT '',
  Email                  VARCHAR(200) NOT NULL DEFAULT '',
  Foreman                VARCHAR(50)  NOT NULL DEFAULT '',
  ServiceCenter          VARCHAR(20)  NOT NULL,
  Status                 TINYINT(1)   NOT NULL DEFAULT 1,
  IsNonService           INT          NOT NULL DEFAULT 0,
  ShiftId                INT          NULL,
  AutoMealBreakEnabled   TINYINT(1)   NOT NULL DEFAULT 0,
  AutoMealBreakStartTime VARCHAR(10)  NULL,
  AutoMealBreakEndTime   VARCHAR(10)  NULL,
  PremiumCode1           VARCHAR(20)  NOT NULL DEFAULT '',
  PremiumCode2           VARCHAR(20)  NOT NULL DEFAULT '',
  PremiumCode3           VARCHAR(20)  NOT NULL DEFAULT '',
  PremiumCode4           VARCHAR(20)  NOT NULL DEFAULT '',
  PremiumCode5           VARCHAR(20)  NOT NULL DEFAULT '',
  Latitude               VARCHAR(50)  NULL,
  Longitude              VARCHAR(50)  NULL,
  PRIMARY KEY (Company, EmployeeNo)
);

-- Business partners (customers).
CREATE TABLE erp_Customer (
  Company      VARCHAR(20)  NOT NULL,
  CustomerCode VARCHAR(20)  NOT NULL,
  Name         VARCHAR(200) NOT NULL,
  AddressCode  VARCHAR(20)  NULL,
  ContactName  VARCHAR(200) NOT NULL DEFAULT '',
  Telephone    VARCHAR(50)  NOT NULL DEFAULT '',
  Email        VARCHAR(200) NOT NULL DEFAULT '',
  Currency     VARCHAR(10)  NOT NULL DEFAULT 'USD',
  IsInternal   TINYINT(1)   NOT NULL DEFAULT 0,
  PRIMARY KEY (Company, CustomerCode)
);

CREATE TABLE erp_Manufacturer (
  Company          VARCHAR(20)  NOT NULL,
  ManufacturerCode VARCHAR(20)  NOT NULL,
  Description      VARCHAR(200) NOT NULL,
  PRIMARY KEY (Company, ManufacturerCode)
);

CREATE TABLE erp_Model (
  Company          VARCHAR(20)  NOT NULL,
  ModelNo          VARCHAR(50)  NOT NULL,
  Description      VARCHAR(200) NOT NULL,
  ManufacturerCode VARCHAR(20)  NOT NULL DEFAULT '',
  ModelYear        INT          NOT NULL DEFAULT 0,
  EquipmentType    VARCHAR(50)  NOT NULL DEFAULT '',
  ProductCategory  VARCHAR(50)  NOT NULL DEFAULT '',
  PRIMARY KEY (Company, ModelNo)
);

-- Units (equipment) serviced by the orders.
CREATE TABLE erp_Unit (
  Company           VARCHAR(20)  NOT NULL,
  UnitNo            VARCHAR(50)  NOT NULL,
  SerialNo          VARCHAR(50)  NOT NULL DEFAULT '',
  ModelNo           VARCHAR(50)  NOT NULL DEFAULT '',
  ConfigurationCode VARCHAR(50)  NOT NULL DEFAULT '',
  CustomerCode      VARCHAR(20)  NOT NULL DEFAULT '',
  CustMachNo        VARCHAR(50)  NOT NULL DEFAULT '',
  AddressCode       VARCHAR(20)  NULL,
  Status            VARCHAR(20)  NOT NULL DEFAULT 'Active',
  LineOfBusiness    VARCHAR(20)  NOT NULL DEFAULT '',
  MeterType1        VARCHAR(20)  NOT NULL DEFAULT 'HOURS',
  MeterReading1     DECIMAL(18,2) NOT NULL DEFAULT 0,
  MeterType2        VARCHAR(20)  NOT NULL DEFAULT '',
  MeterReading2     DECIMAL(18,2) NOT NULL DEFAULT 0,
  Latitude          DOUBLE       NULL,
  Longitude         DOUBLE       NULL,
  LastUpdatedOn     DATETIME     NULL,
  PRIMARY KEY (Company, UnitNo)
);

CREATE TABLE erp_ServiceType (
  Company     VARCHAR(20)  NOT NULL,
  ServiceType VARCHAR(20)  NOT NULL,
  Description VARCHAR(200) NOT NULL,
  PRIMARY KEY (Company, ServiceType)
);

CREATE TABLE erp_JobCode (
  Company         VARCHAR(20)  NOT NULL,
  JobCode         VARCHAR(20)  NOT NULL,
  Description     VARCHAR(200) NOT NULL,
  JobCodeUniqueID INT          NOT NULL DEFAULT 0,
  ServiceType     VARCHAR(20)  NOT NULL DEFAULT '',
  JobGroup        VARCHAR(20)  NOT NULL DEFAULT '',
  PRIMARY KEY (Company, JobCode)
);

CREATE TABLE erp_Warranty (
  Company     VARCHAR(20)  NOT NULL,
  WarCode     VARCHAR(20)  NOT NULL,
  Description VARCHAR(200) NOT NULL,
  PRIMARY KEY (Company, WarCode)
);

-- Service orders and their segments.
CREATE TABLE erp_ServiceOrder (
  Company             VARCHAR(20)  NOT NULL,
  ServiceOrder        VARCHAR(20)  NOT NULL,
  Description         VARCHAR(400) NOT NULL DEFAULT '',
  CustomerCode        VARCHAR(20)  NOT NULL DEFAULT '',
  ServiceCenter       VARCHAR(20)  NOT NULL,
  OrderForeman        VARCHAR(50)  NOT NULL DEFAULT '',
  ContactName         VARCHAR(200) NOT NULL DEFAULT '',
  CustomerContact     VARCHAR(200) NOT NULL DEFAULT '',
  CustomerPO          VARCHAR(50)  NOT NULL DEFAULT '',
  CustomerReferenceNo VARCHAR(50)  NOT NULL DEFAULT '',
  WorksiteAddressCode VARCHAR(20)  NULL,
  Priority            VARCHAR(20)  NOT NULL DEFAULT '',
  PaymentTermsCode    VARCHAR(20)  NOT NULL DEFAULT '',
  PaymentTermsDesc    VARCHAR(200) NOT NULL DEFAULT '',
  PromiseDate         DATETIME     NULL,
  Status              INT          NOT NULL DEFAULT 15,
  CreatedOn           DATETIME     NOT NULL,
  PRIMARY KEY (Company, ServiceOrder)
);

CREATE TABLE erp_ServiceOrderSegment (
  Company            VARCHAR(20)  NOT NULL,
  ServiceOrder       VARCHAR(20)  NOT NULL,
  Segment            INT          NOT NULL,
  Description        VARCHAR(400) NOT NULL DEFAULT '',
  SegmentType        VARCHAR(20)  NOT NULL DEFAULT 'Service',
  Status             INT          NOT NULL DEFAULT 15,
  ServiceType        VARCHAR(20)  NOT NULL DEFAULT '',
  JobCode            VARCHAR(20)  NOT NULL DEFAULT '',
  UnitNo             VARCHAR(50)  NOT NULL DEFAULT '',
  ComponentCode      VARCHAR(20)  NOT NULL DEFAULT '',
  ComponentDescription VARCHAR(200) NOT NULL DEFAULT '',
  JobWar             VARCHAR(20)  NOT NULL DEFAULT '',
  WarCode            VARCHAR(20)  NOT NULL DEFAULT '',
  OEMCode            VARCHAR(20)  NOT NULL DEFAULT '',
  ChargeableDeptCode VARCHAR(20)  NOT NULL DEFAULT '',
  ChargeableDept     VARCHAR(200) NOT NULL DEFAULT '',
  EstimatedStartTime DATETIME     NOT NULL,
  EstimatedEndTime   DATETIME     NOT NULL,
  ServiceCenter      VARCHAR(20)  NOT NULL,
  Percentage         DECIMAL(5,2) NOT NULL DEFAULT 0,
  OverTime           INT          NOT NULL DEFAULT 0,
  CheckList          VARCHAR(200) NOT NULL DEFAULT '',
  InterfaceID        VARCHAR(50)  NOT NULL DEFAULT '',
  LockedBy           VARCHAR(50)  NULL,
  CompletedOn        DATETIME     NULL,
  PRIMARY KEY (Company, ServiceOrder, Segment)
);

-- Technicians assigned to segments, with the planned times and their action on the assignment.
CREATE TABLE erp_SegmentAssignment (
  Company            VARCHAR(20) NOT NULL,
  ServiceOrder       VARCHAR(20) NOT NULL,
  Segment            INT         NOT NULL,
  LineNo             INT         NOT NULL,
  EmployeeNo         VARCHAR(50) NOT NULL,
  EstimatedStartTime DATETIME    NOT NULL,
  EstimatedEndTime   DATETIME    NOT NULL,
  EmployeeAction     INT         NOT NULL DEFAULT 10,
  PRIMARY KEY (Company, ServiceOrder, Segment, LineNo)
);

-- Task master and the tasks (labour lines) of each segment.
CREATE TABLE erp_Task (
  Company      VARCHAR(20)  NOT NULL,
  TaskCode     VARCHAR(20)  NOT NULL,
  Description  VARCHAR(200) NOT NULL,
  IsTravel     TINYINT(1)   NOT NULL DEFAULT 0,
  IsPredefined TINYINT(1)   NOT NULL DEFAULT 0,
  PRIMARY KEY (Company, TaskCode)
);

CREATE TABLE erp_SegmentTask (
  Company        VARCHAR(20)   NOT NULL,
  ServiceOrder   VARCHAR(20)   NOT NULL,
  Segment        INT           NOT NULL,
  LineNo         INT           NOT NULL,
  TaskCode       VARCHAR(20)   NOT NULL,
  Description    VARCHAR(200)  NOT NULL DEFAULT '',
  EmployeeNo     VARCHAR(50)   NOT NULL DEFAULT '',
  EstimatedHours DECIMAL(10,2) NOT NULL DEFAULT 0,
  ActualHours    DECIMAL(10,2) NOT NULL DEFAULT 0,
  LaborType      VARCHAR(20)   NOT NULL DEFAULT '',
  Status         INT           NOT NULL DEFAULT 0,
  PRIMARY KEY (Company, ServiceOrder, Segment, LineNo)
);

-- Parts and other (cost component) lines of the segments.
CREATE TABLE erp_SOPart (
  Company       VARCHAR(20)   NOT NULL,
  ServiceOrder  VARCHAR(20)   NOT NULL,
  Segment       INT           NOT NULL,
  LineNo        INT           NOT NULL,
  PartCode      VARCHAR(50)   NOT NULL,
  Warehouse     VARCHAR(20)   NOT NULL DEFAULT '',
  Quantity      DECIMAL(18,2) NOT NULL DEFAULT 0,
  ToBeDelivered DECIMAL(18,2) NOT NULL DEFAULT 0,
  BackOrder     DECIMAL(18,2) NOT NULL DEFAULT 0,
  Delivered     DECIMAL(18,2) NOT NULL DEFAULT 0,
  SalesPrice    DECIMAL(18,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (Company, ServiceOrder, Segment, LineNo)
);

CREATE TABLE erp_SOOther (
  Company      VARCHAR(20)   NOT NULL,
  ServiceOrder VARCHAR(20)   NOT NULL,
  Segment      INT           NOT NULL,
  LineNo       INT           NOT NULL,
  CostComp     VARCHAR(20)   NOT NULL,
  Description  VARCHAR(200)  NOT NULL DEFAULT '',
  EstimatedQty DECIMAL(18,2) NOT NULL DEFAULT 0,
  ActualQty    DECIMAL(18,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (Company, ServiceOrder, Segment, LineNo)
);

CREATE TABLE erp_LineOfBusiness (
  Company        VARCHAR(20)  NOT NULL,
  LineOfBusiness VARCHAR(20)  NOT NULL,
  Description    VARCHAR(200) NOT NULL,
  PRIMARY KEY (Company, LineOfBusiness)
);

CREATE TABLE erp_JobGroup (
  Company          VARCHAR(20)  NOT NULL,
  JobGroup         VARCHAR(20)  NOT NULL,
  Description      VARCHAR(200) NOT NULL,
  ManufacturerCode VARCHAR(20)  NOT NULL DEFAULT '',
  ModelNo          VARCHAR(50)  NOT NULL DEFAULT '',
  PRIMARY KEY (Company, JobGroup)
);

CREATE TABLE erp_CostComponent (
  Company       VARCHAR(20)  NOT NULL,
  CostComponent VARCHAR(20)  NOT NULL,
  Description   VARCHAR(200) NOT NULL,
  PRIMARY KEY (Company, CostComponent)
);

-- Progress of the tasks of percentage-based segments.
CREATE TABLE erp_PercentageTask (
  Company            VARCHAR(20)   NOT NULL,
  ServiceOrder       VARCHAR(20)   NOT NULL,
  Segment            INT           NOT NULL,
  SerialNo           VARCHAR(50)   NOT NULL DEFAULT '',
  TaskCode           VARCHAR(20)   NOT NULL,
  EmployeeNo         VARCHAR(50)   NOT NULL DEFAULT '',
  EstimatedStartTime DATETIME      NULL,
  EstimatedEndTime   DATETIME      NULL,
  AssignedPeriod     DECIMAL(10,2) NOT NULL DEFAULT 0,
  PercentageComplete DECIMAL(5,2)  NOT NULL DEFAULT 0,
  PRIMARY KEY (Company, ServiceOrder, Segment, TaskCode, SerialNo)
);

-- Labour time records (the ERP's time sheet lines), one per booked time log.
CREATE TABLE erp_LaborTimeRecord (
  LaborTimeRecordID  INT AUTO_INCREMENT PRIMARY KEY,
  Company            VARCHAR(20)   NOT NULL,
  ServiceOrder       VARCHAR(20)   NOT NULL DEFAULT '',
  SOSegment          INT           NOT NULL DEFAULT 0,
  TaskCode           VARCHAR(20)   NOT NULL DEFAULT '',
  EmployeeNo         VARCHAR(50)   NOT NULL,
  Shift              INT           NULL,
  StartTime          DATETIME      NOT NULL,
  EndTime            DATETIME      NOT NULL,
  ActualHours        DECIMAL(10,2) NOT NULL DEFAULT 0,
  SegmentID          INT           NOT NULL DEFAULT 0,
  HLT                VARCHAR(20)   NOT NULL DEFAULT '',
  EditedReason       VARCHAR(400)  NOT NULL DEFAULT '',
  EditedCode         VARCHAR(20)   NOT NULL DEFAULT '',
  RegistrationDate   DATETIME      NULL,
  CreatedBy          VARCHAR(200)  NOT NULL DEFAULT '',
  AddedFrom          VARCHAR(50)   NOT NULL DEFAULT '',
  ServiceCenter      VARCHAR(20)   NOT NULL DEFAULT '',
  EstimatedStartTime DATETIME      NULL,
  EstimatedEndTime   DATETIME      NULL,
  TimeLogID          INT           NOT NULL DEFAULT 0,
  ComponentCode      VARCHAR(20)   NOT NULL DEFAULT '',
  EmployeeForemen    VARCHAR(50)   NOT NULL DEFAULT '',
  OrderForemen       VARCHAR(50)   NOT NULL DEFAULT '',
  EstimatedHours     DECIMAL(10,2) NOT NULL DEFAULT 0,
  RoundedStartTime   DATETIME      NULL,
  RoundedEndTime     DATETIME      NULL,
  RoundedDuration    DECIMAL(10,2) NOT NULL DEFAULT 0,
  TimeZone           VARCHAR(100)  NOT NULL DEFAULT '',
  ParentSeq          INT           NOT NULL DEFAULT 0,
  Miles              DECIMAL(10,2) NOT NULL DEFAULT 0,
  IsApproved         TINYINT(1)    NOT NULL DEFAULT 0,
  ApprovedBy         VARCHAR(50)   NOT NULL DEFAULT '',
  ApprovedOn         DATETIME      NULL,
  IsActive           TINYINT(1)    NOT NULL DEFAULT 1,
  KEY IX_Labor_Emp (EmployeeNo, StartTime)
);

-- Parts, warehouses, stock and the warehouses (vans) technicians may issue from.
CREATE TABLE erp_Part (
  Company          VARCHAR(20)   NOT NULL,
  PartCode         VARCHAR(50)   NOT NULL,
  Description      VARCHAR(200)  NOT NULL,
  Unit             VARCHAR(10)   NOT NULL DEFAULT 'EA',
  ManufacturerCode VARCHAR(20)   NOT NULL DEFAULT '',
  ReplacedBy       VARCHAR(50)   NOT NULL DEFAULT '',
  SalesPrice       DECIMAL(18,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (Company, PartCode)
);

CREATE TABLE erp_Warehouse (
  Company       VARCHAR(20)  NOT NULL,
  WarehouseCode VARCHAR(20)  NOT NULL,
  Description   VARCHAR(200) NOT NULL,
  ServiceCenter VARCHAR(20)  NOT NULL DEFAULT '',
  WarehouseType VARCHAR(20)  NOT NULL DEFAULT 'Main',
  PRIMARY KEY (Company, WarehouseCode)
);

CREATE TABLE erp_Inventory (
  Company       VARCHAR(20)   NOT NULL,
  WarehouseCode VARCHAR(20)   NOT NULL,
  PartCode      VARCHAR(50)   NOT NULL,
  BinLocation   VARCHAR(20)   NOT NULL DEFAULT '',
  OnHand        DECIMAL(18,2) NOT NULL DEFAULT 0,
  Allocated     DECIMAL(18,2) NOT NULL DEFAULT 0,
  OnOrder       DECIMAL(18,2) NOT NULL DEFAULT 0,
  Reserved      DECIMAL(18,2) NOT NULL DEFAULT 0,
  OnHold        DECIMAL(18,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (Company, WarehouseCode, PartCode, BinLocation)
);

CREATE TABLE erp_VanWarehouseAuth (
  Company          VARCHAR(20) NOT NULL,
  EmployeeNo       VARCHAR(50) NOT NULL,
  WarehouseCode    VARCHAR(20) NOT NULL,
  PartIssueAllowed INT         NOT NULL DEFAULT 0,
  PRIMARY KEY (Company, EmployeeNo, WarehouseCode)
);

-- Segment texts as the ERP keeps them (one row per text type), and the users' text settings.
CREATE TABLE erp_SegmentText (
  Company      VARCHAR(20)  NOT NULL,
  ServiceOrder VARCHAR(20)  NOT NULL,
  Segment      INT          NOT NULL,
  TextType     VARCHAR(20)  NOT NULL,
  t_text       MEDIUMBLOB   NOT NULL,
  ModifiedBy   VARCHAR(50)  NOT NULL DEFAULT '',
  ModifiedOn   DATETIME     NOT NULL,
  PRIMARY KEY (Company, ServiceOrder, Segment, TextType)
);

CREATE TABLE erp_TextConfig (
  `User` VARCHAR(50)  NOT NULL PRIMARY KEY,
  t_opwd VARCHAR(100) NOT NULL DEFAULT '',
  t_txtg VARCHAR(100) NOT NULL DEFAULT ''
);

-- Warranties of units and meter readings taken on segments.
CREATE TABLE erp_UnitWarranty (
  Company        VARCHAR(20)   NOT NULL,
  UnitNo         VARCHAR(50)   NOT NULL,
  WarrantyCode   VARCHAR(20)   NOT NULL,
  WarrantyCertNo VARCHAR(50)   NOT NULL DEFAULT '',
  StartDate      DATETIME      NOT NULL,
  EndDate        DATETIME      NOT NULL,
  Status         VARCHAR(20)   NOT NULL DEFAULT 'Active',
  StartReading   DECIMAL(18,2) NOT NULL DEFAULT 0,
  EndReading     DECIMAL(18,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (Company, UnitNo, WarrantyCode)
);

CREATE TABLE erp_SegmentMeterReading (
  Company       VARCHAR(20)   NOT NULL,
  ServiceOrder  VARCHAR(20)   NOT NULL,
  Segment       INT           NOT NULL,
  MeterReading1 DECIMAL(18,2) NOT NULL DEFAULT 0,
  MeterReading2 DECIMAL(18,2) NOT NULL DEFAULT 0,
  ReadOn        DATETIME      NOT NULL,
  PRIMARY KEY (Company, ServiceOrder, Segment)
);

-- Contacts of business partners.
CREATE TABLE erp_Contact (
  Company      VARCHAR(20)  NOT NULL,
  CustomerCode VARCHAR(20)  NOT NULL,
  ContactName  VARCHAR(200) NOT NULL,
  Telephone    VARCHAR(50)  NOT NULL DEFAULT '',
  Email        VARCHAR(200) NOT NULL DEFAULT '',
  PRIMARY KEY (Company, CustomerCode, ContactName)
);

-- The ERP integrator's interfaces that segments name (InterfaceID), with the API key that a
-- change of a segment sends along (EEMSPAPIKey of the segment lists).
CREATE TABLE erp_Interface (
  Company     VARCHAR(20)  NOT NULL,
  InterfaceID VARCHAR(50)  NOT NULL,
  APIKey      VARCHAR(200) NOT NULL,
  PRIMARY KEY (Company, InterfaceID)
);
