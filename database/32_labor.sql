-- Labour: the application's time logs as labour is worked out from them, and the ERP's labour
-- time records (erp_LaborTimeRecord).

-- ERP labour time record with the columns its readers take (Sequence = the record id,
-- Approved '1'/'0'), the segment's service, job and unit, and the service centre's name.
CREATE VIEW erp_vLaborTimeRecord AS
SELECT l.LaborTimeRecordID, l.LaborTimeRecordID AS Sequence, l.Company, l.ServiceOrder, l.SOSegment, CAST(l.SOSegment AS CHAR) AS ServiceOrderSegmentNo,
       l.TaskCode, IFNULL(t.Description, '') AS TaskDescription, l.EmployeeNo, IFNULL(e.EmployeeName, '') AS EmployeeName, l.Shift,
       l.StartTime, l.EndTime, l.ActualHours, l.ActualHours AS Duration, l.SegmentID, l.HLT, l.EditedReason, l.EditedCode,
       l.RegistrationDate, l.CreatedBy, l.AddedFrom, l.ServiceCenter, l.EstimatedStartTime, l.EstimatedEndTime, l.TimeLogID,
       l.ComponentCode, l.EmployeeForemen, l.OrderForemen, l.EstimatedHours, l.RoundedStartTime, l.RoundedEndTime, l.RoundedDuration,
       l.TimeZone, l.ParentSeq, l.Miles, l.IsApproved, IF(l.IsApproved = 1, '1', '0') AS Approved, l.ApprovedBy, l.ApprovedOn, l.IsActive,
       IFNULL(o.Description, '') AS ServiceOrderDescription, IFNULL(c.Name, '') AS CustomerName, IFNULL(o.CustomerCode, '') AS CustomerCode,
       l.ServiceCenter AS ServiceCenterCode, IFNULL(sc.Description, '') AS ServiceCenterName, DATE(l.StartTime) AS Workdate,
       IF(l.SegmentID = -5, 1, 0) AS Travel, ROUND(l.RoundedDuration * 60) AS RoundedDurationMins,
       IFNULL(s.Description, '') AS SegmentDescription, IFNULL(s.SegmentType, '') AS SegmentType, IFNULL(s.ServiceType, '') AS ServiceType,
       IFNULL(st.Description, '') AS ServiceDescription, IFNULL(s.JobCode, '') AS JobCode, IFNULL(j.Description, '') AS JobDescription,
       IFNULL(s.UnitNo, '') AS UnitNo, IFNULL(u.SerialNo, '') AS SerialNo, IFNULL(u.ModelNo, '') AS ModelNo, IFNULL(u.ModelNo, '') AS Model,
       IFNULL(m.Description, '') AS ModelDescription, IFNULL(s.ComponentDescription, '') AS ComponentDescription
  FROM erp_LaborTimeRecord l
  LEFT JOIN erp_Task t ON t.Company = l.Company AND t.TaskCode = l.TaskCode
  LEFT JOIN erp_Employee e ON e.Company = l.Company AND e.EmployeeNo = l.EmployeeNo
  LEFT JOIN erp_ServiceOrder o ON o.Company = l.Company AND o.ServiceOrder = l.ServiceOrder
  LEFT JOIN erp_Customer c ON c.Company = o.Company AND c.CustomerCode = o.CustomerCode
  LEFT JOIN erp_ServiceCenter sc ON sc.Company = l.Company AND sc.ServiceCenter = l.ServiceCenter
  LEFT JOIN erp_ServiceOrderSegment s ON s.Company = l.Company AND s.ServiceOrder = l.ServiceOrder AND s.Segment = l.SOSegment
  LEFT JOIN erp_ServiceType st ON st.Company = s.Company AND st.ServiceType = s.ServiceType
  LEFT JOIN erp_JobCode j ON j.Company = s.Company AND j.JobCode = s.JobCode
  LEFT JOIN erp_Unit u ON u.Company = s.Company AND u.UnitNo = s.UnitNo
  LEFT JOIN erp_Model m ON m.Company = u.Company AND m.ModelNo = u.ModelNo;

DELIMITER //

-- Application time logs.
CREATE PROCEDURE pribeVik_Approve_TimeLog_v1(IN TimeLogID INT, IN endtime DATETIME)
BEGIN
  UPDATE TimeLog t SET t.EndTime = IFNULL(endtime, IFNULL(t.EndTime, UTC_TIMESTAMP())), t.Status = 'Approved',
         t.TaskStatus = IF(t.TaskStatus = 'WIP', 'Approved', t.TaskStatus)
   WHERE t.TimeLogID = TimeLogID;
