-- Service orders, segments and tasks: the ERP's order lists and the application's time logs.

-- One row per segment with the columns the order lists read (ServiceOrderManager
-- GetServiceOrdersFromDS). The planned times of an assignment and the technician's action are
-- added by the list procedures.
CREATE VIEW erp_vSegment AS
SELECT s.Company, s.ServiceOrder AS ServiceOrderNo, CAST(s.Segment AS CHAR) AS ServiceOrderSegmentNo, s.Segment,
       CONCAT(o.Description, IF(s.Description <> '', CONCAT(' - ', s.Description), '')) AS ServiceOrderDescription,
       s.EstimatedStartTime AS ESTStartTime, s.EstimatedEndTime AS ESTEndTime,
       IFNULL(c.Name, '') AS Customer, o.CustomerCode, IFNULL(c.Currency, '') AS CustomerCurrency, IFNULL(c.IsInternal, 0) AS IsInternalBP,
       s.ServiceType, IFNULL(st.Description, '') AS ServiceDescription, IFNULL(u.SerialNo, '') AS SerialNo,
       IFNULL(o.PromiseDate, s.EstimatedEndTime) AS PromiseDate, s.UnitNo, s.SegmentType, CAST(s.Status AS CHAR) AS ServiceOrderStatus,
       s.Status AS StatusCode, s.JobCode, IFNULL(j.Description, '') AS JobDescription, IFNULL(j.JobGroup, '') AS JobGroup,
       IFNULL(u.ModelNo, '') AS ModelNo, IFNULL(m.Description, '') AS ModelDescription, o.Priority,
       IFNULL(u.CustMachNo, '') AS CustUnit, IFNULL(u.CustMachNo, '') AS CustomerMachineNo,
       s.ComponentCode, s.ComponentDescription, s.JobWar, s.WarCode, IFNULL(w.Description, '') AS WarDesc, s.OEMCode,
       IFNULL(mf.Description, '') AS WarBP, o.CustomerContact, o.ContactName, o.PaymentTermsCode, o.PaymentTermsDesc,
       o.OrderForeman, s.ServiceCenter, IFNULL(sc.Description, '') AS ServiceCenterName, s.Percentage, s.InterfaceID, s.OverTime,
       IFNULL(a.AddressLine, '') AS WorksiteAddress, IFNULL(a.City, '') AS WorksiteCity, IFNULL(a.ZipCode, '') AS WorksiteZipCode,
       IFNULL(a.State, '') AS WorksiteState, IFNULL(a.Country, '') AS WorksiteCountry,
       IFNULL(CONCAT_WS(', ', NULLIF(a.AddressLine, ''), NULLIF(a.City, ''), NULLIF(a.State, ''), NULLIF(a.ZipCode, ''), NULLIF(a.Country, '')), '') AS DisplayWorksiteAddress,
       a.Latitude AS WorksiteLatitude, a.Longitude AS WorksiteLongitude,
       (SELECT COUNT(*) FROM erp_SOPart p WHERE p.Company = s.Company AND p.ServiceOrder = s.ServiceOrder AND p.Segment = s.Segment) AS PartCount,
       (SELECT COUNT(*) FROM erp_SegmentTask t WHERE t.Company = s.Company AND t.ServiceOrder = s.ServiceOrder AND t.Segment = s.Segment) AS TaskCount,
       (SELECT COUNT(*) FROM erp_SOOther x WHERE x.Company = s.Company AND x.ServiceOrder = s.ServiceOrder AND x.Segment = s.Segment) AS OthersCount,
       (SELECT IFNULL(SUM(t.ActualHours), 0) FROM erp_SegmentTask t WHERE t.Company = s.Company AND t.ServiceOrder = s.ServiceOrder
           AND t.Segment = s.Segment) AS TotalActHours,
       s.CheckList, IFNULL(m.ManufacturerCode, '') AS ManufacturerCode, IFNULL(mf.Description, '') AS Manufacturer,
       s.ChargeableDept, s.ChargeableDeptCode, 1 AS AllowUnitsMulConfigurations, IFNULL(i.APIKey, '') AS EEMSPAPIKey, o.CustomerPO AS CustomerPo,
       o.CustomerReferenceNo, o.CreatedOn
  FROM erp_ServiceOrderSegment s
  JOIN erp_ServiceOrder o ON o.Company = s.Company AND o.ServiceOrder = s.ServiceOrder
  LEFT JOIN erp_Customer c ON c.Company = o.Company AND c.CustomerCode = o.CustomerCode
  LEFT JOIN erp_Address a ON a.AddressCode = IFNULL(o.WorksiteAddressCode, c.AddressCode)
  LEFT JOIN erp_ServiceType st ON st.Company = s.Company AND st.ServiceType = s.ServiceType
  LEFT JOIN erp_JobCode j ON j.Company = s.Company AND j.JobCode = s.JobCode
  LEFT JOIN erp_Unit u ON u.Company = s.Company AND u.UnitNo = s.UnitNo
  LEFT JOIN erp_Model m ON m.Company = u.Company AND m.ModelNo = u.ModelNo
  LEFT JOIN erp_Manufacturer mf ON mf.Company = m.Company AND mf.ManufacturerCode = m.ManufacturerCode
  LEFT JOIN erp_Warranty w ON w.Company = s.Company AND w.WarCode = s.WarCode
  LEFT JOIN erp_ServiceCenter sc ON sc.Company = s.Company AND sc.ServiceCenter = s.ServiceCenter
  LEFT JOIN erp_Interface i ON i.Company = s.Company AND i.InterfaceID = s.InterfaceID;

