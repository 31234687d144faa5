-- Authentication, access rights, access tokens and licences.
-- Procedure parameters carry the names of the code's SqlParameters (without @). Columns are
-- always qualified inside procedures, since a bare name that equals a parameter means the
-- parameter.
DELIMITER //

-- Employee row (with its company mappings) of a sign-in name: the employee number, or the AD user
-- when ADCheck is 'ad' or 'azuread'.
CREATE FUNCTION fn_EmployeeIdBySignIn(p_SignIn VARCHAR(200), p_Company VARCHAR(20), p_ADCheck VARCHAR(20))
RETURNS INT READS SQL DATA
RETURN (SELECT e.EmployeeID FROM Employee e
         WHERE (IF(LOWER(IFNULL(p_ADCheck, '')) IN ('ad', 'azuread', 'true', '1'),
                   LOWER(IFNULL(e.ADUser, '')) = LOWER(p_SignIn) OR LOWER(IFNULL(e.AzureADUser, '')) = LOWER(p_SignIn),
                   LOWER(e.EmployeeNo) = LOWER(p_SignIn)))
           AND (IFNULL(p_Company, '') = '' OR e.Company = p_Company
                OR EXISTS (SELECT 1 FROM EmployeeCompanyServiceCenter m WHERE m.EmployeeID = e.EmployeeID AND m.Company = p_Company))
         ORDER BY (e.Company = IFNULL(p_Company, '')) DESC, e.EmployeeID
         LIMIT 1) //

-- The six result sets of a sign-in (EMPLOYEE_VALIDATE, ADVALIDATE): 0 EmployeeId, KioskName,
-- ServiceCetner; 1 mapped Company/ServiceCenter; 2 role; 3 TracingModule; 4 licence; 5 access
-- token. A blank EmployeeId tells the caller that the sign-in failed. KioskName is the computer
-- of a session still open on another computer (signed in less than the company's SessionTimeOut
-- minutes ago and not signed out); otherwise the session is recorded on this computer.
CREATE PROCEDURE sp_SignInResult(IN p_EmployeeID INT, IN p_computername VARCHAR(200))
BEGIN
  DECLARE v_Kiosk VARCHAR(200) DEFAULT '';
  DECLARE v_EmployeeNo VARCHAR(50);
  DECLARE v_Company VARCHAR(20);
  DECLARE v_Token VARCHAR(100);
  IF p_EmployeeID IS NULL THEN
    SELECT '' AS EmployeeId, '' AS KioskName, '' AS ServiceCetner;
    SELECT '' AS Company, '' AS ServiceCenter FROM DUAL WHERE 1 = 0;
    SELECT '' AS RoleName FROM DUAL WHERE 1 = 0;
    SELECT '' AS TracingModule FROM DUAL WHERE 1 = 0;
    SELECT 0 AS LicenseTypeID, '' AS LicenseActiveStatus FROM DUAL WHERE 1 = 0;
    SELECT '' AS AccessToken FROM DUAL WHERE 1 = 0;
  ELSE
    SELECT e.EmployeeNo, e.Company,
           IF(e.KioskName <> IFNULL(p_computername, '')
              AND e.KioskSince > UTC_TIMESTAMP() - INTERVAL IFNULL(c.SessionTimeOut, 30) MINUTE, e.KioskName, '')
      INTO v_EmployeeNo, v_Company, v_Kiosk
      FROM Employee e LEFT JOIN Company c ON c.Company = e.Company WHERE e.EmployeeID = p_EmployeeID;
    IF v_Kiosk = '' THEN
      UPDATE Employee e SET e.KioskName = IFNULL(p_computername, ''), e.KioskSince = UTC_TIMESTAMP()
       WHERE e.EmployeeID = p_EmployeeID;
      SET v_Token = SHA2(CONCAT(UUID(), RAND(), UTC_TIMESTAMP(6)), 256);
      INSERT INTO AccessToken (EmployeeNo, Company, AccessToken, CreatedOn)
      VALUES (v_EmployeeNo, v_Company, v_Token, UTC_TIMESTAMP())
      ON DUPLICATE KEY UPDATE Company = v_Company, AccessToken = v_Token, CreatedOn = UTC_TIMESTAMP();
    END IF;
    SELECT CAST(e.EmployeeID AS CHAR) AS EmployeeId, v_Kiosk AS KioskName, e.ServiceCenter AS ServiceCetner
      FROM Employee e WHERE e.EmployeeID = p_EmployeeID;
    SELECT e.Company, e.ServiceCenter FROM Employee e WHERE e.EmployeeID = p_EmployeeID
    UNION
    SELECT m.Company, m.ServiceCenter FROM EmployeeCompanyServiceCenter m WHERE m.EmployeeID = p_EmployeeID;
    SELECT e.RoleName FROM Employee e WHERE e.EmployeeID = p_EmployeeID;
    SELECT t.TracingModule FROM TraceLogEmployee t WHERE t.EmployeeNo = v_EmployeeNo AND t.Company = v_Company;
    SELECT CAST(e.LicenseTypeID AS CHAR) AS LicenseTypeID,
           IF(e.LicenseActiveStatus = 1, 'True', 'False') AS LicenseActiveStatus
      FROM Employee e WHERE e.EmployeeID = p_EmployeeID;
    SELECT a.AccessToken FROM AccessToken a WHERE a.EmployeeNo = v_EmployeeNo;
  END IF;
