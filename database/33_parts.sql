-- Parts, warehouses and stock, and the other (cost component) lines of segments (ERP).
DELIMITER //

-- Warehouses a technician may issue parts from (his authorised van warehouses, else all).
CREATE PROCEDURE pribeVik_GetAllWarehouses_v1(IN CompanyName VARCHAR(20), IN EmployeeNo VARCHAR(50), IN DLCode VARCHAR(20))
BEGIN
  SELECT w.WarehouseCode, w.Description AS WarehouseDescription, w.WarehouseType FROM erp_Warehouse w
   WHERE w.Company = CompanyName
     AND (IFNULL(EmployeeNo, '') = ''
          OR NOT EXISTS (SELECT 1 FROM erp_VanWarehouseAuth a WHERE a.Company = w.Company AND a.EmployeeNo = EmployeeNo)
          OR EXISTS (SELECT 1 FROM erp_VanWarehouseAuth a WHERE a.Company = w.Company AND a.EmployeeNo = EmployeeNo
                        AND a.WarehouseCode = w.WarehouseCode AND a.PartIssueAllowed = 1))
   ORDER BY w.WarehouseCode;
END //

CREATE PROCEDURE pribeVik_GetAllWarehouses_ML_v1(IN CompanyName VARCHAR(20), IN EmployeeNo VARCHAR(50), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetAllWarehouses_v1(CompanyName, EmployeeNo, DLCode);
END //

CREATE PROCEDURE pribeVik_GetWarehousesAutosuggest_v1(IN companyname VARCHAR(20), IN SearchText VARCHAR(200), IN DLCode VARCHAR(20),
  IN NoOfRecords VARCHAR(10), IN EmployeeNo VARCHAR(50))
BEGIN
  SELECT w.WarehouseCode, w.Description AS WarehouseDescription FROM erp_Warehouse w
   WHERE w.Company = companyname
     AND (w.WarehouseCode LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR w.Description LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY w.WarehouseCode;
END //

-- The multi-language twin of GET_WAREHOUSES_AUTOSUGGEST (the code picks GET_ALL_WAREHOUSES_ML,
-- which has three parameters, for it).
CREATE PROCEDURE pribeVik_GetWarehousesAutosuggest_ML_v1(IN companyname VARCHAR(20), IN SearchText VARCHAR(200), IN DLCode VARCHAR(20),
  IN NoOfRecords VARCHAR(10), IN EmployeeNo VARCHAR(50))
BEGIN
  CALL pribeVik_GetWarehousesAutosuggest_v1(companyname, SearchText, DLCode, NoOfRecords, EmployeeNo);
END //

-- Stock of a part per warehouse (all warehouses of the company).
CREATE PROCEDURE pribeVik_GetInventoryByWarehouse_v1(IN CompanyName VARCHAR(20), IN PartCode VARCHAR(50), IN ServiceCenter VARCHAR(20),
  IN DLCode VARCHAR(20), IN EmployeeNum VARCHAR(50))
BEGIN
  SELECT p.Description AS PartDescription, w.WarehouseCode AS WHouse, w.Description AS WDesc, SUM(i.OnHand) AS IOnHand,
         SUM(i.Allocated) AS TAlloc, SUM(i.OnOrder) AS IOnOrd, SUM(i.Reserved) AS RAlloc, SUM(i.OnHold) AS OnHold, p.Unit,
         SUM(i.OnHand - i.Allocated - i.Reserved - i.OnHold) AS InvAvl
    FROM erp_Inventory i
    JOIN erp_Part p ON p.Company = i.Company AND p.PartCode = i.PartCode
    JOIN erp_Warehouse w ON w.Company = i.Company AND w.WarehouseCode = i.WarehouseCode
   WHERE i.Company = CompanyName AND i.PartCode = PartCode
   GROUP BY p.Description, w.WarehouseCode, w.Description, p.Unit
   ORDER BY w.WarehouseCode;
END //

CREATE PROCEDURE pribeVik_GetInventoryByWarehouse_ML_v1(IN CompanyName VARCHAR(20), IN PartCode VARCHAR(50), IN ServiceCenter VARCHAR(20),
  IN DLCode VARCHAR(20), IN EmployeeNum VARCHAR(50))
BEGIN
  CALL pribeVik_GetInventoryByWarehouse_v1(CompanyName, PartCode, ServiceCenter, DLCode, EmployeeNum);
END //

-- Stock of a part per bin location of one warehouse.
CREATE PROCEDURE pribeVik_GetInventoryByWarehouseLocation_v1(IN CompanyName VARCHAR(20), IN PartCode VARCHAR(50), IN WarehouseCode VARCHAR(20),
  IN DLCode VARCHAR(20))
BEGIN
  SELECT w.WarehouseCode, w.Description AS WarehouseDesc, i.BinLocation, i.OnHand AS IOnHand, i.Allocated, i.OnOrder AS IOnOrd,
         i.OnHold, p.Unit
    FROM erp_Inventory i
    JOIN erp_Part p ON p.Company = i.Company AND p.PartCode = i.PartCode
    JOIN erp_Warehouse w ON w.Company = i.Company AND w.WarehouseCode = i.WarehouseCode
   WHERE i.Company = CompanyName AND i.PartCode = PartCode AND i.WarehouseCode = WarehouseCode
   ORDER BY i.BinLocation;
END //

CREATE PROCEDURE pribeVik_GetInventoryByWarehouseLocation_ML_v1(IN CompanyName VARCHAR(20), IN PartCode VARCHAR(50), IN WarehouseCode VARCHAR(20),
  IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetInventoryByWarehouseLocation_v1(CompanyName, PartCode, WarehouseCode, DLCode);
END //

-- Parts for the part picker, with the service centre's warehouse: SearchText is found in the code
-- or the description; with SearchSeprate True (the SeparatePartSearch setting) the code holds
-- SearchText and the description SearchDesc.
CREATE PROCEDURE pribeVik_GetPartsForAutosuggest_v1(IN CompanyName VARCHAR(20), IN SearchText VARCHAR(200), IN NoOfRecords INT,
  IN ServiceCenter VARCHAR(20), IN SearchDesc VARCHAR(200), IN SearchSeprate VARCHAR(50), IN DLCode VARCHAR(20))
BEGIN
  DECLARE v_Limit INT DEFAULT IF(IFNULL(NoOfRecords, 0) > 0, NoOfRecords, 100000);
  SELECT p.PartCode, p.Description AS PartDescription,
         IFNULL((SELECT w.WarehouseCode FROM erp_Warehouse w WHERE w.Company = p.Company AND w.ServiceCenter = IFNULL(ServiceCenter, '')
                  ORDER BY w.WarehouseType = 'Main' DESC, w.WarehouseCode LIMIT 1), '') AS Warehouse, p.Unit,
         p.ManufacturerCode, p.SalesPrice
    FROM erp_Part p
   WHERE p.Company = CompanyName
     AND IF(LOWER(IFNULL(SearchSeprate, '')) IN ('1', 'true'),
            p.PartCode LIKE CONCAT('%', IFNULL(SearchText, ''), '%') AND p.Description LIKE CONCAT('%', IFNULL(SearchDesc, ''), '%'),
            p.PartCode LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR p.Description LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY p.PartCode
   LIMIT v_Limit;
END //

CREATE PROCEDURE pribeVik_GetPartsForAutosuggest_ML_v1(IN CompanyName VARCHAR(20), IN SearchText VARCHAR(200), IN NoOfRecords INT,
  IN ServiceCenter VARCHAR(20), IN SearchDesc VARCHAR(200), IN SearchSeprate VARCHAR(50), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetPartsForAutosuggest_v1(CompanyName, SearchText, NoOfRecords, ServiceCenter, SearchDesc, SearchSeprate, DLCode);
END //

-- Parts that replace the part searched for.
CREATE PROCEDURE pribeVik_GetReplacementParts_v1(IN CompanyName VARCHAR(20), IN SearchText VARCHAR(200), IN ServiceCenter VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  SELECT r.PartCode, r.Description AS PartDescription,
         IFNULL((SELECT w.WarehouseCode FROM erp_Warehouse w WHERE w.Company = r.Company AND w.ServiceCenter = IFNULL(ServiceCenter, '')
                  ORDER BY w.WarehouseType = 'Main' DESC, w.WarehouseCode LIMIT 1), '') AS Warehouse, r.Unit
    FROM erp_Part p JOIN erp_Part r ON r.Company = p.Company AND r.PartCode = p.ReplacedBy
   WHERE p.Company = CompanyName AND p.PartCode = SearchText;
END //

CREATE PROCEDURE pribeVik_GetReplacementParts_ML_v1(IN CompanyName VARCHAR(20), IN SearchText VARCHAR(200), IN ServiceCenter VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetReplacementParts_v1(CompanyName, SearchText, ServiceCenter, DLCode);
END //

-- Part lines of a segment.
CREATE PROCEDURE pribeVik_GetServiceOrderParts_v1(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10), IN DLCode VARCHAR(20))
BEGIN
  SELECT l.PartCode, IFNULL(p.Description, '') AS PartDescription, l.Warehouse, l.Quantity, l.ToBeDelivered, l.BackOrder, l.Delivered,
         l.SalesPrice, IF(l.Delivered = 0, 1, 0) AS IsEditable, l.LineNo AS LineNumber, IFNULL(m.Description, '') AS ManufacturerName,
         IFNULL(sc.AddressLine, '') AS ShipToAddress, v.DisplayWorksiteAddress AS WorkSiteAddress, IFNULL(w.WarehouseType, '') AS WarehouseType,
         l.Delivered AS MaxReturnQty, IFNULL(p.Unit, '') AS Unit, l.SalesPrice AS YourPrice
    FROM erp_SOPart l
    JOIN erp_vSegment v ON v.Company = l.Company AND v.ServiceOrderNo = l.ServiceOrder AND v.Segment = l.Segment
    LEFT JOIN erp_Part p ON p.Company = l.Company AND p.PartCode = l.PartCode
    LEFT JOIN erp_Manufacturer m ON m.Company = p.Company AND m.ManufacturerCode = p.ManufacturerCode
    LEFT JOIN erp_Warehouse w ON w.Company = l.Company AND w.WarehouseCode = l.Warehouse
    LEFT JOIN erp_ServiceCenter s ON s.Company = l.Company AND s.ServiceCenter = v.ServiceCenter
    LEFT JOIN erp_Address sc ON sc.AddressCode = s.AddressCode
   WHERE l.Company = CompanyName AND l.ServiceOrder = ServiceOrder AND CAST(l.Segment AS CHAR) = ServiceSegment
   ORDER BY l.LineNo;
END //

CREATE PROCEDURE pribeVik_GetServiceOrderParts_ML_v1(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetServiceOrderParts_v1(CompanyName, ServiceOrder, ServiceSegment, DLCode);
END //

-- Parts sent back from the punch-out catalogue: PartList is "CODE|QTY,CODE|QTY" (or codes
-- alone), SegmentLength cuts the catalogue code to the ERP's length (0: whole code). The caller
-- matches the catalogue's manufacturer name against ManufacturerDescriptionLower.
CREATE PROCEDURE pribeVik_GetPartsDetails_v1(IN CompanyName VARCHAR(20), IN BusinessPartnerId VARCHAR(20), IN PartList TEXT, IN SegmentLength INT)
BEGIN
  DECLARE v_Rest TEXT DEFAULT IFNULL(PartList, '');
  DECLARE v_Item VARCHAR(200);
  DECLARE v_Code VARCHAR(100);
  DECLARE v_Qty INT;
  DROP TEMPORARY TABLE IF EXISTS tmp_Parts;
  CREATE TEMPORARY TABLE tmp_Parts (PartCodeWS VARCHAR(100), Qty INT);
  WHILE v_Rest <> '' DO
    SET v_Item = TRIM(BOTH '''' FROM TRIM(SUBSTRING_INDEX(v_Rest, ',', 1)));
    SET v_Rest = IF(LOCATE(',', v_Rest) > 0, SUBSTRING(v_Rest, LOCATE(',', v_Rest) + 1), '');
    IF v_Item <> '' THEN
      SET v_Code = SUBSTRING_INDEX(v_Item, '|', 1);
      SET v_Qty = IF(LOCATE('|', v_Item) > 0, CAST(SUBSTRING_INDEX(v_Item, '|', -1) AS SIGNED), 1);
      INSERT INTO tmp_Parts VALUES (v_Code, v_Qty);
    END IF;
  END WHILE;
  SELECT t.PartCodeWS, p.PartCode, p.Description AS PartDescription, p.ManufacturerCode, IFNULL(m.Description, '') AS ManufacturerDescription,
         LOWER(IFNULL(m.Description, '')) AS ManufacturerDescriptionLower, p.Unit AS UnitCode, t.Qty, p.SalesPrice
    FROM tmp_Parts t
    JOIN erp_Part p ON p.Company = CompanyName
     AND p.PartCode = IF(IFNULL(SegmentLength, 0) > 0, LEFT(t.PartCodeWS, SegmentLength), t.PartCodeWS)
    LEFT JOIN erp_Manufacturer m ON m.Company = p.Company AND m.ManufacturerCode = p.ManufacturerCode;
  DROP TEMPORARY TABLE tmp_Parts;
END //

-- Van warehouses of technicians and whether they may issue parts from them (PartIssueAllowed 1).
CREATE PROCEDURE pribeVik_GetVanwarehouseAuthorizationDetails_v1(IN Company VARCHAR(20), IN EmployeeNum VARCHAR(50), IN DLCode VARCHAR(20))
BEGIN
  SELECT w.WarehouseCode AS WareHouseCode, w.Description AS WarehouseDescription, IFNULL(EmployeeNum, '') AS EmployeeNum,
         IFNULL(a.PartIssueAllowed, 0) AS PartIssueAllowed
    FROM erp_Warehouse w
    LEFT JOIN erp_VanWarehouseAuth a ON a.Company = w.Company AND a.WarehouseCode = w.WarehouseCode AND a.EmployeeNo = IFNULL(EmployeeNum, '')
   WHERE w.Company = Company AND w.WarehouseType = 'Van'
   ORDER BY w.WarehouseCode;
END //

CREATE PROCEDURE pribeVik_GetVanwarehouseAuthorizationDetails_ML_v1(IN Company VARCHAR(20), IN EmployeeNum VARCHAR(50), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetVanwarehouseAuthorizationDetails_v1(Company, EmployeeNum, DLCode);
END //

-- The warehouses a technician is authorised on (one warehouse when WarehouseCode is given).
CREATE PROCEDURE pribeVik_GetVanwarehouseAuthorizationDetailsfilter_v1(IN Company VARCHAR(20), IN EmployeeNum VARCHAR(50), IN WarehouseCode VARCHAR(20),
  IN DLCode VARCHAR(20))
BEGIN
  SELECT w.WarehouseCode AS WareHouseCode, w.Description AS WarehouseDescription, a.EmployeeNo AS EmployeeNum, a.PartIssueAllowed
    FROM erp_VanWarehouseAuth a
    JOIN erp_Warehouse w ON w.Company = a.Company AND w.WarehouseCode = a.WarehouseCode
   WHERE a.Company = Company AND a.EmployeeNo = IFNULL(EmployeeNum, '') AND a.PartIssueAllowed = 1
     AND (IFNULL(WarehouseCode, '') = '' OR w.WarehouseCode = WarehouseCode)
   ORDER BY w.WarehouseCode;
END //

CREATE PROCEDURE pribeVik_GetVanwarehouseAuthorizationDetailsfilter_ML_v1(IN Company VARCHAR(20), IN EmployeeNum VARCHAR(50), IN WarehouseCode VARCHAR(20),
  IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetVanwarehouseAuthorizationDetailsfilter_v1(Company, EmployeeNum, WarehouseCode, DLCode);
END //

-- Technicians authorised on a van warehouse.
CREATE PROCEDURE pribeVik_GetVantechnicianAuthorizationDetailsfilter_v1(IN Company VARCHAR(20), IN EmployeeNum VARCHAR(50), IN WarehouseCode VARCHAR(20),
  IN DLCode VARCHAR(20))
BEGIN
  SELECT a.WarehouseCode AS WareHouseCode, w.Description AS WarehouseDescription, a.EmployeeNo AS EmployeeNum,
         IFNULL(e.EmployeeName, '') AS EmployeeName, a.PartIssueAllowed
    FROM erp_VanWarehouseAuth a
    JOIN erp_Warehouse w ON w.Company = a.Company AND w.WarehouseCode = a.WarehouseCode
    LEFT JOIN erp_Employee e ON e.Company = a.Company AND e.EmployeeNo = a.EmployeeNo
   WHERE a.Company = Company AND a.PartIssueAllowed = 1 AND (IFNULL(WarehouseCode, '') = '' OR a.WarehouseCode = WarehouseCode)
     AND (IFNULL(EmployeeNum, '') = '' OR a.EmployeeNo = EmployeeNum)
   ORDER BY a.WarehouseCode, a.EmployeeNo;
END //

CREATE PROCEDURE pribeVik_GetVantechnicianAuthorizationDetails_ML_v1(IN Company VARCHAR(20), IN EmployeeNum VARCHAR(50), IN WarehouseCode VARCHAR(20),
  IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetVantechnicianAuthorizationDetailsfilter_v1(Company, EmployeeNum, WarehouseCode, DLCode);
END //

CREATE PROCEDURE pribeVik_SaveUpdateVanWarehouseAuthorizationDetails_v1(IN Company VARCHAR(20), IN EmployeeNumber VARCHAR(50),
  IN WareHouseCode VARCHAR(20), IN PartIssueAllowed VARCHAR(10))
BEGIN
  INSERT INTO erp_VanWarehouseAuth (Company, EmployeeNo, WarehouseCode, PartIssueAllowed)
  VALUES (Company, EmployeeNumber, WareHouseCode, IF(LOWER(IFNULL(PartIssueAllowed, '')) IN ('1', 'true'), 1, 0))
  ON DUPLICATE KEY UPDATE PartIssueAllowed = VALUES(PartIssueAllowed);
END //

-- Other (cost component) lines of a segment, and cost components for the picker.
CREATE PROCEDURE pribeVik_GetServiceOrderOthers_v1(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10), IN DLCode VARCHAR(20))
BEGIN
  SELECT x.LineNo AS LineNumber, x.CostComp, IF(x.Description <> '', x.Description, IFNULL(c.Description, '')) AS Description,
         x.EstimatedQty, x.ActualQty
    FROM erp_SOOther x LEFT JOIN erp_CostComponent c ON c.Company = x.Company AND c.CostComponent = x.CostComp
   WHERE x.Company = CompanyName AND x.ServiceOrder = ServiceOrder AND CAST(x.Segment AS CHAR) = ServiceSegment
   ORDER BY x.LineNo;
END //

CREATE PROCEDURE pribeVik_GetServiceOrderOthers_ML_v1(IN CompanyName VARCHAR(20), IN ServiceOrder VARCHAR(20), IN ServiceSegment VARCHAR(10), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetServiceOrderOthers_v1(CompanyName, ServiceOrder, ServiceSegment, DLCode);
END //

CREATE PROCEDURE pribeVik_GetCostcomponentForAutosuggest_v1(IN CompanyName VARCHAR(20), IN SearchText VARCHAR(200), IN NoOfRecords INT,
  IN ServiceCenter VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  DECLARE v_Limit INT DEFAULT IF(IFNULL(NoOfRecords, 0) > 0, NoOfRecords, 100000);
  SELECT c.CostComponent, c.Description FROM erp_CostComponent c
   WHERE c.Company = CompanyName
     AND (c.CostComponent LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR c.Description LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY c.CostComponent
   LIMIT v_Limit;
END //

CREATE PROCEDURE pribeVik_GetCostcomponentForAutosuggest_ML_v1(IN CompanyName VARCHAR(20), IN SearchText VARCHAR(200), IN NoOfRecords INT,
  IN ServiceCenter VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetCostcomponentForAutosuggest_v1(CompanyName, SearchText, NoOfRecords, ServiceCenter, DLCode);
END //

DELIMITER ;
