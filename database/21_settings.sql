-- Settings and configuration: master configuration, companies, cultures and resources, travel
-- set-up, and the ERP's company and service-centre parameters.
DELIMITER //

-- Master configuration (settings loading and the configuration pages).
CREATE PROCEDURE pribeVik_GetConfigrutionSetup_v1()
BEGIN
  SELECT c.MasterKey, c.Attrib1 FROM MasterConfiguration c ORDER BY c.MasterKey;
END //

CREATE PROCEDURE pribeVik_SaveConfigurationSetup_v1(IN ResourceKey VARCHAR(100), IN ResourceValue VARCHAR(4000))
BEGIN
  INSERT INTO MasterConfiguration (MasterKey, Attrib1, ModifiedOn) VALUES (ResourceKey, IFNULL(ResourceValue, ''), UTC_TIMESTAMP())
  ON DUPLICATE KEY UPDATE Attrib1 = VALUES(Attrib1), ModifiedOn = VALUES(ModifiedOn);
END //

CREATE PROCEDURE pribeVik_GetApplicationconfiguration_v1(IN SearchText VARCHAR(100))
BEGIN
  SELECT c.ID, c.MasterKey, c.Attrib1 AS MasterValue, c.ModifiedBy, c.ModifiedOn
    FROM MasterConfiguration c
   WHERE c.MasterKey LIKE CONCAT('%', IFNULL(SearchText, ''), '%')
   ORDER BY c.MasterKey;
END //

-- Adds, changes (ConfigurationId > 0) or, with EntityType 'delete', removes a configuration row.
CREATE PROCEDURE pribeVik_MasterconfigdataCud_v1(IN ConfigurationId INT, IN ResourceKey VARCHAR(100), IN ResourceValue VARCHAR(4000),
  IN CreatedBy VARCHAR(50), IN EntityType VARCHAR(50))
BEGIN
  IF LOWER(IFNULL(EntityType, '')) = 'delete' THEN
    DELETE c FROM MasterConfiguration c WHERE c.ID = ConfigurationId;
  ELSEIF IFNULL(ConfigurationId, 0) > 0 THEN
    UPDATE MasterConfiguration c SET c.MasterKey = ResourceKey, c.Attrib1 = IFNULL(ResourceValue, ''),
           c.EntityType = EntityType, c.ModifiedBy = CreatedBy, c.ModifiedOn = UTC_TIMESTAMP()
     WHERE c.ID = ConfigurationId;
  ELSE
    INSERT INTO MasterConfiguration (MasterKey, Attrib1, EntityType, ModifiedBy, ModifiedOn)
    VALUES (ResourceKey, IFNULL(ResourceValue, ''), EntityType, CreatedBy, UTC_TIMESTAMP());
  END IF;
END //

-- '0' until a company and an employee exist (the login pages then open the first-run page).
CREATE PROCEDURE pribeVik_CheckMasterConfiguration_v1()
BEGIN
  SELECT IF(EXISTS (SELECT 1 FROM Company) AND EXISTS (SELECT 1 FROM Employee), '1', '0') AS Configured;
END //

-- First-run set-up: the company, its service centre and the first (administrator) employee.
CREATE PROCEDURE pribeVik_MasterConfigurations_v1(IN Company VARCHAR(20), IN ServiceCenter VARCHAR(20), IN EmployeeNumber VARCHAR(50),
  IN EmployeeName VARCHAR(200), IN password VARCHAR(200), IN E_Employeenumber VARCHAR(50))
BEGIN
  DECLARE v_Id INT;
  INSERT IGNORE INTO Company (Company, Culture, ClientName) VALUES (Company, 1, Company);
  SELECT e.EmployeeID INTO v_Id FROM Employee e WHERE e.EmployeeNo = EmployeeNumber AND e.Company = Company;
  IF v_Id IS NULL THEN
    INSERT INTO Employee (EmployeeNo, EmployeeName, Company, ServiceCenter, OrderServiceCenter, PassKey, IsAdministrator,
                          IsActive, EmployeeTimeZone, CultureID, RoleName, LicenseTypeID, CreatedDate, CreatedBy)
    VALUES (EmployeeNumber, IFNULL(EmployeeName, ''), Company, ServiceCenter, ServiceCenter,
            password, 1, 1, 'UTC', 1, 'Administrator', 3, UTC_TIMESTAMP(),
            IFNULL(E_Employeenumber, EmployeeNumber));
    SET v_Id = LAST_INSERT_ID();
  END IF;
  INSERT IGNORE INTO EmployeeCompanyServiceCenter (EmployeeID, Company, ServiceCenter) VALUES (v_Id, Company, ServiceCenter);
  SELECT EmployeeNumber AS EmployeeNo;
