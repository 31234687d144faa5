-- Customers (business partners), their addresses and contacts (ERP).

CREATE VIEW erp_vAddress AS
SELECT a.AddressCode, a.Name, a.AddressLine, a.City, a.State, a.ZipCode, a.Country, a.Telephone, a.Email,
       IFNULL(CONCAT_WS(', ', NULLIF(a.AddressLine, ''), NULLIF(a.City, ''), NULLIF(a.State, ''), NULLIF(a.ZipCode, ''), NULLIF(a.Country, '')), '') AS DisplayWorksiteAddress
  FROM erp_Address a;

DELIMITER //

-- Customers found by code or name (IsLookup 1: exact code).
CREATE PROCEDURE pribeVik_GetCustomerDetails_v1(IN Company VARCHAR(20), IN SearchText VARCHAR(200), IN IsLookup INT, IN DLCode VARCHAR(20))
BEGIN
  SELECT c.CustomerCode AS CustomerID, c.Name AS CustomerName, IFNULL(a.AddressLine, '') AS Address1, IFNULL(a.City, '') AS City,
         IFNULL(a.ZipCode, '') AS ZipCode, IFNULL(a.State, '') AS State, IFNULL(a.Country, '') AS Country, c.Currency, c.Telephone, c.Email
    FROM erp_Customer c LEFT JOIN erp_Address a ON a.AddressCode = c.AddressCode
   WHERE c.Company = Company
     AND IF(IFNULL(IsLookup, 0) = 1, c.CustomerCode = IFNULL(SearchText, ''),
            c.CustomerCode LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR c.Name LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY c.CustomerCode;
END //

CREATE PROCEDURE pribeVik_GetCustomerDetails_ML_v1(IN Company VARCHAR(20), IN SearchText VARCHAR(200), IN IsLookup INT, IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetCustomerDetails_v1(Company, SearchText, IsLookup, DLCode);
END //

CREATE PROCEDURE pribeVik_GetCustomer_Details_v1(IN companyname VARCHAR(20), IN SearchText VARCHAR(200), IN NoOfRecords VARCHAR(10), IN DLCode VARCHAR(20))
BEGIN
  SELECT c.CustomerCode AS CustomerID, c.Name AS CustomerName FROM erp_Customer c
   WHERE c.Company = companyname
     AND (c.CustomerCode LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR c.Name LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY c.CustomerCode;
END //

CREATE PROCEDURE pribeVik_GetCustomer_Details_ML_v1(IN companyname VARCHAR(20), IN SearchText VARCHAR(200), IN NoOfRecords VARCHAR(10), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetCustomer_Details_v1(companyname, SearchText, NoOfRecords, DLCode);
END //

-- Addresses found by code, name or place (IsLookup 1: exact code).
CREATE PROCEDURE pribeVik_GetAllAddresses_v1(IN Company VARCHAR(20), IN SearchText VARCHAR(200), IN IsLookup INT, IN DLCode VARCHAR(20))
BEGIN
  SELECT a.AddressCode, a.AddressLine, a.City, a.Country, a.Name, a.State, a.ZipCode, a.DisplayWorksiteAddress
    FROM erp_vAddress a
   WHERE IF(IFNULL(IsLookup, 0) = 1, a.AddressCode = IFNULL(SearchText, ''),
            a.AddressCode LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR a.Name LIKE CONCAT('%', IFNULL(SearchText, ''), '%')
            OR a.DisplayWorksiteAddress LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY a.AddressCode;
END //

CREATE PROCEDURE pribeVik_GetAllAddresses_ML_v1(IN Company VARCHAR(20), IN SearchText VARCHAR(200), IN IsLookup INT, IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetAllAddresses_v1(Company, SearchText, IsLookup, DLCode);
END //

-- Addresses of a business partner: its own and the work sites of its units and orders.
CREATE PROCEDURE pribeVik_GetBusinesspartnerAddress_v1(IN Company VARCHAR(20), IN BusinessPartnerId VARCHAR(20), IN BPType INT, IN SearchText VARCHAR(200),
  IN IsLookup INT, IN DLCode VARCHAR(20))
BEGIN
  SELECT DISTINCT a.AddressCode, a.AddressLine, BusinessPartnerId AS BusinessPartnerID, a.City, a.Country, a.Name, a.State, a.ZipCode,
         a.DisplayWorksiteAddress
    FROM erp_vAddress a
   WHERE a.AddressCode IN (SELECT c.AddressCode FROM erp_Customer c WHERE c.Company = Company AND c.CustomerCode = BusinessPartnerId
                           UNION SELECT u.AddressCode FROM erp_Unit u WHERE u.Company = Company AND u.CustomerCode = BusinessPartnerId
                           UNION SELECT o.WorksiteAddressCode FROM erp_ServiceOrder o WHERE o.Company = Company AND o.CustomerCode = BusinessPartnerId)
     AND IF(IFNULL(IsLookup, 0) = 1 AND IFNULL(SearchText, '') <> '', a.AddressCode = SearchText,
            a.AddressCode LIKE CONCAT('%', IFNULL(SearchText, ''), '%') OR a.DisplayWorksiteAddress LIKE CONCAT('%', IFNULL(SearchText, ''), '%'))
   ORDER BY a.AddressCode;
END //

CREATE PROCEDURE pribeVik_GetBusinesspartnerAddress_ML_v1(IN Company VARCHAR(20), IN BusinessPartnerId VARCHAR(20), IN BPType INT, IN SearchText VARCHAR(200),
  IN IsLookup INT, IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetBusinesspartnerAddress_v1(Company, BusinessPartnerId, BPType, SearchText, IsLookup, DLCode);
END //

-- Contacts: of an order's customer, of a business partner, and the order's service telephone.
CREATE PROCEDURE pribeVik_GetCustomercontact_v1(IN Company VARCHAR(20), IN ServiceOrder VARCHAR(20), IN BusinessPartnerId VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  SELECT k.ContactName, k.Telephone, k.Email, k.Telephone AS ContactNumber, c.Name AS CustomerName, c.CustomerCode,
         k.ContactName AS Full_Name, k.Telephone AS Cellnumber, k.ContactName AS ContactCode, k.Email AS EmailID
    FROM erp_Contact k JOIN erp_Customer c ON c.Company = k.Company AND c.CustomerCode = k.CustomerCode
   WHERE k.Company = Company
     AND k.CustomerCode = IF(IFNULL(BusinessPartnerId, '') <> '', BusinessPartnerId,
                             (SELECT o.CustomerCode FROM erp_ServiceOrder o WHERE o.Company = Company AND o.ServiceOrder = ServiceOrder))
   ORDER BY k.ContactName;
END //

CREATE PROCEDURE pribeVik_GetCustomercontact_ML_v1(IN Company VARCHAR(20), IN ServiceOrder VARCHAR(20), IN BusinessPartnerId VARCHAR(20), IN DLCode VARCHAR(20))
BEGIN
  CALL pribeVik_GetCustomercontact_v1(Company, ServiceOrder, BusinessPartnerId, DLCode);
END //

CREATE PROCEDURE pribeVik_GetBusinessPartnerContacts_v1(IN CompanyName VARCHAR(20), IN BusinessPartnerId VARCHAR(20))
BEGIN
  SELECT c.Telephone AS ContactNumber, c.Email, c.Name FROM erp_Customer c
   WHERE c.Company = CompanyName AND c.CustomerCode = BusinessPartnerId;
END //

CREATE PROCEDURE pribeVik_GetServiceContacts_v1(IN Company VARCHAR(20), IN ServiceOrder VARCHAR(20))
BEGIN
  SELECT IF(o.CustomerContact <> '', o.CustomerContact, IFNULL(c.Telephone, '')) AS Telephone, o.ContactName
    FROM erp_ServiceOrder o LEFT JOIN erp_Customer c ON c.Company = o.Company AND c.CustomerCode = o.CustomerCode
   WHERE o.Company = Company AND o.ServiceOrder = ServiceOrder;
END //

DELIMITER ;
