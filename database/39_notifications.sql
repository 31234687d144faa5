-- Service quotes, SMS / e-mail templates and SMTP settings (the scheduler connections eScheduler
-- and ePriroRia point at this database too), and notifications to dispatchers.
DELIMITER //

-- A service quote request (row: its SQRID), its items, and the dispatcher's answer.
CREATE PROCEDURE pribeVik_SaveServicequotes_v1(IN Company VARCHAR(20), IN EquipmentDetails TEXT, IN CustomerDetails TEXT, IN Notes TEXT,
  IN CreatedBy VARCHAR(50), IN Createdon DATETIME, IN Mobileno VARCHAR(50), IN Email VARCHAR(200), IN ServiceCenter VARCHAR(20))
BEGIN
  INSERT INTO ServiceQuote (Company, EquipmentDetails, CustomerDetails, Notes, CreatedBy, Createdon, Mobileno, Email, ServiceCenter)
  VALUES (Company, EquipmentDetails, CustomerDetails, Notes, IFNULL(CreatedBy, ''), IFNULL(Createdon, UTC_TIMESTAMP()), IFNULL(Mobileno, ''),
          IFNULL(Email, ''), IFNULL(ServiceCenter, ''));
  SELECT LAST_INSERT_ID() AS SQRID;
END //

CREATE PROCEDURE pribeVik_SaveItemdetails_v1(IN SQRID VARCHAR(20), IN ItemDetails VARCHAR(400), IN ItemType VARCHAR(50), IN Quantity VARCHAR(20))
BEGIN
  INSERT INTO ServiceQuoteItem (SQRID, ItemDetails, ItemType, Quantity)
  VALUES (CAST(SQRID AS SIGNED), IFNULL(ItemDetails, ''), IFNULL(ItemType, ''), IFNULL(Quantity, ''));
END //

-- The caller counts the rows changed.
CREATE PROCEDURE pribeVik_UpdateServicequotes_v1(IN SQRID INT, IN ReceiverID VARCHAR(50), IN Status VARCHAR(50), IN Remark VARCHAR(2000))
BEGIN
  UPDATE ServiceQuote q SET q.ReceiverID = IFNULL(ReceiverID, q.ReceiverID), q.Status = IFNULL(Status, q.Status), q.Remark = IFNULL(Remark, q.Remark)
   WHERE q.SQRID = SQRID;
END //

-- Which quote documents (templates) are sent: per company and service centre, else the general ones.
CREATE PROCEDURE ePriroRia_ServiceQuoteSetting_v1(IN Company VARCHAR(20), IN servicecenter VARCHAR(20))
BEGIN
  SELECT s.TemplateType, s.TemplateName, s.Flag FROM ServiceQuoteSetting s
   WHERE (s.Company = IFNULL(Company, '') AND s.ServiceCenter IN ('', IFNULL(servicecenter, '')))
      OR (s.Company = '' AND NOT EXISTS (SELECT 1 FROM ServiceQuoteSetting x WHERE x.Company = IFNULL(Company, '')))
   ORDER BY s.TemplateType;
END //

CREATE PROCEDURE eScheduler_ServiceQuoteSetting_v1()
BEGIN
  SELECT s.TemplateType, s.TemplateName, s.Flag FROM ServiceQuoteSetting s WHERE s.Company = '' ORDER BY s.TemplateType;
END //

-- SMS / e-mail text of a notification (ResourceKey) for a culture, company and service centre;
-- the company's own template wins over the general one (empty company).
CREATE PROCEDURE eScheduler_GetSMSEMAILBody_v1(IN ResourceKey VARCHAR(100), IN CultureID VARCHAR(10), IN Company VARCHAR(20), IN ServiceCenter VARCHAR(20))
BEGIN
  SELECT t.SendMail, t.Subject, t.Body, t.RecipientTo, t.RecipientCC FROM NotificationTemplate t
   WHERE t.ResourceKey = ResourceKey AND CAST(t.CultureID AS CHAR) = IFNULL(NULLIF(CultureID, ''), '1')
     AND t.Company IN ('', IFNULL(Company, '')) AND t.ServiceCenter IN ('', IFNULL(ServiceCenter, ''))
   ORDER BY (t.Company <> '') DESC, (t.ServiceCenter <> '') DESC
   LIMIT 1;
END //