-- Time-log row as the time-log readers take it (TASK_GET_GENERIC, TASK_GET_ACTIVE, ...).
CREATE VIEW vTimeLog AS
SELECT t.TimeLogID, t.Technician, t.ServiceOrder, t.SOSegment AS SoSegment, t.Task AS task, t.Shift AS shift,
       t.StartTime AS starttime, t.EndTime AS endtime, t.TaskStatus AS taskstatus,
       IFNULL(t.EstimatedStartTime, '1900-01-01') AS EstimatedStartTime, IFNULL(t.EstimatedEndTime, '1900-01-01') AS EstimatedEndTime,
       t.StartedCompany, t.StartedServiceCenter, t.EditedReason, t.Reason, t.Status, t.TravelID,
       IFNULL(d.ServiceOrder, '') AS SOtravel, IFNULL(d.ServiceSegment, '') AS SOStravel,
       d.EstimatedStartTime AS TravelEstStartTime, d.EstimatedEndTime AS TravelEstEndTime,
       d.DestinationLat AS DestinationLatitude, d.DestinationLon AS DestinationLongitude, d.EstimatedMiles, d.OtherLineNo
  FROM TimeLog t LEFT JOIN TravelDetail d ON d.TravelDetailID = t.TravelID;

DELIMITER //

-- Sorts and pages the rows of tmp_SegList: table 0 the page, table 1 RecordCount. OrderBy is the
-- list's "Column ASC|DESC[, ...]" expression; only names of the list's columns are taken.
CREATE PROCEDURE sp_SegmentPage(IN p_OrderBy VARCHAR(200), IN p_PageIndex INT, IN p_PageSize INT)
BEGIN
  DECLARE v_Order VARCHAR(200) DEFAULT 'ESTStartTime DESC, ServiceOrderNo DESC, Segment DESC';
  DECLARE v_Size INT DEFAULT IF(IFNULL(p_PageSize, 0) > 0, p_PageSize, 10);
  DECLARE v_Start INT DEFAULT (GREATEST(IFNULL(p_PageIndex, 1), 1) - 1) * IF(IFNULL(p_PageSize, 0) > 0, p_PageSize, 10);
  DECLARE v_Count INT DEFAULT 0;
  IF IFNULL(p_OrderBy, '') REGEXP CONCAT('^((ServiceOrderNo|ServiceOrderSegmentNo|ServiceOrderDescription|EstimatedStartTime|',
       'EstimatedEndTime|ESTStartTime|ESTEndTime|Customer|CustomerCode|ServiceType|ServiceDescription|SerialNo|PromiseDate|UnitNo|',
       'SegmentType|ServiceOrderStatus|JobCode|JobDescription|ModelNo|ModelDescription|Priority|ServiceCenter|ServiceCenterName|',
       'OrderForeman|ContactName|Percentage|OverTime|Company|LineNo)( (ASC|DESC))?(, ?|$))+$') THEN
    SET v_Order = REPLACE(REPLACE(p_OrderBy, 'ServiceOrderSegmentNo', 'Segment'), 'Company', 'ServiceOrderNo');
  END IF;
  SELECT COUNT(*) INTO v_Count FROM tmp_SegList;
  SET @sp_sql = CONCAT('SELECT * FROM tmp_SegList ORDER BY ', v_Order, ' LIMIT ? OFFSET ?');
  SET @sp_size = v_Size;
  SET @sp_start = v_Start;
  PREPARE sp_stmt FROM @sp_sql;
  EXECUTE sp_stmt USING @sp_size, @sp_start;
  DEALLOCATE PREPARE sp_stmt;
  SELECT v_Count AS RecordCount;
  DROP TEMPORARY TABLE IF EXISTS tmp_SegList;