END //

-- Removes the listed time logs ("1,2,3"); the caller counts the rows removed.
CREATE PROCEDURE pribeVik_DeleteTimelogData_v1(IN TimelogIDs TEXT)
BEGIN
  DELETE t FROM TimeLog t WHERE fn_InList(CAST(t.TimeLogID AS CHAR), TimelogIDs);
END //

CREATE PROCEDURE pribeVik_GetSelectedTimelogData_v1(IN TimelogIDs TEXT)
BEGIN
  SELECT v.* FROM vTimeLog v WHERE fn_InList(CAST(v.TimeLogID AS CHAR), TimelogIDs) ORDER BY v.starttime;
END //

-- Ended time logs in a labour state (Pending: not yet booked in the ERP; '' = all ended logs).
CREATE PROCEDURE pribeVik_GetTimelogData_v1(IN Status VARCHAR(20))
BEGIN
  SELECT v.* FROM vTimeLog v WHERE v.endtime IS NOT NULL AND (IFNULL(Status, '') = '' OR v.Status = Status) ORDER BY v.starttime;
END //

-- A technician's ended time logs whose labour is not booked yet.
CREATE PROCEDURE pribeVik_GetLabourTimelog_v1(IN employeeNo VARCHAR(50))
BEGIN
  SELECT v.* FROM vTimeLog v WHERE v.Technician = employeeNo AND v.endtime IS NOT NULL AND v.Status = 'Pending' ORDER BY v.starttime;
END //

-- Time logs of a technician that overlap a period (other than TimeLogID) whose labour is not
-- booked yet (Status Pending: running work), leaving out the clock in/out logs, which span the
-- work of the day.
CREATE PROCEDURE pribeVik_GetMatchingLaborTimeRecord_v1(IN CompanyName VARCHAR(20), IN StartTime DATETIME, IN EndTime DATETIME, IN EmployeeNo VARCHAR(50),
  IN TimeLogID INT)
BEGIN
  SELECT t.TimeLogID, t.ServiceOrder, t.SOSegment, t.Technician, t.Task, t.TaskStatus, t.StartedCompany, t.StartedServiceCenter,
         t.StartTime, t.EndTime
    FROM TimeLog t
   WHERE t.Technician = EmployeeNo AND (IFNULL(CompanyName, '') = '' OR t.StartedCompany = CompanyName)
     AND t.TimeLogID <> IFNULL(TimeLogID, 0) AND t.StartTime < EndTime AND IFNULL(t.EndTime, UTC_TIMESTAMP()) > StartTime
     AND t.Status = 'Pending' AND t.Task <> '-3'
   ORDER BY t.StartTime;
END //

-- ERP labour records of a technician that overlap a period (other than labortimerecordid). The
-- code calls this shape under GET_MATCHING_LABOR_TIME_RECORD, which resolves to the name above.
-- Clock in/out records (segment -3) meet only clock records, other labour only other labour.
CREATE PROCEDURE pribeVik_GetMatchingLaborTimeRecordExtend_v1(IN CompanyName VARCHAR(20), IN starttime DATETIME, IN endtime DATETIME,
  IN labortimerecordid INT, IN employeeno VARCHAR(50), IN Segmentid VARCHAR(20))
BEGIN
  SELECT v.TimeLogID, v.ServiceOrder, v.Sequence, v.TaskCode, v.SegmentID, v.Approved, v.StartTime, v.EndTime
    FROM erp_vLaborTimeRecord v
   WHERE v.Company = CompanyName AND v.EmployeeNo = employeeno AND v.IsActive = 1
     AND v.LaborTimeRecordID <> IFNULL(labortimerecordid, 0) AND v.StartTime < endtime AND v.EndTime > starttime
     AND (v.SegmentID = -3) = (TRIM(IFNULL(Segmentid, '')) = '-3')
   ORDER BY v.StartTime;
END //

-- Technicians still clocked in (open clock in/out logs).
CREATE PROCEDURE pribeVik_GetAutoClockoutEmployees_v1()
BEGIN
  SELECT e.EmployeeID AS TechnicianID, t.Technician, t.StartedCompany, t.StartedServiceCenter, t.StartTime, t.TimeLogID
    FROM TimeLog t JOIN Employee e ON e.EmployeeNo = t.Technician AND e.Company = t.StartedCompany
   WHERE t.Task = '-3' AND t.EndTime IS NULL
   ORDER BY t.StartTime;
