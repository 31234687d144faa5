-- Seed data for the jobs: a customer with addresses and contacts, units, parts and warehouses,
-- and service orders whose segments and tasks are assigned to TECH01 (planned around the day the
-- database is loaded), plus the scheduler's mail settings and templates.

INSERT INTO erp_Address (AddressCode, Name, AddressLine, City, State, ZipCode, Country, Telephone, Email, Latitude, Longitude) VALUES
  ('ADR-C1001', 'Acme Manufacturing', '200 Industrial Parkway', 'Springfield', 'IL', '62703', 'US', '+1 217 555 0200', 'maintenance@acme.example', 39.7633, -89.6300),
  ('ADR-C1001-2', 'Acme Manufacturing - Plant 2', '15 Quarry Lane', 'Chatham', 'IL', '62629', 'US', '+1 217 555 0210', 'plant2@acme.example', 39.6762, -89.7045),
  ('ADR-C1002', 'Riverside Hospital', '1 Riverside Drive', 'Springfield', 'IL', '62704', 'US', '+1 217 555 0300', 'facilities@riverside.example', 39.7990, -89.6544);

INSERT INTO erp_Customer (Company, CustomerCode, Name, AddressCode, ContactName, Telephone, Email, Currency, IsInternal) VALUES
  ('100', 'C1001', 'Acme Manufacturing', 'ADR-C1001', 'Alice Smith', '+1 217 555 0201', 'alice.smith@acme.example', 'USD', 0),
  ('100', 'C1002', 'Riverside Hospital', 'ADR-C1002', 'Bob Jones', '+1 217 555 0301', 'bob.jones@riverside.example', 'USD', 0);

INSERT INTO erp_Contact (Company, CustomerCode, ContactName, Telephone, Email) VALUES
  ('100', 'C1001', 'Alice Smith', '+1 217 555 0201', 'alice.smith@acme.example'),
  ('100', 'C1001', 'Carl Night-shift', '+1 217 555 0202', 'carl@acme.example'),
  ('100', 'C1002', 'Bob Jones', '+1 217 555 0301', 'bob.jones@riverside.example');

INSERT INTO erp_LineOfBusiness (Company, LineOfBusiness, Description) VALUES
  ('100', 'GEN', 'Generators'), ('100', 'CMP', 'Compressors');
INSERT INTO erp_Manufacturer (Company, ManufacturerCode, Description) VALUES
  ('100', 'PWR', 'PowerGen Industries'), ('100', 'AIR', 'AirFlow Systems');
INSERT INTO erp_Model (Company, ModelNo, Description, ManufacturerCode, ModelYear, EquipmentType, ProductCategory) VALUES
  ('100', 'PG-500', 'PowerGen 500 kVA diesel generator', 'PWR', 2019, 'Generator', 'Power'),
  ('100', 'AF-75', 'AirFlow 75 kW screw compressor', 'AIR', 2021, 'Compressor', 'Air');
INSERT INTO erp_Unit (Company, UnitNo, SerialNo, ModelNo, ConfigurationCode, CustomerCode, CustMachNo, AddressCode, Status, LineOfBusiness,
                      MeterType1, MeterReading1, Latitude, Longitude, LastUpdatedOn) VALUES
  ('100', 'U-1001', 'PG500-19-0042', 'PG-500', 'CFG-PG500', 'C1001', 'ACME-GEN-1', 'ADR-C1001', 'Active', 'GEN', 'HOURS', 12450, 39.7633, -89.6300, UTC_TIMESTAMP()),
  ('100', 'U-1002', 'AF75-21-0007', 'AF-75', 'CFG-AF75', 'C1001', 'ACME-CMP-3', 'ADR-C1001-2', 'Active', 'CMP', 'HOURS', 3120, 39.6762, -89.7045, UTC_TIMESTAMP()),
  ('100', 'U-2001', 'PG500-20-0113', 'PG-500', 'CFG-PG500', 'C1002', 'RH-EMERG-GEN', 'ADR-C1002', 'Active', 'GEN', 'HOURS', 860, 39.7990, -89.6544, UTC_TIMESTAMP());

INSERT INTO erp_Warranty (Company, WarCode, Description) VALUES
  ('100', 'STD', 'Standard manufacturer warranty'), ('100', 'EXT', 'Extended service warranty'), ('100', 'NONE', 'No warranty');
