-- Reports: labour detail and summary, the technician's time card, sign-off templates.
DELIMITER //

-- Labour records in a period, for the companies, service
-- centres and technicians of the quoted lists (EmployeeID "'E1','E2'"; '' = all); the to-date's day
-- counts. RecordType: Approved, NotApproved, or anything else for all.
CREATE PROCEDURE pribeVik_GetLaborDetailReport_v1(IN Company TEXT, IN ServiceCenter TEXT, IN EmployeeID TEXT, IN FromDate DATETIME,
  IN ToDate DATETIME, IN RecordType VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  SELECT v.* FROM erp_vLaborTimeRecord v
   WHERE fn_InList(v.Company, Company) AND v.IsActive = 1
     AND (LOWER(IFNULL(ServiceCenter, '')) IN ('', 'all') OR fn_InList(v.ServiceCenter, ServiceCenter))
     AND (IFNULL(EmployeeID, '') = '' OR fn_InList(v.EmployeeNo, EmployeeID))
     AND v.StartTime >= IFNULL(FromDate, '1900-01-01') AND v.StartTime < IFNULL(ToDate, '9999-12-30') + INTERVAL 1 DAY
     AND (LOWER(IFNULL(RecordType, '')) NOT IN ('approved', 'notapproved') OR v.IsApproved = IF(LOWER(RecordType) = 'approved', 1, 0))
   ORDER BY v.EmployeeNo, v.StartTime;
END //

CREATE PROCEDURE pribeVik_GetLaborDetailReport_ML_v1(IN Company TEXT, IN ServiceCenter TEXT, IN EmployeeID TEXT, IN FromDate DATETIME,
  IN ToDate DATETIME, IN RecordType VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetLaborDetailReport_v1(Company, ServiceCenter, EmployeeID, FromDate, ToDate, RecordType, DLCode);
END //

-- Hours per technician in a period, one row per technician: the labour types of the company
-- (normal, overtime, premium, overtime premium, Sunday) and the meal (-2), clock in/out (-3) and
-- idle (-4) lines. Company, ServiceCenter and EmployeeIDs come as quoted lists ("'100','200'");
-- no EmployeeIDs = every technician. The to-date's day counts.
CREATE PROCEDURE pribeVik_GetLaborSummaryReport_v1(IN Company TEXT, IN ServiceCenter TEXT, IN EmployeeIDs TEXT, IN FromDate DATETIME,
  IN ToDate DATETIME)
BEGIN
  SELECT v.EmployeeNo, MAX(v.EmployeeName) AS EmployeeName, IFNULL(MAX(f.EmployeeName), '') AS Foreman,
         SUM(IF(v.SegmentID NOT IN (-2, -3, -4) AND v.HLT = k.NormalHlT, v.ActualHours, 0)) AS Normal,
         SUM(IF(v.SegmentID NOT IN (-2, -3, -4) AND v.HLT = k.OverTimeHLT, v.ActualHours, 0)) AS OverTime,
         SUM(IF(v.SegmentID NOT IN (-2, -3, -4) AND v.HLT = k.PremiumHLT, v.ActualHours, 0)) AS Premium,
         SUM(IF(v.SegmentID NOT IN (-2, -3, -4) AND v.HLT = k.OverTimePremiumHLT, v.ActualHours, 0)) AS OverTimePremium,
         SUM(IF(v.SegmentID NOT IN (-2, -3, -4) AND v.HLT = k.SundayHLT, v.ActualHours, 0)) AS Sunday,
         SUM(IF(v.SegmentID = -2, v.ActualHours, 0)) AS Meal,
         SUM(IF(v.SegmentID = -4, v.ActualHours, 0)) AS Idle,
         SUM(IF(v.SegmentID = -3, v.ActualHours, 0)) AS ClockIn
    FROM erp_vLaborTimeRecord v
    LEFT JOIN erp_CompanyConfig k ON k.Company = v.Company
    LEFT JOIN erp_Employee e ON e.Company = v.Company AND e.EmployeeNo = v.EmployeeNo
    LEFT JOIN erp_Employee f ON f.Company = e.Company AND f.EmployeeNo = e.Foreman
   WHERE fn_InList(v.Company, Company) AND v.IsActive = 1
     AND (LOWER(IFNULL(ServiceCenter, '')) IN ('', 'all') OR fn_InList(v.ServiceCenter, ServiceCenter))
     AND (IFNULL(EmployeeIDs, '') = '' OR fn_InList(v.EmployeeNo, EmployeeIDs))
     AND v.StartTime >= IFNULL(FromDate, '1900-01-01') AND v.StartTime < IFNULL(ToDate, '9999-12-30') + INTERVAL 1 DAY
   GROUP BY v.EmployeeNo
   ORDER BY v.EmployeeNo;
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
         '' AS InjuryFree, 0 AS InjuryComments, '' AS IncidentFree, 0 AS IncidentComments, '' AS PerDiem, '' AS LivingOutAllowance,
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

-- Sign-off report of a segment (GET_TASKS_SIGNOFF_DETAILS): table 0 the header, table 1 the hours
-- booked per task and day (of employeeNo; '' = every technician), table 2 the parts issued, table 3
-- the other (cost component) lines. WORK_DATE is text "dd/MM/yyyy HH:mm:ss", HRS_SPENT text.
CREATE PROCEDURE pribeVik_GetTasksSignOffDetails_v1(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20), IN SOSegment VARCHAR(10),
  IN employeeNo VARCHAR(50), IN Language VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  SELECT IFNULL(k.CompanyName, '') AS DEALER_1, IFNULL(b.AddressLine, '') AS DEALER_2,
         IFNULL(CONCAT_WS(', ', NULLIF(b.City, ''), NULLIF(b.State, ''), NULLIF(b.ZipCode, '')), '') AS DEALER_3, IFNULL(b.Telephone, '') AS DEALER_TEL,
         IFNULL(ca.Name, IFNULL(c.Name, '')) AS INVOICE_TO_1, IFNULL(ca.AddressLine, '') AS INVOICE_TO_2, IFNULL(ca.City, '') AS INVOICE_TO_3,
         IFNULL(CONCAT_WS(' ', NULLIF(ca.State, ''), NULLIF(ca.ZipCode, '')), '') AS INVOICE_TO_4, IFNULL(ca.Country, '') AS INVOICE_TO_5,
         s.ServiceOrderNo AS SERVICE_ORDER, s.Segment AS SEG_NO, s.UnitNo AS UNIT_NO, s.ModelNo AS MODEL_NUM, s.SerialNo AS SERIAL_NUM,
         IFNULL(w.Name, '') AS WORKSITE_ADDR_1, s.WorksiteAddress AS WORKSITE_ADDR_2, s.WorksiteCity AS WORKSITE_ADDR_3,
         s.WorksiteState AS WORKSITE_ADDR_4, s.WorksiteZipCode AS WORKSITE_ADDR_5, s.WorksiteCountry AS WORKSITE_ADDR_6,
         s.CustomerCode AS CUSTOMER_CODE, s.Customer AS CUSTOMER_NAME, s.ServiceDescription AS SERVICE_TYPE, s.ComponentCode AS COMP_CLASS,
         s.JobCode AS JOB_CODE,
         IFNULL((SELECT CONVERT(x.t_text USING utf8mb4) FROM erp_SegmentText x WHERE x.Company = s.Company AND x.ServiceOrder = s.ServiceOrderNo
                    AND x.Segment = s.Segment AND x.TextType = 'complaint'), '') AS COMPLAINT,
         IFNULL((SELECT CONVERT(x.t_text USING utf8mb4) FROM erp_SegmentText x WHERE x.Company = s.Company AND x.ServiceOrder = s.ServiceOrderNo
                    AND x.Segment = s.Segment AND x.TextType = 'cause'), '') AS CAUSE,
         IFNULL((SELECT CONVERT(x.t_text USING utf8mb4) FROM erp_SegmentText x WHERE x.Company = s.Company AND x.ServiceOrder = s.ServiceOrderNo
                    AND x.Segment = s.Segment AND x.TextType = 'coverage'), '') AS COVERAGE,
         IFNULL((SELECT CONVERT(x.t_text USING utf8mb4) FROM erp_SegmentText x WHERE x.Company = s.Company AND x.ServiceOrder = s.ServiceOrderNo
                    AND x.Segment = s.Segment AND x.TextType = 'correction'), '') AS CORRECTION,
         CAST(IFNULL(r.MeterReading1, IFNULL(u.MeterReading1, 0)) AS DOUBLE) AS METER_1, s.ServiceOrderDescription AS JOB_DESCRIPTION,
         s.ContactName AS CONTACT_NAME, s.CustomerPo AS CUSTOMER_PO, s.CustomerReferenceNo AS REFERENCE_NUM, s.JobDescription AS JOB_CODE_DESCRIPTION,
         s.CustomerMachineNo AS CUSTOMER_MACHINE_NUMBER, s.ComponentCode AS COMPONENT_CODE, s.ComponentDescription AS COMPONENT_DESC,
         IFNULL(b.AddressLine, '') AS BRANCH_ADDRESS, IFNULL(b.City, '') AS BRANCH_CITY, IFNULL(b.State, '') AS BRANCH_STATE,
         IFNULL(b.ZipCode, '') AS BRANCH_ZIPCODE, IFNULL(b.Country, '') AS BRANCH_COUNTRY, IFNULL(b.Telephone, '') AS BRANCH_TELEPHONE_1,
         '' AS BRANCH_TELEPHONE_2, IFNULL(b.Email, '') AS BRANCH_EMAIL, '' AS BRANCH_INTERNET
    FROM erp_vSegment s
    LEFT JOIN erp_CompanyConfig k ON k.Company = s.Company
    LEFT JOIN erp_ServiceCenter sc ON sc.Company = s.Company AND sc.ServiceCenter = s.ServiceCenter
    LEFT JOIN erp_Address b ON b.AddressCode = sc.AddressCode
    LEFT JOIN erp_Customer c ON c.Company = s.Company AND c.CustomerCode = s.CustomerCode
    LEFT JOIN erp_Address ca ON ca.AddressCode = c.AddressCode
    LEFT JOIN erp_ServiceOrder o ON o.Company = s.Company AND o.ServiceOrder = s.ServiceOrderNo
    LEFT JOIN erp_Address w ON w.AddressCode = IFNULL(o.WorksiteAddressCode, c.AddressCode)
    LEFT JOIN erp_Unit u ON u.Company = s.Company AND u.UnitNo = s.UnitNo
    LEFT JOIN erp_SegmentMeterReading r ON r.Company = s.Company AND r.ServiceOrder = s.ServiceOrderNo AND r.Segment = s.Segment
   WHERE s.Company = CompanyName AND s.ServiceOrderNo = ServiceOrder AND s.ServiceOrderSegmentNo = SOSegment;
  SELECT l.TaskCode AS TASK_CODE, IFNULL(st.Description, IFNULL(t.Description, l.TaskCode)) AS TASK_DESC,
         CAST(l.ActualHours AS CHAR) AS HRS_SPENT, DATE_FORMAT(l.StartTime, '%d/%m/%Y %H:%i:%s') AS WORK_DATE
    FROM erp_LaborTimeRecord l
    LEFT JOIN erp_SegmentTask st ON st.Company = l.Company AND st.ServiceOrder = l.ServiceOrder AND st.Segment = l.SOSegment AND st.LineNo = l.SegmentID
    LEFT JOIN erp_Task t ON t.Company = l.Company AND t.TaskCode = l.TaskCode
   WHERE l.Company = CompanyName AND l.ServiceOrder = ServiceOrder AND CAST(l.SOSegment AS CHAR) = SOSegment AND l.IsActive = 1
     AND (IFNULL(employeeNo, '') = '' OR l.EmployeeNo = employeeNo)
   ORDER BY l.StartTime;
  SELECT p.PartCode AS PARTS_ITEM, IFNULL(m.Description, '') AS PARTS_DESC, CAST(p.Delivered AS DOUBLE) AS PARTS_QTY,
         CAST(p.SalesPrice AS DOUBLE) AS PARTS_PRICE, CAST(0 AS DOUBLE) AS PARTS_CORE_CHARGE, CAST(0 AS DOUBLE) AS PARTS_DIS_AMT,
         CAST(p.Delivered * p.SalesPrice AS DOUBLE) AS PARTS_AMOUNT, 'From Warehouse' AS PARTS_WAREHOUSETYPE,
         CAST(p.ToBeDelivered AS DOUBLE) AS PARTS_TOBEDELQTY
    FROM erp_SOPart p LEFT JOIN erp_Part m ON m.Company = p.Company AND m.PartCode = p.PartCode
   WHERE p.Company = CompanyName AND p.ServiceOrder = ServiceOrder AND CAST(p.Segment AS CHAR) = SOSegment
   ORDER BY p.LineNo;
  SELECT x.CostComp AS COST_COMP, x.Description AS OTHERS_DESC, CAST(x.ActualQty AS DOUBLE) AS OTHERS_QTY
    FROM erp_SOOther x
   WHERE x.Company = CompanyName AND x.ServiceOrder = ServiceOrder AND CAST(x.Segment AS CHAR) = SOSegment
   ORDER BY x.LineNo;
END //

-- The segments of an order a sign-off report can take (table 0: ServiceOrderNo, SegmentNo, Status as
-- the name of the report's OrderStatus, IsAssigned to employeeNo) and the customer contact's e-mail
-- address offered for the report (table 1: Email). HideCompletedOrder 'true' leaves out completed
-- and costed segments other than SOSegment.
CREATE PROCEDURE pribeVik_GetSignOffReportFilter_v1(IN ServiceOrder VARCHAR(20), IN SOSegment VARCHAR(10), IN CompanyName VARCHAR(20),
  IN employeeNo VARCHAR(50), IN HideCompletedOrder VARCHAR(10))
BEGIN
  SELECT s.ServiceOrder AS ServiceOrderNo, CAST(s.Segment AS CHAR) AS SegmentNo,
         CASE s.Status WHEN 5 THEN 'Open' WHEN 15 THEN 'Realesed' WHEN 20 THEN 'Complete' WHEN 23 THEN 'Costed'
                       WHEN 35 THEN 'Cancelled' ELSE 'Unknown' END AS Status,
         IF(EXISTS (SELECT 1 FROM erp_SegmentAssignment a WHERE a.Company = s.Company AND a.ServiceOrder = s.ServiceOrder
                     AND a.Segment = s.Segment AND a.EmployeeNo = employeeNo), 1, 0) AS IsAssigned
    FROM erp_ServiceOrderSegment s
   WHERE s.Company = CompanyName AND s.ServiceOrder = ServiceOrder
     AND (LOWER(IFNULL(HideCompletedOrder, '')) <> 'true' OR s.Status NOT IN (20, 23) OR CAST(s.Segment AS CHAR) = SOSegment)
   ORDER BY s.Segment;
  SELECT IFNULL(NULLIF(k.Email, ''), c.Email) AS Email
    FROM erp_ServiceOrder o
    JOIN erp_Customer c ON c.Company = o.Company AND c.CustomerCode = o.CustomerCode
    LEFT JOIN erp_Contact k ON k.Company = o.Company AND k.CustomerCode = o.CustomerCode AND k.ContactName = o.ContactName
   WHERE o.Company = CompanyName AND o.ServiceOrder = ServiceOrder;
END //

-- An employee's foreman with the foreman's e-mail address (the fourth column).
CREATE PROCEDURE pribeVik_GetForemanDetails_v1(IN CompanyName VARCHAR(20), IN employeeNo VARCHAR(50), IN DLCode VARCHAR(20))
BEGIN
  SELECT e.EmployeeNo, e.Foreman, e.ForemanName, e.ForemanEmail FROM erp_vEmployee e
   WHERE e.Company = CompanyName AND e.EmployeeNo = employeeNo;
END //

-- Mail settings of a template (ResourceKey or functional point), read by position: subject key,
-- body key, template name, send flag, CC, SSL, SMTP user, password, port, server.
CREATE PROCEDURE pribeVik_GetMailSettings_v1(IN TemplateType VARCHAR(100))
BEGIN
  SELECT t.Subject, t.Body, t.ResourceKey, t.SendMail,
         IFNULL(NULLIF(t.RecipientCC, ''), IFNULL((SELECT m.Value FROM SmtpSetting m WHERE m.`Key` = 'CopyToEmailID'), '')) AS CopyToEmailID,
         IFNULL((SELECT m.Value FROM SmtpSetting m WHERE m.`Key` = 'IsSSL'), 'False') AS IsSSL,
         IFNULL((SELECT m.Value FROM SmtpSetting m WHERE m.`Key` = 'SMTPAuthUser'), '') AS SMTPAuthUser,
         IFNULL((SELECT m.Value FROM SmtpSetting m WHERE m.`Key` = 'SMTPAuthPwd'), '') AS SMTPAuthPwd,
         IFNULL((SELECT m.Value FROM SmtpSetting m WHERE m.`Key` = 'SMTPPort'), '') AS SMTPPort,
         IFNULL((SELECT m.Value FROM SmtpSetting m WHERE m.`Key` = 'SMTPServer'), '') AS SMTPServer
    FROM NotificationTemplate t
   WHERE t.ResourceKey = TemplateType OR t.FunctionalPointCode = TemplateType
   ORDER BY (t.ResourceKey = TemplateType) DESC, (t.Company <> '') DESC
   LIMIT 1;
END //

DELIMITER ;