END //

-- Sign-in with the password kept in the application (ADCheck localdb).
CREATE PROCEDURE pribeVik_Employee_Validate_v1(IN employeeno VARCHAR(50), IN password VARCHAR(200),
  IN servicecentername VARCHAR(20), IN computername VARCHAR(200), IN Company VARCHAR(20))
BEGIN
  DECLARE v_Id INT;
  SET v_Id = fn_EmployeeIdBySignIn(employeeno, Company, 'localdb');
  IF v_Id IS NOT NULL AND NOT EXISTS (SELECT 1 FROM Employee e WHERE e.EmployeeID = v_Id
                                         AND e.PassKey = password) THEN
    SET v_Id = NULL;
  END IF;
  CALL sp_SignInResult(v_Id, computername);
END //

-- Sign-in whose password the directory (AD or Azure AD) has checked.
CREATE PROCEDURE pribeVik_Employee_ADValidate_v1(IN employeeno VARCHAR(200), IN servicecentername VARCHAR(20),
  IN computername VARCHAR(200), IN Company VARCHAR(20), IN ADCheck VARCHAR(20))
BEGIN
  CALL sp_SignInResult(fn_EmployeeIdBySignIn(employeeno, Company, ADCheck), computername);
END //

CREATE PROCEDURE pribeVik_Employee_Logout_v1(IN employeeno VARCHAR(50), IN servicecentername VARCHAR(20), IN Company VARCHAR(20))
BEGIN
  UPDATE Employee e SET e.KioskName = '', e.KioskSince = NULL
   WHERE e.EmployeeNo = employeeno AND (IFNULL(Company, '') = '' OR e.Company = Company
         OR EXISTS (SELECT 1 FROM EmployeeCompanyServiceCenter m WHERE m.EmployeeID = e.EmployeeID AND m.Company = Company));
END //

CREATE PROCEDURE pribeVik_UpdatePassword_v1(IN employeeno VARCHAR(50), IN password VARCHAR(200),
  IN servicecentername VARCHAR(20), IN Company VARCHAR(20))
BEGIN
  UPDATE Employee e SET e.PassKey = password, e.ModifiedDate = UTC_TIMESTAMP()
   WHERE e.EmployeeNo = employeeno AND (IFNULL(Company, '') = '' OR e.Company = Company
         OR EXISTS (SELECT 1 FROM EmployeeCompanyServiceCenter m WHERE m.EmployeeID = e.EmployeeID AND m.Company = Company));
END //

-- CHANGE_THEME: the code sends @employeeno twice; the second one carries the company.
CREATE PROCEDURE pribeVik_ChangeTheme_v1(IN employeeno VARCHAR(50), IN selectedtheme VARCHAR(50), IN Company VARCHAR(20))
BEGIN
  UPDATE Employee e SET e.SelectedTheme = selectedtheme
   WHERE e.EmployeeNo = employeeno AND (IFNULL(Company, '') = '' OR e.Company = Company
         OR EXISTS (SELECT 1 FROM EmployeeCompanyServiceCenter m WHERE m.EmployeeID = e.EmployeeID AND m.Company = Company));
END //

CREATE PROCEDURE pribeVik_SaveLoginDetails_v1(IN `User` VARCHAR(50), IN company VARCHAR(20), IN ServiceCenter VARCHAR(20),
  IN DeviceInfo VARCHAR(4000), IN LoginTime DATETIME, IN Action VARCHAR(20))
