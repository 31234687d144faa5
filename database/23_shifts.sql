-- Shifts and breaks: the application's own (MaintainExtendShift off) and the ERP's.
-- The ERP's procedures are named by the LocalDBProperties names ending in _EXTEND
-- (SHIFT_GETALL_EXTEND: pribeVik_ShiftGetall_v1, ...).
DELIMITER //

-- Shift times come as "HH:mm[:ss]" text and are kept as times of day on 1900-01-01; the
-- application's shift and break reads give them back as "HH:mm:ss" text, which its readers
-- (Convert.ToDateTime) take as that time today.
CREATE FUNCTION fn_TimeOfDay(p_Time VARCHAR(30))
RETURNS DATETIME DETERMINISTIC
RETURN TIMESTAMP('1900-01-01', IFNULL(CAST(NULLIF(TRIM(p_Time), '') AS TIME), '00:00:00')) //

CREATE PROCEDURE pribeVik_Shift_GetAll_v1(IN servicecenter VARCHAR(20))
BEGIN
  SELECT s.ShiftId, s.ShiftName, TIME_FORMAT(s.StartTime, '%H:%i:%s') AS STartTime, TIME_FORMAT(s.EndTime, '%H:%i:%s') AS EndTime,
         s.ServiceCenter FROM Shift s
   WHERE s.IsDeleted = 0 AND (IFNULL(servicecenter, '') = '' OR s.ServiceCenter = servicecenter)
   ORDER BY s.ShiftName;
END //

CREATE PROCEDURE pribeVik_Shift_Get_v1(IN shiftid INT, IN shiftname VARCHAR(100), IN servicecenter VARCHAR(20))
BEGIN
  SELECT s.ShiftId, s.ShiftName, TIME_FORMAT(s.StartTime, '%H:%i:%s') AS STartTime, TIME_FORMAT(s.EndTime, '%H:%i:%s') AS EndTime,
         s.ServiceCenter FROM Shift s
   WHERE s.IsDeleted = 0
     AND ((IFNULL(shiftid, 0) > 0 AND s.ShiftId = shiftid)
       OR (IFNULL(shiftid, 0) <= 0 AND s.ShiftName = shiftname AND (IFNULL(servicecenter, '') = '' OR s.ServiceCenter = servicecenter)));
END //

-- Saves a shift (shiftid 0 = new); the first column of the row is its ShiftId.
CREATE PROCEDURE pribeVik_Shift_Save_v1(IN shiftid INT, IN shiftname VARCHAR(100), IN shiftstart VARCHAR(30), IN shiftend VARCHAR(30),
  IN servicecenter VARCHAR(20), IN isdeleted TINYINT(1))
BEGIN
  DECLARE v_Id INT;
  IF IFNULL(shiftid, 0) > 0 AND EXISTS (SELECT 1 FROM Shift s WHERE s.ShiftId = shiftid) THEN
    UPDATE Shift s SET s.ShiftName = shiftname, s.StartTime = fn_TimeOfDay(shiftstart), s.EndTime = fn_TimeOfDay(shiftend),
           s.ServiceCenter = servicecenter, s.IsDeleted = IFNULL(isdeleted, 0)
     WHERE s.ShiftId = shiftid;
    SET v_Id = shiftid;
  ELSE
    INSERT INTO Shift (ShiftName, StartTime, EndTime, ServiceCenter, IsDeleted)
    VALUES (shiftname, fn_TimeOfDay(shiftstart), fn_TimeOfDay(shiftend), servicecenter, IFNULL(isdeleted, 0));
    SET v_Id = LAST_INSERT_ID();
  END IF;
  SELECT v_Id AS ShiftId;
END //

-- SHIFT_UPDATE: the five values of an update (no isdeleted).
CREATE PROCEDURE pribeVik_Shift_Update_v1(IN shiftid VARCHAR(20), IN shiftname VARCHAR(100), IN shiftstart VARCHAR(30), IN shiftend VARCHAR(30),
  IN servicecenter VARCHAR(20))
BEGIN
  UPDATE Shift s SET s.ShiftName = shiftname, s.StartTime = fn_TimeOfDay(shiftstart), s.EndTime = fn_TimeOfDay(shiftend),
         s.ServiceCenter = servicecenter
   WHERE CAST(s.ShiftId AS CHAR) = shiftid;
END //

CREATE PROCEDURE pribeVik_Shift_Delete_v1(IN shiftid INT)
BEGIN
  UPDATE Shift s SET s.IsDeleted = 1 WHERE s.ShiftId = shiftid;
END //