END //

-- Companies.
CREATE PROCEDURE pribeVik_Company_GetParameters_v1()
BEGIN
  SELECT c.Company, c.Culture, c.ClientName, c.SessionTimeOut, c.EmployeeShiftType, c.EmployeeShiftHrs, c.OTCalType, c.OTCalHour
    FROM Company c ORDER BY c.Company;
END //

CREATE PROCEDURE pribeVik_ManageCompConfig_v1()
BEGIN
  SELECT c.CompanyID, c.Company, c.Culture, c.ClientName, c.SessionTimeOut, c.EmployeeShiftType, c.EmployeeShiftHrs,
         c.OTCalType, c.OTCalHour
    FROM Company c ORDER BY c.Company;
END //

-- TranType save / update / delete; 1 row written, 0 when the new company already exists. The
-- overtime type and hours are also the company's EmployeeShiftType / EmployeeShiftHrs, which the
-- company list and the labour calculation read.
CREATE PROCEDURE pribeVik_SaveUpdateCompanyConfig_v1(IN TranType VARCHAR(20), IN OldCompany VARCHAR(20), IN NewCompany VARCHAR(20),
  IN OTCalType VARCHAR(20), IN OTCalHour VARCHAR(20))
BEGIN
  IF LOWER(TranType) = 'delete' THEN
    DELETE c FROM Company c WHERE c.Company = OldCompany;
  ELSEIF LOWER(TranType) = 'update' AND (NewCompany = OldCompany OR NOT EXISTS (SELECT 1 FROM Company x WHERE x.Company = NewCompany)) THEN
    UPDATE Company c SET c.Company = NewCompany, c.OTCalType = OTCalType, c.OTCalHour = OTCalHour, c.EmployeeShiftType = OTCalType,
           c.EmployeeShiftHrs = CAST(OTCalHour AS SIGNED) WHERE c.Company = OldCompany;
  ELSEIF LOWER(TranType) = 'save' THEN
    INSERT IGNORE INTO Company (Company, ClientName, OTCalType, OTCalHour, EmployeeShiftType, EmployeeShiftHrs)
    VALUES (NewCompany, NewCompany, OTCalType, OTCalHour, OTCalType, CAST(OTCalHour AS SIGNED));
  ELSE
    DO 0;
  END IF;
END //

-- Cultures and resource texts.
CREATE PROCEDURE pribeVik_GetCultures_v1()
BEGIN
  SELECT c.CultureID, c.CultureDescription, c.ErpDataLang, c.CultureCode FROM Culture c ORDER BY c.CultureID;
END //

CREATE PROCEDURE pribeVik_GetErpcultureid_v1()
BEGIN
  SELECT c.CultureID, c.CultureDescription, c.ERPCultureID, c.ErpDataLang AS ERPDataLang, c.CultureCode FROM Culture c ORDER BY c.CultureID;
END //

CREATE PROCEDURE pribeVik_GetContentMappingsByCulture_v1(IN CultureID INT)
BEGIN
  SELECT m.ResourceKey, m.ResourceValue FROM ContentMapping m WHERE m.CultureID = CultureID ORDER BY m.ResourceKey;
END //

CREATE PROCEDURE pribeVik_GetCultureInfo_v1(IN CultureID INT, IN `Key` VARCHAR(200))
BEGIN
  SELECT m.ResourceValue FROM ContentMapping m WHERE m.CultureID = CultureID AND m.ResourceKey = `Key`;
END //

CREATE PROCEDURE pribeVik_GetCultureInfoWithAllData_v1(IN CultureID INT)
BEGIN
  SELECT m.CultureID, m.ResourceKey, m.ResourceType, m.ResourceValue FROM ContentMapping m WHERE m.CultureID = CultureID
   ORDER BY m.ResourceKey;
END //

CREATE PROCEDURE pribeVik_Themes_Get_v1()
BEGIN
  SELECT t.ThemeColor, t.ThemeValue FROM Theme t ORDER BY t.ThemeColor;
