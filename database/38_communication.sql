-- Video calls between technicians, foremen and dispatchers: who can be called, call history,
-- device tokens.

-- An employee as a person to call: signed in (an open session) and clocked in (an open clock log).
CREATE VIEW vCallUser AS
SELECT e.EmployeeNo AS EmployeeId, e.EmployeeName, e.Company, e.ServiceCenter,
       IF(e.KioskName <> '', 1, 0) AS Logedin,
       IF(EXISTS (SELECT 1 FROM TimeLog t WHERE t.Technician = e.EmployeeNo AND t.Task = '-3' AND t.EndTime IS NULL), 1, 0) AS Clockedin
  FROM Employee e WHERE e.IsActive = 1;

DELIMITER //

CREATE PROCEDURE pribeVik_GetForemenForVC_v1(IN EmployeeCode VARCHAR(50), IN Company VARCHAR(20))
BEGIN
  SELECT u.EmployeeId, u.EmployeeName, u.Company, u.Logedin, u.Clockedin FROM vCallUser u
   WHERE u.EmployeeId = EmployeeCode AND u.Company = Company;
END //

-- The other employees of the caller's crew (same foreman in the ERP, or the foreman's crew).
CREATE PROCEDURE pribeVik_GetUsersForVC_v1(IN EmployeeCode VARCHAR(50), IN Company VARCHAR(20))
BEGIN
  SELECT u.EmployeeId, u.EmployeeName, u.Company, u.Logedin, u.Clockedin FROM vCallUser u
   WHERE u.Company = Company AND u.EmployeeId <> EmployeeCode
     AND EXISTS (SELECT 1 FROM erp_Employee x JOIN erp_Employee me ON me.Company = x.Company AND me.EmployeeNo = EmployeeCode
                  WHERE x.Company = u.Company AND x.EmployeeNo = u.EmployeeId
                    AND (x.Foreman = me.Foreman OR x.Foreman = me.EmployeeNo OR x.EmployeeNo = me.Foreman))
   ORDER BY u.EmployeeName;
END //

-- One page of an employee's calls (NoOfRecords: all his calls).
CREATE PROCEDURE pribeVik_GetHistoryForVC_v1(IN EmployeeCode VARCHAR(50), IN `Index` INT, IN PageSize INT)
BEGIN
  DECLARE v_Size INT DEFAULT IF(IFNULL(PageSize, 0) > 0, PageSize, 100000);
  DECLARE v_Start INT DEFAULT GREATEST(IFNULL(`Index`, 0), 0) * IF(IFNULL(PageSize, 0) > 0, PageSize, 0);
  DECLARE v_Count INT DEFAULT 0;
  SELECT COUNT(*) INTO v_Count FROM CallHistory h WHERE h.Caller = EmployeeCode OR h.Receiver = EmployeeCode;
  SELECT h.Caller AS CallerEmployeeId, h.Receiver AS ReceiverEmployeeId, IFNULL(c.EmployeeName, h.Caller) AS CallerEmployeeName,
         IFNULL(r.EmployeeName, h.Receiver) AS ReceiverEmployeeName, h.Company,
         IFNULL(TIMESTAMPDIFF(SECOND, h.StartTime, h.EndTime), 0) AS Duration, h.StartTime, h.EndTime,
         IFNULL(o.Logedin, 0) AS Logedin, IFNULL(o.Clockedin, 0) AS Clockedin, v_Count AS NoOfRecords, h.Status, h.CommunicationID
    FROM CallHistory h
    LEFT JOIN vCallUser c ON c.EmployeeId = h.Caller AND c.Company = h.Company
    LEFT JOIN vCallUser r ON r.EmployeeId = h.Receiver AND r.Company = h.Company
    LEFT JOIN vCallUser o ON o.EmployeeId = IF(h.Caller = EmployeeCode, h.Receiver, h.Caller) AND o.Company = h.Company
   WHERE h.Caller = EmployeeCode OR h.Receiver = EmployeeCode
   ORDER BY h.StartTime DESC
   LIMIT v_Size OFFSET v_Start;