CREATE PROCEDURE pribeVik_ShiftMaster_GetAll_v1()
BEGIN
  SELECT m.Attrib1 FROM ShiftMaster m ORDER BY m.Attrib1;
END //

-- Current shift of an employee (column 0: ShiftId).
CREATE PROCEDURE pribeVik_Employee_GetShift_v1(IN employeeid INT, IN shiftdate DATETIME, IN isactive TINYINT(1))
BEGIN
  SELECT s.ShiftId, s.ShiftName, s.StartTime, s.EndTime, s.ServiceCenter
    FROM Employee e JOIN Shift s ON s.ShiftId = e.Shift
   WHERE e.EmployeeID = employeeid AND s.IsDeleted = 0 AND (IFNULL(isactive, 0) = 0 OR e.IsActive = 1);
END //

CREATE PROCEDURE pribeVik_Break_GetAll_v1(IN shiftid INT)
BEGIN
  SELECT b.ShiftId, b.BreakId, b.BreakName, b.Duration, b.BreakType, TIME_FORMAT(b.BreakStartTime, '%H:%i:%s') AS BreakStartTime,
         TIME_FORMAT(b.BreakEndTime, '%H:%i:%s') AS BreakEndTime
    FROM `Break` b WHERE b.ShiftId = shiftid ORDER BY b.BreakStartTime;
END //

CREATE PROCEDURE pribeVik_BreakByShift_GetAll_v1(IN shiftname VARCHAR(100), IN servicecenter VARCHAR(20))
BEGIN
  SELECT b.ShiftId, b.BreakId, b.BreakName, b.Duration, b.BreakType, TIME_FORMAT(b.BreakStartTime, '%H:%i:%s') AS BreakStartTime,
         TIME_FORMAT(b.BreakEndTime, '%H:%i:%s') AS BreakEndTime
    FROM `Break` b JOIN Shift s ON s.ShiftId = b.ShiftId
   WHERE s.ShiftName = shiftname AND (IFNULL(servicecenter, '') = '' OR s.ServiceCenter = servicecenter) AND s.IsDeleted = 0
   ORDER BY b.BreakStartTime;
END //

CREATE PROCEDURE pribeVik_Break_Get_v1(IN breakid INT)
BEGIN
  SELECT b.BreakId, b.ShiftId, b.BreakName, TIME_FORMAT(b.BreakStartTime, '%H:%i:%s') AS BreakStartTime,
         TIME_FORMAT(b.BreakEndTime, '%H:%i:%s') AS BreakEndTime, b.BreakType, b.Duration
    FROM `Break` b WHERE b.BreakId = breakid;
END //

-- Saves a break (breakid 0 = new); the first column of the row is its BreakId.
CREATE PROCEDURE pribeVik_Break_Save_v1(IN breakid INT, IN shiftid INT, IN breakname VARCHAR(100), IN shiftstart VARCHAR(30),
  IN shiftend VARCHAR(30), IN breaktype VARCHAR(20), IN duration VARCHAR(20))
BEGIN
  DECLARE v_Id INT;
  IF IFNULL(breakid, 0) > 0 AND EXISTS (SELECT 1 FROM `Break` b WHERE b.BreakId = breakid) THEN
    UPDATE `Break` b SET b.ShiftId = shiftid, b.BreakName = breakname, b.BreakStartTime = fn_TimeOfDay(shiftstart),
           b.BreakEndTime = fn_TimeOfDay(shiftend), b.BreakType = CAST(IFNULL(NULLIF(breaktype, ''), '0') AS SIGNED),
           b.Duration = CAST(IFNULL(NULLIF(duration, ''), '0') AS SIGNED)
     WHERE b.BreakId = breakid;
    SET v_Id = breakid;
  ELSE
    INSERT INTO `Break` (ShiftId, BreakName, BreakStartTime, BreakEndTime, BreakType, Duration)
    VALUES (shiftid, breakname, fn_TimeOfDay(shiftstart), fn_TimeOfDay(shiftend),
            CAST(IFNULL(NULLIF(breaktype, ''), '0') AS SIGNED), CAST(IFNULL(NULLIF(duration, ''), '0') AS SIGNED));
    SET v_Id = LAST_INSERT_ID();
  END IF;
  SELECT v_Id AS BreakId;
END //

