-- Service orders, segments and tasks (continued): time logs of running work, the local task
-- copies, and the ERP's segment, task and code look-ups.
DELIMITER //

-- Starts, ends and edits time logs. txtype: start* (new log, WIP), approve (ended and booked),
-- cancel (ended, not booked), edit (times changed; a new ended log when TimeLogID is 0),
-- delete* (removed). TimeLogID comes back with the log's id. An end time on or before 2 Jan 1970
-- is the code's "not ended" (a start passes 1 Jan 1970 for work that runs on).
CREATE PROCEDURE pribeVik_Task_Manage_v1(IN employeeno VARCHAR(50), IN serviceorder VARCHAR(20), IN SOSegment VARCHAR(10), IN task VARCHAR(20),
  IN shift INT, IN starttime DATETIME, IN endtime DATETIME, IN txtype VARCHAR(50), IN editedreason VARCHAR(400),
  IN EstimatedStartTime DATETIME, IN EstimatedEndTime DATETIME, IN TaskServiceCenter VARCHAR(20), IN TaskCompany VARCHAR(20),
  IN TravelID INT, INOUT TimeLogID INT)
BEGIN
  DECLARE v_Type VARCHAR(50) DEFAULT LOWER(IFNULL(txtype, ''));
  DECLARE v_Id INT DEFAULT IFNULL(TimeLogID, 0);
  IF endtime < '1970-01-03' THEN
    SET endtime = NULL;
  END IF;
  IF v_Id <= 0 AND v_Type NOT LIKE 'start%' THEN
    SELECT MAX(t.TimeLogID) INTO v_Id FROM TimeLog t
     WHERE t.Technician = employeeno AND t.ServiceOrder = IFNULL(serviceorder, '') AND t.SOSegment = IFNULL(SOSegment, '')
       AND t.Task = IFNULL(task, '') AND t.EndTime IS NULL;
    SET v_Id = IFNULL(v_Id, 0);
  END IF;
  IF v_Type LIKE 'start%' THEN
    INSERT INTO TimeLog (Technician, ServiceOrder, SOSegment, Task, Shift, StartTime, EndTime, TaskStatus, EstimatedStartTime,
                         EstimatedEndTime, StartedCompany, StartedServiceCenter, EditedReason, TravelID)
    VALUES (employeeno, IFNULL(serviceorder, ''), IFNULL(SOSegment, ''), IFNULL(task, ''), shift, IFNULL(starttime, UTC_TIMESTAMP()),
            endtime, IF(endtime IS NULL, 'WIP', 'Stopped'), EstimatedStartTime, EstimatedEndTime, IFNULL(TaskCompany, ''),
            IFNULL(TaskServiceCenter, ''), editedreason, NULLIF(TravelID, 0));
    SET v_Id = LAST_INSERT_ID();
  ELSEIF v_Type LIKE 'delete%' THEN
    DELETE t FROM TimeLog t WHERE t.TimeLogID = v_Id;
  ELSEIF v_Type = 'edit' AND v_Id = 0 THEN
    INSERT INTO TimeLog (Technician, ServiceOrder, SOSegment, Task, Shift, StartTime, EndTime, TaskStatus, EstimatedStartTime,
                         EstimatedEndTime, StartedCompany, StartedServiceCenter, EditedReason, TravelID)
    VALUES (employeeno, IFNULL(serviceorder, ''), IFNULL(SOSegment, ''), IFNULL(task, ''), shift, starttime, endtime,
            IF(endtime IS NULL, 'WIP', 'Edited'), EstimatedStartTime, EstimatedEndTime, IFNULL(TaskCompany, ''),
            IFNULL(TaskServiceCenter, ''), editedreason, NULLIF(TravelID, 0));
    SET v_Id = LAST_INSERT_ID();
  ELSEIF v_Type = 'edit' THEN
    UPDATE TimeLog t SET t.StartTime = IFNULL(starttime, t.StartTime), t.EndTime = IFNULL(endtime, t.EndTime),
           t.TaskStatus = IF(IFNULL(endtime, t.EndTime) IS NULL, t.TaskStatus, 'Edited'), t.EditedReason = editedreason
     WHERE t.TimeLogID = v_Id;
  ELSE
    UPDATE TimeLog t SET t.EndTime = IFNULL(endtime, UTC_TIMESTAMP()),
           t.TaskStatus = IF(v_Type = 'cancel', 'Cancelled', 'Approved'), t.Status = IF(v_Type = 'cancel', 'Cancelled', 'Approved'),
           t.Reason = IFNULL(editedreason, t.Reason)
     WHERE t.TimeLogID = v_Id;
  END IF;
  SET TimeLogID = v_Id;
END //

-- Before a start: the technician's open logs on the same task (TaskStatus WIP means it runs
-- already); a range given with its end (a manual entry) meets only the open logs begun by that end.
-- With txtype delete the logs listed in TimeLogID ("1,2,") are removed.
CREATE PROCEDURE pribeVik_ValidateTimeLogEntry_v1(IN employeeno VARCHAR(50), IN serviceorder VARCHAR(20), IN SOSegment VARCHAR(10), IN task VARCHAR(20),
  IN shift INT, IN starttime DATETIME, IN endtime DATETIME, IN txtype VARCHAR(50), IN editedreason VARCHAR(400),
  IN EstimatedStartTime DATETIME, IN EstimatedEndTime DATETIME, IN TaskServiceCenter VARCHAR(20), IN TaskCompany VARCHAR(20),
  IN TravelID INT, IN TimeLogID VARCHAR(4000))