END //

CREATE PROCEDURE pribeVik_GetDateFormat_v1()
BEGIN
  SELECT d.DateFormat FROM DateFormat d ORDER BY d.DateFormat;
END //

CREATE PROCEDURE pribeVik_GetTomTomMasterData_v1(IN DLCode VARCHAR(20))
BEGIN
  SELECT t.GroupID, t.GroupName, t.MasterKey, t.MasterValue FROM TomTomMasterData t
   WHERE t.DLCode = IF(IFNULL(DLCode, '') = '', 'en_US', DLCode) ORDER BY t.GroupID, t.MasterKey;
END //

CREATE PROCEDURE pribeVik_GetAppVersions_v1(IN AppPlatform VARCHAR(20), IN isactive VARCHAR(10))
BEGIN
  SELECT v.AppVersionId, v.AppPlatform, v.VersionId, v.BuildNo, v.IsActive, v.UpdateDate, v.AppDownloadURL, v.VersionMisMatch
    FROM AppVersion v
   WHERE (IFNULL(AppPlatform, '') = '' OR v.AppPlatform = AppPlatform)
     AND (IFNULL(isactive, '') = '' OR v.IsActive = IF(LOWER(isactive) IN ('1', 'true'), 1, 0))
   ORDER BY v.UpdateDate DESC;
END //

-- The application-configuration page's list of versions: platform, version or build containing the text.
CREATE PROCEDURE pribeVik_GetApplicationVersions_v1(IN SearchText VARCHAR(100))
BEGIN
  SELECT v.AppVersionId, v.AppPlatform, v.VersionId, v.BuildNo, v.IsActive, v.UpdateWarning, v.UpdateMandatory, v.UpdateDate,
         v.AppDownloadURL, v.VersionMisMatch
    FROM AppVersion v
   WHERE CONCAT_WS(' ', v.AppPlatform, v.VersionId, v.BuildNo) LIKE CONCAT('%', IFNULL(SearchText, ''), '%')
   ORDER BY v.AppPlatform, v.UpdateDate DESC;
END //

-- Adds (AppVersionId 0), changes or, with EntityType 'delete', removes a version; flags come as text.
CREATE PROCEDURE pribeVik_AppVersionDataCud_v1(IN AppVersionId INT, IN AppPlatform VARCHAR(20), IN VersionId VARCHAR(20),
  IN BuildNo VARCHAR(20), IN isactive VARCHAR(10), IN UpdateWarning VARCHAR(10), IN UpdateMandatory VARCHAR(10),
  IN VersionMisMatch VARCHAR(10), IN AppDownloadURL VARCHAR(400), IN CreatedBy VARCHAR(50), IN EntityType VARCHAR(50))
BEGIN
  IF LOWER(IFNULL(EntityType, '')) = 'delete' THEN
    DELETE v FROM AppVersion v WHERE v.AppVersionId = AppVersionId;
  ELSEIF IFNULL(AppVersionId, 0) > 0 THEN
    UPDATE AppVersion v SET v.AppPlatform = AppPlatform, v.VersionId = VersionId, v.BuildNo = BuildNo,
           v.IsActive = IF(LOWER(isactive) IN ('1', 'true'), 1, 0), v.UpdateWarning = IF(LOWER(UpdateWarning) IN ('1', 'true'), 1, 0),
           v.UpdateMandatory = IF(LOWER(UpdateMandatory) IN ('1', 'true'), 1, 0),
           v.VersionMisMatch = IF(LOWER(VersionMisMatch) IN ('1', 'true'), 1, 0), v.AppDownloadURL = IFNULL(AppDownloadURL, ''),
           v.ModifiedBy = CreatedBy, v.UpdateDate = UTC_TIMESTAMP()
     WHERE v.AppVersionId = AppVersionId;
  ELSE
    INSERT INTO AppVersion (AppPlatform, VersionId, BuildNo, IsActive, UpdateWarning, UpdateMandatory, VersionMisMatch, AppDownloadURL,
                            ModifiedBy, UpdateDate)
    VALUES (AppPlatform, VersionId, BuildNo, IF(LOWER(isactive) IN ('1', 'true'), 1, 0), IF(LOWER(UpdateWarning) IN ('1', 'true'), 1, 0),
            IF(LOWER(UpdateMandatory) IN ('1', 'true'), 1, 0), IF(LOWER(VersionMisMatch) IN ('1', 'true'), 1, 0),
            IFNULL(AppDownloadURL, ''), CreatedBy, UTC_TIMESTAMP());
  END IF;