END //

-- Segments assigned to a technician (all companies' service centres unless ServiceCenter is
-- given; 'all' or '' = every service centre), with the assignment's times and action.
CREATE PROCEDURE sp_AssignedSegments(IN p_Company VARCHAR(20), IN p_EmployeeNo VARCHAR(50), IN p_ServiceCenter VARCHAR(20),
  IN p_From DATETIME, IN p_To DATETIME, IN p_Search VARCHAR(200), IN p_HideCompleted TINYINT(1), IN p_Action VARCHAR(20))
BEGIN
  DROP TEMPORARY TABLE IF EXISTS tmp_SegList;
  CREATE TEMPORARY TABLE tmp_SegList AS
  SELECT v.*, sa.EstimatedStartTime, sa.EstimatedEndTime, CAST(sa.EmployeeAction AS CHAR) AS EmployeeAction, sa.LineNo,
         1 AS IsAssignedOrder
    FROM erp_vSegment v
    JOIN erp_SegmentAssignment sa ON sa.Company = v.Company AND sa.ServiceOrder = v.ServiceOrderNo AND sa.Segment = v.Segment
   WHERE v.Company = p_Company AND sa.EmployeeNo = p_EmployeeNo
     AND (LOWER(IFNULL(p_ServiceCenter, '')) IN ('', 'all') OR v.ServiceCenter = p_ServiceCenter)
     AND (p_From IS NULL OR sa.EstimatedEndTime >= p_From)
     AND (p_To IS NULL OR sa.EstimatedStartTime < p_To)
     AND (IFNULL(p_HideCompleted, 0) = 0 OR v.StatusCode NOT IN (20, 23, 35))
     AND (IFNULL(p_Action, '') IN ('', '0', 'all') OR CAST(sa.EmployeeAction AS CHAR) = p_Action)
     AND (IFNULL(p_Search, '') = '' OR v.ServiceOrderNo LIKE CONCAT('%', p_Search, '%') OR v.Customer LIKE CONCAT('%', p_Search, '%')
          OR v.ServiceOrderDescription LIKE CONCAT('%', p_Search, '%') OR v.UnitNo LIKE CONCAT('%', p_Search, '%'));
END //

-- All open segments of a company's service centre (not the internal time orders); the
-- technician's own action is worked out by the program (EstimatedStartTime 1900-01-01).
CREATE PROCEDURE sp_CenterSegments(IN p_Company VARCHAR(20), IN p_ServiceCenter VARCHAR(20), IN p_Search VARCHAR(200),
  IN p_HideCompleted TINYINT(1), IN p_ExceptEmployee VARCHAR(50))