BEGIN
  IF LOWER(IFNULL(txtype, '')) LIKE 'delete%' THEN
    DELETE t FROM TimeLog t WHERE t.Technician = employeeno AND fn_InList(CAST(t.TimeLogID AS CHAR), TimeLogID);
  ELSE
    SELECT t.TaskStatus, t.TimeLogID FROM TimeLog t
     WHERE t.Technician = employeeno AND t.ServiceOrder = IFNULL(serviceorder, '') AND t.SOSegment = IFNULL(SOSegment, '')
       AND t.Task = IFNULL(task, '') AND t.EndTime IS NULL AND (endtime IS NULL OR endtime < '1970-01-03' OR t.StartTime <= endtime);
  END IF;
END //

-- Has the technician logged time on this task before (1/0)?
CREATE PROCEDURE pribeVik_CheckIsTaskStartedEarlier_v1(IN Company VARCHAR(20), IN EmployeeNo VARCHAR(50), IN ServiceOrder VARCHAR(20),
  IN ServiceSegment VARCHAR(10), IN task VARCHAR(20))
BEGIN
  SELECT EXISTS (SELECT 1 FROM TimeLog t WHERE t.Technician = EmployeeNo AND t.StartedCompany = Company AND t.ServiceOrder = ServiceOrder
                    AND t.SOSegment = ServiceSegment AND t.Task = task) AS StartedEarlier;
END //

-- Running logs of a technician, narrowed by order, segment and status (WIP, or '' / all).
CREATE PROCEDURE pribeVik_Task_GetActiveTechnicianFilter_v1(IN employeeno VARCHAR(50), IN Company VARCHAR(20), IN serviceorder VARCHAR(20),
  IN statusfilter VARCHAR(20), IN SOSegment VARCHAR(10))
BEGIN
  SELECT v.* FROM vTimeLog v
   WHERE v.Technician = employeeno AND v.endtime IS NULL AND (IFNULL(Company, '') = '' OR v.StartedCompany = Company)
     AND (IFNULL(serviceorder, '') = '' OR v.ServiceOrder = serviceorder)
     AND (IFNULL(SOSegment, '') = '' OR v.SoSegment = SOSegment)
     AND (LOWER(IFNULL(statusfilter, '')) IN ('', 'all') OR v.taskstatus LIKE CONCAT('%', statusfilter, '%'))
   ORDER BY v.starttime;
END //

-- The technician's last log of a day that is not one of the generic segments listed.
CREATE PROCEDURE pribeVik_Task_GetLastActive_v1(IN employeeno VARCHAR(50), IN fordate DATETIME, IN gensegmentid VARCHAR(200), IN Company VARCHAR(20))
BEGIN
  SELECT v.* FROM vTimeLog v
   WHERE v.Technician = employeeno AND (IFNULL(Company, '') = '' OR v.StartedCompany = Company)
     AND DATE(v.starttime) = DATE(IFNULL(fordate, UTC_TIMESTAMP()))
     AND NOT fn_InList(v.task, IFNULL(gensegmentid, ''))
   ORDER BY v.starttime DESC
   LIMIT 1;
END //

-- Local task copies of a segment.
CREATE PROCEDURE pribeVik_Task_Save_v1(IN SONum VARCHAR(20), IN SOSNum VARCHAR(10), IN TCode VARCHAR(20), IN TDesc VARCHAR(200),
  IN EstTime DOUBLE, IN ActualTime BIGINT, IN LabType VARCHAR(20), IN LabRat VARCHAR(20), IN RateDesc VARCHAR(200), IN Texts TEXT,
  IN TaskComponentCode VARCHAR(20), IN TaskComponentDescription VARCHAR(200))
BEGIN
  INSERT INTO SegmentTaskLocal (SONum, SOSNum, TCode, TDesc, EstTime, ActualTime, LabType, LabRat, RateDesc, Texts, TaskComponentCode,
                                TaskComponentDescription)
  VALUES (SONum, SOSNum, TCode, IFNULL(TDesc, ''), IFNULL(EstTime, 0), ActualTime, IFNULL(LabType, ''), IFNULL(LabRat, ''),
          IFNULL(RateDesc, ''), Texts, IFNULL(TaskComponentCode, ''), IFNULL(TaskComponentDescription, ''));
  SELECT LAST_INSERT_ID() AS ID;
END //

CREATE PROCEDURE pribeVik_Task_Get_v1(IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10))
BEGIN
  SELECT t.ID, t.SONum, t.SOSNum, t.TCode, t.TDesc, t.EstTime, t.ActualTime, t.LabType, t.LabRat, t.RateDesc, t.Texts,
         t.TaskComponentCode, t.TaskComponentDescription
    FROM SegmentTaskLocal t WHERE t.SONum = ServiceOrder AND t.SOSNum = ServiceSegment ORDER BY t.ID;
END //

CREATE PROCEDURE pribeVik_Task_Delete_v1(IN ID INT)
BEGIN
  DELETE t FROM SegmentTaskLocal t WHERE t.ID = ID;
END //

