-- Equipment (units), models, warranties, meter readings and locations (ERP).

-- Unit with model, manufacturer, customer and address, in the columns the equipment readers take.
CREATE VIEW erp_vUnit AS
SELECT u.Company, u.UnitNo, u.SerialNo, u.ConfigurationCode, u.ModelNo AS ModelCode, IFNULL(m.Description, '') AS ModelDescription,
       IFNULL(m.Description, '') AS Description, IFNULL(m.ModelYear, 0) AS ModelYear, IFNULL(m.EquipmentType, '') AS EquipmentType,
       IFNULL(m.ProductCategory, '') AS ProductCategory, IFNULL(m.ProductCategory, '') AS ProductCategoryCode,
       IFNULL(m.ProductCategory, '') AS ProductCategoryDescription, IFNULL(m.ManufacturerCode, '') AS ManufacturerCode,
       IFNULL(mf.Description, '') AS Manufacturer, IFNULL(mf.Description, '') AS ManufacturerDescription,
       u.Status AS PhysicalStatus, 'Customer' AS OwnershipStatus, u.Status AS EquipmentStatus, u.Status AS FleetStatus,
       'Not available' AS RentalAvailabilityStatus, 'False' AS Allocated, '' AS OwnerEquipmentOffice,
       u.CustomerCode AS Customer, u.CustomerCode AS CustomerID, IFNULL(c.Name, '') AS CustomerName, u.CustMachNo,
       u.CustMachNo AS CustomerUnit, '' AS RentalCustomerCode, '' AS RentalCustomerName,
       u.LineOfBusiness AS LineOfBusinessCode, IFNULL(l.Description, '') AS LineOfBusinessDesc,
       u.LineOfBusiness AS LOBCode, IFNULL(l.Description, '') AS LOBDescription,
       u.MeterType1, u.MeterReading1, u.MeterType2, u.MeterReading2, u.MeterType1 AS MeterType, u.MeterReading1 AS MeterReading,
       IFNULL(CONCAT_WS(', ', NULLIF(a.AddressLine, ''), NULLIF(a.City, ''), NULLIF(a.State, ''), NULLIF(a.ZipCode, ''), NULLIF(a.Country, '')), '') AS Address,
       IFNULL(u.Latitude, a.Latitude) AS Latitude, IFNULL(u.Longitude, a.Longitude) AS Longitude, u.LastUpdatedOn
  FROM erp_Unit u
  LEFT JOIN erp_Model m ON m.Company = u.Company AND m.ModelNo = u.ModelNo
  LEFT JOIN erp_Manufacturer mf ON mf.Company = m.Company AND mf.ManufacturerCode = m.ManufacturerCode
  LEFT JOIN erp_Customer c ON c.Company = u.Company AND c.CustomerCode = u.CustomerCode
  LEFT JOIN erp_LineOfBusiness l ON l.Company = u.Company AND l.LineOfBusiness = u.LineOfBusiness
  LEFT JOIN erp_Address a ON a.AddressCode = IFNULL(u.AddressCode, c.AddressCode);

DELIMITER //

-- The unit of a segment (or the unit given).
CREATE PROCEDURE pribeVik_GetEquipmentDetails_v1(IN CompanyName VARCHAR(20), IN UnitNo VARCHAR(50), IN ServiceOrder VARCHAR(20), IN ServiceSegment INT,
  IN DLCode VARCHAR(20))
BEGIN
  SELECT v.* FROM erp_vUnit v
   WHERE v.Company = CompanyName
     AND v.UnitNo = IF(IFNULL(UnitNo, '') <> '', UnitNo,
                       (SELECT s.UnitNo FROM erp_ServiceOrderSegment s WHERE s.Company = CompanyName AND s.ServiceOrder = ServiceOrder
                           AND s.Segment = ServiceSegment));
END //