BEGIN
  INSERT INTO tmp_SegList
  SELECT v.*, TIMESTAMP('1900-01-01') AS EstimatedStartTime, TIMESTAMP('1900-01-01') AS EstimatedEndTime,
         '10' AS EmployeeAction, 0 AS LineNo, 0 AS IsAssignedOrder
    FROM erp_vSegment v
   WHERE v.Company = p_Company AND (LOWER(IFNULL(p_ServiceCenter, '')) IN ('', 'all') OR v.ServiceCenter = p_ServiceCenter)
     AND v.StatusCode NOT IN (35) AND v.SegmentType <> 'Internal' AND (IFNULL(p_HideCompleted, 0) = 0 OR v.StatusCode NOT IN (20, 23))
     AND (IFNULL(p_Search, '') = '' OR v.ServiceOrderNo LIKE CONCAT('%', p_Search, '%') OR v.Customer LIKE CONCAT('%', p_Search, '%')
          OR v.ServiceOrderDescription LIKE CONCAT('%', p_Search, '%') OR v.UnitNo LIKE CONCAT('%', p_Search, '%'))
     AND (IFNULL(p_ExceptEmployee, '') = '' OR NOT EXISTS (
           SELECT 1 FROM erp_SegmentAssignment sa WHERE sa.Company = v.Company AND sa.ServiceOrder = v.ServiceOrderNo
              AND sa.Segment = v.Segment AND sa.EmployeeNo = p_ExceptEmployee));
END //

-- Segments listed as "SO-SOS,SO-SOS" (tables 0 and 1 as the paged lists).
CREATE PROCEDURE sp_ListedSegments(IN p_Company VARCHAR(20), IN p_List TEXT, IN p_EmployeeNo VARCHAR(50))
BEGIN
  DROP TEMPORARY TABLE IF EXISTS tmp_SegList;
  CREATE TEMPORARY TABLE tmp_SegList AS
  SELECT v.*, IFNULL(sa.EstimatedStartTime, TIMESTAMP('1900-01-01')) AS EstimatedStartTime,
         IFNULL(sa.EstimatedEndTime, TIMESTAMP('1900-01-01')) AS EstimatedEndTime,
         CAST(IFNULL(sa.EmployeeAction, 10) AS CHAR) AS EmployeeAction, IFNULL(sa.LineNo, 0) AS LineNo,
         IF(sa.LineNo IS NULL, 0, 1) AS IsAssignedOrder
    FROM erp_vSegment v
    LEFT JOIN erp_SegmentAssignment sa ON sa.Company = v.Company AND sa.ServiceOrder = v.ServiceOrderNo AND sa.Segment = v.Segment
          AND sa.EmployeeNo = IFNULL(p_EmployeeNo, '')
   WHERE v.Company = p_Company AND fn_InList(CONCAT(v.ServiceOrderNo, '-', v.ServiceOrderSegmentNo), p_List);
END //

CREATE PROCEDURE pribeVik_GetPagedPendingSosegmentDetails_v1(IN CompanyName VARCHAR(20), IN EmployeeNumber VARCHAR(50), IN ServiceCenter VARCHAR(20),
  IN PageIndex INT, IN PageSize INT, IN OrderBy VARCHAR(200), IN SearchKey VARCHAR(200), IN OrderDate DATETIME, IN OrderEndDate DATETIME,
  IN Action VARCHAR(20), IN WorkProgress INT, IN LoadTPOCount TINYINT(1), IN HideCompletedOrder TINYINT(1), IN DLCode VARCHAR(20))
BEGIN
  CALL sp_AssignedSegments(CompanyName, EmployeeNumber, ServiceCenter, OrderDate, OrderEndDate, SearchKey, HideCompletedOrder, Action);
  CALL sp_SegmentPage(OrderBy, PageIndex, PageSize);
END //