-- Local change mark of a segment.
CREATE PROCEDURE pribeVik_UpdateSOS_v1(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10), IN UpdatedDate DATETIME)
BEGIN
  INSERT INTO SegmentLocalStatus (Company, ServiceOrder, ServiceSegment, UpdatedDate)
  VALUES (CompanyName, ServiceOrder, ServiceSegment, IFNULL(UpdatedDate, UTC_TIMESTAMP()))
  ON DUPLICATE KEY UPDATE UpdatedDate = VALUES(UpdatedDate);
END //

CREATE PROCEDURE pribeVik_GetStatusForServiceOrderSegment_v1(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10))
BEGIN
  SELECT l.Company, l.ServiceOrder, l.ServiceSegment, l.UpdatedDate FROM SegmentLocalStatus l
   WHERE l.Company = CompanyName AND l.ServiceOrder = ServiceOrder AND l.ServiceSegment = ServiceSegment;
END //

-- A travel leg; the row gives its TravelDetailID.
CREATE PROCEDURE pribeVik_SaveTraveldetails_v1(IN SourceLat DOUBLE, IN SourceLon DOUBLE, IN FileId INT, IN DestinationLat DOUBLE,
  IN DestinationLon DOUBLE, IN EstimatedHours DECIMAL(10,2), IN EstimatedMiles DECIMAL(10,2), IN OtherLineNo INT, IN TimeLogID INT,
  IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10), IN EstimatedStartTime DATETIME, IN EstimatedEndTime DATETIME)
BEGIN
  INSERT INTO TravelDetail (TimeLogID, ServiceOrder, ServiceSegment, SourceLat, SourceLon, DestinationLat, DestinationLon, EstimatedHours,
                            EstimatedMiles, OtherLineNo, FileId, EstimatedStartTime, EstimatedEndTime)
  VALUES (NULLIF(TimeLogID, 0), IFNULL(ServiceOrder, ''), IFNULL(ServiceSegment, ''), SourceLat, SourceLon, DestinationLat, DestinationLon,
          EstimatedHours, EstimatedMiles, OtherLineNo, NULLIF(FileId, 0), EstimatedStartTime, EstimatedEndTime);
  SELECT LAST_INSERT_ID() AS TravelDetailID;
END //

-- ERP: status name of a segment (column 0).
CREATE PROCEDURE pribeVik_GetSosStatus_v1(IN CompanyName VARCHAR(20), IN serviceorder VARCHAR(20), IN SOSegment VARCHAR(10))
BEGIN
  SELECT CASE s.Status WHEN 5 THEN 'Open' WHEN 10 THEN 'Planned' WHEN 15 THEN 'Realesed' WHEN 20 THEN 'Complete'
                       WHEN 23 THEN 'Costed' WHEN 35 THEN 'Cancelled' ELSE 'Unknown' END AS SegmentStatus, s.Status
    FROM erp_ServiceOrderSegment s
   WHERE s.Company = CompanyName AND s.ServiceOrder = serviceorder AND CAST(s.Segment AS CHAR) = SOSegment;
END //

-- Segment completed (IsComplete) or reopened by a technician.
CREATE PROCEDURE pribeVik_UpdateSegmentStatus_v1(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10),
  IN IsComplete TINYINT(1), IN EmployeeNo VARCHAR(50))
BEGIN
  UPDATE erp_ServiceOrderSegment s
     SET s.Status = IF(IFNULL(IsComplete, 0) = 1, 20, 15), s.CompletedOn = IF(IFNULL(IsComplete, 0) = 1, UTC_TIMESTAMP(), NULL),
         s.Percentage = IF(IFNULL(IsComplete, 0) = 1, 100, s.Percentage)
   WHERE s.Company = CompanyName AND s.ServiceOrder = ServiceOrder AND CAST(s.Segment AS CHAR) = ServiceSegment;
  UPDATE erp_SegmentAssignment a SET a.EmployeeAction = IF(IFNULL(IsComplete, 0) = 1, 60, 50)
   WHERE a.Company = CompanyName AND a.ServiceOrder = ServiceOrder AND CAST(a.Segment AS CHAR) = ServiceSegment
     AND a.EmployeeNo = EmployeeNo;
END //

-- Locks a segment task line while a technician works on it (Flag 1) and frees it (Flag 0).
CREATE PROCEDURE pribeVik_LockSOS_v1(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10), IN task VARCHAR(20),
  IN EmployeeNo VARCHAR(50), IN Flag VARCHAR(5), IN LineNo VARCHAR(20))
BEGIN
  UPDATE erp_ServiceOrderSegment s SET s.LockedBy = IF(Flag = '1', EmployeeNo, NULL)
   WHERE s.Company = CompanyName AND s.ServiceOrder = ServiceOrder AND CAST(s.Segment AS CHAR) = ServiceSegment;
END //

-- The technician's action on an assignment (EmployeeAction value), by line or by planned times.
CREATE PROCEDURE pribeVik_SaveEmployeeActions_v1(IN EmployeeNo VARCHAR(50), IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20),
  IN ServiceSegment VARCHAR(10), IN LineNo VARCHAR(20), IN Action INT)
BEGIN
  UPDATE erp_SegmentAssignment a SET a.EmployeeAction = Action
   WHERE a.Company = CompanyName AND a.ServiceOrder = ServiceOrder AND CAST(a.Segment AS CHAR) = ServiceSegment
     AND a.EmployeeNo = EmployeeNo AND (IFNULL(LineNo, '') IN ('', '0') OR CAST(a.LineNo AS CHAR) = LineNo);