BEGIN
  IF LOWER(IFNULL(Action, '')) = 'update' THEN
    UPDATE LoginHistory h SET h.LogoutTime = IFNULL(LoginTime, UTC_TIMESTAMP()), h.Action = Action
     WHERE h.LoginHistoryID = (SELECT x.LoginHistoryID FROM (SELECT l.LoginHistoryID FROM LoginHistory l
                                WHERE l.`User` = `User` AND l.LogoutTime IS NULL ORDER BY l.LoginTime DESC LIMIT 1) x);
  ELSE
    INSERT INTO LoginHistory (`User`, Company, ServiceCenter, DeviceInfo, LoginTime, Action)
    VALUES (`User`, company, ServiceCenter, DeviceInfo, IFNULL(LoginTime, UTC_TIMESTAMP()), Action);
  END IF;
END //

-- Companies (column 0) an employee may sign in to.
CREATE PROCEDURE pribeVik_GetCompanieswithEmployeeNumber_v1(IN EmployeeNumber VARCHAR(200), IN ADCheck VARCHAR(20))
BEGIN
  SELECT DISTINCT x.Company FROM (
    SELECT e.Company FROM Employee e
     WHERE e.IsActive = 1 AND e.EmployeeID = fn_EmployeeIdBySignIn(EmployeeNumber, e.Company, ADCheck)
    UNION
    SELECT m.Company FROM Employee e JOIN EmployeeCompanyServiceCenter m ON m.EmployeeID = e.EmployeeID
     WHERE e.IsActive = 1 AND e.EmployeeID = fn_EmployeeIdBySignIn(EmployeeNumber, m.Company, ADCheck)) x
  ORDER BY x.Company;
END //

-- Service centres (column 0) of an employee in a company.
CREATE PROCEDURE pribeVik_GetServiceCenterwithEmployeeNoandCompany_v1(IN EmployeeNo VARCHAR(200), IN Company VARCHAR(20), IN ADCheck VARCHAR(20))
BEGIN
  DECLARE v_Id INT;
  SET v_Id = fn_EmployeeIdBySignIn(EmployeeNo, Company, ADCheck);
  SELECT DISTINCT x.ServiceCenter FROM (
    SELECT e.ServiceCenter FROM Employee e WHERE e.EmployeeID = v_Id AND e.Company = Company
    UNION
    SELECT m.ServiceCenter FROM EmployeeCompanyServiceCenter m WHERE m.EmployeeID = v_Id AND m.Company = Company) x
  ORDER BY x.ServiceCenter;
END //

-- Access tokens: a new token per sign-in, checked on every service call.
CREATE PROCEDURE pribeVik_GenerateAccessToken_v1(IN employeeno VARCHAR(50), IN Company VARCHAR(20))
BEGIN
  DECLARE v_Token VARCHAR(100);
  SET v_Token = SHA2(CONCAT(UUID(), RAND(), UTC_TIMESTAMP(6)), 256);
  INSERT INTO AccessToken (EmployeeNo, Company, AccessToken, CreatedOn)
  VALUES (employeeno, Company, v_Token, UTC_TIMESTAMP())
  ON DUPLICATE KEY UPDATE Company = VALUES(Company), AccessToken = v_Token, CreatedOn = UTC_TIMESTAMP();
  SELECT v_Token AS AccessToken;
END //

CREATE PROCEDURE pribeVik_ValidateAccessToken_v1(IN EmployeeNo VARCHAR(50), IN AccessToken VARCHAR(100), INOUT IsValid TINYINT(1))
BEGIN
  SET IsValid = EXISTS (SELECT 1 FROM AccessToken a WHERE a.EmployeeNo = EmployeeNo AND a.AccessToken = AccessToken);
END //

CREATE PROCEDURE pribeVik_DeleteAccessToken_v1(IN EmployeeNo VARCHAR(50))
BEGIN
  DELETE a FROM AccessToken a WHERE a.EmployeeNo = EmployeeNo;
END //

CREATE PROCEDURE pribeVik_TruncateAccessToken_v1()
BEGIN
  DELETE FROM AccessToken;
END //