END //

-- Settings kept per service centre.
CREATE PROCEDURE pribeVik_Settings_Get_v1(IN ServiceCenter VARCHAR(20))
BEGIN
  SELECT s.`Key`, s.KeyValue, s.ServiceCenter FROM Settings s
   WHERE s.ServiceCenter = IFNULL(ServiceCenter, '') OR s.ServiceCenter = '' ORDER BY s.`Key`;
END //

CREATE PROCEDURE pribeVik_Settings_Save_v1(IN `Key` VARCHAR(100), IN KeyValue VARCHAR(4000), IN ServiceCenter VARCHAR(20))
BEGIN
  INSERT INTO Settings (`Key`, KeyValue, ServiceCenter) VALUES (`Key`, IFNULL(KeyValue, ''), IFNULL(ServiceCenter, ''))
  ON DUPLICATE KEY UPDATE KeyValue = VALUES(KeyValue);
END //

-- Default company and service centre of a machine.
CREATE PROCEDURE pribeVik_SaveMachineDefaultServiceCenter_v1(IN MachineName VARCHAR(200), IN ServiceCenter VARCHAR(20), IN Company VARCHAR(20))
BEGIN
  INSERT INTO MachineDefault (MachineName, Company, ServiceCenter) VALUES (MachineName, Company, ServiceCenter)
  ON DUPLICATE KEY UPDATE Company = VALUES(Company), ServiceCenter = VALUES(ServiceCenter);
END //

CREATE PROCEDURE pribeVik_GetDefaultCompanyServiceCenter_v1(IN MachineName VARCHAR(200), OUT DefaultCompany VARCHAR(100),
  OUT DefaultServiceCenter VARCHAR(100))
BEGIN
  SET DefaultCompany = '';
  SET DefaultServiceCenter = '';
  SELECT m.Company, m.ServiceCenter INTO DefaultCompany, DefaultServiceCenter
    FROM MachineDefault m WHERE m.MachineName = MachineName LIMIT 1;
END //

-- Service centres switched off in the application (column 0: the code).
CREATE PROCEDURE pribeVik_SaveInactiveServiceCenter_v1(IN ServiceCode VARCHAR(20), IN ServiceCenter VARCHAR(200), IN ActiveFlag TINYINT(1))
BEGIN
  IF IFNULL(ActiveFlag, 0) = 1 THEN
    DELETE i FROM InactiveServiceCenter i WHERE i.ServiceCode = ServiceCode;
  ELSE
    INSERT INTO InactiveServiceCenter (ServiceCode, ServiceCenter, ActiveFlag) VALUES (ServiceCode, ServiceCenter, 0)
    ON DUPLICATE KEY UPDATE ServiceCenter = VALUES(ServiceCenter), ActiveFlag = 0;
  END IF;
END //

CREATE PROCEDURE pribeVik_GetInactiveServiceCenter_v1()
BEGIN
  SELECT i.ServiceCode, i.ServiceCenter FROM InactiveServiceCenter i WHERE i.ActiveFlag = 0 ORDER BY i.ServiceCode;
END //

-- Travel set-up and the monthly work orders that travel is booked on.
CREATE PROCEDURE pribeVik_GetTravelSetting_v1()
BEGIN
  SELECT t.IsTravel, t.IsTravelinHours, t.IsTravelinMiles, t.TravelTaskCode, t.TravelTaskDesc, t.CostCompCode, t.CostCompDesc,
         t.IsHoursWOS, t.IsHoursMOS, t.IsMilesWOS, t.IsMilesMOS, t.DistanceUnit, t.IsDefaultEquipmentAddress, t.DefaultWeatherUnit
    FROM TravelSetting t WHERE t.ID = 1;
END //