END //

CREATE PROCEDURE pribeVik_SaveEmployeeActionsAssigned_v1(IN EmployeeNo VARCHAR(50), IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20),
  IN ServiceSegment INT, IN EstimatedStartTime DATETIME, IN EstimatedEndTime DATETIME, IN Action INT)
BEGIN
  UPDATE erp_SegmentAssignment a SET a.EmployeeAction = Action
   WHERE a.Company = CompanyName AND a.ServiceOrder = ServiceOrder AND a.Segment = ServiceSegment AND a.EmployeeNo = EmployeeNo
     AND (EstimatedStartTime IS NULL OR a.EstimatedStartTime = EstimatedStartTime);
END //

-- Assignments the technician has not acted on yet (count, as text).
CREATE PROCEDURE pribeVik_GetAllUnactionedData_v1(IN CompanyName VARCHAR(20), IN ServiceCenter VARCHAR(20), IN EmployeeNum VARCHAR(50))
BEGIN
  SELECT CAST(COUNT(*) AS CHAR) AS Unactioned
    FROM erp_SegmentAssignment a JOIN erp_ServiceOrderSegment s
      ON s.Company = a.Company AND s.ServiceOrder = a.ServiceOrder AND s.Segment = a.Segment
   WHERE a.Company = CompanyName AND a.EmployeeNo = EmployeeNum AND a.EmployeeAction = 10 AND s.Status NOT IN (20, 23, 35)
     AND (LOWER(IFNULL(ServiceCenter, '')) IN ('', 'all') OR s.ServiceCenter = ServiceCenter);
END //

-- Progress of a segment in percent (scalar).
CREATE PROCEDURE pribeVik_GetSegmentLevelPercentage_v1(IN Company VARCHAR(20), IN EmployeeNo VARCHAR(50), IN ServiceOrder VARCHAR(20),
  IN ServiceSegment VARCHAR(10))
BEGIN
  SELECT s.Percentage FROM erp_ServiceOrderSegment s
   WHERE s.Company = Company AND s.ServiceOrder = ServiceOrder AND CAST(s.Segment AS CHAR) = ServiceSegment;
END //

-- Does the segment have task line task with this task code (1/0)? An empty code: the line alone.
CREATE PROCEDURE pribeVik_IsTaskExists_v1(IN Company VARCHAR(20), IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10), IN task VARCHAR(20),
  IN TaskCode VARCHAR(20))
BEGIN
  SELECT EXISTS (SELECT 1 FROM erp_SegmentTask t WHERE t.Company = Company AND t.ServiceOrder = ServiceOrder
                    AND CAST(t.Segment AS CHAR) = ServiceSegment AND (IFNULL(TaskCode, '') = '' OR t.TaskCode = TaskCode)
                    AND (IFNULL(task, '') = '' OR CAST(t.LineNo AS CHAR) = task)) AS TaskExists;
END //

-- Number of time logs booked on a task line (Count).
CREATE PROCEDURE pribeVik_CheckTaskWorkedByTechnician_v1(IN serviceorder VARCHAR(20), IN SOSegment VARCHAR(10), IN task VARCHAR(20),
  IN CompanyName VARCHAR(20), INOUT Count INT)
BEGIN
  SELECT COUNT(*) INTO Count FROM TimeLog t
   WHERE t.StartedCompany = CompanyName AND t.ServiceOrder = serviceorder AND t.SOSegment = SOSegment AND t.Task = task;
END //

-- Tasks of segments: the columns of the Task contract (SegmentID is the task line).
CREATE VIEW erp_vSegmentTask AS
SELECT t.Company, t.ServiceOrder, t.ServiceOrder AS SONumber, CAST(t.Segment AS CHAR) AS SOSNumber, t.Segment,
       CAST(t.LineNo AS CHAR) AS SegmentID, t.LineNo, t.TaskCode, t.Description, t.EmployeeNo, t.EstimatedHours, t.ActualHours,
       t.LaborType, '' AS LaborRate, '' AS RateDescription, s.ComponentCode AS TaskComponentCode,
       s.ComponentDescription AS TaskComponentDescription, t.Status,
       IFNULL((SELECT p.PercentageComplete FROM erp_PercentageTask p WHERE p.Company = t.Company AND p.ServiceOrder = t.ServiceOrder
                  AND p.Segment = t.Segment AND p.SerialNo = CAST(t.LineNo AS CHAR) LIMIT 1), 0) AS CompletionPercentage
  FROM erp_SegmentTask t
  JOIN erp_ServiceOrderSegment s ON s.Company = t.Company AND s.ServiceOrder = t.ServiceOrder AND s.Segment = t.Segment //

CREATE PROCEDURE pribeVik_GetTaskDetailsForSegment_v1(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10),
  IN EmployeeNo VARCHAR(50), IN DLCode VARCHAR(20))
BEGIN
  SELECT v.* FROM erp_vSegmentTask v
   WHERE v.Company = CompanyName AND v.ServiceOrder = ServiceOrder AND v.SOSNumber = ServiceSegment
     AND (IFNULL(EmployeeNo, '') = '' OR v.EmployeeNo IN ('', EmployeeNo))
   ORDER BY v.LineNo;