END //

-- 1 (an INT) when the technician has a clock-in at starttime or still open in the company, else 0.
CREATE PROCEDURE pribeVik_CheckClockinpribeVik_v1(IN starttime DATETIME, IN ClockedInServiceCenter VARCHAR(20), IN ClockedInCompany VARCHAR(20),
  IN EmployeeNumber VARCHAR(50))
BEGIN
  DECLARE v_Found INT DEFAULT 0;
  SELECT IF(COUNT(*) > 0, 1, 0) INTO v_Found FROM TimeLog t
   WHERE t.Technician = EmployeeNumber AND t.Task = '-3' AND (IFNULL(ClockedInCompany, '') = '' OR t.StartedCompany = ClockedInCompany)
     AND (t.EndTime IS NULL OR DATE_FORMAT(t.StartTime, '%Y-%m-%d %H:%i') = DATE_FORMAT(starttime, '%Y-%m-%d %H:%i'));
  SELECT v_Found AS ClockInStatus;
END //

-- ERP labour time records. INSERT_TIME_LOG books one (LaborTimeRecordID 0) or changes one;
-- parentseq comes back with the record that split records hang from.
CREATE PROCEDURE pribeVik_InsertTimeLog_v1(IN CompanyName INT, IN ServiceOrder VARCHAR(20), IN SOSegment INT, IN TaskCode VARCHAR(20),
  IN employeeno VARCHAR(50), IN Shift INT, IN StartTime DATETIME, IN EndTime DATETIME, IN ActualHours DOUBLE, IN SegmentID INT,
  IN HLT VARCHAR(20), IN EditedReason VARCHAR(400), IN RegistrationDate DATETIME, IN CreatedBy VARCHAR(200), IN AddedFrom VARCHAR(50),
  IN LaborTimeRecordID INT, IN ServiceCenter VARCHAR(20), IN EditedCode VARCHAR(20), IN EstimatedStartTime DATETIME,
  IN EstimatedEndTime DATETIME, IN TimeLogID INT, IN ComponentCode VARCHAR(20), IN EmployeeForemen VARCHAR(50), IN OrderForemen VARCHAR(50),
  IN EstimatedHours DOUBLE, IN RoundedStartTime DATETIME, IN RoundedEndTime DATETIME, IN RoundedDuration DOUBLE, IN TimeZone VARCHAR(100),
  INOUT parentseq INT)