END //

-- Starts a call (CommunicationId 0) or records its outcome (the row keeps what was done); answers
-- the call's id and ActionPerformed 'True', on which CommunicationManager sends the call's push.
CREATE PROCEDURE pribeVik_SaveCallHistory_v1(IN Caller VARCHAR(50), IN Receiver VARCHAR(50), IN CommunicationType VARCHAR(50),
  IN CallerDeviceInfo VARCHAR(400), IN ReceiverDeviceInfo VARCHAR(400), IN CommunicationId INT, IN Status VARCHAR(50), IN Company VARCHAR(20),
  IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10))
BEGIN
  DECLARE v_Id INT DEFAULT IFNULL(CommunicationId, 0);
  DECLARE v_Action VARCHAR(50) DEFAULT 'Updated';
  IF v_Id > 0 AND EXISTS (SELECT 1 FROM CallHistory h WHERE h.CommunicationID = v_Id) THEN
    UPDATE CallHistory h SET h.Status = IFNULL(Status, h.Status), h.ReceiverDeviceInfo = IFNULL(ReceiverDeviceInfo, h.ReceiverDeviceInfo),
           h.EndTime = UTC_TIMESTAMP(), h.ActionPerformed = v_Action
     WHERE h.CommunicationID = v_Id;
  ELSE
    SET v_Action = 'Inserted';
    INSERT INTO CallHistory (Caller, Receiver, CommunicationType, CallerDeviceInfo, ReceiverDeviceInfo, Status, ActionPerformed, Company,
                             ServiceOrder, ServiceSegment, StartTime)
    VALUES (Caller, Receiver, IFNULL(CommunicationType, ''), IFNULL(CallerDeviceInfo, ''), IFNULL(ReceiverDeviceInfo, ''), IFNULL(Status, ''),
            v_Action, IFNULL(Company, ''), IFNULL(ServiceOrder, ''), IFNULL(ServiceSegment, ''), UTC_TIMESTAMP());
    SET v_Id = LAST_INSERT_ID();
  END IF;
  SELECT v_Id AS CommunicationID, 'True' AS ActionPerformed;
END //

-- Device tokens of an employee: DeviceToken for pushes, NewDeviceToken the VoIP token of an iOS device (call pushes).
CREATE PROCEDURE pribeVik_GetDevice_v1(IN ResourceId VARCHAR(50))
BEGIN
  SELECT d.DeviceToken, IFNULL(d.NewDeviceToken, '') AS NewDeviceToken, d.DeviceType FROM DeviceToken d
   WHERE d.EmployeeNo = ResourceId AND d.Status <> 0 ORDER BY d.ModifiedOn DESC;
END //

-- Dispatchers: is the employee one (1/0), and the dispatchers of a segment's service centre.
CREATE PROCEDURE pribeVik_CheckDispatcherExist_v1(IN EmployeeCode VARCHAR(50), IN company VARCHAR(20))
BEGIN
  SELECT EXISTS (SELECT 1 FROM Dispatcher d WHERE d.EmployeeCode = EmployeeCode AND d.Company = company) AS IsDispatcher;
END //

CREATE PROCEDURE eScheduler_GetUsersForVC_v1(IN EmployeeCode VARCHAR(50), IN company VARCHAR(20), IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10),
  IN ServiceCenter VARCHAR(20))
BEGIN
  SELECT d.EmployeeCode AS EmployeeId, d.Name AS EmployeeName, d.Company, d.ServiceCenter, 1 AS Logedin, 0 AS Clockedin FROM Dispatcher d
   WHERE d.Company = company AND d.EmployeeCode <> IFNULL(EmployeeCode, '')
     AND (IFNULL(ServiceCenter, '') = '' OR d.ServiceCenter IN ('', ServiceCenter))
   ORDER BY d.Name;
END //

DELIMITER ;