CREATE PROCEDURE pribeVik_SaveDeviceTokenDetails_v1(IN DeviceToken VARCHAR(500), IN employeeno VARCHAR(50), IN company VARCHAR(20),
  IN DeviceType VARCHAR(50), IN Status INT, IN NewDeviceToken VARCHAR(500), IN Model VARCHAR(200), IN OS VARCHAR(200), IN MoreInfo VARCHAR(2000))
BEGIN
  DELETE d FROM DeviceToken d
   WHERE d.EmployeeNo = employeeno AND IFNULL(d.Company, '') = IFNULL(company, '')
     AND (d.DeviceToken = DeviceToken OR d.NewDeviceToken = NULLIF(NewDeviceToken, ''));
  IF IFNULL(Status, 0) <> 0 THEN
    INSERT INTO DeviceToken (DeviceToken, NewDeviceToken, EmployeeNo, Company, DeviceType, Status, Model, OS, MoreInfo, ModifiedOn)
    VALUES (DeviceToken, NULLIF(NewDeviceToken, ''), employeeno, company, DeviceType, Status, Model, OS, MoreInfo, UTC_TIMESTAMP());
  END IF;
END //

-- Mobile or web access of an employee; with CheckLicense the licence type must allow the mode
-- (Output 1 = saved, 0 = not licensed).
CREATE PROCEDURE pribeVik_Employee_UpdateAccessMode_v1(IN companyname VARCHAR(20), IN employeeno VARCHAR(50),
  IN TechnicianaccrossCompany TINYINT(1), IN MobileView TINYINT(1), IN CheckLicense TINYINT(1), INOUT Output INT)
BEGIN
  IF IFNULL(CheckLicense, 0) = 1 AND NOT EXISTS (
       SELECT 1 FROM Employee e
        WHERE e.EmployeeNo = employeeno AND e.Company = companyname AND e.LicenseActiveStatus = 1
          AND ((IFNULL(MobileView, 0) = 1 AND e.LicenseTypeID IN (2, 3, 4, 5))
            OR (IFNULL(MobileView, 0) = 0 AND e.LicenseTypeID IN (1, 3, 4, 5)))) THEN
    SET Output = 0;
  ELSE
    UPDATE Employee e SET e.MobileView = MobileView, e.TechnicianAccrossCompany = IFNULL(TechnicianaccrossCompany, 0)
     WHERE e.EmployeeNo = employeeno AND e.Company = companyname;
    SET Output = 1;
  END IF;
END //

-- Access mode text of an employee ("Mobile" or "Web").
CREATE PROCEDURE pribeVik_GetAccessModeDetails_v1(IN employeeid VARCHAR(50), IN companyname VARCHAR(20))
BEGIN
  SELECT IF(IFNULL(e.MobileView, 0) = 1, 'Mobile', 'Web') AS AccessMode
    FROM Employee e WHERE (e.EmployeeNo = employeeid OR CAST(e.EmployeeID AS CHAR) = employeeid) AND e.Company = companyname
   LIMIT 1;
END //

-- Licences: the seats held per type and the types an employee may be given.
CREATE PROCEDURE pribeVik_CheckLicenseAvailability_v1(IN LicenseType INT, IN IsImport TINYINT(1), IN EmployeeNo VARCHAR(50))
BEGIN
  SELECT IF(l.LicenseCount > (SELECT COUNT(*) FROM Employee e
                                WHERE e.LicenseTypeID = l.LicenseTypeID AND e.IsActive = 1 AND e.LicenseActiveStatus = 1
                                  AND (IFNULL(IsImport, 0) = 1 OR e.EmployeeNo <> IFNULL(EmployeeNo, ''))),
            'True', 'False') AS AvailableLicenseCount
    FROM LicenseType l WHERE l.LicenseTypeID = LicenseType;
END //

CREATE PROCEDURE pribeVik_GetLicenseType_v1(IN LicenseType VARCHAR(50))
BEGIN
  SELECT l.LicenseTypeID, l.LicenseType, l.Description, l.LicenseCount,
         l.LicenseCount - (SELECT COUNT(*) FROM Employee e WHERE e.LicenseTypeID = l.LicenseTypeID AND e.IsActive = 1
                             AND e.LicenseActiveStatus = 1) AS AvailableLicenseCount
    FROM LicenseType l
   WHERE IFNULL(LicenseType, '') = '' OR LOWER(LicenseType) IN ('lms', 'quicklms') OR l.LicenseType = LicenseType
   ORDER BY l.LicenseTypeID;