END //

CREATE PROCEDURE pribeVik_GetTaskDetailsForSegment_ML_v1(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10),
  IN EmployeeNo VARCHAR(50), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetTaskDetailsForSegment_v1(CompanyName, ServiceOrder, ServiceSegment, EmployeeNo, DLCode);
END //

-- The labour entries booked on a segment (LaborTask: Sequence, WorkDate, EmployeeNo, SegmentID =
-- the task line, TaskCode, TaskDescription, ActualHours).
CREATE PROCEDURE pribeVik_GetLabourEntryTask_v1(IN Company VARCHAR(20), IN ServiceOrderNo VARCHAR(20), IN ServiceSegment VARCHAR(10), IN DLCode VARCHAR(20))
BEGIN
  SELECT v.Sequence, v.StartTime AS WorkDate, v.EmployeeNo, v.SegmentID, v.TaskCode,
         IFNULL(NULLIF(t.Description, ''), v.TaskDescription) AS TaskDescription, v.ActualHours
    FROM erp_vLaborTimeRecord v
    LEFT JOIN erp_SegmentTask t ON t.Company = v.Company AND t.ServiceOrder = v.ServiceOrder AND t.Segment = v.SOSegment AND t.LineNo = v.SegmentID
   WHERE v.Company = Company AND v.ServiceOrder = ServiceOrderNo AND v.ServiceOrderSegmentNo = ServiceSegment AND v.IsActive = 1
   ORDER BY v.StartTime;
END //

CREATE PROCEDURE pribeVik_GetLabourEntryTask_ML_v1(IN Company VARCHAR(20), IN ServiceOrderNo VARCHAR(20), IN ServiceSegment VARCHAR(10), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetLabourEntryTask_v1(Company, ServiceOrderNo, ServiceSegment, DLCode);
END //

-- Tasks of the segments listed as "SO-SOS,SO-SOS" (offline download).
CREATE PROCEDURE pribeVik_GetALLTASKFROMSERVICEORDEROFFLINE_v1(IN CompanyName VARCHAR(20), IN SO_SOSNumbers TEXT)
BEGIN
  SELECT v.* FROM erp_vSegmentTask v
   WHERE v.Company = CompanyName AND fn_InList(CONCAT(v.ServiceOrder, '-', v.SOSNumber), SO_SOSNumbers)
   ORDER BY v.ServiceOrder, v.Segment, v.LineNo;
END //

CREATE PROCEDURE pribeVik_GetPercentageTask_v1(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10), IN DLCode VARCHAR(20))
BEGIN
  SELECT p.ServiceOrder, CAST(p.Segment AS CHAR) AS ServiceSegment, p.SerialNo, p.TaskCode, IFNULL(t.Description, '') AS Description,
         p.EmployeeNo, p.EstimatedStartTime, p.EstimatedEndTime, p.AssignedPeriod, p.PercentageComplete
    FROM erp_PercentageTask p LEFT JOIN erp_Task t ON t.Company = p.Company AND t.TaskCode = p.TaskCode
   WHERE p.Company = CompanyName AND p.ServiceOrder = ServiceOrder AND CAST(p.Segment AS CHAR) = ServiceSegment
   ORDER BY p.TaskCode;
END //

CREATE PROCEDURE pribeVik_GetPercentageTask_ML_v1(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetPercentageTask_v1(CompanyName, ServiceOrder, ServiceSegment, DLCode);
END //

-- Saves a task's progress; the segment's progress becomes the mean of its tasks.
CREATE PROCEDURE pribeVik_SavePercentageTask_v1(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10),
  IN SerialNo VARCHAR(50), IN EmployeeNum VARCHAR(50), IN TaskCode VARCHAR(20), IN EstimatedStartTime DATETIME, IN EstimatedEndTime DATETIME,
  IN AssignedPeriod FLOAT, IN PercentageComplete FLOAT)
BEGIN
  UPDATE erp_ServiceOrderSegment s
     SET s.Percentage = (SELECT IFNULL(AVG(x.PercentageComplete), 0) FROM (
           SELECT p.PercentageComplete FROM erp_PercentageTask p
            WHERE p.Company = CompanyName AND p.ServiceOrder = ServiceOrder AND CAST(p.Segment AS CHAR) = ServiceSegment
              AND NOT (p.TaskCode = TaskCode AND p.SerialNo = IFNULL(SerialNo, ''))
           UNION ALL SELECT IFNULL(PercentageComplete, 0)) x)
   WHERE s.Company = CompanyName AND s.ServiceOrder = ServiceOrder AND CAST(s.Segment AS CHAR) = ServiceSegment;
  INSERT INTO erp_PercentageTask (Company, ServiceOrder, Segment, SerialNo, TaskCode, EmployeeNo, EstimatedStartTime, EstimatedEndTime,
                                  AssignedPeriod, PercentageComplete)
  VALUES (CompanyName, ServiceOrder, CAST(ServiceSegment AS SIGNED), IFNULL(SerialNo, ''), TaskCode, IFNULL(EmployeeNum, ''),
          EstimatedStartTime, EstimatedEndTime, IFNULL(AssignedPeriod, 0), IFNULL(PercentageComplete, 0))
  ON DUPLICATE KEY UPDATE EmployeeNo = VALUES(EmployeeNo), EstimatedStartTime = VALUES(EstimatedStartTime),
    EstimatedEndTime = VALUES(EstimatedEndTime), AssignedPeriod = VALUES(AssignedPeriod), PercentageComplete = VALUES(PercentageComplete);