CREATE PROCEDURE pribeVik_SaveTravelSetting_v1(IN IsTravel TINYINT(1), IN IsTravelinHours TINYINT(1), IN IsTravelinMiles TINYINT(1),
  IN TravelTaskCode VARCHAR(50), IN TravelTaskDesc VARCHAR(200), IN CostCompCode VARCHAR(50), IN CostCompDesc VARCHAR(200),
  IN IsHoursWOS TINYINT(1), IN IsHoursMOS TINYINT(1), IN IsMilesWOS TINYINT(1), IN IsMilesMOS TINYINT(1), IN DistanceUnit VARCHAR(10),
  IN IsDefaultEquipmentAddress TINYINT(1), IN WeatherUnit VARCHAR(10), OUT Output INT)
BEGIN
  INSERT INTO TravelSetting (ID, IsTravel, IsTravelinHours, IsTravelinMiles, TravelTaskCode, TravelTaskDesc, CostCompCode, CostCompDesc,
                             IsHoursWOS, IsHoursMOS, IsMilesWOS, IsMilesMOS, DistanceUnit, IsDefaultEquipmentAddress, DefaultWeatherUnit)
  VALUES (1, IFNULL(IsTravel, 0), IFNULL(IsTravelinHours, 0), IFNULL(IsTravelinMiles, 0), IFNULL(TravelTaskCode, ''),
          IFNULL(TravelTaskDesc, ''), IFNULL(CostCompCode, ''), IFNULL(CostCompDesc, ''), IFNULL(IsHoursWOS, 0), IFNULL(IsHoursMOS, 0),
          IFNULL(IsMilesWOS, 0), IFNULL(IsMilesMOS, 0), IFNULL(DistanceUnit, 'mi'), IFNULL(IsDefaultEquipmentAddress, 0),
          IFNULL(WeatherUnit, 'F'))
  ON DUPLICATE KEY UPDATE IsTravel = VALUES(IsTravel), IsTravelinHours = VALUES(IsTravelinHours), IsTravelinMiles = VALUES(IsTravelinMiles),
    TravelTaskCode = VALUES(TravelTaskCode), TravelTaskDesc = VALUES(TravelTaskDesc), CostCompCode = VALUES(CostCompCode),
    CostCompDesc = VALUES(CostCompDesc), IsHoursWOS = VALUES(IsHoursWOS), IsHoursMOS = VALUES(IsHoursMOS),
    IsMilesWOS = VALUES(IsMilesWOS), IsMilesMOS = VALUES(IsMilesMOS), DistanceUnit = VALUES(DistanceUnit),
    IsDefaultEquipmentAddress = VALUES(IsDefaultEquipmentAddress), DefaultWeatherUnit = VALUES(DefaultWeatherUnit);
  INSERT INTO MasterConfiguration (MasterKey, Attrib1, ModifiedOn) VALUES
    ('IsTravel', IF(IsTravel, 'True', 'False'), UTC_TIMESTAMP()), ('IsTravelinHours', IF(IsTravelinHours, 'True', 'False'), UTC_TIMESTAMP()),
    ('IsTravelinMiles', IF(IsTravelinMiles, 'True', 'False'), UTC_TIMESTAMP()), ('TravelTaskCode', IFNULL(TravelTaskCode, ''), UTC_TIMESTAMP()),
    ('TravelTaskDesc', IFNULL(TravelTaskDesc, ''), UTC_TIMESTAMP()), ('CostCompCode', IFNULL(CostCompCode, ''), UTC_TIMESTAMP()),
    ('CostCompDesc', IFNULL(CostCompDesc, ''), UTC_TIMESTAMP()), ('IsHoursWOS', IF(IsHoursWOS, 'True', 'False'), UTC_TIMESTAMP()),
    ('IsHoursMOS', IF(IsHoursMOS, 'True', 'False'), UTC_TIMESTAMP()), ('IsMilesWOS', IF(IsMilesWOS, 'True', 'False'), UTC_TIMESTAMP()),
    ('IsMilesMOS', IF(IsMilesMOS, 'True', 'False'), UTC_TIMESTAMP()), ('DistanceUnit', IFNULL(DistanceUnit, 'mi'), UTC_TIMESTAMP()),
    ('IsDefaultEquipmentAddress', IF(IsDefaultEquipmentAddress, 'True', 'False'), UTC_TIMESTAMP()),
    ('defaultWeatherUnit', IFNULL(WeatherUnit, 'F'), UTC_TIMESTAMP())
  ON DUPLICATE KEY UPDATE Attrib1 = VALUES(Attrib1), ModifiedOn = VALUES(ModifiedOn);
  SET Output = 1;