END //

CREATE PROCEDURE pribeVik_GetLicenseTypeForEmp_v1(IN EmployeeCode VARCHAR(50))
BEGIN
  SELECT e.EmployeeNo, e.Company, e.LicenseTypeID, l.LicenseType, e.LicenseActiveStatus
    FROM Employee e LEFT JOIN LicenseType l ON l.LicenseTypeID = e.LicenseTypeID
   WHERE e.EmployeeNo = EmployeeCode;
END //

-- Roles, menus and access rights.
CREATE PROCEDURE pribeVik_GetAccessRightsByRole_v1(IN role VARCHAR(100))
BEGIN
  SELECT m.Menu, m.MenuCode, m.GroupCode, m.SortOrder, m.IsHeader,
         IFNULL(a.`View`, 0) AS `View`, IFNULL(a.`New`, 0) AS `New`, IFNULL(a.`Edit`, 0) AS `Edit`,
         IFNULL(a.`Delete`, 0) AS `Delete`, IFNULL(a.`Authorize`, 0) AS `Authorize`
    FROM Menu m LEFT JOIN AccessRights a ON a.MenuCode = m.MenuCode AND a.RoleName = role
   ORDER BY m.SortOrder, m.MenuCode;
END //

CREATE PROCEDURE pribeVik_SaveAccessRights_v1(IN Role VARCHAR(100), IN Menu VARCHAR(100), IN `View` TINYINT(1), IN `New` TINYINT(1),
  IN `Edit` TINYINT(1), IN `Delete` TINYINT(1), IN `Authorize` TINYINT(1), IN `User` VARCHAR(50), IN `Date` DATETIME)
BEGIN
  INSERT INTO AccessRights (RoleName, MenuCode, `View`, `New`, `Edit`, `Delete`, `Authorize`, ModifiedBy, ModifiedOn)
  VALUES (Role, Menu, IFNULL(`View`, 0), IFNULL(`New`, 0), IFNULL(`Edit`, 0), IFNULL(`Delete`, 0), IFNULL(`Authorize`, 0), `User`, `Date`)
  ON DUPLICATE KEY UPDATE `View` = VALUES(`View`), `New` = VALUES(`New`), `Edit` = VALUES(`Edit`),
    `Delete` = VALUES(`Delete`), `Authorize` = VALUES(`Authorize`), ModifiedBy = VALUES(ModifiedBy), ModifiedOn = VALUES(ModifiedOn);
END //

CREATE PROCEDURE pribeVik_GetRoleDetails_v1(IN RoleName VARCHAR(100))
BEGIN
  SELECT r.RoleName, r.RoleDesc, r.CreatedOn, r.ModifiedOn
    FROM Role r WHERE IFNULL(RoleName, '') = '' OR r.RoleName = RoleName
   ORDER BY r.RoleName;
END //

-- Saves a role; the caller counts the rows written.
CREATE PROCEDURE pribeVik_SaveRoles_v1(IN RoleName VARCHAR(100), IN RoleDescription VARCHAR(400), IN CreatedDate DATETIME, IN ModifiedDate DATETIME)
BEGIN
  INSERT INTO Role (RoleName, RoleDesc, CreatedOn, ModifiedOn)
  VALUES (RoleName, IFNULL(RoleDescription, ''), IFNULL(CreatedDate, UTC_TIMESTAMP()), ModifiedDate)
  ON DUPLICATE KEY UPDATE RoleDesc = VALUES(RoleDesc), ModifiedOn = IFNULL(VALUES(ModifiedOn), UTC_TIMESTAMP());
END //

CREATE PROCEDURE pribeVik_DeleteRoleDetails_v1(IN RoleName VARCHAR(100))
BEGIN
  DELETE a FROM AccessRights a WHERE a.RoleName = RoleName;
  DELETE r FROM Role r WHERE r.RoleName = RoleName;
END //

-- Role names (scalar, string) still held by an employee.
CREATE PROCEDURE pribeVik_CheckRoleofEmployee_v1(IN Role VARCHAR(100))
BEGIN
  SELECT e.RoleName FROM Employee e WHERE e.RoleName = Role LIMIT 1;
END //

-- Employees whose role no longer exists lose it.
CREATE PROCEDURE pribeVik_UpdateRoleofExistingEmployee_v1()
BEGIN
  UPDATE Employee e SET e.RoleName = NULL
   WHERE e.RoleName IS NOT NULL AND NOT EXISTS (SELECT 1 FROM Role r WHERE r.RoleName = e.RoleName);