INSERT INTO erp_UnitWarranty (Company, UnitNo, WarrantyCode, WarrantyCertNo, StartDate, EndDate, Status, StartReading, EndReading) VALUES
  ('100', 'U-1002', 'STD', 'W-AF75-0007', UTC_DATE() - INTERVAL 400 DAY, UTC_DATE() + INTERVAL 330 DAY, 'Active', 0, 8000),
  ('100', 'U-2001', 'EXT', 'W-PG500-0113', UTC_DATE() - INTERVAL 700 DAY, UTC_DATE() + INTERVAL 30 DAY, 'Active', 0, 5000);

INSERT INTO erp_JobCode (Company, JobCode, Description, JobCodeUniqueID, ServiceType, JobGroup) VALUES
  ('100', 'PM250', '250-hour preventive maintenance', 1, 'PM', 'PMAINT'),
  ('100', 'REPAIR', 'Breakdown repair', 2, 'FS', 'REPAIR'),
  ('100', 'INSPECT', 'Annual inspection', 3, 'FS', 'PMAINT');
INSERT INTO erp_JobGroup (Company, JobGroup, Description, ManufacturerCode, ModelNo) VALUES
  ('100', 'PMAINT', 'Maintenance', '', ''), ('100', 'REPAIR', 'Repairs', '', '');
INSERT INTO erp_CostComponent (Company, CostComponent, Description) VALUES
  ('100', 'TRV', 'Travel'), ('100', 'MILES', 'Mileage'), ('100', 'CONS', 'Consumables'), ('100', 'DISP', 'Waste disposal');