END //

CREATE PROCEDURE pribeVik_GetMappedMonthlyOrderfromSC_v1(IN company VARCHAR(20), IN ServiceCenter VARCHAR(20), IN TravelMode VARCHAR(10))
BEGIN
  SELECT m.Company, m.ServiceCenter, m.MWONo, m.MWOSeg, m.TravelMode FROM MonthlyWorkOrder m
   WHERE m.Company = company AND (IFNULL(ServiceCenter, '') = '' OR m.ServiceCenter = ServiceCenter)
     AND (IFNULL(TravelMode, '') = '' OR m.TravelMode = TravelMode)
   ORDER BY m.ServiceCenter;
END //

CREATE PROCEDURE pribeVik_SaveMonthlyOrderTravel_v1(IN Company VARCHAR(20), IN ServiceCenter VARCHAR(20), IN MWONo VARCHAR(20),
  IN MWOSeg VARCHAR(10), IN TravelMode VARCHAR(10))
BEGIN
  INSERT INTO MonthlyWorkOrder (Company, ServiceCenter, TravelMode, MWONo, MWOSeg)
  VALUES (Company, ServiceCenter, TravelMode, IFNULL(MWONo, ''), IFNULL(MWOSeg, ''))
  ON DUPLICATE KEY UPDATE MWONo = VALUES(MWONo), MWOSeg = VALUES(MWOSeg);
END //

-- Paid break task code: the master-configuration row BreakTaskCode.
CREATE PROCEDURE pribeVik_GetBreakCode_v1()
BEGIN
  SELECT m.Attrib1 AS BreakTaskCode FROM MasterConfiguration m WHERE m.MasterKey = 'BreakTaskCode';
END //

CREATE PROCEDURE pribeVik_SaveBreakTaskCode_v1(IN TaskCode VARCHAR(50), OUT Output INT)
BEGIN
  INSERT INTO MasterConfiguration (MasterKey, Attrib1, ModifiedOn) VALUES ('BreakTaskCode', IFNULL(TaskCode, ''), UTC_TIMESTAMP())
  ON DUPLICATE KEY UPDATE Attrib1 = VALUES(Attrib1), ModifiedOn = VALUES(ModifiedOn);
  SET Output = 1;
END //

-- Number of tasks running now (0 lets the travel and break set-up be changed).
CREATE PROCEDURE pribeVik_TaskRunnigStatus_v1(OUT Output INT)
BEGIN
  SELECT COUNT(*) INTO Output FROM TimeLog t WHERE t.EndTime IS NULL AND t.TaskStatus LIKE '%WIP%';
END //

-- Automatic work progress, kept as a master key by both schedulers.
CREATE PROCEDURE ePriroRia_UpdateAutoWorkProgress_v1(IN IsAutoWorkProgressValue VARCHAR(20))
BEGIN
  INSERT INTO MasterConfiguration (MasterKey, Attrib1, ModifiedOn)
  VALUES ('IsAutoWorkProgress', IF(LOWER(IFNULL(IsAutoWorkProgressValue, '')) IN ('true', '1'), '1', '0'), UTC_TIMESTAMP())
  ON DUPLICATE KEY UPDATE Attrib1 = VALUES(Attrib1), ModifiedOn = VALUES(ModifiedOn);
END //

CREATE PROCEDURE usp_eInfra_Admin_AppSettings_v1(IN IsAutoWorkProgressValue VARCHAR(20))
BEGIN
  INSERT INTO MasterConfiguration (MasterKey, Attrib1, ModifiedOn)
  VALUES ('IsAutoWorkProgress', IF(LOWER(IFNULL(IsAutoWorkProgressValue, '')) IN ('true', '1'), '1', '0'), UTC_TIMESTAMP())
  ON DUPLICATE KEY UPDATE Attrib1 = VALUES(Attrib1), ModifiedOn = VALUES(ModifiedOn);
END //