CREATE PROCEDURE pribeVik_GetPagedPendingSosegmentDetails_ML_v1(IN CompanyName VARCHAR(20), IN EmployeeNumber VARCHAR(50), IN ServiceCenter VARCHAR(20),
  IN PageIndex INT, IN PageSize INT, IN OrderBy VARCHAR(200), IN SearchKey VARCHAR(200), IN OrderDate DATETIME, IN OrderEndDate DATETIME,
  IN Action VARCHAR(20), IN WorkProgress INT, IN LoadTPOCount TINYINT(1), IN HideCompletedOrder TINYINT(1), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetPagedPendingSosegmentDetails_v1(CompanyName, EmployeeNumber, ServiceCenter, PageIndex, PageSize, OrderBy, SearchKey,
    OrderDate, OrderEndDate, Action, WorkProgress, LoadTPOCount, HideCompletedOrder, DLCode);
END //

CREATE PROCEDURE pribeVik_GetPagedAllSoSegmentDetails_v1(IN CompanyName VARCHAR(20), IN ServiceCenter VARCHAR(20), IN PageIndex INT,
  IN PageSize INT, IN OrderBy VARCHAR(200), IN SearchKey VARCHAR(200), IN LoadTPOCount TINYINT(1), IN HideCompletedOrder TINYINT(1),
  IN DLCode VARCHAR(20))
BEGIN
  CALL sp_AssignedSegments(CompanyName, '', ServiceCenter, NULL, NULL, SearchKey, HideCompletedOrder, '');
  CALL sp_CenterSegments(CompanyName, ServiceCenter, SearchKey, HideCompletedOrder, '');
  CALL sp_SegmentPage(OrderBy, PageIndex, PageSize);
END //

CREATE PROCEDURE pribeVik_GetPagedAllSoSegmentDetails_ML_v1(IN CompanyName VARCHAR(20), IN ServiceCenter VARCHAR(20), IN PageIndex INT,
  IN PageSize INT, IN OrderBy VARCHAR(200), IN SearchKey VARCHAR(200), IN LoadTPOCount TINYINT(1), IN HideCompletedOrder TINYINT(1),
  IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetPagedAllSoSegmentDetails_v1(CompanyName, ServiceCenter, PageIndex, PageSize, OrderBy, SearchKey, LoadTPOCount,
    HideCompletedOrder, DLCode);
END //

-- The technician's assigned segments and, with ShowAllOrders, every other open segment of the
-- service centre.
CREATE PROCEDURE pribeVik_GetPagedAssignedPlusAllorders_v1(IN CompanyName VARCHAR(20), IN EmployeeNumber VARCHAR(50), IN ServiceCenter VARCHAR(20),
  IN PageIndex INT, IN PageSize INT, IN OrderBy VARCHAR(200), IN SearchKey VARCHAR(200), IN LoadTPOCount TINYINT(1),
  IN HideCompletedOrder TINYINT(1), IN DLCode VARCHAR(20), IN ShowAllOrders TINYINT(1))
BEGIN
  CALL sp_AssignedSegments(CompanyName, EmployeeNumber, ServiceCenter, NULL, NULL, SearchKey, HideCompletedOrder, '');
  IF IFNULL(ShowAllOrders, 0) = 1 THEN
    CALL sp_CenterSegments(CompanyName, ServiceCenter, SearchKey, HideCompletedOrder, EmployeeNumber);
  END IF;
  CALL sp_SegmentPage(OrderBy, PageIndex, PageSize);
END //

CREATE PROCEDURE pribeVik_GetPagedAssignedPlusAllorders_ML_v1(IN CompanyName VARCHAR(20), IN EmployeeNumber VARCHAR(50), IN ServiceCenter VARCHAR(20),
  IN PageIndex INT, IN PageSize INT, IN OrderBy VARCHAR(200), IN SearchKey VARCHAR(200), IN LoadTPOCount TINYINT(1),
  IN HideCompletedOrder TINYINT(1), IN DLCode VARCHAR(20), IN ShowAllOrders TINYINT(1))
BEGIN
  CALL pribeVik_GetPagedAssignedPlusAllorders_v1(CompanyName, EmployeeNumber, ServiceCenter, PageIndex, PageSize, OrderBy, SearchKey,
    LoadTPOCount, HideCompletedOrder, DLCode, ShowAllOrders);
END //

CREATE PROCEDURE pribeVik_GetPagedSoSegmentDetails_v1(IN CompanyName VARCHAR(20), IN SO_SOSNumbers TEXT, IN PageIndex INT, IN PageSize INT,
  IN OrderBy VARCHAR(200), IN SearchKey VARCHAR(200), IN LoadTPOCount TINYINT(1), IN DLCode VARCHAR(20))
BEGIN
  CALL sp_ListedSegments(CompanyName, SO_SOSNumbers, '');
  CALL sp_SegmentPage(OrderBy, PageIndex, PageSize);
END //

CREATE PROCEDURE pribeVik_GetPagedSoSegmentDetails_ML_v1(IN CompanyName VARCHAR(20), IN SO_SOSNumbers TEXT, IN PageIndex INT, IN PageSize INT,
  IN OrderBy VARCHAR(200), IN SearchKey VARCHAR(200), IN LoadTPOCount TINYINT(1), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetPagedSoSegmentDetails_v1(CompanyName, SO_SOSNumbers, PageIndex, PageSize, OrderBy, SearchKey, LoadTPOCount, DLCode);
END //

-- Listed segments, all on one page (tables 0 and 1).
CREATE PROCEDURE pribeVik_GetSoSegmentDetails_v1(IN CompanyName VARCHAR(20), IN SO_SOSNumbers TEXT, IN DLCode VARCHAR(20))
BEGIN
  CALL sp_ListedSegments(CompanyName, SO_SOSNumbers, '');
  CALL sp_SegmentPage('', 1, 100000);
END //

CREATE PROCEDURE pribeVik_GetSoSegmentDetails_ML_v1(IN CompanyName VARCHAR(20), IN SO_SOSNumbers TEXT, IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetSoSegmentDetails_v1(CompanyName, SO_SOSNumbers, DLCode);
END //

CREATE PROCEDURE pribeVik_GetPendingSoSegmentDetails_v1(IN CompanyName VARCHAR(20), IN EmployeeNumber VARCHAR(50), IN ServiceCenter VARCHAR(20),
  IN DLCode VARCHAR(20))
BEGIN
  CALL sp_AssignedSegments(CompanyName, EmployeeNumber, ServiceCenter, NULL, NULL, '', 0, '');
  CALL sp_SegmentPage('', 1, 100000);
END //

CREATE PROCEDURE pribeVik_GetPendingSoSegmentDetails_ML_v1(IN CompanyName VARCHAR(20), IN EmployeeNumber VARCHAR(50), IN ServiceCenter VARCHAR(20),
  IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetPendingSoSegmentDetails_v1(CompanyName, EmployeeNumber, ServiceCenter, DLCode);
END //

CREATE PROCEDURE pribeVik_GetAllSoSegmentDetails_v1(IN CompanyName VARCHAR(20), IN ServiceCenter VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  CALL sp_AssignedSegments(CompanyName, '', ServiceCenter, NULL, NULL, '', 0, '');
  CALL sp_CenterSegments(CompanyName, ServiceCenter, '', 0, '');
  CALL sp_SegmentPage('', 1, 100000);
END //

CREATE PROCEDURE pribeVik_GetAllSoSegmentDetails_ML_v1(IN CompanyName VARCHAR(20), IN ServiceCenter VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetAllSoSegmentDetails_v1(CompanyName, ServiceCenter, DLCode);
END //

-- The segment as assigned to the technician (the caller checks that a row comes back).
CREATE PROCEDURE pribeVik_GetAssignedOrder_v1(IN CompanyName VARCHAR(20), IN EmployeeNo VARCHAR(50), IN SONumber VARCHAR(20), IN SOSegment VARCHAR(10),
  IN EstimatedStartTime DATETIME, IN EstimatedEndTime DATETIME, IN DLCode VARCHAR(20))
BEGIN
  SELECT v.*, sa.EstimatedStartTime, sa.EstimatedEndTime, CAST(sa.EmployeeAction AS CHAR) AS EmployeeAction, sa.LineNo
    FROM erp_vSegment v
    JOIN erp_SegmentAssignment sa ON sa.Company = v.Company AND sa.ServiceOrder = v.ServiceOrderNo AND sa.Segment = v.Segment
   WHERE v.Company = CompanyName AND sa.EmployeeNo = EmployeeNo AND v.ServiceOrderNo = SONumber AND v.ServiceOrderSegmentNo = SOSegment;
END //

CREATE PROCEDURE pribeVik_GetAssignedOrder_ML_v1(IN CompanyName VARCHAR(20), IN EmployeeNo VARCHAR(50), IN SONumber VARCHAR(20), IN SOSegment VARCHAR(10),
  IN EstimatedStartTime DATETIME, IN EstimatedEndTime DATETIME, IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetAssignedOrder_v1(CompanyName, EmployeeNo, SONumber, SOSegment, EstimatedStartTime, EstimatedEndTime, DLCode);
END //

-- Time logs. The running (EndTime null) log of a generic segment (segmentid -1 .. -5) or of a
-- segment task.
CREATE PROCEDURE pribeVik_Task_GetGeneric_v1(IN employeeno VARCHAR(50), IN sonumber VARCHAR(20), IN sosnumber VARCHAR(10), IN segmentid VARCHAR(20),
  IN Company VARCHAR(20))
BEGIN
  SELECT v.* FROM vTimeLog v
   WHERE v.Technician = employeeno AND v.task = segmentid AND v.endtime IS NULL
     AND (IFNULL(Company, '') = '' OR v.StartedCompany = Company)
     AND (CAST(segmentid AS SIGNED) < 0 OR IFNULL(sonumber, '') = '' OR (v.ServiceOrder = sonumber AND v.SoSegment = sosnumber))
   ORDER BY v.starttime DESC
   LIMIT 1;
END //

-- The technician's running logs (segment tasks and generic ones); a segment task with its line's
-- task code and description.
CREATE PROCEDURE pribeVik_Task_GetActive_v1(IN employeeno VARCHAR(50), IN Company VARCHAR(20))
BEGIN
  SELECT v.*, l.TaskCode, l.Description AS TaskDescription FROM vTimeLog v
    LEFT JOIN erp_SegmentTask l ON l.Company = v.StartedCompany AND l.ServiceOrder = v.ServiceOrder
                               AND CAST(l.Segment AS CHAR) = v.SoSegment AND CAST(l.LineNo AS CHAR) = v.task
   WHERE v.Technician = employeeno AND v.endtime IS NULL AND (IFNULL(Company, '') = '' OR v.StartedCompany = Company)
   ORDER BY v.starttime;
END //

-- Last state of a technician on a segment, as an EmployeeAction name: TravelStarted, Started
-- (running), TravelStopped, Completed (segment complete), Stopped (finished) or Unactioned.
CREATE PROCEDURE pribeVik_GetSOSAction_v1(IN Company VARCHAR(20), IN EmployeeNo VARCHAR(50), IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10))
BEGIN
  SELECT CASE WHEN t.TimeLogID IS NULL THEN 'Unactioned'
              WHEN t.EndTime IS NULL AND t.Task = '-5' THEN 'TravelStarted'
              WHEN t.EndTime IS NULL THEN 'Started'
              WHEN t.Task = '-5' THEN 'TravelStopped'
              WHEN EXISTS (SELECT 1 FROM erp_ServiceOrderSegment s WHERE s.Company = Company AND s.ServiceOrder = ServiceOrder
                             AND CAST(s.Segment AS CHAR) = ServiceSegment AND s.Status IN (20, 23)) THEN 'Completed'
              ELSE 'Stopped' END AS TaskStatus
    FROM (SELECT 1 AS x) d
    LEFT JOIN TimeLog t ON t.TimeLogID = (SELECT MAX(l.TimeLogID) FROM TimeLog l
                                           WHERE l.Technician = EmployeeNo AND l.StartedCompany = Company
                                             AND l.ServiceOrder = ServiceOrder AND l.SOSegment = ServiceSegment);
END //

-- Orders whose segment creation failed and is to be retried (RetrySegmentNo: "1,2").
CREATE PROCEDURE pribeVik_GetOrdersForSosRetry_v1(IN Company VARCHAR(20), IN ServiceCenter VARCHAR(20), IN EmployeeNo VARCHAR(50))
BEGIN
  SELECT l.ServiceOrder, GROUP_CONCAT(l.SegmentNo ORDER BY l.SegmentNo SEPARATOR ',') AS RetrySegmentNo, MAX(l.RetryAction) AS RetryAction
    FROM SOCreationLog l
   WHERE l.Company = Company AND l.EmployeeNo = EmployeeNo AND (IFNULL(ServiceCenter, '') = '' OR l.ServiceCenter = ServiceCenter)
     AND LOWER(l.Status) IN ('failed', 'retry')
   GROUP BY l.ServiceOrder;
END //

CREATE PROCEDURE pribeVik_InsertUpdateSocreationlog_v1(IN Company VARCHAR(20), IN ServiceOrder VARCHAR(20), IN SegmentNo VARCHAR(10),
  IN ServiceCenter VARCHAR(20), IN EmployeeNo VARCHAR(50), IN RetryAction VARCHAR(50), IN Status VARCHAR(20))
BEGIN
  DECLARE v_Id INT;
  SELECT l.SOCreationLogID INTO v_Id FROM SOCreationLog l
   WHERE l.Company = Company AND l.ServiceOrder = ServiceOrder AND l.SegmentNo = IFNULL(SegmentNo, '') LIMIT 1;
  IF v_Id IS NULL THEN
    INSERT INTO SOCreationLog (Company, ServiceOrder, SegmentNo, ServiceCenter, EmployeeNo, RetryAction, Status, ModifiedOn)
    VALUES (Company, ServiceOrder, IFNULL(SegmentNo, ''), IFNULL(ServiceCenter, ''), EmployeeNo, IFNULL(RetryAction, ''), IFNULL(Status, ''), UTC_TIMESTAMP());
  ELSE
    UPDATE SOCreationLog l SET l.ServiceCenter = IFNULL(ServiceCenter, l.ServiceCenter), l.EmployeeNo = EmployeeNo,
           l.RetryAction = IFNULL(RetryAction, ''), l.Status = IFNULL(Status, ''), l.ModifiedOn = UTC_TIMESTAMP()
     WHERE l.SOCreationLogID = v_Id;
  END IF;
END //

-- Columns of the segment grid: the employee's own order, else the defaults.
CREATE PROCEDURE pribeVik_SegmentGridColumnOrder_Get_v1(IN EmployeeNo VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  IF EXISTS (SELECT 1 FROM SegmentGridColumn g WHERE g.EmployeeNo = EmployeeNo AND g.Company = CompanyName) THEN
    SELECT g.EmployeeNo, g.Company, d.ColumnName, g.ColumnValue, g.ColumnOrder, g.Visibility
      FROM SegmentGridColumn g JOIN SegmentGridColumnDefault d ON d.ColumnValue = g.ColumnValue
     WHERE g.EmployeeNo = EmployeeNo AND g.Company = CompanyName
     ORDER BY g.ColumnOrder;
  ELSE
    SELECT EmployeeNo AS EmployeeNo, CompanyName AS Company, d.ColumnName, d.ColumnValue, d.ColumnOrder, d.Visibility
      FROM SegmentGridColumnDefault d ORDER BY d.ColumnOrder;
  END IF;
END //

CREATE PROCEDURE pribeVik_SaveOrderAndVisibilityOfGridColumn_v1(IN EmployeeNo VARCHAR(50), IN Company VARCHAR(20), IN ColumnValue VARCHAR(100),
  IN ColumnOrder INT, IN Visibility TINYINT(1))
BEGIN
  INSERT INTO SegmentGridColumn (EmployeeNo, Company, ColumnValue, ColumnOrder, Visibility)
  VALUES (EmployeeNo, Company, ColumnValue, IFNULL(ColumnOrder, 0), IFNULL(Visibility, 1))
  ON DUPLICATE KEY UPDATE ColumnOrder = VALUES(ColumnOrder), Visibility = VALUES(Visibility);
  SELECT EmployeeNo AS EmployeeNo, ColumnValue AS ColumnValue;
END //

-- Alarm codes of a segment's equipment (ePriroRia).
CREATE PROCEDURE pribeVik_GetAlarmCodes_v1(IN Company VARCHAR(20), IN SONum VARCHAR(20), IN SOSNum VARCHAR(10))
BEGIN
  SELECT a.AlarmJson, a.IsRedAlarm, a.IsYellowAlarm, a.IsGreenAlarm, a.IsGrayAlarm FROM AlarmCode a
   WHERE a.Company = Company AND a.SONum = SONum AND a.SOSNum = SOSNum;
END //

DELIMITER ;