CREATE PROCEDURE pribeVik_GetEquipmentDetails_ML_v1(IN CompanyName VARCHAR(20), IN UnitNo VARCHAR(50), IN ServiceOrder VARCHAR(20), IN ServiceSegment INT,
  IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetEquipmentDetails_v1(CompanyName, UnitNo, ServiceOrder, ServiceSegment, DLCode);
END //

-- Units of one configuration.
CREATE PROCEDURE pribeVik_GetEquipmentConfiguration_v1(IN CompanyName VARCHAR(20), IN ConfigurationCode VARCHAR(50), IN DLCode VARCHAR(20))
BEGIN
  SELECT v.* FROM erp_vUnit v WHERE v.Company = CompanyName AND v.ConfigurationCode = ConfigurationCode ORDER BY v.UnitNo;
END //

CREATE PROCEDURE pribeVik_GetEquipmentConfiguration_ML_v1(IN CompanyName VARCHAR(20), IN ConfigurationCode VARCHAR(50), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetEquipmentConfiguration_v1(CompanyName, ConfigurationCode, DLCode);
END //

CREATE PROCEDURE pribeVik_GetEquipmentLocation_v1(IN CompanyName VARCHAR(20), IN UnitNo VARCHAR(50), IN DLCode VARCHAR(20))
BEGIN
  SELECT v.Latitude, v.Longitude, v.Address AS EquipmentAddress, IFNULL(v.LastUpdatedOn, UTC_TIMESTAMP()) AS Lastupdatedon
    FROM erp_vUnit v WHERE v.Company = CompanyName AND v.UnitNo = UnitNo;
END //

CREATE PROCEDURE pribeVik_GetEquipmentLocation_ML_v1(IN CompanyName VARCHAR(20), IN UnitNo VARCHAR(50), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetEquipmentLocation_v1(CompanyName, UnitNo, DLCode);
END //

-- Units of a customer found by number, serial or description (IsLookup 1: exact unit number).
-- A look-up (IsLookup 1) searches by model|unit|serial|product category|customer unit|customer,
-- each part a pattern ('%%' or a missing part: any).
CREATE PROCEDURE pribeVik_GetCustomerEquipments_v1(IN Company VARCHAR(20), IN CustomerCode VARCHAR(20), IN SearchText VARCHAR(200), IN IsLookup INT,
  IN IsAddEquipment INT, IN DLCode VARCHAR(20))
BEGIN
  DECLARE v_Parts VARCHAR(400) DEFAULT CONCAT(IFNULL(SearchText, ''), '|%%|%%|%%|%%|%%|%%');
  SELECT v.* FROM erp_vUnit v
   WHERE v.Company = Company AND (IFNULL(CustomerCode, '') = '' OR v.Customer = CustomerCode)
     AND (IF(IFNULL(IsLookup, 0) = 1, v.ModelCode LIKE CONCAT('%', SUBSTRING_INDEX(v_Parts, '|', 1), '%')
             AND v.UnitNo LIKE CONCAT('%', SUBSTRING_INDEX(SUBSTRING_INDEX(v_Parts, '|', 2), '|', -1), '%')
             AND v.SerialNo LIKE CONCAT('%', SUBSTRING_INDEX(SUBSTRING_INDEX(v_Parts, '|', 3), '|', -1), '%')
             AND IFNULL(v.ProductCategory, '') LIKE CONCAT('%', SUBSTRING_INDEX(SUBSTRING_INDEX(v_Parts, '|', 4), '|', -1), '%')
             AND v.CustMachNo LIKE CONCAT('%', SUBSTRING_INDEX(SUBSTRING_INDEX(v_Parts, '|', 5), '|', -1), '%')
             AND CONCAT(v.Customer, ' ', IFNULL(v.CustomerName, '')) LIKE CONCAT('%', SUBSTRING_INDEX(SUBSTRING_INDEX(v_Parts, '|', 6), '|', -1), '%'),
             v.UnitNo LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR v.SerialNo LIKE CONCAT('%', IFNULL(SearchText, ''), '%')
             OR v.ModelDescription LIKE CONCAT('%', IFNULL(SearchText, ''), '%')))
   ORDER BY v.UnitNo;
END //

CREATE PROCEDURE pribeVik_GetCustomerEquipments_ML_v1(IN Company VARCHAR(20), IN CustomerCode VARCHAR(20), IN SearchText VARCHAR(200), IN IsLookup INT,
  IN IsAddEquipment INT, IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetCustomerEquipments_v1(Company, CustomerCode, SearchText, IsLookup, IsAddEquipment, DLCode);
END //

-- Units found (table 0, one page) and their number (table 1, RecordCount).
CREATE PROCEDURE pribeVik_GetEquipments_v1(IN Company VARCHAR(20), IN CustomerCode VARCHAR(20), IN SearchText VARCHAR(200), IN NoOfRecords INT,
  IN UnitNo VARCHAR(50), IN SerialNo VARCHAR(50), IN CustomerMachineCode VARCHAR(50), IN PageIndex INT, IN PageSize INT,
  IN ConfigurationCode VARCHAR(50), IN DLCode VARCHAR(20))
BEGIN
  DECLARE v_Size INT DEFAULT IF(IFNULL(PageSize, 0) > 0, PageSize, IF(IFNULL(NoOfRecords, 0) > 0, NoOfRecords, 100000));
  DECLARE v_Start INT DEFAULT (GREATEST(IFNULL(PageIndex, 1), 1) - 1) * IF(IFNULL(PageSize, 0) > 0, PageSize, 0);
  DECLARE v_Count INT DEFAULT 0;
  DROP TEMPORARY TABLE IF EXISTS tmp_Units;
  CREATE TEMPORARY TABLE tmp_Units AS
  SELECT v.* FROM erp_vUnit v
   WHERE v.Company = Company AND (IFNULL(CustomerCode, '') = '' OR v.Customer = CustomerCode)
     AND (IFNULL(UnitNo, '') = '' OR v.UnitNo LIKE CONCAT('%', UnitNo, '%'))
     AND (IFNULL(SerialNo, '') = '' OR v.SerialNo LIKE CONCAT('%', SerialNo, '%'))
     AND (IFNULL(CustomerMachineCode, '') = '' OR v.CustMachNo LIKE CONCAT('%', CustomerMachineCode, '%'))
     AND (IFNULL(ConfigurationCode, '') = '' OR v.ConfigurationCode = ConfigurationCode)
     AND (IFNULL(SearchText, '') = '' OR v.UnitNo LIKE CONCAT('%', SearchText, '%') OR v.SerialNo LIKE CONCAT('%', SearchText, '%')
          OR v.ModelDescription LIKE CONCAT('%', SearchText, '%'));
  SELECT COUNT(*) INTO v_Count FROM tmp_Units;
  SELECT u.* FROM tmp_Units u ORDER BY u.UnitNo LIMIT v_Size OFFSET v_Start;
  SELECT v_Count AS RecordCount;
  DROP TEMPORARY TABLE tmp_Units;
END //

CREATE PROCEDURE pribeVik_GetEquipments_ML_v1(IN Company VARCHAR(20), IN CustomerCode VARCHAR(20), IN SearchText VARCHAR(200), IN NoOfRecords INT,
  IN UnitNo VARCHAR(50), IN SerialNo VARCHAR(50), IN CustomerMachineCode VARCHAR(50), IN PageIndex INT, IN PageSize INT,
  IN ConfigurationCode VARCHAR(50), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetEquipments_v1(Company, CustomerCode, SearchText, NoOfRecords, UnitNo, SerialNo, CustomerMachineCode, PageIndex, PageSize,
    ConfigurationCode, DLCode);
END //

CREATE PROCEDURE pribeVik_GetallUnit_v1(IN companyname VARCHAR(20), IN SearchText VARCHAR(200), IN NoOfRecords VARCHAR(10), IN DLCode VARCHAR(20))
BEGIN
  SELECT v.ModelCode, v.ModelDescription AS Description, v.SerialNo, v.UnitNo, v.CustomerID, v.CustomerName, v.Manufacturer, v.ManufacturerCode
    FROM erp_vUnit v
   WHERE v.Company = companyname
     AND (v.UnitNo LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR v.SerialNo LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY v.UnitNo;
END //

CREATE PROCEDURE pribeVik_GetallUnit_ML_v1(IN companyname VARCHAR(20), IN SearchText VARCHAR(200), IN NoOfRecords VARCHAR(10), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetallUnit_v1(companyname, SearchText, NoOfRecords, DLCode);
END //

CREATE PROCEDURE pribeVik_GetModelsForAutosuggest_v1(IN CompanyName VARCHAR(20), IN SearchText VARCHAR(200), IN NoOfRecords INT, IN DLCode VARCHAR(20))
BEGIN
  DECLARE v_Limit INT DEFAULT IF(IFNULL(NoOfRecords, 0) > 0, NoOfRecords, 100000);
  SELECT m.ModelNo AS ModelCode, m.Description AS ModelDescription, m.ManufacturerCode, IFNULL(mf.Description, '') AS ManufacturerDescription,
         m.EquipmentType, m.ProductCategory, '' AS LOBCode, '' AS LOBDescription
    FROM erp_Model m LEFT JOIN erp_Manufacturer mf ON mf.Company = m.Company AND mf.ManufacturerCode = m.ManufacturerCode
   WHERE m.Company = CompanyName
     AND (m.ModelNo LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR m.Description LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY m.ModelNo
   LIMIT v_Limit;
END //

CREATE PROCEDURE pribeVik_GetModelsForAutosuggest_ML_v1(IN CompanyName VARCHAR(20), IN SearchText VARCHAR(200), IN NoOfRecords INT, IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetModelsForAutosuggest_v1(CompanyName, SearchText, NoOfRecords, DLCode);
END //

-- Warranties of a unit (or of a segment's unit).
CREATE PROCEDURE pribeVik_GetWarrantyInformation_v1(IN CompanyName VARCHAR(20), IN UnitNo VARCHAR(50), IN ServiceOrder VARCHAR(20), IN ServiceOrderNo INT,
  IN DLCode VARCHAR(20))
BEGIN
  SELECT w.WarrantyCode, IFNULL(c.Description, '') AS Description, w.WarrantyCertNo, w.StartDate, w.EndDate, w.Status, w.StartReading, w.EndReading
    FROM erp_UnitWarranty w LEFT JOIN erp_Warranty c ON c.Company = w.Company AND c.WarCode = w.WarrantyCode
   WHERE w.Company = CompanyName
     AND w.UnitNo = IF(IFNULL(UnitNo, '') <> '', UnitNo,
                       (SELECT s.UnitNo FROM erp_ServiceOrderSegment s WHERE s.Company = CompanyName AND s.ServiceOrder = ServiceOrder
                           AND s.Segment = ServiceOrderNo))
   ORDER BY w.StartDate;
END //

CREATE PROCEDURE pribeVik_GetWarrantyInformation_ML_v1(IN CompanyName VARCHAR(20), IN UnitNo VARCHAR(50), IN ServiceOrder VARCHAR(20), IN ServiceOrderNo INT,
  IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetWarrantyInformation_v1(CompanyName, UnitNo, ServiceOrder, ServiceOrderNo, DLCode);
END //

-- Meters of a segment's unit: the unit's readings and the ones taken on the segment.
CREATE PROCEDURE pribeVik_GetMeterReadingdEtails_v1(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20), IN ServiceSegment INT)
BEGIN
  SELECT u.MeterType1, u.MeterType2, 1 AS Equip_MeterSequence1, 2 AS Equip_MeterSequence2, u.MeterReading1 AS Equip_MeterReading1,
         u.MeterReading2 AS Equip_MeterReading2, u.MeterReading1 AS TotalMeterReading1, u.MeterReading2 AS TotalMeterReading2,
         IFNULL(r.MeterReading1, 0) AS Seg_MeterReading1, IFNULL(r.MeterReading2, 0) AS Seg_MeterReading2
    FROM erp_ServiceOrderSegment s
    JOIN erp_Unit u ON u.Company = s.Company AND u.UnitNo = s.UnitNo
    LEFT JOIN erp_SegmentMeterReading r ON r.Company = s.Company AND r.ServiceOrder = s.ServiceOrder AND r.Segment = s.Segment
   WHERE s.Company = CompanyName AND s.ServiceOrder = ServiceOrder AND s.Segment = ServiceSegment;
END //

-- Past service of a unit (completed segments), by order and date range (text dates).
CREATE PROCEDURE pribeVik_GetLegacyData_v1(IN Company VARCHAR(20), IN UnitNo VARCHAR(50), IN ServiceOrder VARCHAR(20), IN OrderDate VARCHAR(30),
  IN OrderEndDate VARCHAR(30))
BEGIN
  SELECT v.ServiceOrderNo, v.ServiceOrderSegmentNo, v.ServiceOrderDescription, v.ESTStartTime, v.ESTEndTime, v.ServiceOrderStatus, v.Customer,
         v.UnitNo, v.JobCode, v.JobDescription, v.TotalActHours
    FROM erp_vSegment v
   WHERE v.Company = Company AND (IFNULL(UnitNo, '') = '' OR v.UnitNo = UnitNo)
     AND (IFNULL(ServiceOrder, '') = '' OR v.ServiceOrderNo = ServiceOrder)
     AND (IFNULL(OrderDate, '') = '' OR v.ESTStartTime >= CAST(OrderDate AS DATETIME))
     AND (IFNULL(OrderEndDate, '') = '' OR v.ESTStartTime <= CAST(OrderEndDate AS DATETIME))
     AND v.StatusCode IN (20, 23)
   ORDER BY v.ESTStartTime DESC;
END //

DELIMITER ;