END //

-- Task master look-ups.
CREATE PROCEDURE pribeVik_GetTaskByCode_v1(IN companyname VARCHAR(20), IN TaskCode VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  SELECT t.TaskCode, t.Description FROM erp_Task t WHERE t.Company = companyname AND t.TaskCode = TaskCode;
END //

CREATE PROCEDURE pribeVik_GetTaskByCode_ML_v1(IN companyname VARCHAR(20), IN TaskCode VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetTaskByCode_v1(companyname, TaskCode, DLCode);
END //

CREATE PROCEDURE pribeVik_GetallTask_v1(IN companyname VARCHAR(20), IN SearchText VARCHAR(200), IN ExcludePredefinedTasks TINYINT(1), IN DLCode VARCHAR(20))
BEGIN
  SELECT t.TaskCode, t.Description FROM erp_Task t
   WHERE t.Company = companyname AND (IFNULL(ExcludePredefinedTasks, 0) = 0 OR t.IsPredefined = 0)
     AND (t.TaskCode LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR t.Description LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY t.TaskCode;
END //

CREATE PROCEDURE pribeVik_GetallTask_ML_v1(IN companyname VARCHAR(20), IN SearchText VARCHAR(200), IN ExcludePredefinedTasks TINYINT(1), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetallTask_v1(companyname, SearchText, ExcludePredefinedTasks, DLCode);
END //

CREATE PROCEDURE pribeVik_GetallTravelTASK_v1(IN companyname VARCHAR(20), IN SearchText VARCHAR(200), IN DLCode VARCHAR(20))
BEGIN
  SELECT t.TaskCode, t.Description FROM erp_Task t
   WHERE t.Company = companyname AND t.IsTravel = 1
     AND (t.TaskCode LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR t.Description LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY t.TaskCode;
END //

CREATE PROCEDURE pribeVik_GetallTravelTASK_ML_v1(IN companyname VARCHAR(20), IN SearchText VARCHAR(200), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetallTravelTASK_v1(companyname, SearchText, DLCode);
END //

-- Tasks for the task picker: SearchText is found in the code or the description; with
-- SearchSeprateTask True (the SeparateTaskSearch setting) the code holds SearchText and the
-- description SearchDesc.
CREATE PROCEDURE pribeVik_GetTasksForAutosuggest_v1(IN CompanyName VARCHAR(20), IN SearchText VARCHAR(200), IN NoOfRecords INT, IN Model VARCHAR(50),
  IN InterfaceId VARCHAR(50), IN SerialNo VARCHAR(50), IN IsSelectAll TINYINT(1), IN DLCode VARCHAR(20), IN SearchDesc VARCHAR(200),
  IN SearchSeprateTask VARCHAR(50))
BEGIN
  DECLARE v_Limit INT DEFAULT IF(IFNULL(IsSelectAll, 0) = 1 OR IFNULL(NoOfRecords, 0) <= 0, 100000, NoOfRecords);
  SELECT t.TaskCode, t.Description FROM erp_Task t
   WHERE t.Company = CompanyName AND t.IsPredefined = 0
     AND IF(LOWER(IFNULL(SearchSeprateTask, '')) IN ('1', 'true'),
            t.TaskCode LIKE CONCAT('%', IFNULL(SearchText, ''), '%') AND t.Description LIKE CONCAT('%', IFNULL(SearchDesc, ''), '%'),
            t.TaskCode LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR t.Description LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY t.TaskCode
   LIMIT v_Limit;
END //

CREATE PROCEDURE pribeVik_GetTasksForAutosuggest_ML_v1(IN CompanyName VARCHAR(20), IN SearchText VARCHAR(200), IN NoOfRecords INT, IN Model VARCHAR(50),
  IN InterfaceId VARCHAR(50), IN SerialNo VARCHAR(50), IN IsSelectAll TINYINT(1), IN DLCode VARCHAR(20), IN SearchDesc VARCHAR(200),
  IN SearchSeprateTask VARCHAR(50))
BEGIN
  CALL pribeVik_GetTasksForAutosuggest_v1(CompanyName, SearchText, NoOfRecords, Model, InterfaceId, SerialNo, IsSelectAll, DLCode, SearchDesc,
    SearchSeprateTask);
END //

CREATE PROCEDURE pribeVik_GetallCostComponent_v1(IN companyname VARCHAR(20), IN SearchText VARCHAR(200), IN DLCode VARCHAR(20))
BEGIN
  SELECT c.CostComponent AS Code, c.Description AS CodeDescription FROM erp_CostComponent c
   WHERE c.Company = companyname
     AND (c.CostComponent LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR c.Description LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY c.CostComponent;
END //

CREATE PROCEDURE pribeVik_GetallCostComponent_ML_v1(IN companyname VARCHAR(20), IN SearchText VARCHAR(200), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetallCostComponent_v1(companyname, SearchText, DLCode);
END //

-- Codes for new orders and segments.
CREATE PROCEDURE pribeVik_GetAllLineOfBusiness_v1(IN Company VARCHAR(20), IN SearchText VARCHAR(200), IN DLCode VARCHAR(20))
BEGIN
  SELECT l.LineOfBusiness, l.Description FROM erp_LineOfBusiness l
   WHERE l.Company = Company
     AND (l.LineOfBusiness LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR l.Description LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY l.LineOfBusiness;
END //

CREATE PROCEDURE pribeVik_GetAllLineOfBusiness_ML_v1(IN Company VARCHAR(20), IN SearchText VARCHAR(200), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetAllLineOfBusiness_v1(Company, SearchText, DLCode);
END //

CREATE PROCEDURE pribeVik_GetJobcodes_v1(IN Company VARCHAR(20), IN SearchText VARCHAR(200), IN DLCode VARCHAR(20))
BEGIN
  SELECT j.JobCode, j.Description, j.JobCodeUniqueID, j.ServiceType, IFNULL(st.Description, '') AS ServiceTypeDescription
    FROM erp_JobCode j LEFT JOIN erp_ServiceType st ON st.Company = j.Company AND st.ServiceType = j.ServiceType
   WHERE j.Company = Company
     AND (j.JobCode LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR j.Description LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY j.JobCode;
END //

CREATE PROCEDURE pribeVik_GetJobcodes_ML_v1(IN Company VARCHAR(20), IN SearchText VARCHAR(200), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetJobcodes_v1(Company, SearchText, DLCode);
END //

-- Job groups (activity groups), by model when ByModel is 1.
CREATE PROCEDURE pribeVik_GetJobgroups_v1(IN Company VARCHAR(20), IN ByModel INT, IN Model VARCHAR(50), IN Manufacturer VARCHAR(20),
  IN SearchText VARCHAR(200), IN DLCode VARCHAR(20))
BEGIN
  SELECT g.JobGroup, g.Description, g.ManufacturerCode AS Manufacturer, g.ModelNo AS Model FROM erp_JobGroup g
   WHERE g.Company = Company
     AND (IFNULL(ByModel, 0) = 0 OR ((IFNULL(Model, '') = '' OR g.ModelNo IN ('', Model))
                                  AND (IFNULL(Manufacturer, '') = '' OR g.ManufacturerCode IN ('', Manufacturer))))
     AND (g.JobGroup LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR g.Description LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY g.JobGroup;
END //

CREATE PROCEDURE pribeVik_GetJobgroups_ML_v1(IN Company VARCHAR(20), IN ByModel INT, IN Model VARCHAR(50), IN Manufacturer VARCHAR(20),
  IN SearchText VARCHAR(200), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetJobgroups_v1(Company, ByModel, Model, Manufacturer, SearchText, DLCode);
END //

CREATE PROCEDURE pribeVik_GetServicetypes_v1(IN Company VARCHAR(20), IN SearchText VARCHAR(200), IN DLCode VARCHAR(20))
BEGIN
  SELECT st.ServiceType, st.Description FROM erp_ServiceType st
   WHERE st.Company = Company
     AND (st.ServiceType LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR st.Description LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY st.ServiceType;
END //

CREATE PROCEDURE pribeVik_GetServicetypes_ML_v1(IN Company VARCHAR(20), IN SearchText VARCHAR(200), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetServicetypes_v1(Company, SearchText, DLCode);
END //

-- Manufacturers (OEM).
CREATE PROCEDURE pribeVik_GetOemForAutosuggest_v1(IN CompanyName VARCHAR(20), IN SearchText VARCHAR(200), IN NoOfRecords VARCHAR(10), IN DLCode VARCHAR(20))
BEGIN
  SELECT m.ManufacturerCode AS OEMCode, m.Description AS OEMDesc FROM erp_Manufacturer m
   WHERE m.Company = CompanyName
     AND (m.ManufacturerCode LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR m.Description LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY m.ManufacturerCode;
END //

CREATE PROCEDURE pribeVik_GetOemForAutosuggest_ML_v1(IN CompanyName VARCHAR(20), IN SearchText VARCHAR(200), IN NoOfRecords VARCHAR(10), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetOemForAutosuggest_v1(CompanyName, SearchText, NoOfRecords, DLCode);
END //

-- Warranty codes for a segment (those of its unit unless ShowAll), with the unit's OEM.
CREATE PROCEDURE pribeVik_GetSegmentdetailsForAutosuggest_v1(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10),
  IN WarrantyCategory VARCHAR(50), IN UnitNo VARCHAR(50), IN SearchText VARCHAR(200), IN NoOfRecords VARCHAR(10), IN ShowAll TINYINT(1),
  IN DLCode VARCHAR(20))
BEGIN
  SELECT w.WarCode, w.Description AS WarDesc, IFNULL(m.ManufacturerCode, '') AS OEMCode, IFNULL(mf.Description, '') AS OEMDesc
    FROM erp_Warranty w
    LEFT JOIN erp_Unit u ON u.Company = w.Company AND u.UnitNo = IFNULL(UnitNo, '')
    LEFT JOIN erp_Model m ON m.Company = u.Company AND m.ModelNo = u.ModelNo
    LEFT JOIN erp_Manufacturer mf ON mf.Company = m.Company AND mf.ManufacturerCode = m.ManufacturerCode
   WHERE w.Company = CompanyName
     AND (IFNULL(ShowAll, 0) = 1 OR IFNULL(UnitNo, '') = ''
          OR EXISTS (SELECT 1 FROM erp_UnitWarranty uw WHERE uw.Company = w.Company AND uw.UnitNo = UnitNo AND uw.WarrantyCode = w.WarCode))
     AND (w.WarCode LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR w.Description LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY w.WarCode;
END //

CREATE PROCEDURE pribeVik_GetSegmentdetailsForAutosuggest_ML_v1(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10),
  IN WarrantyCategory VARCHAR(50), IN UnitNo VARCHAR(50), IN SearchText VARCHAR(200), IN NoOfRecords VARCHAR(10), IN ShowAll TINYINT(1),
  IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetSegmentdetailsForAutosuggest_v1(CompanyName, ServiceOrder, ServiceSegment, WarrantyCategory, UnitNo, SearchText, NoOfRecords,
    ShowAll, DLCode);
END //

CREATE PROCEDURE pribeVik_GetServiceOrderOtherInfo_v1(IN Company VARCHAR(20), IN SONumber VARCHAR(20), IN SOSegment VARCHAR(10), IN DLCode VARCHAR(20))
BEGIN
  SELECT o.ServiceOrder AS SO, IFNULL(SOSegment, '') AS SOSNumber, o.CustomerPO, o.CustomerReferenceNo
    FROM erp_ServiceOrder o WHERE o.Company = Company AND o.ServiceOrder = SONumber;
END //

CREATE PROCEDURE pribeVik_GetServiceOrderOtherInfo_ML_v1(IN Company VARCHAR(20), IN SONumber VARCHAR(20), IN SOSegment VARCHAR(10), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetServiceOrderOtherInfo_v1(Company, SONumber, SOSegment, DLCode);
END //

-- Segment numbers of an order, one row per segment.
CREATE PROCEDURE pribeVik_GetServiceorderSegments_v1(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20))
BEGIN
  SELECT s.Segment AS Segments FROM erp_ServiceOrderSegment s
   WHERE s.Company = CompanyName AND s.ServiceOrder = ServiceOrder ORDER BY s.Segment;
END //

-- Orders and segments found by number or description.
CREATE PROCEDURE pribeVik_GetWorkorder_v1(IN Company VARCHAR(20), IN SearchText VARCHAR(200), IN ServiceCenter VARCHAR(20))
BEGIN
  SELECT v.ServiceOrderNo, v.ServiceOrderSegmentNo, v.ServiceOrderDescription, v.Customer, v.ServiceOrderStatus
    FROM erp_vSegment v
   WHERE v.Company = Company AND (LOWER(IFNULL(ServiceCenter, '')) IN ('', 'all') OR v.ServiceCenter = ServiceCenter)
     AND (v.ServiceOrderNo LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR v.ServiceOrderDescription LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY v.ServiceOrderNo, v.Segment;
END //

-- Segments of an order with the addresses for the "not assigned" mail (foreman e-mail).
CREATE PROCEDURE pribeVik_GetUnassignedMailDetails_v1(IN CompanyName VARCHAR(20), IN EmployeeNo VARCHAR(50), IN ServiceOrderNo VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  SELECT v.ServiceOrderNo, v.ServiceOrderSegmentNo, v.ServiceOrderDescription, v.Customer, v.ServiceCenter, v.ServiceCenterName,
         e.EmployeeNo, e.EmployeeName, e.Email AS EmployeeEmail, e.ForemanName, e.ForemanEmail
    FROM erp_vSegment v
    LEFT JOIN erp_vEmployee e ON e.Company = v.Company AND e.EmployeeNo = EmployeeNo
   WHERE v.Company = CompanyName AND v.ServiceOrderNo = ServiceOrderNo
   ORDER BY v.Segment;
END //

CREATE PROCEDURE pribeVik_GetUnassignedMailDetails_ML_v1(IN CompanyName VARCHAR(20), IN EmployeeNo VARCHAR(50), IN ServiceOrderNo VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetUnassignedMailDetails_v1(CompanyName, EmployeeNo, ServiceOrderNo, DLCode);
END //

-- Counts of what completing a segment asks for: meter readings, segment texts per type.
CREATE PROCEDURE pribeVik_ValidateCompleteSo_v1(IN CompanyName VARCHAR(20), IN ServiceOrderNo VARCHAR(20), IN ServiceSegment VARCHAR(10))
BEGIN
  SELECT (SELECT COUNT(*) FROM erp_SegmentMeterReading m WHERE m.Company = CompanyName AND m.ServiceOrder = ServiceOrderNo
             AND CAST(m.Segment AS CHAR) = ServiceSegment) AS MeterCount,
         IFNULL(SUM(t.TextType = 'complaint'), 0) AS ComplaintCount, IFNULL(SUM(t.TextType = 'cause'), 0) AS CauseCount,
         IFNULL(SUM(t.TextType = 'correction'), 0) AS correctionCount, IFNULL(SUM(t.TextType = 'coverage'), 0) AS coverageCount,
         IFNULL(SUM(t.TextType = 'generaltext'), 0) AS generalCount
    FROM (SELECT 1 AS x) d
    LEFT JOIN erp_SegmentText t ON t.Company = CompanyName AND t.ServiceOrder = ServiceOrderNo AND CAST(t.Segment AS CHAR) = ServiceSegment
         AND LENGTH(t.t_text) > 0;
END //

DELIMITER ;