-- Parts, warehouses (the main store and TECH01's van) and stock.
INSERT INTO erp_Warehouse (Company, WarehouseCode, Description, ServiceCenter, WarehouseType) VALUES
  ('100', 'WH01', 'Main store Springfield', 'SC01', 'Main'), ('100', 'VAN01', 'Van of Tom Technician', 'SC01', 'Van');
INSERT INTO erp_Part (Company, PartCode, Description, Unit, ManufacturerCode, ReplacedBy, SalesPrice) VALUES
  ('100', 'P-OF-100', 'Oil filter PG-500', 'EA', 'PWR', '', 38.50),
  ('100', 'P-OF-090', 'Oil filter PG-500 (old type)', 'EA', 'PWR', 'P-OF-100', 36.00),
  ('100', 'P-AF-200', 'Air filter element PG-500', 'EA', 'PWR', '', 64.00),
  ('100', 'P-BELT-75', 'Drive belt AF-75', 'EA', 'AIR', '', 112.00),
  ('100', 'P-OIL-15W40', 'Engine oil 15W-40 (litre)', 'L', 'PWR', '', 6.20),
  ('100', 'P-SEP-75', 'Oil separator AF-75', 'EA', 'AIR', '', 289.00);
INSERT INTO erp_Inventory (Company, WarehouseCode, PartCode, BinLocation, OnHand, Allocated, OnOrder, Reserved, OnHold) VALUES
  ('100', 'WH01', 'P-OF-100', 'A-01-01', 24, 2, 10, 0, 0), ('100', 'WH01', 'P-AF-200', 'A-01-02', 12, 1, 0, 0, 0),
  ('100', 'WH01', 'P-BELT-75', 'B-02-01', 6, 0, 4, 0, 1), ('100', 'WH01', 'P-OIL-15W40', 'C-01-01', 400, 30, 0, 0, 0),
  ('100', 'WH01', 'P-SEP-75', 'B-02-02', 2, 0, 2, 0, 0), ('100', 'VAN01', 'P-OF-100', 'VAN', 3, 0, 0, 0, 0),
  ('100', 'VAN01', 'P-OIL-15W40', 'VAN', 40, 0, 0, 0, 0);
INSERT INTO erp_VanWarehouseAuth (Company, EmployeeNo, WarehouseCode, PartIssueAllowed) VALUES
  ('100', 'TECH01', 'VAN01', 1), ('100', 'TECH01', 'WH01', 1);

-- Service orders. SO100001: 250-hour maintenance of Acme's generator (two segments), SO100002:
-- compressor breakdown at Acme plant 2, SO100003: inspection at the hospital (not assigned),
-- SO200001: a pump overhaul of the second service centre SC02 (not assigned).
-- SO900000 is the company's internal order for clock in/out (1), meal breaks (2) and idle time (3).
INSERT INTO erp_ServiceOrder (Company, ServiceOrder, Description, CustomerCode, ServiceCenter, OrderForeman, ContactName, CustomerContact, CustomerPO,
                              CustomerReferenceNo, WorksiteAddressCode, Priority, PaymentTermsCode, PaymentTermsDesc, PromiseDate, Status, CreatedOn) VALUES
  ('100', 'SO100001', 'Generator 250-hour service', 'C1001', 'SC01', 'MGR01', 'Alice Smith', '+1 217 555 0201', 'PO-44512', 'ACME-REF-17',
   'ADR-C1001', 'Normal', 'N30', 'Net 30 days', UTC_DATE() + INTERVAL 3 DAY, 15, UTC_TIMESTAMP() - INTERVAL 5 DAY),
  ('100', 'SO100002', 'Compressor does not start', 'C1001', 'SC01', 'MGR01', 'Carl Night-shift', '+1 217 555 0202', 'PO-44530', '',
   'ADR-C1001-2', 'High', 'N30', 'Net 30 days', UTC_DATE() + INTERVAL 1 DAY, 15, UTC_TIMESTAMP() - INTERVAL 1 DAY),
  ('100', 'SO100003', 'Emergency generator annual inspection', 'C1002', 'SC01', 'MGR01', 'Bob Jones', '+1 217 555 0301', 'RH-2291', '',
   'ADR-C1002', 'Normal', 'N45', 'Net 45 days', UTC_DATE() + INTERVAL 10 DAY, 15, UTC_TIMESTAMP() - INTERVAL 2 DAY),
  ('100', 'SO200001', 'Pump overhaul at the north depot', 'C1002', 'SC02', 'MGR01', 'Bob Jones', '+1 217 555 0301', 'RH-2301', '',
   'ADR-C1002', 'Normal', 'N45', 'Net 45 days', UTC_DATE() + INTERVAL 4 DAY, 15, UTC_TIMESTAMP() - INTERVAL 1 DAY),
  ('100', 'SO900000', 'Internal time (clock, meals, idle)', '', 'SC01', 'MGR01', '', '', '', '', 'ADR-SC01', 'Low', '', '', NULL, 15,
   UTC_TIMESTAMP() - INTERVAL 30 DAY);

INSERT INTO erp_ServiceOrderSegment (Company, ServiceOrder, Segment, Description, SegmentType, Status, ServiceType, JobCode, UnitNo, ComponentCode,
  ComponentDescription, JobWar, WarCode, OEMCode, ChargeableDeptCode, ChargeableDept, EstimatedStartTime, EstimatedEndTime, ServiceCenter,
  Percentage, OverTime, CheckList, InterfaceID) VALUES
  ('100', 'SO100001', 1, 'Oil and filter change', 'Service', 15, 'PM', 'PM250', 'U-1001', 'ENG', 'Engine', 'NONE', 'NONE', 'PWR', '', '',
   TIMESTAMP(UTC_DATE(), '08:00:00'), TIMESTAMP(UTC_DATE(), '11:00:00'), 'SC01', 0, 0, '', 'EST'),
  ('100', 'SO100001', 2, 'Load bank test', 'Service', 15, 'PM', 'PM250', 'U-1001', 'GEN', 'Alternator', 'NONE', 'NONE', 'PWR', '', '',
   TIMESTAMP(UTC_DATE() + INTERVAL 1 DAY, '08:00:00'), TIMESTAMP(UTC_DATE() + INTERVAL 1 DAY, '12:00:00'), 'SC01', 0, 0, '', 'EST'),
  ('100', 'SO100002', 1, 'Diagnose and repair start failure', 'Service', 15, 'FS', 'REPAIR', 'U-1002', 'DRV', 'Drive', 'STD', 'STD', 'AIR', '', '',
   TIMESTAMP(UTC_DATE(), '13:00:00'), TIMESTAMP(UTC_DATE(), '17:00:00'), 'SC01', 0, 0, '', 'EST'),
  ('100', 'SO100003', 1, 'Annual inspection', 'Service', 15, 'FS', 'INSPECT', 'U-2001', 'GEN', 'Generator set', 'EXT', 'EXT', 'PWR', '', '',
   TIMESTAMP(UTC_DATE() + INTERVAL 2 DAY, '09:00:00'), TIMESTAMP(UTC_DATE() + INTERVAL 2 DAY, '15:00:00'), 'SC01', 0, 0, '', 'EST'),
  ('100', 'SO200001', 1, 'Pump overhaul', 'Service', 15, 'FS', 'REPAIR', 'U-2001', 'GEN', 'Generator set', 'EXT', 'EXT', 'PWR', '', '',
   TIMESTAMP(UTC_DATE() + INTERVAL 1 DAY, '09:00:00'), TIMESTAMP(UTC_DATE() + INTERVAL 1 DAY, '15:00:00'), 'SC02', 0, 0, '', 'EST'),
  ('100', 'SO900000', 1, 'Clock in / out', 'Internal', 15, 'FS', '', '', '', '', '', '', '', '', '',
   TIMESTAMP(UTC_DATE() - INTERVAL 30 DAY, '00:00:00'), TIMESTAMP(UTC_DATE() + INTERVAL 365 DAY, '00:00:00'), 'SC01', 0, 0, '', ''),
  ('100', 'SO900000', 2, 'Meal breaks', 'Internal', 15, 'FS', '', '', '', '', '', '', '', '', '',
   TIMESTAMP(UTC_DATE() - INTERVAL 30 DAY, '00:00:00'), TIMESTAMP(UTC_DATE() + INTERVAL 365 DAY, '00:00:00'), 'SC01', 0, 0, '', ''),
  ('100', 'SO900000', 3, 'Idle time', 'Internal', 15, 'FS', '', '', '', '', '', '', '', '', '',
   TIMESTAMP(UTC_DATE() - INTERVAL 30 DAY, '00:00:00'), TIMESTAMP(UTC_DATE() + INTERVAL 365 DAY, '00:00:00'), 'SC01', 0, 0, '', '');
INSERT INTO erp_Interface (Company, InterfaceID, APIKey) VALUES ('100', 'EST', 'est-interface-key');

INSERT INTO erp_SegmentAssignment (Company, ServiceOrder, Segment, LineNo, EmployeeNo, EstimatedStartTime, EstimatedEndTime, EmployeeAction) VALUES
  ('100', 'SO100001', 1, 1, 'TECH01', TIMESTAMP(UTC_DATE(), '08:00:00'), TIMESTAMP(UTC_DATE(), '11:00:00'), 20),
  ('100', 'SO100001', 2, 1, 'TECH01', TIMESTAMP(UTC_DATE() + INTERVAL 1 DAY, '08:00:00'), TIMESTAMP(UTC_DATE() + INTERVAL 1 DAY, '12:00:00'), 10),
  ('100', 'SO100002', 1, 1, 'TECH01', TIMESTAMP(UTC_DATE(), '13:00:00'), TIMESTAMP(UTC_DATE(), '17:00:00'), 10);

INSERT INTO erp_SegmentTask (Company, ServiceOrder, Segment, LineNo, TaskCode, Description, EmployeeNo, EstimatedHours, LaborType) VALUES
  ('100', 'SO100001', 1, 10, 'PM', 'Change engine oil and filters', 'TECH01', 2.0, 'N'),
  ('100', 'SO100001', 1, 20, 'INSP', 'Check belts, hoses and coolant', 'TECH01', 1.0, 'N'),
  ('100', 'SO100001', 2, 10, 'INSP', 'Load bank test 2 hours', 'TECH01', 3.0, 'N'),
  ('100', 'SO100002', 1, 10, 'DIAG', 'Find the cause of the start failure', 'TECH01', 1.5, 'N'),
  ('100', 'SO100002', 1, 20, 'REP', 'Replace faulty parts', 'TECH01', 2.5, 'N'),
  ('100', 'SO100003', 1, 10, 'INSP', 'Annual inspection checklist', '', 5.0, 'N');

INSERT INTO erp_SOPart (Company, ServiceOrder, Segment, LineNo, PartCode, Warehouse, Quantity, ToBeDelivered, BackOrder, Delivered, SalesPrice) VALUES
  ('100', 'SO100001', 1, 10, 'P-OF-100', 'WH01', 2, 0, 0, 2, 38.50),
  ('100', 'SO100001', 1, 20, 'P-AF-200', 'WH01', 1, 1, 0, 0, 64.00),
  ('100', 'SO100001', 1, 30, 'P-OIL-15W40', 'VAN01', 30, 0, 0, 30, 6.20),
  ('100', 'SO100002', 1, 10, 'P-BELT-75', 'WH01', 1, 1, 0, 0, 112.00);

INSERT INTO erp_SOOther (Company, ServiceOrder, Segment, LineNo, CostComp, Description, EstimatedQty, ActualQty) VALUES
  ('100', 'SO100001', 1, 10, 'MILES', 'Mileage', 12, 0),
  ('100', 'SO100002', 1, 10, 'MILES', 'Mileage', 18, 0),
  ('100', 'SO100002', 1, 20, 'CONS', 'Consumables', 1, 0);

INSERT INTO erp_SegmentText (Company, ServiceOrder, Segment, TextType, t_text, ModifiedBy, ModifiedOn) VALUES
  ('100', 'SO100002', 1, 'complaint', 'Compressor trips on start; motor hums, no rotation.', 'MGR01', UTC_TIMESTAMP());

INSERT INTO MonthlyWorkOrder (Company, ServiceCenter, TravelMode, MWONo, MWOSeg) VALUES ('100', 'SC01', 'HOURS', 'SO900000', '1');

-- Scheduler side: mail server (the local SMTP sink), templates, quote documents, a dispatcher.
INSERT INTO SmtpSetting (`Key`, Value) VALUES
  ('SMTPServer', '127.0.0.1'), ('SMTPPort', '8025'), ('SMTPAuthUser', ''), ('SMTPAuthPwd', ''), ('IsSSL', 'False'),
  ('AdminEmailID', 'service@example.com'), ('CopyToEmailID', ''), ('MFAEnabled', 'False');

INSERT INTO NotificationTemplate (ResourceKey, CultureID, Company, ServiceCenter, SendMail, Subject, Body, RecipientTo, RecipientCC,
                                  FunctionalPointCode, ModuleName) VALUES
  ('WorkOrderCompleteTemplate', 1, '', '', 1, 'Work order completed', 'The work on order &lt;%WorkOrder%&gt; for &lt;%Customer%&gt; is completed by &lt;%Employee%&gt;.',
   'service@example.com', '', 'WorkOrderCompleted', 'ServiceOrder'),
  ('TechnicianOnTheWay', 1, '', '', 1, 'Our technician is on the way', 'Our technician is on the way to you for order <%SERVICE_ORDER%>.', '', '',
   'TechnicianOnTheWay', 'ServiceOrder'),
  ('ServiceQuote', 1, '', '', 1, 'Service quote request', 'A service quote was requested.', 'service@example.com', '', 'ServiceQuote', 'ServiceQuote');

-- The service quote request's mail and SMS (ServiceQuoteDAL's keys), for existing and for new equipment.
INSERT INTO NotificationTemplate (ResourceKey, CultureID, Company, ServiceCenter, SendMail, Subject, Body, RecipientTo, RecipientCC,
                                  FunctionalPointCode, ModuleName, SendToName, Type) VALUES
  ('ServiceQuoteRequestNotifyForExistEquipTemplate', 1, '', '', 1, 'Service quote request: <%Customer%>, unit <%UnitNumber%>',
   '<p>&lt;%Employee%&gt; asks for a quote for &lt;%Customer%&gt; (contact &lt;%CustomerContact%&gt;, &lt;%CustomerEmail%&gt;).</p><p>Unit &lt;%UnitNumber%&gt;, model &lt;%Model%&gt;, serial &lt;%SerialNumber%&gt;, made by &lt;%Manufacturer%&gt;; order &lt;%WorkOrder%&gt;.</p><p>&lt;%PartDetails%&gt;</p><p>&lt;%LaborDetails%&gt;</p><p>Notes: &lt;%Notes%&gt;</p>',
   'service@example.com', '', 'ServiceQuoteRequestExistEquip', 'ServiceQuote', 'Technician', 'Email'),
  ('ServiceQuoteRequestNotifyForNewEquipTemplate', 1, '', '', 1, 'Service quote request: <%Customer%>, new equipment <%UnitNumber%>',
   '<p>&lt;%Employee%&gt; asks for a quote for &lt;%Customer%&gt; (contact &lt;%CustomerContact%&gt;, &lt;%CustomerEmail%&gt;).</p><p>New equipment &lt;%EquipmentDetails%&gt;; order &lt;%WorkOrder%&gt;.</p><p>&lt;%PartDetails%&gt;</p><p>&lt;%LaborDetails%&gt;</p><p>Notes: &lt;%Notes%&gt;</p>',
   'service@example.com', '', 'ServiceQuoteRequestNewEquip', 'ServiceQuote', 'Technician', 'Email'),
  ('ServiceQuoteRequestNotifyForExistEquipTemplateSMS', 1, '', '', 1, '',
   'Quote request from &lt;%Employee%&gt; for &lt;%Customer%&gt; (&lt;%CustomerContact%&gt;): unit &lt;%UnitNumber%&gt;, serial &lt;%SerialNumber%&gt;, &lt;%Manufacturer%&gt;, order &lt;%WorkOrder%&gt;. &lt;%PartDetails%&gt;&lt;%LaborDetails%&gt;',
   '', '', 'ServiceQuoteRequestExistEquip', 'ServiceQuote', 'Technician', 'SMS'),
  ('ServiceQuoteRequestNotifyForNewEquipTemplateSMS', 1, '', '', 1, '',
   'Quote request from &lt;%Employee%&gt; for &lt;%Customer%&gt; (&lt;%CustomerContact%&gt;): new equipment &lt;%EquipmentDetails%&gt;, order &lt;%WorkOrder%&gt;. &lt;%PartDetails%&gt; &lt;%LaborDetails%&gt;',
   '', '', 'ServiceQuoteRequestNewEquip', 'ServiceQuote', 'Technician', 'SMS');