END //

-- Features are the menus: all of them (table 0) and those the role may view (table 1).
CREATE PROCEDURE pribeVik_GetRolesRights_v1(IN RoleName VARCHAR(100))
BEGIN
  SELECT m.Menu AS MasterFeatureName, m.MenuCode AS FeatureCode FROM Menu m WHERE m.IsHeader = 0 ORDER BY m.SortOrder;
  SELECT m.Menu AS ActiveFeatureName, m.MenuCode AS FeatureCode
    FROM Menu m JOIN AccessRights a ON a.MenuCode = m.MenuCode
   WHERE a.RoleName = RoleName AND a.`View` = 1 AND m.IsHeader = 0 ORDER BY m.SortOrder;
END //

CREATE PROCEDURE pribeVik_GetEmployeeRights_v1(IN employeeid INT)
BEGIN
  SELECT m.MenuCode AS FeatureCode, m.Menu AS FeatureName
    FROM Employee e JOIN AccessRights a ON a.RoleName = e.RoleName
    JOIN Menu m ON m.MenuCode = a.MenuCode
   WHERE e.EmployeeID = employeeid AND a.`View` = 1
   ORDER BY m.SortOrder;
END //

-- Directory (AD) set-up, kept in the master configuration.
CREATE PROCEDURE pribeVik_SaveADUser_v1(IN ADCheck VARCHAR(20), IN LDAPPath VARCHAR(4000), IN ADUser VARCHAR(4000),
  IN ADpwd VARCHAR(4000), IN LDAPValidateBy VARCHAR(100))
BEGIN
  INSERT INTO MasterConfiguration (MasterKey, Attrib1, ModifiedOn) VALUES
    ('ADCheck', IFNULL(ADCheck, ''), UTC_TIMESTAMP()), ('LDAPPath', IFNULL(LDAPPath, ''), UTC_TIMESTAMP()),
    ('ADUser', IFNULL(ADUser, ''), UTC_TIMESTAMP()), ('ADpwd', IFNULL(ADpwd, ''), UTC_TIMESTAMP()),
    ('LDAPValidateBy', IFNULL(LDAPValidateBy, ''), UTC_TIMESTAMP())
  ON DUPLICATE KEY UPDATE Attrib1 = VALUES(Attrib1), ModifiedOn = VALUES(ModifiedOn);
END //

CREATE PROCEDURE pribeVik_GetADData_v1()
BEGIN
  SELECT MAX(IF(c.MasterKey = 'ADCheck', c.Attrib1, NULL)) AS ADCheck,
         MAX(IF(c.MasterKey = 'LDAPPath', c.Attrib1, NULL)) AS LDAPPath,
         MAX(IF(c.MasterKey = 'ADUser', c.Attrib1, NULL)) AS ADUser,
         MAX(IF(c.MasterKey = 'ADpwd', c.Attrib1, NULL)) AS ADpwd,
         MAX(IF(c.MasterKey = 'LDAPValidateBy', c.Attrib1, NULL)) AS LDAPValidateBy
    FROM MasterConfiguration c
   WHERE c.MasterKey IN ('ADCheck', 'LDAPPath', 'ADUser', 'ADpwd', 'LDAPValidateBy');
END //

CREATE PROCEDURE pribeVik_SaveADGroups_v1(IN ADGroupsName VARCHAR(400))
BEGIN
  INSERT IGNORE INTO ADGroups (ADGroupsName) VALUES (ADGroupsName);
END //

CREATE PROCEDURE pribeVik_GetADGroups_v1()
BEGIN
  SELECT g.ADGroupsName FROM ADGroups g ORDER BY g.ADGroupsName;
END //

-- Employee number of an AD user in a company and service centre.
CREATE PROCEDURE pribeVik_Employee_AD_v1(IN Company VARCHAR(20), IN ServiceCenter VARCHAR(20), IN ADUser VARCHAR(200), IN ADCheck VARCHAR(20))
BEGIN
  SELECT e.EmployeeNo FROM Employee e
   WHERE e.EmployeeID = fn_EmployeeIdBySignIn(ADUser, Company, IF(IFNULL(ADCheck, '') = '', 'ad', ADCheck));
END //

DELIMITER ;