-- BREAK_DELETE has two callers with two parameters: the application's (shiftid, breakid) and the
-- ERP's (breakid, company). A number as the second value means the application's call.
CREATE PROCEDURE pribeVik_Break_Delete_v1(IN shiftid VARCHAR(50), IN breakid VARCHAR(50))
BEGIN
  IF breakid REGEXP '^[0-9]+$' THEN
    DELETE b FROM `Break` b WHERE b.BreakId = CAST(breakid AS SIGNED) AND b.ShiftId = CAST(shiftid AS SIGNED);
  ELSE
    DELETE b FROM erp_Break b WHERE b.BreakId = CAST(shiftid AS SIGNED) AND b.Company = breakid;
  END IF;
END //

-- Employees clocked in (open time log on segmentID) whose breaks may be booked automatically.
CREATE PROCEDURE pribeVik_GetEmployeesForAutoMealBreak_v1(IN company VARCHAR(20), IN segmentID VARCHAR(20), IN EmployeeIDs TEXT)
BEGIN
  SELECT v.EmployeeID, v.EmployeeNo, v.EmployeeName, v.IsForeman, v.IsAdministrator, v.Isactive, v.Company, v.ServiceCenter,
         v.EmployeeTimeZone, v.CreatedDate, v.Createdby, t.StartTime, t.StartedCompany, t.StartedServiceCenter, v.Shift, v.ShiftName,
         v.Image, v.SelectedTheme, v.CultureID, v.ERPDataLang, v.RoleName
    FROM vEmployee v
    JOIN TimeLog t ON t.Technician = v.EmployeeNo AND t.EndTime IS NULL AND t.Task = segmentID
   WHERE v.Isactive = 1 AND (t.StartedCompany = company OR v.Company = company)
     AND (IFNULL(EmployeeIDs, '') = '' OR fn_InList(v.EmployeeNo, EmployeeIDs) OR fn_InList(CAST(v.EmployeeID AS CHAR), EmployeeIDs))
   ORDER BY v.EmployeeNo;
END //

-- ERP shifts and breaks (MaintainExtendShift on). Times are HHMM text.
CREATE PROCEDURE pribeVik_ShiftGetall_v1(IN servicecenter VARCHAR(20), IN companyname VARCHAR(20))
BEGIN
  SELECT s.ShiftId AS ShiftID, s.ShiftName, s.StartTime, s.EndTime, s.ServiceCenter FROM erp_Shift s
   WHERE s.Company = companyname AND (IFNULL(servicecenter, '') = '' OR s.ServiceCenter = servicecenter)
   ORDER BY s.ShiftId;
END //

CREATE PROCEDURE pribeVik_ShiftGet_v1(IN shiftid INT, IN shiftname VARCHAR(100), IN servicecenter VARCHAR(20), IN companyname VARCHAR(20))
BEGIN
  SELECT s.ShiftId, s.ShiftName, s.StartTime AS STartTime, s.EndTime, s.ServiceCenter FROM erp_Shift s
   WHERE s.Company = companyname
     AND ((IFNULL(shiftid, 0) > 0 AND s.ShiftId = shiftid)
       OR (IFNULL(shiftid, 0) <= 0 AND s.ShiftName = shiftname AND (IFNULL(servicecenter, '') = '' OR s.ServiceCenter = servicecenter)));
END //

CREATE PROCEDURE pribeVik_ShiftSave_v1(IN shiftname VARCHAR(100), IN shiftstart VARCHAR(10), IN shiftend VARCHAR(10),
  IN servicecenter VARCHAR(20), IN companyname VARCHAR(20))
BEGIN
  DECLARE v_Id INT;
  SELECT s.ShiftId INTO v_Id FROM erp_Shift s
   WHERE s.Company = companyname AND s.ServiceCenter = servicecenter AND s.ShiftName = shiftname LIMIT 1;
  IF v_Id IS NULL THEN
    INSERT INTO erp_Shift (Company, ServiceCenter, ShiftName, StartTime, EndTime) VALUES (companyname, servicecenter, shiftname, shiftstart, shiftend);
    SET v_Id = LAST_INSERT_ID();
  ELSE
    UPDATE erp_Shift s SET s.StartTime = shiftstart, s.EndTime = shiftend WHERE s.ShiftId = v_Id;
  END IF;
  SELECT v_Id AS ShiftId;
END //

CREATE PROCEDURE pribeVik_ShiftDelete_v1(IN shiftname VARCHAR(100), IN servicecenter VARCHAR(20), IN companyname VARCHAR(20))
BEGIN
  DELETE b FROM erp_Break b JOIN erp_Shift s ON s.ShiftId = b.ShiftId
   WHERE s.Company = companyname AND s.ServiceCenter = servicecenter AND s.ShiftName = shiftname;
  DELETE s FROM erp_Shift s WHERE s.Company = companyname AND s.ServiceCenter = servicecenter AND s.ShiftName = shiftname;