INSERT INTO ServiceQuoteSetting (Company, ServiceCenter, TemplateType, TemplateName, Flag) VALUES
  ('', '', 'Email', 'ServiceQuote', 1), ('', '', 'SMS', 'ServiceQuote', 1);

INSERT INTO Dispatcher (EmployeeCode, Company, ServiceCenter, Name) VALUES ('MGR01', '100', 'SC01', 'Mary Manager');

INSERT INTO SignOffTemplate (ResourceKey, CultureID, Attrib1) VALUES
  ('SignOffTemplate', 1, 'I confirm that the work described above has been carried out to my satisfaction.');

-- Yesterday's labour of TECH01 as the ERP keeps it (UTC): clocked in 08:00-16:30, a meal break,
-- and the first diagnosis on SO100002 (task line 10), not yet approved.
INSERT INTO erp_LaborTimeRecord (Company, ServiceOrder, SOSegment, TaskCode, EmployeeNo, Shift, StartTime, EndTime, ActualHours, SegmentID, HLT,
  RegistrationDate, CreatedBy, AddedFrom, ServiceCenter, EstimatedStartTime, EstimatedEndTime, EmployeeForemen, OrderForemen, EstimatedHours,
  RoundedStartTime, RoundedEndTime, RoundedDuration) VALUES
  ('100', 'SO900000', 1, 'CLK', 'TECH01', 1, TIMESTAMP(UTC_DATE() - INTERVAL 1 DAY, '08:00:00'), TIMESTAMP(UTC_DATE() - INTERVAL 1 DAY, '16:30:00'),
   8.5, -3, 'N', TIMESTAMP(UTC_DATE() - INTERVAL 1 DAY, '16:30:00'), 'TECH01', 'Web', 'SC01', NULL, NULL, 'MGR01', 'MGR01', 0,
   TIMESTAMP(UTC_DATE() - INTERVAL 1 DAY, '08:00:00'), TIMESTAMP(UTC_DATE() - INTERVAL 1 DAY, '16:30:00'), 8.5),
  ('100', 'SO900000', 2, 'MEAL', 'TECH01', 1, TIMESTAMP(UTC_DATE() - INTERVAL 1 DAY, '12:00:00'), TIMESTAMP(UTC_DATE() - INTERVAL 1 DAY, '12:30:00'),
   0.5, -2, 'N', TIMESTAMP(UTC_DATE() - INTERVAL 1 DAY, '12:30:00'), 'TECH01', 'Web', 'SC01', NULL, NULL, 'MGR01', 'MGR01', 0,
   TIMESTAMP(UTC_DATE() - INTERVAL 1 DAY, '12:00:00'), TIMESTAMP(UTC_DATE() - INTERVAL 1 DAY, '12:30:00'), 0.5),
  ('100', 'SO100002', 1, 'DIAG', 'TECH01', 1, TIMESTAMP(UTC_DATE() - INTERVAL 1 DAY, '13:00:00'), TIMESTAMP(UTC_DATE() - INTERVAL 1 DAY, '14:30:00'),
   1.5, 10, 'N', TIMESTAMP(UTC_DATE() - INTERVAL 1 DAY, '14:30:00'), 'TECH01', 'Web', 'SC01', TIMESTAMP(UTC_DATE(), '13:00:00'),
   TIMESTAMP(UTC_DATE(), '17:00:00'), 'MGR01', 'MGR01', 1.5,
   TIMESTAMP(UTC_DATE() - INTERVAL 1 DAY, '13:00:00'), TIMESTAMP(UTC_DATE() - INTERVAL 1 DAY, '14:30:00'), 1.5);
UPDATE erp_SegmentTask t SET t.ActualHours = 1.5 WHERE t.Company = '100' AND t.ServiceOrder = 'SO100002' AND t.Segment = 1 AND t.LineNo = 10;