-- ERP (eXtend): company parameters, hourly labour types, reason and premium codes.
CREATE PROCEDURE pribeVik_GetConfigSettings_v1(IN CompanyName VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  SELECT c.CanWorkonAnySCOrder, c.IsSRTImplemented, c.WorkDays, c.ReasonCode, c.DefaultPassword, c.DefaultMainScreen,
         c.MandatoryBreaks, c.AllowEditClockTime, c.AllowEditLunch, c.Approved, c.LaborRecordingOption, c.ClockInOutTask,
         c.GeneralTask, c.NormalHlT, c.OverTimeHLT, c.PremiumHLT, c.OverTimePremiumHLT, c.SundayHLT, c.MealIdleServiceCenter,
         c.CompanyName, c.RoundedTimesApproval, c.ByTechnician, c.ClockInOutOrder, c.ClockInOutOrderSegment, c.AllowSOCreation,
         c.SO_Model, c.SO_Manufacturer, c.SO_JobCode, c.SO_ActivityGroup, c.SO_ServiceType,
         IFNULL(st.Description, '') AS SO_ServiceTypeDesc, c.SO_JobCodeUniqueID, c.SO_AutoReleaseON, c.RoundingType,
         c.MealBreakTask
    FROM erp_CompanyConfig c
    LEFT JOIN erp_ServiceType st ON st.Company = c.Company AND st.ServiceType = c.SO_ServiceType
   WHERE c.Company = CompanyName;
END //

CREATE PROCEDURE pribeVik_GetConfigSettings_ML_v1(IN CompanyName VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetConfigSettings_v1(CompanyName, DLCode);
END //

-- Company parameters as set on the settings page.
CREATE PROCEDURE pribeVik_SaveSettings_v1(IN CompanyName VARCHAR(20), IN MealBreakTask VARCHAR(20), IN ClockInOutTask VARCHAR(20),
  IN GeneralTask VARCHAR(20), IN NormalHLT VARCHAR(20), IN OverTimeHLT VARCHAR(20), IN PremiumHLT VARCHAR(20),
  IN OverTimePremiumHLT VARCHAR(20), IN SundayHLT VARCHAR(20), IN DefaultPassword VARCHAR(50), IN DummyOrder VARCHAR(20),
  IN DummyOrderSegment VARCHAR(10), IN ReasonCode INT, IN AllowClockEdit INT, IN AllowLunchEdit INT, IN MandatoryBreaks INT,
  IN SendForApproval INT)
BEGIN
  UPDATE erp_CompanyConfig c SET c.MealBreakTask = MealBreakTask, c.ClockInOutTask = ClockInOutTask, c.GeneralTask = GeneralTask,
         c.NormalHlT = NormalHLT, c.OverTimeHLT = OverTimeHLT, c.PremiumHLT = PremiumHLT, c.OverTimePremiumHLT = OverTimePremiumHLT,
         c.SundayHLT = SundayHLT, c.DefaultPassword = DefaultPassword, c.ClockInOutOrder = DummyOrder,
         c.ClockInOutOrderSegment = DummyOrderSegment, c.ReasonCode = ReasonCode, c.AllowEditClockTime = AllowClockEdit,
         c.AllowEditLunch = AllowLunchEdit, c.MandatoryBreaks = MandatoryBreaks, c.Approved = SendForApproval
   WHERE c.Company = CompanyName;
END //

CREATE PROCEDURE pribeVik_GetHlt_v1(IN CompanyName VARCHAR(20))
BEGIN
  SELECT h.HLT, h.Description FROM erp_HLT h WHERE h.Company = CompanyName ORDER BY h.HLT;
END //

CREATE PROCEDURE pribeVik_GetReasonCodes_v1(IN CompanyName VARCHAR(20))
BEGIN
  SELECT r.ReasonCode, r.Description FROM erp_ReasonCode r WHERE r.Company = CompanyName ORDER BY r.ReasonCode;
END //

CREATE PROCEDURE pribeVik_GetPremiumCode_v1(IN CompanyName VARCHAR(20))
BEGIN
  SELECT p.Premium_Code, p.Description FROM erp_PremiumCode p WHERE p.Company = CompanyName ORDER BY p.Premium_Code;
END //

-- ERP service centres: list (t_cwoc code, t_dsca description), parameters, address and times.
CREATE PROCEDURE pribeVik_ServiceCenterGet_v1(IN CompanyName VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  SELECT s.ServiceCenter AS t_cwoc, s.Description AS t_dsca FROM erp_ServiceCenter s
   WHERE s.Company = CompanyName ORDER BY s.Description;
END //

CREATE PROCEDURE pribeVik_ServiceCenterGet_ML_v1(IN CompanyName VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_ServiceCenterGet_v1(CompanyName, DLCode);
END //

CREATE PROCEDURE pribeVik_ServiceCenterParametersGet_v1(IN CompanyName VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  SELECT s.ServiceCenter, s.Description AS ServiceCenterName, s.StartTime, s.EndTime, s.MealOrder, s.MealSegment, s.MealTask,
         s.IdleOrder, s.IdleSegment, s.IdleTask, s.ClockinServiceOrder, s.ClockinSegment, s.ClockinTask,
         IFNULL(s.AddressCode, '') AS SCAddressCode, IFNULL(a.Name, '') AS SCAddressName,
         IFNULL(CONCAT_WS(', ', NULLIF(a.AddressLine, ''), NULLIF(a.City, ''), NULLIF(a.State, ''), NULLIF(a.ZipCode, ''), NULLIF(a.Country, '')), '') AS SCAddress
    FROM erp_ServiceCenter s LEFT JOIN erp_Address a ON a.AddressCode = s.AddressCode
   WHERE s.Company = CompanyName ORDER BY s.ServiceCenter;
END //

CREATE PROCEDURE pribeVik_ServiceCenterParametersGet_ML_v1(IN CompanyName VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_ServiceCenterParametersGet_v1(CompanyName, DLCode);
END //

CREATE PROCEDURE pribeVik_GetScDetails_v1(IN ServiceCenter VARCHAR(20), IN Company VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  SELECT IFNULL(CONCAT_WS(', ', NULLIF(a.AddressLine, ''), NULLIF(a.City, ''), NULLIF(a.State, ''), NULLIF(a.ZipCode, ''), NULLIF(a.Country, '')), '') AS SCAddress,
         s.Contact AS SCContact, IFNULL(a.Name, '') AS SCAddressName, IFNULL(a.Telephone, '') AS SCTelephone
    FROM erp_ServiceCenter s LEFT JOIN erp_Address a ON a.AddressCode = s.AddressCode
   WHERE s.Company = Company AND s.ServiceCenter = ServiceCenter;
END //

CREATE PROCEDURE pribeVik_GetScDetails_ML_v1(IN ServiceCenter VARCHAR(20), IN Company VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetScDetails_v1(ServiceCenter, Company, DLCode);
END //

CREATE PROCEDURE pribeVik_GetServiceCenterConfigSettings_v1(IN CompanyName VARCHAR(20), IN ServiceCenter VARCHAR(20))
BEGIN
  SELECT s.ServiceCenter, s.Description AS ServiceCenterName,
         CAST(DATE_FORMAT(s.StartTime, '%H%i') AS UNSIGNED) AS ServiceCenterStartTime,
         CAST(DATE_FORMAT(s.EndTime, '%H%i') AS UNSIGNED) AS ServiceCenterEndTime
    FROM erp_ServiceCenter s WHERE s.Company = CompanyName AND s.ServiceCenter = ServiceCenter;
END //

CREATE PROCEDURE pribeVik_GetServiceCenterName_v1(IN CompanyName VARCHAR(20), IN ServiceCenter VARCHAR(20))
BEGIN
  SELECT s.Description AS ServiceCenterName FROM erp_ServiceCenter s WHERE s.Company = CompanyName AND s.ServiceCenter = ServiceCenter;
END //

-- Start and end times come as HHMM numbers (e.g. 800, 1730).
CREATE PROCEDURE pribeVik_SaveServiceCenterSettings_v1(IN CompanyName VARCHAR(20), IN ServiceCenter VARCHAR(20),
  IN ServiceCenterStartTime INT, IN ServiceCenterEndTime INT)
BEGIN
  UPDATE erp_ServiceCenter s
     SET s.StartTime = TIMESTAMP('1900-01-01', MAKETIME(IFNULL(ServiceCenterStartTime, 0) DIV 100, IFNULL(ServiceCenterStartTime, 0) MOD 100, 0)),
         s.EndTime = TIMESTAMP('1900-01-01', MAKETIME(IFNULL(ServiceCenterEndTime, 0) DIV 100, IFNULL(ServiceCenterEndTime, 0) MOD 100, 0))
   WHERE s.Company = CompanyName AND s.ServiceCenter = ServiceCenter;
END //

DELIMITER ;