BEGIN
  DECLARE v_Id INT DEFAULT IFNULL(LaborTimeRecordID, 0);
  IF v_Id > 0 AND EXISTS (SELECT 1 FROM erp_LaborTimeRecord l WHERE l.LaborTimeRecordID = v_Id) THEN
    UPDATE erp_LaborTimeRecord l
       SET l.ServiceOrder = IFNULL(ServiceOrder, ''), l.SOSegment = IFNULL(SOSegment, 0), l.TaskCode = IFNULL(TaskCode, ''),
           l.Shift = Shift, l.StartTime = StartTime, l.EndTime = EndTime, l.ActualHours = IFNULL(ActualHours, 0),
           l.SegmentID = IFNULL(SegmentID, 0), l.HLT = IFNULL(HLT, ''), l.EditedReason = IFNULL(EditedReason, ''),
           l.EditedCode = IFNULL(EditedCode, ''), l.AddedFrom = IFNULL(AddedFrom, ''), l.ServiceCenter = IFNULL(ServiceCenter, ''),
           l.ComponentCode = IFNULL(ComponentCode, ''), l.RoundedStartTime = RoundedStartTime, l.RoundedEndTime = RoundedEndTime,
           l.RoundedDuration = IFNULL(RoundedDuration, 0), l.IsActive = 1
     WHERE l.LaborTimeRecordID = v_Id;
  ELSE
    INSERT INTO erp_LaborTimeRecord (Company, ServiceOrder, SOSegment, TaskCode, EmployeeNo, Shift, StartTime, EndTime, ActualHours, SegmentID,
      HLT, EditedReason, EditedCode, RegistrationDate, CreatedBy, AddedFrom, ServiceCenter, EstimatedStartTime, EstimatedEndTime, TimeLogID,
      ComponentCode, EmployeeForemen, OrderForemen, EstimatedHours, RoundedStartTime, RoundedEndTime, RoundedDuration, TimeZone, ParentSeq)
    VALUES (CAST(CompanyName AS CHAR), IFNULL(ServiceOrder, ''), IFNULL(SOSegment, 0), IFNULL(TaskCode, ''), employeeno, Shift, StartTime,
      EndTime, IFNULL(ActualHours, 0), IFNULL(SegmentID, 0), IFNULL(HLT, ''), IFNULL(EditedReason, ''), IFNULL(EditedCode, ''),
      RegistrationDate, IFNULL(CreatedBy, ''), IFNULL(AddedFrom, ''), IFNULL(ServiceCenter, ''), EstimatedStartTime, EstimatedEndTime,
      IFNULL(TimeLogID, 0), IFNULL(ComponentCode, ''), IFNULL(EmployeeForemen, ''), IFNULL(OrderForemen, ''), IFNULL(EstimatedHours, 0),
      RoundedStartTime, RoundedEndTime, IFNULL(RoundedDuration, 0), IFNULL(TimeZone, ''), IFNULL(parentseq, 0));
    SET v_Id = LAST_INSERT_ID();
  END IF;
  UPDATE erp_SegmentTask t
     SET t.ActualHours = (SELECT IFNULL(SUM(l.ActualHours), 0) FROM erp_LaborTimeRecord l
                           WHERE l.Company = t.Company AND l.ServiceOrder = t.ServiceOrder AND l.SOSegment = t.Segment
                             AND l.SegmentID = t.LineNo AND l.IsActive = 1)
   WHERE t.Company = CAST(CompanyName AS CHAR) AND t.ServiceOrder = ServiceOrder AND t.Segment = SOSegment AND t.LineNo = SegmentID;
  UPDATE TimeLog tl SET tl.Status = 'Booked' WHERE tl.TimeLogID = IFNULL(TimeLogID, 0) AND tl.Status = 'Pending';
  IF IFNULL(parentseq, 0) = 0 THEN
    SET parentseq = v_Id;
  END IF;
END //

-- Removes a labour record from the ERP's time sheet (kept, inactive, with the reason).
-- DELETE_TIME_LOG sends @AddedFrom twice; the second one carries the edit reason.
CREATE PROCEDURE pribeVik_DeleteTimeLog_v1(IN CompanyName VARCHAR(20), IN labortimerecordID INT, IN AddedFrom VARCHAR(50),
  IN EditedReasonCode VARCHAR(20), IN EditedReason VARCHAR(400))
BEGIN
  UPDATE erp_LaborTimeRecord l SET l.IsActive = 0, l.EditedCode = IFNULL(EditedReasonCode, ''), l.EditedReason = IFNULL(EditedReason, ''),
         l.AddedFrom = IFNULL(AddedFrom, l.AddedFrom)
   WHERE l.Company = CompanyName AND l.LaborTimeRecordID = labortimerecordID;
END //

-- Is each listed time log still an active labour record in the ERP?
CREATE PROCEDURE pribeVik_GetTimeLogDetailsById_v1(IN companyname VARCHAR(20), IN employeeNo VARCHAR(50), IN TimeLogID VARCHAR(4000), IN DLCode VARCHAR(20))
BEGIN
  SELECT l.TimeLogID, l.LaborTimeRecordID, l.IsActive FROM erp_LaborTimeRecord l
   WHERE l.Company = companyname AND l.EmployeeNo = employeeNo AND fn_InList(CAST(l.TimeLogID AS CHAR), TimeLogID);
END //