-- ePriroRia templates of a functional point: table 0 one row per recipient (SendToName: 'General
-- To', 'Technician', ...) with its e-mail and SMS settings ('immediate' when sent) and the general
-- recipients of each, table 1 the texts of the culture per recipient and Type (Email / SMS). 'all'
-- rows apply to every company and service centre.
CREATE PROCEDURE ePriroRia_GetNotificationTemplateSetup_v1(IN Company VARCHAR(20), IN ServiceCenter VARCHAR(20), IN FunctionalPointCode VARCHAR(100),
  IN ModuleName VARCHAR(100), IN CultureCode VARCHAR(20))
BEGIN
  SELECT IF(t.Company = '', 'all', t.Company) AS Company, IF(t.ServiceCenter = '', 'all', t.ServiceCenter) AS ServiceCenter,
         t.FunctionalPointCode, MAX(t.ModuleName) AS ModuleName, t.SendToName,
         IF(MAX(t.Type = 'Email' AND t.SendMail = 1), 'immediate', '') AS Email, IF(MAX(t.Type = 'SMS' AND t.SendMail = 1), 'immediate', '') AS SMS,
         MAX(IF(t.Type = 'Email', t.RecipientTo, '')) AS EmailGenTo, MAX(IF(t.Type = 'Email', t.RecipientCC, '')) AS EmailGenCC,
         MAX(IF(t.Type = 'SMS', t.RecipientTo, '')) AS SMSGenTo, MAX(IF(t.Type = 'SMS', t.RecipientCC, '')) AS SMSGenCc
    FROM NotificationTemplate t
   WHERE t.FunctionalPointCode = FunctionalPointCode AND (IFNULL(ModuleName, '') = '' OR t.ModuleName IN ('', ModuleName))
     AND t.Company IN ('', IFNULL(Company, ''))
   GROUP BY t.Company, t.ServiceCenter, t.FunctionalPointCode, t.SendToName;
  SELECT IF(t.Company = '', 'all', t.Company) AS Company, IF(t.ServiceCenter = '', 'all', t.ServiceCenter) AS ServiceCenter,
         c.CultureCode, t.SendToName, t.Type, t.Subject, t.Body, t.SendMail
    FROM NotificationTemplate t JOIN Culture c ON c.CultureID = t.CultureID
   WHERE t.FunctionalPointCode = FunctionalPointCode AND (IFNULL(ModuleName, '') = '' OR t.ModuleName IN ('', ModuleName))
     AND t.Company IN ('', IFNULL(Company, '')) AND (IFNULL(CultureCode, '') = '' OR c.CultureCode = CultureCode);
END //

-- SMTP settings as Key / Value rows (eScheduler and ePriroRia), and the ePriroRia MFA mail
-- settings as one row (MFAEnabled False: the Key / Value settings are used).
CREATE PROCEDURE eScheduler_GetSMTPDetails_v1()
BEGIN
  SELECT s.`Key`, s.Value FROM SmtpSetting s ORDER BY s.`Key`;
END //

CREATE PROCEDURE ePriroRia_GetSmtpDetails_v1()
BEGIN
  SELECT s.`Key`, s.Value FROM SmtpSetting s ORDER BY s.`Key`;
END //

CREATE PROCEDURE ePriroRia_Get_MFA_SMTPDetails_v1()
BEGIN
  SELECT IFNULL(MAX(IF(s.`Key` = 'MFAEnabled', s.Value, NULL)), 'False') AS MFAEnabled,
         IFNULL(MAX(IF(s.`Key` = 'TenantId', s.Value, NULL)), '') AS TenantId,
         IFNULL(MAX(IF(s.`Key` = 'ClientId', s.Value, NULL)), '') AS ClientId,
         IFNULL(MAX(IF(s.`Key` = 'ClientSecreatValue', s.Value, NULL)), '') AS ClientSecreatValue,
         IFNULL(MAX(IF(s.`Key` = 'AdminEmailID', s.Value, NULL)), '') AS AdminEmailID
    FROM SmtpSetting s;
END //

-- A notification for the dispatchers (scheduler).
CREATE PROCEDURE eScheduler_SaveNotification_v1(IN Company VARCHAR(20), IN ServiceCenter VARCHAR(20), IN ServiceOrder VARCHAR(20),
  IN ServiceSegment VARCHAR(10), IN EstimatedStartTime DATETIME, IN EstimatedEndTime DATETIME, IN OtherLineNo INT, IN EmployeeNo VARCHAR(50),
  IN EmployeeForemen VARCHAR(50), IN MessageCode VARCHAR(100), IN IsRead VARCHAR(10))
BEGIN
  INSERT INTO Notification (Company, ServiceCenter, ServiceOrder, ServiceSegment, EstimatedStartTime, EstimatedEndTime, OtherLineNo, EmployeeNo,
                            EmployeeForemen, MessageCode, IsRead, CreatedOn)
  VALUES (Company, IFNULL(ServiceCenter, ''), IFNULL(ServiceOrder, ''), IFNULL(ServiceSegment, ''), EstimatedStartTime, EstimatedEndTime,
          OtherLineNo, IFNULL(EmployeeNo, ''), IFNULL(EmployeeForemen, ''), IFNULL(MessageCode, ''), IFNULL(IsRead, '0'), UTC_TIMESTAMP());
END //

-- Unread notifications (IsRead '0', as SaveNotification stores them) of an employee per message
-- code; an empty MessageCode counts every code. Rows saved without a service centre count in all.
CREATE PROCEDURE eScheduler_GetNotificationCount_v1(IN Company VARCHAR(20), IN ServiceCenter VARCHAR(20), IN EmployeeNo VARCHAR(50),
  IN MessageCode VARCHAR(100))
BEGIN
  SELECT n.MessageCode, COUNT(*) AS NotificationCount FROM Notification n
   WHERE n.Company = Company AND n.EmployeeNo = EmployeeNo AND n.IsRead = '0'
     AND (IFNULL(ServiceCenter, '') = '' OR n.ServiceCenter IN ('', ServiceCenter))
     AND (IFNULL(MessageCode, '') = '' OR n.MessageCode = MessageCode)
   GROUP BY n.MessageCode
   ORDER BY n.MessageCode;
END //

DELIMITER ;
