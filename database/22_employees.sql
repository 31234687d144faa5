-- Employees: the application's employee records and the ERP's employee data.

-- Application employee with the columns its readers take (ERPDataLang once: column lookup is
-- case-insensitive, so ErpDataLang readers find it too).
CREATE VIEW vEmployee AS
SELECT e.EmployeeID, e.EmployeeNo, e.EmployeeName, e.Company, e.ServiceCenter, e.OrderServiceCenter,
       e.IsForeman, e.IsAdministrator, e.IsActive AS Isactive, e.Shift, IFNULL(s.ShiftName, '') AS ShiftName, e.Image,
       e.SelectedTheme, e.EmployeeTimeZone, e.CultureID, e.MobileView, e.RoleName, e.ADUser, e.AzureADUser,
       e.ERPDataLang, e.IxberiaUserId, e.IxberiaDistributerId, CAST(e.LicenseTypeID AS CHAR) AS LicenseTypeID,
       CAST(e.LicenseTypeID AS CHAR) AS LicenseType, e.LicenseActiveStatus, e.TechnicianAccrossCompany,
       e.CreatedDate, e.CreatedBy AS Createdby, e.ModifiedDate, e.ModifiedBy
  FROM Employee e LEFT JOIN Shift s ON s.ShiftId = e.Shift;

-- ERP employee with its foreman, service centre and shift.
CREATE VIEW erp_vEmployee AS
SELECT e.Company, e.EmployeeNo, e.EmployeeNo AS EmployeeId, e.EmployeeName, e.EmployeeType, e.Telephone, e.Email,
       e.Telephone AS CellNo, e.Email AS EmailId, e.Foreman, IFNULL(f.EmployeeName, '') AS ForemanName,
       IFNULL(f.Status, 0) AS ForemanStatus, IFNULL(f.Email, '') AS ForemanEmail,
       e.ServiceCenter AS ExtendServiceCenter, e.ServiceCenter AS ServiceCenterCode, e.ServiceCenter AS ShiftServiceCenter,
       IFNULL(c.Description, '') AS ServiceCenterName, e.Status AS ExtendStatus, e.IsNonService,
       IFNULL(s.ShiftName, '') AS ExtendShiftName, IFNULL(s.StartTime, '') AS ShiftStartTime, IFNULL(s.EndTime, '') AS ShiftEndTime,
       IFNULL(s.StartTime, '') AS t_sttm, IFNULL(s.EndTime, '') AS t_entm, e.ShiftId,
       e.AutoMealBreakEnabled, e.AutoMealBreakStartTime, e.AutoMealBreakEndTime,
       e.PremiumCode1, e.PremiumCode2, e.PremiumCode3, e.PremiumCode4, e.PremiumCode5, e.Latitude, e.Longitude
  FROM erp_Employee e
  LEFT JOIN erp_Employee f ON f.Company = e.Company AND f.EmployeeNo = e.Foreman
  LEFT JOIN erp_ServiceCenter c ON c.Company = e.Company AND c.ServiceCenter = e.ServiceCenter
  LEFT JOIN erp_Shift s ON s.ShiftId = e.ShiftId;

DELIMITER //

-- One employee (table 0) and the companies and service centres mapped to it (table 1).
CREATE PROCEDURE pribeVik_Employee_Get_v1(IN employeeid INT)
BEGIN
  SELECT v.* FROM vEmployee v WHERE v.EmployeeID = employeeid;
  SELECT m.Company, m.ServiceCenter FROM EmployeeCompanyServiceCenter m WHERE m.EmployeeID = employeeid
   ORDER BY m.Company, m.ServiceCenter;
END //

