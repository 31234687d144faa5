-- Reports: labour detail and summary, the technician's time card, sign-off templates.
DELIMITER //

-- Labour records of a technician (EmployeeID; '' = all) in a period. RecordType: Approved,
-- NotApproved, or anything else for all.
CREATE PROCEDURE pribeVik_GetLaborDetailReport_v1(IN Company VARCHAR(20), IN ServiceCenter VARCHAR(20), IN EmployeeID VARCHAR(50), IN FromDate DATETIME,
  IN ToDate DATETIME, IN RecordType VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  SELECT v.* FROM erp_vLaborTimeRecord v
   WHERE v.Company = Company AND v.IsActive = 1 AND (LOWER(IFNULL(ServiceCenter, '')) IN ('', 'all') OR v.ServiceCenter = ServiceCenter)
     AND (IFNULL(EmployeeID, '') = '' OR fn_InList(v.EmployeeNo, EmployeeID))
     AND v.StartTime >= IFNULL(FromDate, '1900-01-01') AND v.StartTime < IFNULL(ToDate, '9999-12-31')
     AND (LOWER(IFNULL(RecordType, '')) NOT IN ('approved', 'notapproved') OR v.IsApproved = IF(LOWER(RecordType) = 'approved', 1, 0))
   ORDER BY v.EmployeeNo, v.StartTime;
END //

CREATE PROCEDURE pribeVik_GetLaborDetailReport_ML_v1(IN Company VARCHAR(20), IN ServiceCenter VARCHAR(20), IN EmployeeID VARCHAR(50), IN FromDate DATETIME,
  IN ToDate DATETIME, IN RecordType VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetLaborDetailReport_v1(Company, ServiceCenter, EmployeeID, FromDate, ToDate, RecordType, DLCode);
END //

-- Hours per technician and labour type in a period (EmployeeIDs "a,b"; '' = all).
CREATE PROCEDURE pribeVik_GetLaborSummaryReport_v1(IN Company VARCHAR(20), IN ServiceCenter VARCHAR(20), IN EmployeeIDs TEXT, IN FromDate DATETIME,
  IN ToDate DATETIME)
BEGIN
  SELECT v.EmployeeNo, v.EmployeeName, v.HLT, SUM(v.ActualHours) AS Duration, SUM(v.IsApproved = 1) AS ApprovedCount, COUNT(*) AS RecordCount
    FROM erp_vLaborTimeRecord v
   WHERE v.Company = Company AND v.IsActive = 1 AND (LOWER(IFNULL(ServiceCenter, '')) IN ('', 'all') OR v.ServiceCenter = ServiceCenter)
     AND (IFNULL(EmployeeIDs, '') = '' OR fn_InList(v.EmployeeNo, EmployeeIDs))
     AND v.StartTime >= IFNULL(FromDate, '1900-01-01') AND v.StartTime < IFNULL(ToDate, '9999-12-31')
   GROUP BY v.EmployeeNo, v.EmployeeName, v.HLT
   ORDER BY v.EmployeeNo, v.HLT;
END //

-- Time card of a technician: table 0 one line per labour record, table 1 hours per labour type.
CREATE PROCEDURE pribeVik_GetTimeCardReport_v1(IN CompanyName VARCHAR(20), IN employeeNo VARCHAR(50), IN startdate DATETIME, IN enddate DATETIME,
  IN DLCode VARCHAR(20))
BEGIN
  SELECT v.EmployeeName, IFNULL(s.Customer, '') AS CustomerName, IFNULL(s.DisplayWorksiteAddress, '') AS CustomerSite, v.StartTime, v.EndTime,
         v.ServiceCenter AS ServiceCenterCode, v.ServiceOrder AS SONo, v.ServiceOrderSegmentNo AS SOSNo, IFNULL(s.CustomerPo, '') AS CustomerPO,
         IF(v.ServiceOrder <> '', 'Field', 'Shop') AS Field, IFNULL(s.ModelNo, '') AS Model, IFNULL(s.UnitNo, '') AS UnitNo,
         IFNULL(s.SerialNo, '') AS SerialNo, IFNULL(s.CustUnit, '') AS CustomerUnitNo, '' AS LeadHand, '' AS ChargeHand,
         v.Miles AS DistanceTravelled, '' AS FieldWithCustTransport, v.TaskCode, v.TaskDescription, v.HLT, CAST(IFNULL(v.Shift, '') AS CHAR) AS Shift,
         IF(v.SegmentID = -5, 'Yes', 'No') AS Travel, IFNULL(e.ForemanName, '') AS ForemanName, v.ActualHours AS Duration,
         '' AS InjuryFree, '' AS InjuryComments, '' AS IncidentFree, '' AS IncidentComments, '' AS PerDiem, '' AS LivingOutAllowance,
         '' AS FirstAid, '' AS ConfinedSpace, 0 AS BankedTime, '' AS Painter, '' AS ToolCrib, '' AS Warehouse,
         v.CreatedBy AS SubmittedBy, IFNULL(v.RegistrationDate, v.StartTime) AS SubmittedDate, v.ApprovedBy AS ReviewedBy,
         IFNULL(v.ApprovedOn, v.StartTime) AS ReviewedDate, v.ApprovedBy, IFNULL(v.ApprovedOn, v.StartTime) AS ApprovedDate,
         IFNULL(s.ServiceOrderDescription, '') AS SegmentDescription, IFNULL(s.WarCode, '') AS Warranty
    FROM erp_vLaborTimeRecord v
    LEFT JOIN erp_vSegment s ON s.Company = v.Company AND s.ServiceOrderNo = v.ServiceOrder AND s.Segment = v.SOSegment
    LEFT JOIN erp_vEmployee e ON e.Company = v.Company AND e.EmployeeNo = v.EmployeeNo
   WHERE v.Company = CompanyName AND v.EmployeeNo = employeeNo AND v.IsActive = 1 AND v.SegmentID <> -3
     AND v.StartTime >= startdate AND v.StartTime < enddate
   ORDER BY v.StartTime;
  SELECT v.HLT, SUM(v.ActualHours) AS Duration FROM erp_vLaborTimeRecord v
   WHERE v.Company = CompanyName AND v.EmployeeNo = employeeNo AND v.IsActive = 1 AND v.SegmentID <> -3
     AND v.StartTime >= startdate AND v.StartTime < enddate
   GROUP BY v.HLT;
END //

CREATE PROCEDURE pribeVik_GetTimeCardReport_ML_v1(IN CompanyName VARCHAR(20), IN employeeNo VARCHAR(50), IN startdate DATETIME, IN enddate DATETIME,
  IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetTimeCardReport_v1(CompanyName, employeeNo, startdate, enddate, DLCode);
END //

-- Sign-off report template text (Attrib1) of a culture.
CREATE PROCEDURE pribeVik_GetSignoffTemplate_v1(IN ResourceKey VARCHAR(100), IN CultureID INT)
BEGIN
  SELECT t.Attrib1 FROM SignOffTemplate t WHERE t.ResourceKey = ResourceKey AND t.CultureID = IFNULL(CultureID, 1);
END //

DELIMITER ;