CREATE PROCEDURE pribeVik_GetTimeLogDetailsById_ML_v1(IN companyname VARCHAR(20), IN employeeNo VARCHAR(50), IN TimeLogID VARCHAR(4000), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetTimeLogDetailsById_v1(companyname, employeeNo, TimeLogID, DLCode);
END //

-- Miles booked on a travel (other) line of a segment.
CREATE PROCEDURE pribeVik_GetActualMiles_v1(IN company VARCHAR(20), IN LineNo INT, IN serviceorder VARCHAR(20), IN SOSegment INT)
BEGIN
  SELECT x.ActualQty AS ActualMiles, x.EstimatedQty AS EstimatedMiles FROM erp_SOOther x
   WHERE x.Company = company AND x.ServiceOrder = serviceorder AND x.Segment = SOSegment AND x.LineNo = LineNo;
END //

-- Clock in/out records of a technician in a period.
CREATE PROCEDURE pribeVik_GetEmployeeClockInoutTimes_v1(IN employeeNo VARCHAR(50), IN startdate DATETIME, IN enddate DATETIME, IN CompanyName VARCHAR(20))
BEGIN
  SELECT v.StartTime, v.EndTime, v.IsApproved, v.ServiceCenter, v.LaborTimeRecordID FROM erp_vLaborTimeRecord v
   WHERE v.Company = CompanyName AND v.EmployeeNo = employeeNo AND v.SegmentID = -3 AND v.IsActive = 1
     AND v.StartTime < enddate AND v.EndTime > startdate
   ORDER BY v.StartTime;
END //

-- A technician's labour records in a period (one record with LaborTimeRecordID > 0).
CREATE PROCEDURE pribeVik_GetTimeLog_v1(IN employeeNo VARCHAR(50), IN startdate DATETIME, IN enddate DATETIME, IN CompanyName VARCHAR(20),
  IN LaborTimeRecordID INT, IN DLCode VARCHAR(20))
BEGIN
  SELECT v.* FROM erp_vLaborTimeRecord v
   WHERE v.Company = CompanyName AND v.IsActive = 1
     AND ((IFNULL(LaborTimeRecordID, 0) > 0 AND v.LaborTimeRecordID = LaborTimeRecordID)
       OR (IFNULL(LaborTimeRecordID, 0) <= 0 AND v.EmployeeNo = employeeNo AND v.StartTime < enddate AND v.EndTime > startdate))
   ORDER BY v.StartTime;
END //

CREATE PROCEDURE pribeVik_GetTimeLog_ML_v1(IN employeeNo VARCHAR(50), IN startdate DATETIME, IN enddate DATETIME, IN CompanyName VARCHAR(20),
  IN LaborTimeRecordID INT, IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetTimeLog_v1(employeeNo, startdate, enddate, CompanyName, LaborTimeRecordID, DLCode);
END //

-- "My times": the technician's labour records with the order's promise date and the
-- assignment's scheduled hours. GET_MY_TIMES sends the employee number at
-- positions 0 and 4.
CREATE PROCEDURE pribeVik_GetMyTimes_v1(IN EmployeeNo VARCHAR(50), IN startdate DATETIME, IN enddate DATETIME, IN CompanyName VARCHAR(20),
  IN LoggedInEmployeeNo VARCHAR(50), IN DLCode VARCHAR(20))
BEGIN
  SELECT v.*, v.ServiceOrder AS SONum, v.ServiceOrderSegmentNo AS SOSNum, DATE(o.PromiseDate) AS PromiseDate,
         (SELECT ROUND(SUM(TIMESTAMPDIFF(MINUTE, a.EstimatedStartTime, a.EstimatedEndTime)) / 60, 2) FROM erp_SegmentAssignment a
           WHERE a.Company = v.Company AND a.ServiceOrder = v.ServiceOrder AND a.Segment = v.SOSegment AND a.EmployeeNo = v.EmployeeNo) AS ScheduledHours,
         IFNULL(NULLIF(k.Description, ''), v.TaskDescription) AS Task, v.Workdate AS ActivityDate
    FROM erp_vLaborTimeRecord v
    LEFT JOIN erp_ServiceOrder o ON o.Company = v.Company AND o.ServiceOrder = v.ServiceOrder
    LEFT JOIN erp_SegmentTask k ON k.Company = v.Company AND k.ServiceOrder = v.ServiceOrder AND k.Segment = v.SOSegment AND k.LineNo = v.SegmentID
   WHERE v.Company = CompanyName AND v.EmployeeNo = EmployeeNo AND v.IsActive = 1 AND v.StartTime < enddate AND v.EndTime > startdate
   ORDER BY v.StartTime;
END //

CREATE PROCEDURE pribeVik_GetMyTimes_ML_v1(IN EmployeeNo VARCHAR(50), IN startdate DATETIME, IN enddate DATETIME, IN CompanyName VARCHAR(20),
  IN LoggedInEmployeeNo VARCHAR(50), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetMyTimes_v1(EmployeeNo, startdate, enddate, CompanyName, LoggedInEmployeeNo, DLCode);
END //

-- GET_TIME_LOG_BETWEEN_DATES (the labour calculation's ten values): hours (Column1) a technician
-- booked with the normal labour type in a period, other than LaborTimeRecordID; paid breaks count,
-- other breaks and clock in/out lines do not. (EmployeeDAL.GetClockTimeBetweenDates sends four
-- values under the same name; nothing calls it.)
CREATE PROCEDURE pribeVik_GetTimeLogBetweenDatesExtend_v1(IN employeeNo VARCHAR(50), IN startdate DATETIME, IN enddate DATETIME, IN taskstartdate DATETIME,
  IN taskenddate DATETIME, IN NormalHLT VARCHAR(20), IN CompanyName VARCHAR(20), IN RoundedLaborHours VARCHAR(10), IN PayBreakTaskCode VARCHAR(20),
  IN LaborTimeRecordID INT)
BEGIN
  SELECT IF(LOWER(IFNULL(RoundedLaborHours, '')) IN ('1', 'true'), v.RoundedDuration, v.ActualHours) AS Column1, v.LaborTimeRecordID, v.StartTime,
         v.EndTime, v.TaskCode
    FROM erp_vLaborTimeRecord v
   WHERE v.Company = CompanyName AND v.EmployeeNo = employeeNo AND v.IsActive = 1 AND v.HLT = IFNULL(NormalHLT, v.HLT)
     AND v.LaborTimeRecordID <> IFNULL(LaborTimeRecordID, 0) AND v.StartTime >= startdate AND v.StartTime < enddate
     AND v.SegmentID <> -3 AND (v.SegmentID <> -2 OR v.TaskCode = IFNULL(PayBreakTaskCode, ''));
END //

-- Labour records to approve: table 0 one page, table 1 RecordCount. IsApproved '0', '1' or ''; employeeNo 'All'
-- or a list, ServiceCenter 'All' or the page's list "'SC01','SC02'".
CREATE PROCEDURE pribeVik_GetTimeLogForApproval_v1(IN employeeNo VARCHAR(50), IN startdate DATETIME, IN enddate DATETIME, IN CompanyName VARCHAR(20),
  IN ServiceCenter TEXT, IN IsApproved VARCHAR(10), IN serviceOrder VARCHAR(20), IN PageIndex INT, IN PageSize INT, IN DLCode VARCHAR(20))
BEGIN
  DECLARE v_Size INT DEFAULT IF(IFNULL(PageSize, 0) > 0, PageSize, 100000);
  DECLARE v_Start INT DEFAULT (GREATEST(IFNULL(PageIndex, 1), 1) - 1) * IF(IFNULL(PageSize, 0) > 0, PageSize, 100000);
  DECLARE v_Count INT DEFAULT 0;
  DROP TEMPORARY TABLE IF EXISTS tmp_Approval;
  CREATE TEMPORARY TABLE tmp_Approval AS
  SELECT v.* FROM erp_vLaborTimeRecord v
   WHERE v.Company = CompanyName AND v.IsActive = 1
     AND (LOWER(IFNULL(employeeNo, '')) IN ('', 'all') OR fn_InList(v.EmployeeNo, employeeNo))
     AND (LOWER(IFNULL(ServiceCenter, '')) IN ('', 'all') OR fn_InList(v.ServiceCenter, ServiceCenter))
     AND (IFNULL(IsApproved, '') NOT IN ('0', '1') OR v.Approved = IsApproved)
     AND (IFNULL(serviceOrder, '') = '' OR v.ServiceOrder = serviceOrder)
     AND (startdate IS NULL OR v.StartTime >= startdate) AND (enddate IS NULL OR DATE(v.StartTime) <= DATE(enddate));
  SELECT COUNT(*) INTO v_Count FROM tmp_Approval;
  SELECT a.* FROM tmp_Approval a ORDER BY a.EmployeeNo, a.StartTime LIMIT v_Size OFFSET v_Start;
  SELECT v_Count AS RecordCount;
  DROP TEMPORARY TABLE tmp_Approval;
END //

CREATE PROCEDURE pribeVik_GetTimeLogForApproval_ML_v1(IN employeeNo VARCHAR(50), IN startdate DATETIME, IN enddate DATETIME, IN CompanyName VARCHAR(20),
  IN ServiceCenter TEXT, IN IsApproved VARCHAR(10), IN serviceOrder VARCHAR(20), IN PageIndex INT, IN PageSize INT, IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetTimeLogForApproval_v1(employeeNo, startdate, enddate, CompanyName, ServiceCenter, IsApproved, serviceOrder, PageIndex,
    PageSize, DLCode);
END //

DELIMITER ;