-- Employees of a company (and service centre); statusfilter active / inactive / all.
CREATE PROCEDURE pribeVik_Employee_GetAll_v1(IN servicecenter VARCHAR(20), IN companyname VARCHAR(20), IN statusfilter VARCHAR(20))
BEGIN
  SELECT v.* FROM vEmployee v
   WHERE v.Company = companyname
     AND (IFNULL(servicecenter, '') = '' OR v.ServiceCenter = servicecenter
          OR EXISTS (SELECT 1 FROM EmployeeCompanyServiceCenter m WHERE m.EmployeeID = v.EmployeeID AND m.ServiceCenter = servicecenter))
     AND (LOWER(IFNULL(statusfilter, '')) NOT IN ('active', 'inactive', '1', '0')
          OR v.Isactive = IF(LOWER(statusfilter) IN ('active', '1'), 1, 0))
   ORDER BY v.EmployeeNo;
END //

CREATE PROCEDURE pribeVik_Employee_GetAll_AutoComplete_v1(IN company VARCHAR(20), IN SearchText VARCHAR(200))
BEGIN
  SELECT e.EmployeeNo, e.EmployeeName FROM Employee e
   WHERE e.Company = company AND e.IsActive = 1
     AND (e.EmployeeNo LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR e.EmployeeName LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY e.EmployeeNo;
END //

CREATE PROCEDURE pribeVik_Employee_GetAll_ServiceTech_v1(IN company VARCHAR(20), IN SearchText VARCHAR(200))
BEGIN
  SELECT e.EmployeeNo, e.EmployeeName FROM Employee e
   WHERE e.Company = company
     AND (e.EmployeeNo LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR e.EmployeeName LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY e.EmployeeNo;
END //

CREATE PROCEDURE pribeVik_GetEmployeesForAutoSuggest_v1(IN companyname VARCHAR(20), IN SearchText VARCHAR(200), IN NoOfRecords INT)
BEGIN
  SELECT e.EmployeeNo, e.EmployeeName FROM Employee e
   WHERE e.Company = companyname AND e.IsActive = 1
     AND (e.EmployeeNo LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR e.EmployeeName LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY e.EmployeeNo
   LIMIT 1000;
END //

-- Employees with their running task: TaskStatus '' / all, or a status of the running time log
-- (e.g. WIP); serviceorder / SOSegment narrow to one order. servicecenter 'All' or the page's list "'SC01','SC02'".
CREATE PROCEDURE pribeVik_Employee_TechStatusFilter_v1(IN servicecenter TEXT, IN companyname VARCHAR(20), IN EmployeeNo VARCHAR(50),
  IN TaskStatus VARCHAR(20), IN serviceorder VARCHAR(20), IN SOSegment VARCHAR(10))
BEGIN
  SELECT v.*, IFNULL(t.TaskStatus, '') AS TaskStatus, IFNULL(t.ServiceOrder, '') AS ServiceOrder, IFNULL(t.SOSegment, '') AS SOSegment
    FROM vEmployee v
    LEFT JOIN TimeLog t ON t.TimeLogID = (SELECT MAX(x.TimeLogID) FROM TimeLog x WHERE x.Technician = v.EmployeeNo AND x.EndTime IS NULL)
   WHERE v.Company = companyname AND v.Isactive = 1
     AND (LOWER(IFNULL(servicecenter, '')) IN ('', 'all') OR fn_InList(v.ServiceCenter, servicecenter))
     AND (IFNULL(EmployeeNo, '') = '' OR v.EmployeeNo = EmployeeNo OR CAST(v.EmployeeID AS CHAR) = EmployeeNo)
     AND (LOWER(IFNULL(TaskStatus, '')) IN ('', 'all') OR t.TaskStatus LIKE CONCAT('%', TaskStatus, '%'))
     AND (IFNULL(serviceorder, '') = '' OR t.ServiceOrder = serviceorder)
     AND (IFNULL(SOSegment, '') = '' OR t.SOSegment = SOSegment)
   ORDER BY v.EmployeeNo;
END //

-- New employee; the first column of the row is the new EmployeeID (-1 when it exists already).
CREATE PROCEDURE pribeVik_Employee_Import_v1(IN employeeno VARCHAR(50), IN employeename VARCHAR(200), IN isforeman TINYINT(1), IN shift INT,
  IN isactive TINYINT(1), IN isadministrator TINYINT(1), IN servicecenter VARCHAR(20), IN passkey VARCHAR(200), IN CreatedDate DATETIME,
  IN CreatedBy VARCHAR(50), IN OrderServiceCenter VARCHAR(20), IN employeeimage LONGBLOB, IN selectedtheme VARCHAR(50),
  IN Company VARCHAR(20), IN employeeTimeZone VARCHAR(100), IN CultureID INT, IN MobileView TINYINT(1), IN RoleName VARCHAR(100),
  IN ADUser VARCHAR(200), IN IxberiadistributerId VARCHAR(100), IN LicenseTypeID INT, IN ERPDataLang VARCHAR(20), IN AzureADUser VARCHAR(200))
BEGIN
  DECLARE v_Id INT DEFAULT -1;
  IF NOT EXISTS (SELECT 1 FROM Employee e WHERE e.EmployeeNo = employeeno AND e.Company = Company) THEN
    INSERT INTO Employee (EmployeeNo, EmployeeName, Company, ServiceCenter, OrderServiceCenter, PassKey, IsForeman, IsAdministrator,
                          IsActive, Shift, Image, SelectedTheme, EmployeeTimeZone, CultureID, MobileView, RoleName, ADUser,
                          AzureADUser, ERPDataLang, IxberiaDistributerId, LicenseTypeID, CreatedDate, CreatedBy)
    VALUES (employeeno, IFNULL(employeename, ''), Company, IFNULL(servicecenter, ''), IFNULL(OrderServiceCenter, ''),
            IF(IFNULL(passkey, '') = '', NULL, passkey), IFNULL(isforeman, 0), IFNULL(isadministrator, 0),
            IFNULL(isactive, 1), NULLIF(shift, 0), employeeimage, selectedtheme, employeeTimeZone, CultureID, MobileView, RoleName,
            ADUser, AzureADUser, ERPDataLang, IxberiadistributerId, IFNULL(LicenseTypeID, 0), IFNULL(CreatedDate, UTC_TIMESTAMP()), CreatedBy);
    SET v_Id = LAST_INSERT_ID();
    INSERT IGNORE INTO EmployeeCompanyServiceCenter (EmployeeID, Company, ServiceCenter) VALUES (v_Id, Company, IFNULL(servicecenter, ''));
  END IF;
  SELECT v_Id AS EmployeeID;
END //

CREATE PROCEDURE pribeVik_Employee_Update_v1(IN employeeid INT, IN employeename VARCHAR(200), IN isadministrator TINYINT(1), IN isforeman TINYINT(1),
  IN shift INT, IN isactive TINYINT(1), IN ModifiedDate DATETIME, IN ModifiedBy VARCHAR(50), IN employeeimage LONGBLOB,
  IN selectedtheme VARCHAR(50), IN Company VARCHAR(20), IN employeeTimeZone VARCHAR(100), IN CultureID INT, IN MobileView TINYINT(1),
  IN RoleName VARCHAR(100), IN IxberiadistributerId VARCHAR(100), IN IxberiaUserId VARCHAR(100), IN ADUser VARCHAR(200),
  IN LicenseType INT, IN servicecenter VARCHAR(20), IN ERPDataLang VARCHAR(20), IN AzureADUser VARCHAR(200))
BEGIN
  UPDATE Employee e
     SET e.EmployeeName = IFNULL(employeename, e.EmployeeName), e.IsAdministrator = IFNULL(isadministrator, e.IsAdministrator),
         e.IsForeman = IFNULL(isforeman, e.IsForeman), e.Shift = IFNULL(NULLIF(shift, 0), e.Shift), e.IsActive = IFNULL(isactive, e.IsActive),
         e.ModifiedDate = IFNULL(ModifiedDate, UTC_TIMESTAMP()), e.ModifiedBy = ModifiedBy, e.Image = IFNULL(employeeimage, e.Image),
         e.SelectedTheme = IFNULL(selectedtheme, e.SelectedTheme), e.EmployeeTimeZone = IFNULL(employeeTimeZone, e.EmployeeTimeZone),
         e.CultureID = IFNULL(CultureID, e.CultureID), e.MobileView = IFNULL(MobileView, e.MobileView),
         e.RoleName = IFNULL(RoleName, e.RoleName), e.IxberiaDistributerId = IxberiadistributerId, e.IxberiaUserId = IxberiaUserId,
         e.ADUser = ADUser, e.LicenseTypeID = IFNULL(LicenseType, e.LicenseTypeID),
         e.OrderServiceCenter = IFNULL(NULLIF(servicecenter, ''), e.OrderServiceCenter), e.ERPDataLang = ERPDataLang,
         e.AzureADUser = AzureADUser
   WHERE e.EmployeeID = employeeid;
  -- The employee's service centre is one the employee may sign in to.
  INSERT IGNORE INTO EmployeeCompanyServiceCenter (EmployeeID, Company, ServiceCenter)
  SELECT e.EmployeeID, e.Company, servicecenter FROM Employee e WHERE e.EmployeeID = employeeid AND IFNULL(servicecenter, '') <> '';
END //

-- 'True' / 'False' (scalar string): is the employee active.
CREATE PROCEDURE pribeVik_IsEmployeeActive_v1(IN Company VARCHAR(20), IN ServiceCenter VARCHAR(20), IN EmployeeNo VARCHAR(50))
BEGIN
  SELECT IF(IFNULL(MAX(e.IsActive), 0) = 1, 'True', 'False') AS IsActive
    FROM Employee e WHERE e.EmployeeNo = EmployeeNo AND e.Company = Company;
END //

-- Active employees of a company and service centre for the sign-in list; DisplayField is what the
-- list shows (the AD user when signing in through a directory).
CREATE PROCEDURE pribeVik_GetActiveEmployeesForLogin_v1(IN Company VARCHAR(20), IN ServiceCenter VARCHAR(20), IN ADCheck VARCHAR(20))
BEGIN
  SELECT e.EmployeeNo, e.EmployeeName, e.ADUser,
         IF(LOWER(IFNULL(ADCheck, '')) IN ('ad', 'azuread') AND IFNULL(e.ADUser, '') <> '', e.ADUser, e.EmployeeNo) AS DisplayField,
         e.Image AS EmployeeImage
    FROM Employee e
   WHERE e.IsActive = 1
     AND (e.Company = Company OR EXISTS (SELECT 1 FROM EmployeeCompanyServiceCenter m WHERE m.EmployeeID = e.EmployeeID AND m.Company = Company))
     AND (IFNULL(ServiceCenter, '') = '' OR e.ServiceCenter = ServiceCenter
          OR EXISTS (SELECT 1 FROM EmployeeCompanyServiceCenter m WHERE m.EmployeeID = e.EmployeeID AND m.Company = Company
                        AND m.ServiceCenter = ServiceCenter))
   ORDER BY e.EmployeeNo;
END //

CREATE PROCEDURE pribeVik_Employee_Get_ERPDataLang_v1(IN Company VARCHAR(20), IN EmployeeNo VARCHAR(200), IN ADCheck VARCHAR(20))
BEGIN
  SELECT IFNULL(NULLIF(e.ERPDataLang, ''), 'en_US') AS ErpDataLang FROM Employee e
   WHERE e.EmployeeID = fn_EmployeeIdBySignIn(EmployeeNo, Company, ADCheck);
END //

CREATE PROCEDURE pribeVik_GetEmplpoyeeDetails_v1(IN Company VARCHAR(20), IN ServiceCenter VARCHAR(20), IN EmployeeNo VARCHAR(50))
BEGIN
  SELECT v.* FROM vEmployee v
   WHERE v.EmployeeNo = EmployeeNo
     AND (IFNULL(Company, '') = '' OR v.Company = Company
          OR EXISTS (SELECT 1 FROM EmployeeCompanyServiceCenter m WHERE m.EmployeeID = v.EmployeeID AND m.Company = Company))
   ORDER BY (v.Company = IFNULL(Company, '')) DESC
   LIMIT 1;
END //

-- Active employees of a company (and service centre), optionally only those in employeeList.
CREATE PROCEDURE pribeVik_GetActiveEmployees_v1(IN company VARCHAR(20), IN servicecenter VARCHAR(20), IN employeeList TEXT)
BEGIN
  SELECT v.* FROM vEmployee v
   WHERE v.Company = company AND v.Isactive = 1
     AND (IFNULL(servicecenter, '') = '' OR v.ServiceCenter = servicecenter)
     AND (IFNULL(employeeList, '') = '' OR fn_InList(v.EmployeeNo, employeeList))
   ORDER BY v.EmployeeNo;
END //

CREATE PROCEDURE pribeVik_SearchedEmployees_v1(IN servicecenter VARCHAR(20), IN company VARCHAR(20), IN SearchText VARCHAR(200))
BEGIN
  SELECT v.* FROM vEmployee v
   WHERE v.Company = company AND v.Isactive = 1
     AND (IFNULL(servicecenter, '') = '' OR v.ServiceCenter = servicecenter)
     AND (v.EmployeeNo LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR v.EmployeeName LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY v.EmployeeNo;
END //

CREATE PROCEDURE pribeVik_AllTimezone_v1(IN company VARCHAR(20))
BEGIN
  SELECT DISTINCT IFNULL(e.EmployeeTimeZone, '') AS EmployeeTimeZone FROM Employee e
   WHERE e.Company = company ORDER BY 1;
END //

CREATE PROCEDURE pribeVik_GetTechnicainID_v1(IN EmployeeNo VARCHAR(50), IN Company VARCHAR(20), IN ServiceCenter VARCHAR(20))
BEGIN
  SELECT e.EmployeeID AS TechnicianID FROM Employee e
   WHERE e.EmployeeNo = EmployeeNo
     AND (e.Company = Company OR EXISTS (SELECT 1 FROM EmployeeCompanyServiceCenter m WHERE m.EmployeeID = e.EmployeeID AND m.Company = Company))
   ORDER BY (e.Company = Company) DESC LIMIT 1;
END //

-- ERP (eXtend) employee reads. statusfilter: active / inactive / all (the ERP status).
CREATE PROCEDURE pribeVik_EmployeeGetAllTemporary_v1(IN servicecenter VARCHAR(20), IN companyname VARCHAR(20), IN StatusFilter VARCHAR(20),
  IN DLCode VARCHAR(20))
BEGIN
  SELECT v.* FROM erp_vEmployee v
   WHERE v.Company = companyname AND (LOWER(IFNULL(servicecenter, '')) IN ('', 'all') OR fn_InList(v.ExtendServiceCenter, servicecenter))
     AND (LOWER(IFNULL(StatusFilter, '')) NOT IN ('active', 'inactive', '1', '0')
          OR v.ExtendStatus = IF(LOWER(StatusFilter) IN ('active', '1'), 1, 0))
   ORDER BY v.EmployeeNo;
END //

CREATE PROCEDURE pribeVik_EmployeeGetAllTemporary_ML_v1(IN servicecenter VARCHAR(20), IN companyname VARCHAR(20), IN StatusFilter VARCHAR(20),
  IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_EmployeeGetAllTemporary_v1(servicecenter, companyname, StatusFilter, DLCode);
END //

-- Filtered ERP employees (table 0) and their number (table 1, RecordCount); EmployeeID narrows to
-- one employee, EmployeeForemen to foremen's crews, employeeList to listed employees; servicecenter and
-- EmployeeForemen 'All' or the pages' lists "'SC01','SC02'".
CREATE PROCEDURE pribeVik_EmployeeGetAllfilterTemporary_v1(IN servicecenter TEXT, IN companyname VARCHAR(20), IN StatusFilter VARCHAR(20),
  IN DLCode VARCHAR(20), IN EmployeeID VARCHAR(50), IN EmployeeForemen TEXT, IN OrderBy VARCHAR(100), IN employeeList TEXT)
BEGIN
  DROP TEMPORARY TABLE IF EXISTS tmp_EmpFilter;
  CREATE TEMPORARY TABLE tmp_EmpFilter AS
  SELECT v.* FROM erp_vEmployee v
   WHERE v.Company = companyname AND (LOWER(IFNULL(servicecenter, '')) IN ('', 'all') OR fn_InList(v.ExtendServiceCenter, servicecenter))
     AND (LOWER(IFNULL(StatusFilter, '')) NOT IN ('active', 'inactive', '1', '0')
          OR v.ExtendStatus = IF(LOWER(StatusFilter) IN ('active', '1'), 1, 0))
     AND (IFNULL(EmployeeID, '') = '' OR v.EmployeeNo = EmployeeID)
     AND (LOWER(IFNULL(EmployeeForemen, '')) IN ('', 'all') OR fn_InList(v.Foreman, EmployeeForemen) OR fn_InList(v.EmployeeNo, EmployeeForemen))
     AND (IFNULL(employeeList, '') = '' OR fn_InList(v.EmployeeNo, employeeList));
  SELECT t.* FROM tmp_EmpFilter t
   ORDER BY CASE WHEN LOWER(IFNULL(OrderBy, '')) LIKE 'employeename%' THEN t.EmployeeName ELSE t.EmployeeNo END;
  SELECT CAST(COUNT(*) AS SIGNED) AS RecordCount FROM tmp_EmpFilter;
  DROP TEMPORARY TABLE tmp_EmpFilter;
END //

CREATE PROCEDURE pribeVik_EmployeeGetAllfilterTemporary_ML_v1(IN servicecenter TEXT, IN companyname VARCHAR(20), IN StatusFilter VARCHAR(20),
  IN DLCode VARCHAR(20), IN EmployeeID VARCHAR(50), IN EmployeeForemen TEXT, IN OrderBy VARCHAR(100), IN employeeList TEXT)
BEGIN
  CALL pribeVik_EmployeeGetAllfilterTemporary_v1(servicecenter, companyname, StatusFilter, DLCode, EmployeeID, EmployeeForemen, OrderBy, employeeList);
END //

-- One ERP employee in a company (ExtendServiceCenter and meal-break times): EMPLOYEE_GET_EXTEND
-- and EMPLOYEE_GET_ML.
CREATE PROCEDURE pribeVik_EmployeeGet_v1(IN servicecenter VARCHAR(20), IN companyname VARCHAR(20), IN employeeno VARCHAR(50), IN DLCode VARCHAR(20))
BEGIN
  SELECT v.* FROM erp_vEmployee v WHERE v.Company = companyname AND v.EmployeeNo = employeeno;
END //

CREATE PROCEDURE pribeVik_EmployeeGet_ML_v1(IN servicecenter VARCHAR(20), IN companyname VARCHAR(20), IN employeeno VARCHAR(50), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_EmployeeGet_v1(servicecenter, companyname, employeeno, DLCode);
END //

CREATE PROCEDURE pribeVik_EmployeeGetTemporary_v1(IN servicecenter VARCHAR(20), IN companyname VARCHAR(20), IN employeeno VARCHAR(50),
  IN currentdate DATETIME, IN DLCode VARCHAR(20))
BEGIN
  SELECT v.* FROM erp_vEmployee v WHERE v.Company = companyname AND v.EmployeeNo = employeeno;
END //

CREATE PROCEDURE pribeVik_EmployeeGetTemporary_ML_v1(IN servicecenter VARCHAR(20), IN companyname VARCHAR(20), IN employeeno VARCHAR(50),
  IN currentdate DATETIME, IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_EmployeeGetTemporary_v1(servicecenter, companyname, employeeno, currentdate, DLCode);
END //

CREATE PROCEDURE pribeVik_ForemanGetallforemanTemporary_v1(IN companyname VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  SELECT DISTINCT f.EmployeeNo AS Foreman, f.EmployeeName AS ForemanName
    FROM erp_Employee f
   WHERE f.Company = companyname AND f.Status = 1
     AND (f.EmployeeType = 'Foreman' OR EXISTS (SELECT 1 FROM erp_Employee e WHERE e.Company = f.Company AND e.Foreman = f.EmployeeNo))
   ORDER BY f.EmployeeNo;
END //

CREATE PROCEDURE pribeVik_ForemanGetallforemanTemporary_ML_v1(IN companyname VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_ForemanGetallforemanTemporary_v1(companyname, DLCode);
END //

-- ERP names of the employees listed for the sign-in page (active in the ERP).
CREATE PROCEDURE pribeVik_GetActiveEmployeeList_v1(IN Company VARCHAR(20), IN ServiceCenter VARCHAR(20), IN employeeList TEXT, IN DLCode VARCHAR(20))
BEGIN
  SELECT v.EmployeeNo, v.EmployeeName FROM erp_vEmployee v
   WHERE v.Company = Company AND v.ExtendStatus = 1 AND fn_InList(v.EmployeeNo, employeeList)
   ORDER BY v.EmployeeName;
END //

CREATE PROCEDURE pribeVik_GetActiveEmployeeList_ML_v1(IN Company VARCHAR(20), IN ServiceCenter VARCHAR(20), IN employeeList TEXT, IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetActiveEmployeeList_v1(Company, ServiceCenter, employeeList, DLCode);
END //

CREATE PROCEDURE pribeVik_GetEmployeelist_v1(IN servicecenter VARCHAR(20), IN companyname VARCHAR(20), IN employeeList TEXT, IN DLCode VARCHAR(20))
BEGIN
  SELECT v.* FROM erp_vEmployee v
   WHERE v.Company = companyname AND fn_InList(v.EmployeeNo, employeeList)
   ORDER BY v.EmployeeNo;
END //

CREATE PROCEDURE pribeVik_GetEmployeelist_ML_v1(IN servicecenter VARCHAR(20), IN companyname VARCHAR(20), IN employeeList TEXT, IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetEmployeelist_v1(servicecenter, companyname, employeeList, DLCode);
END //

CREATE PROCEDURE pribeVik_GetEmployeenamesByEmployeecodes_v1(IN companyname VARCHAR(20), IN employeeList TEXT, IN DLCode VARCHAR(20))
BEGIN
  SELECT v.EmployeeNo, v.EmployeeName FROM erp_vEmployee v
   WHERE v.Company = companyname AND fn_InList(v.EmployeeNo, employeeList) ORDER BY v.EmployeeNo;
END //

CREATE PROCEDURE pribeVik_GetEmployeenamesByEmployeecodes_ML_v1(IN companyname VARCHAR(20), IN employeeList TEXT, IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetEmployeenamesByEmployeecodes_v1(companyname, employeeList, DLCode);
END //

CREATE PROCEDURE pribeVik_GetEmployees_v1(IN Company VARCHAR(20), IN employeeList TEXT)
BEGIN
  SELECT v.EmployeeNo, v.EmployeeName, v.EmployeeType, v.CellNo, v.EmailId, v.ServiceCenterCode, v.ServiceCenterName
    FROM erp_vEmployee v
   WHERE v.Company = Company AND v.ExtendStatus = 1 AND (IFNULL(employeeList, '') = '' OR fn_InList(v.EmployeeNo, employeeList))
   ORDER BY v.EmployeeName;
END //

CREATE PROCEDURE pribeVik_GetEmployeesAutosuggest_v1(IN companyname VARCHAR(20), IN SearchText VARCHAR(200), IN DLCode VARCHAR(20))
BEGIN
  SELECT v.EmployeeNo, v.EmployeeName FROM erp_vEmployee v
   WHERE v.Company = companyname AND v.ExtendStatus = 1
     AND (v.EmployeeNo LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR v.EmployeeName LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY v.EmployeeNo;
END //

CREATE PROCEDURE pribeVik_GetEmployeesAutosuggest_ML_v1(IN companyname VARCHAR(20), IN SearchText VARCHAR(200), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetEmployeesAutosuggest_v1(companyname, SearchText, DLCode);
END //

-- ERP employees for the administration page: IsForImport 1 gives the imported ones (those in
-- employeeList, the application's employees), 0 those not yet in the application (to import).
CREATE PROCEDURE pribeVik_GetEmployeesForImportManage_v1(IN servicecenter VARCHAR(20), IN companyname VARCHAR(20), IN StatusFilter VARCHAR(20),
  IN employeeList TEXT, IN IsForImport TINYINT(1), IN DLCode VARCHAR(20))
BEGIN
  SELECT v.* FROM erp_vEmployee v
   WHERE v.Company = companyname AND (LOWER(IFNULL(servicecenter, '')) IN ('', 'all') OR fn_InList(v.ExtendServiceCenter, servicecenter))
     AND (LOWER(IFNULL(StatusFilter, '')) NOT IN ('active', 'inactive', '1', '0')
          OR v.ExtendStatus = IF(LOWER(StatusFilter) IN ('active', '1'), 1, 0))
     AND (IFNULL(IsForImport, 0) = 1 OR NOT EXISTS (SELECT 1 FROM Employee e WHERE e.EmployeeNo = v.EmployeeNo AND e.Company = v.Company))
     AND (IFNULL(IsForImport, 0) = 0 OR fn_InList(v.EmployeeNo, employeeList))
   ORDER BY v.EmployeeNo;
END //

CREATE PROCEDURE pribeVik_GetEmployeesForImportManage_ML_v1(IN servicecenter VARCHAR(20), IN companyname VARCHAR(20), IN StatusFilter VARCHAR(20),
  IN employeeList TEXT, IN IsForImport TINYINT(1), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetEmployeesForImportManage_v1(servicecenter, companyname, StatusFilter, employeeList, IsForImport, DLCode);
END //

CREATE PROCEDURE pribeVik_GetallTechnician_v1(IN servicecenter VARCHAR(20), IN companyname VARCHAR(20), IN employeeNo VARCHAR(50), IN SearchText VARCHAR(200))
BEGIN
  SELECT v.* FROM erp_vEmployee v
   WHERE v.Company = companyname AND v.ExtendStatus = 1 AND v.IsNonService = 0
     AND (IFNULL(servicecenter, '') = '' OR v.ExtendServiceCenter = servicecenter)
     AND (v.EmployeeNo LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR v.EmployeeName LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY v.EmployeeNo;
END //

CREATE PROCEDURE pribeVik_GetemployeeDetails_v1(IN companyname VARCHAR(20), IN SearchText VARCHAR(200), IN NoOfRecords VARCHAR(10), IN DLCode VARCHAR(20))
BEGIN
  SELECT v.EmployeeId, v.EmployeeName, v.Telephone, v.Email FROM erp_vEmployee v
   WHERE v.Company = companyname AND v.ExtendStatus = 1
     AND (v.EmployeeNo LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR v.EmployeeName LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY v.EmployeeNo
   LIMIT 1000;
END //

CREATE PROCEDURE pribeVik_GetemployeeDetails_ML_v1(IN companyname VARCHAR(20), IN SearchText VARCHAR(200), IN NoOfRecords VARCHAR(10), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetemployeeDetails_v1(companyname, SearchText, NoOfRecords, DLCode);
END //

-- Employee number of an ERP employee.
CREATE PROCEDURE pribeVik_GetEmployeeNo_v1(IN Company VARCHAR(20), IN EmployeeNum VARCHAR(50), IN DLCode VARCHAR(20))
BEGIN
  SELECT v.EmployeeNo, v.EmployeeName FROM erp_vEmployee v WHERE v.Company = Company AND v.EmployeeNo = EmployeeNum;
END //

CREATE PROCEDURE pribeVik_GetEmployeeNo_ML_v1(IN Company VARCHAR(20), IN EmployeeNum VARCHAR(50), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetEmployeeNo_v1(Company, EmployeeNum, DLCode);
END //

-- Last known position of an employee (scheduler).
CREATE PROCEDURE eScheduler_SaveEmployeeLocation_v1(IN EmployeeCode VARCHAR(50), IN Company VARCHAR(20), IN Latitude VARCHAR(50), IN Longitude VARCHAR(50))
BEGIN
  UPDATE erp_Employee e SET e.Latitude = Latitude, e.Longitude = Longitude WHERE e.EmployeeNo = EmployeeCode AND e.Company = Company;
END //

DELIMITER ;