END //

CREATE PROCEDURE pribeVik_BreakGetAll_v1(IN shiftid INT, IN servicecenter VARCHAR(20), IN companyname VARCHAR(20))
BEGIN
  SELECT b.ShiftId, b.BreakId, b.BreakName, b.BreakStartTime, b.BreakEndTime, b.Duration, b.BreakType FROM erp_Break b
   WHERE b.ShiftId = shiftid AND b.Company = companyname AND (IFNULL(servicecenter, '') = '' OR b.ServiceCenter = servicecenter)
   ORDER BY b.BreakStartTime;
END //

CREATE PROCEDURE pribeVik_BreakSave_v1(IN breakid INT, IN shiftid INT, IN breakname VARCHAR(100), IN shiftstart VARCHAR(10),
  IN shiftend VARCHAR(10), IN servicecenter VARCHAR(20), IN companyname VARCHAR(20), IN breaktype VARCHAR(20), IN duration VARCHAR(20))
BEGIN
  DECLARE v_Id INT;
  IF IFNULL(breakid, 0) > 0 AND EXISTS (SELECT 1 FROM erp_Break b WHERE b.BreakId = breakid) THEN
    UPDATE erp_Break b SET b.ShiftId = shiftid, b.BreakName = breakname, b.BreakStartTime = shiftstart, b.BreakEndTime = shiftend,
           b.BreakType = CAST(IFNULL(NULLIF(breaktype, ''), '0') AS SIGNED), b.Duration = CAST(IFNULL(NULLIF(duration, ''), '0') AS SIGNED)
     WHERE b.BreakId = breakid;
    SET v_Id = breakid;
  ELSE
    INSERT INTO erp_Break (ShiftId, Company, ServiceCenter, BreakName, BreakStartTime, BreakEndTime, BreakType, Duration)
    VALUES (shiftid, companyname, servicecenter, breakname, shiftstart, shiftend,
            CAST(IFNULL(NULLIF(breaktype, ''), '0') AS SIGNED), CAST(IFNULL(NULLIF(duration, ''), '0') AS SIGNED));
    SET v_Id = LAST_INSERT_ID();
  END IF;
  SELECT v_Id AS BreakId;
END //

CREATE PROCEDURE pribeVik_EmployeeShiftGet_v1(IN servicecenter VARCHAR(20), IN companyname VARCHAR(20), IN employeeno VARCHAR(50), IN currentdate DATETIME)
BEGIN
  SELECT s.ShiftId, s.ShiftName, s.StartTime, s.EndTime, s.ServiceCenter
    FROM erp_Employee e JOIN erp_Shift s ON s.ShiftId = e.ShiftId
   WHERE e.Company = companyname AND e.EmployeeNo = employeeno;
END //

CREATE PROCEDURE pribeVik_SaveEmployeeShift_v1(IN EmployeeID VARCHAR(50), IN ShiftID VARCHAR(20), IN companyname VARCHAR(20), IN serviceCenter VARCHAR(20))
BEGIN
  UPDATE erp_Employee e SET e.ShiftId = CAST(NULLIF(ShiftID, '') AS SIGNED)
   WHERE e.Company = companyname AND e.EmployeeNo = EmployeeID;
END //

-- The ERP shape of GET_EMPLOYEES_FOR_AUTOMEAL_BREAK under a name of its own.
CREATE PROCEDURE pribeVik_GetEmployeesForAutomealBreakExtend_v1(IN company VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetEmployeesForAutomealBreak_ML_v1(company, DLCode);
END //

-- ERP employees with automatic meal breaks and their shift times. Procedure names are not
-- case-sensitive here, so GET_EMPLOYEES_FOR_AUTOMEAL_BREAK (pribeVik_GetEmployeesForAutomealBreak_v1)
-- is the same name as the application's GET_EMPLOYEES_FOR_AUTO_MEAL_BREAK above and keeps that
-- shape; the ERP shape stands under the _ML name.
CREATE PROCEDURE pribeVik_GetEmployeesForAutomealBreak_ML_v1(IN company VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  SELECT v.EmployeeNo, v.Foreman, v.ForemanName, v.ExtendServiceCenter, v.ShiftServiceCenter, v.ExtendStatus,
         v.AutoMealBreakStartTime, v.AutoMealBreakEndTime, v.t_sttm, v.t_entm
    FROM erp_vEmployee v WHERE v.Company = company AND v.AutoMealBreakEnabled = 1 AND v.ExtendStatus = 1;
END //

DELIMITER ;
