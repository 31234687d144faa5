// Stand-in for the ERP's records (part of the ERP stand-in, a whole host program that is not
// rebuilt): the ERP keeps the lines of its orders, its units and its meter readings in the tables
// that the application's procedures read as the ERP's (erp_* in database/02_erp_tables.sql). The
// calls that change them are written there, so that what the application reads back shows the
// change.
using System;
using System.Configuration;
using System.Linq;
using System.Xml.Linq;
using MySqlConnector;

namespace ERPStandIn
{
    internal static class ErpTables
    {
        /// <summary>The company of a SOAP call: its Activation header.</summary>
        public static string Company(XDocument envelope)
        {
            return (string)envelope.Descendants().FirstOrDefault(e => e.Name.LocalName == "company") ?? "";
        }

        private static string V(XElement item, string name)
        {
            return ((string)item.Element(name) ?? "").Trim();
        }

        private static decimal D(XElement item, string name)
        {
            decimal value;
            // A missing or unreadable number is taken as 0 here, so a call with a bad quantity or
            // hour count is written with 0 rather than refused.
            return decimal.TryParse(V(item, name), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>A time sent as dd-MM-yyyy HH:mm:ss in the line's timeZone, in UTC.</summary>
        private static DateTime Utc(XElement item, string name)
        {
            DateTime local = DateTime.ParseExact(V(item, name), "dd-MM-yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            return V(item, "timeZone") == "" ? local : TimeZoneInfo.ConvertTimeToUtc(local, TimeZoneInfo.FindSystemTimeZoneById(V(item, "timeZone")));
        }

        /// <summary>Runs one statement; @p0, @p1 … take the values. Gives the first column of the first row, if any.</summary>
        public static object Run(string sql, params object[] values)
        {
            using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["ERP"].ConnectionString))
            using (MySqlCommand command = new MySqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        private const string NextLine = "(SELECT IFNULL(MAX(x.LineNo), 0) + 10 FROM {0} x WHERE x.Company = @p0 AND x.ServiceOrder = @p1 AND x.Segment = @p2)";

        /// <summary>Applies one DataArea element of a business-interface call; gives the line or unit it created, if any.</summary>
        public static string Apply(string operation, string company, XElement item)
        {
            string order = V(item, "serviceOrderNo"), segment = V(item, "serviceSegmentNo");
            switch (operation)
            {
                case "InsertLaborDetails":
                    return Convert.ToString(Run("INSERT INTO erp_SegmentTask (Company, ServiceOrder, Segment, LineNo, TaskCode, Description, EstimatedHours, LaborType) " +
                        "SELECT @p0, @p1, @p2, " + string.Format(NextLine, "erp_SegmentTask") + ", @p3, IFNULL((SELECT t.Description FROM erp_Task t WHERE t.Company = @p0 AND t.TaskCode = @p3), ''), @p4, " +
                        "IFNULL((SELECT c.NormalHlT FROM erp_CompanyConfig c WHERE c.Company = @p0), ''); SELECT MAX(LineNo) FROM erp_SegmentTask WHERE Company = @p0 AND ServiceOrder = @p1 AND Segment = @p2",
                        company, order, segment, V(item, "serviceTask"), D(item, "serviceEstimatedHours")));
                case "UpdateLaborQuantity":
                    return Lines(item, line => Run("UPDATE erp_SegmentTask SET EstimatedHours = @p4 WHERE Company = @p0 AND ServiceOrder = @p1 AND Segment = @p2 AND LineNo = @p3",
                        company, order, segment, V(line, "lineNo"), D(line, "quantity")));
                case "DeleteLaborLines":
                    return Lines(item, line => Run("DELETE FROM erp_SegmentTask WHERE Company = @p0 AND ServiceOrder = @p1 AND Segment = @p2 AND LineNo = @p3",
                        company, order, segment, V(line, "lineNo")));
                case "InsertPartDetails":
                    return Convert.ToString(Run("INSERT INTO erp_SOPart (Company, ServiceOrder, Segment, LineNo, PartCode, Warehouse, Quantity, ToBeDelivered, SalesPrice) " +
                        "SELECT @p0, @p1, @p2, " + string.Format(NextLine, "erp_SOPart") + ", @p3, @p4, @p5, @p5, IFNULL((SELECT p.SalesPrice FROM erp_Part p WHERE p.Company = @p0 AND p.PartCode = @p3), 0); " +
                        "SELECT MAX(LineNo) FROM erp_SOPart WHERE Company = @p0 AND ServiceOrder = @p1 AND Segment = @p2",
                        company, order, segment, V(item, "servicePart"), V(item, "serviceWarehouse"), D(item, "serviceEstimatedQuantity")));
                case "UpdatePartsQuantity":
                    return Lines(item, line => Run("UPDATE erp_SOPart SET Quantity = @p4, ToBeDelivered = GREATEST(@p4 - Delivered, 0) WHERE Company = @p0 AND ServiceOrder = @p1 AND Segment = @p2 AND LineNo = @p3",
                        company, order, segment, V(line, "lineNo"), D(line, "quantity")));
                case "DeletePartsLines":
                    return Lines(item, line => Run("DELETE FROM erp_SOPart WHERE Company = @p0 AND ServiceOrder = @p1 AND Segment = @p2 AND LineNo = @p3",
                        company, order, segment, V(line, "lineNo")));
                case "InsertPartReversalDetails":
                    // The returned quantity goes back to the warehouse as a line of its own, delivered negatively.
                    return Convert.ToString(Run("INSERT INTO erp_SOPart (Company, ServiceOrder, Segment, LineNo, PartCode, Warehouse, Quantity, Delivered, SalesPrice) " +
                        "SELECT @p0, @p1, @p2, " + string.Format(NextLine, "erp_SOPart") + ", l.PartCode, IF(@p4 = '', l.Warehouse, @p4), -@p5, -@p5, l.SalesPrice " +
                        "FROM erp_SOPart l WHERE l.Company = @p0 AND l.ServiceOrder = @p1 AND l.Segment = @p2 AND l.LineNo = @p3; " +
                        "UPDATE erp_Inventory SET OnHand = OnHand + @p5 WHERE Company = @p0 AND WarehouseCode = @p4 AND PartCode = (SELECT l.PartCode FROM erp_SOPart l " +
                        "WHERE l.Company = @p0 AND l.ServiceOrder = @p1 AND l.Segment = @p2 AND l.LineNo = @p3) LIMIT 1; " +
                        "SELECT MAX(LineNo) FROM erp_SOPart WHERE Company = @p0 AND ServiceOrder = @p1 AND Segment = @p2",
                        company, order, segment, V(item, "serviceLineNumber"), V(item, "serviceWarehouse"), D(item, "serviceEstimatedQuantity")));
                // All part lines of the segment that still have a quantity to be delivered are
                // issued at once, and on-hand stock is lowered by that quantity without checking
                // what the warehouse holds.
                case "PickNConfirm":
                    // The parts still to be delivered are issued from their warehouses.
                    Run("UPDATE erp_Inventory i JOIN erp_SOPart l ON l.Company = i.Company AND l.Warehouse = i.WarehouseCode AND l.PartCode = i.PartCode " +
                        "SET i.OnHand = i.OnHand - l.ToBeDelivered WHERE l.Company = @p0 AND l.ServiceOrder = @p1 AND l.Segment = @p2 AND l.ToBeDelivered > 0; " +
                        "UPDATE erp_SOPart SET Delivered = Delivered + ToBeDelivered, ToBeDelivered = 0 WHERE Company = @p0 AND ServiceOrder = @p1 AND Segment = @p2",
                        company, V(item, "serviceOrderID"), V(item, "segmentNo"));
                    return null;
                case "InsertOtherDetails":
                    return Convert.ToString(Run("INSERT INTO erp_SOOther (Company, ServiceOrder, Segment, LineNo, CostComp, EstimatedQty, ActualQty) " +
                        "SELECT @p0, @p1, @p2, " + string.Format(NextLine, "erp_SOOther") + ", @p3, @p4, @p5; " +
                        "SELECT MAX(LineNo) FROM erp_SOOther WHERE Company = @p0 AND ServiceOrder = @p1 AND Segment = @p2",
                        company, order, segment, V(item, "serviceCostComponent"), D(item, "serviceOtherEstimatedQuantity"), D(item, "serviceOtherActualQuantity")));
                case "UpdateOthersQuantity":
                    return Lines(item, line => Run("UPDATE erp_SOOther SET ActualQty = @p4 WHERE Company = @p0 AND ServiceOrder = @p1 AND Segment = @p2 AND LineNo = @p3",
                        company, order, segment, V(line, "lineNo"), D(line, "quantity")));
                case "DeleteOthersLines":
                    return Lines(item, line => Run("DELETE FROM erp_SOOther WHERE Company = @p0 AND ServiceOrder = @p1 AND Segment = @p2 AND LineNo = @p3",
                        company, order, segment, V(line, "lineNo")));
                case "UpdateMeterData":
                    // The readings of the segment, and the unit's current readings.
                    Run("INSERT INTO erp_SegmentMeterReading (Company, ServiceOrder, Segment, MeterReading1, MeterReading2, ReadOn) VALUES (@p0, @p1, @p2, @p3, @p4, UTC_TIMESTAMP()) " +
                        "ON DUPLICATE KEY UPDATE MeterReading1 = @p3, MeterReading2 = @p4, ReadOn = UTC_TIMESTAMP(); " +
                        "UPDATE erp_Unit u JOIN erp_ServiceOrderSegment s ON s.Company = u.Company AND s.UnitNo = u.UnitNo " +
                        "SET u.MeterReading1 = IF(@p5 = '', u.MeterReading1, @p3), u.MeterReading2 = IF(@p6 = '', u.MeterReading2, @p4), u.LastUpdatedOn = UTC_TIMESTAMP() " +
                        "WHERE s.Company = @p0 AND s.ServiceOrder = @p1 AND s.Segment = @p2",
                        company, V(item, "serviceOrder"), V(item, "segmentNumber"), D(item, "meter1RecentReading"), D(item, "meter2RecentReading"),
                        V(item, "meter1Sequence"), V(item, "meter2Sequence"));
                    return null;
                case "quickAddEquipment":
                    // A new unit number: U- and the next free number.
                    return Convert.ToString(Run("SET @unit = CONCAT('U-', (SELECT IFNULL(MAX(CAST(SUBSTRING(u.UnitNo, 3) AS UNSIGNED)), 0) + 1 FROM erp_Unit u WHERE u.Company = @p0 AND u.UnitNo LIKE 'U-%')); " +
                        "INSERT INTO erp_Unit (Company, UnitNo, SerialNo, ModelNo, CustomerCode, CustMachNo, LineOfBusiness, LastUpdatedOn) VALUES (@p0, @unit, @p1, @p2, @p3, @p4, @p5, UTC_TIMESTAMP()); " +
                        "SELECT @unit",
                        company, V(item, "serialNo"), V(item, "model"), V(item, "customer"), V(item, "custMachine"), V(item, "lineOfBusiness")));
                case "AddCustomer":
                    // A new customer: C and the next free number, the contact's name from its first and last names. The
                    // call names no company (no Activation header): the ERP's default company, its first, takes it.
                    return Convert.ToString(Run("SET @company = IF(@p0 = '', (SELECT MIN(Company) FROM erp_CompanyConfig), @p0); SET @customer = CONCAT('C', " +
                        "(SELECT IFNULL(MAX(CAST(SUBSTRING(c.CustomerCode, 2) AS UNSIGNED)), 1000) + 1 FROM erp_Customer c WHERE c.Company = @company AND c.CustomerCode LIKE 'C%')); " +
                        "INSERT INTO erp_Customer (Company, CustomerCode, Name, ContactName) VALUES (@company, @customer, @p1, TRIM(CONCAT(@p2, ' ', @p3))); SELECT @customer",
                        company, V(item, "companyName"), V(item, "firstName"), V(item, "lastName")));
                case "insertText":
                    // The text of the type (servText) replaces the segment's text of that type; it comes in pieces.
                    Run("REPLACE INTO erp_SegmentText (Company, ServiceOrder, Segment, TextType, t_text, ModifiedBy, ModifiedOn) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, UTC_TIMESTAMP())",
                        company, V(item, "ordNo"), V(item, "segNo"), TextType(V(item, "servText")),
                        string.Concat(item.Elements("textDataStr").Select(piece => (string)piece.Element("text") ?? "")), V(item, "technician"));
                    return null;
                case "addEditDeleteLaborEntry":
                    // Labour entries: a line flagged 2 (replaced) or 3 (deleted) ends the record of its sequence with the
                    // reason; a line flagged 1 books a new record (times in the employee's zone, kept in UTC).
                    foreach (XElement line in item.Elements("AddEditDeleteData"))
                    {
                        // Any flag other than 1 only ends the old record; a replacement record is
                        // booked only by a line of its own flagged 1.
                        if (V(line, "actionFlagLine") != "1")
                            Run("UPDATE erp_LaborTimeRecord SET IsActive = 0, EditedReason = @p2, EditedCode = @p3 WHERE Company = @p0 AND LaborTimeRecordID = @p1",
                                company, V(line, "sequence"), V(line, "editedReason"), V(line, "pribeVikRef"));
                        else
                            Run("INSERT INTO erp_LaborTimeRecord (Company, ServiceOrder, SOSegment, TaskCode, EmployeeNo, Shift, StartTime, EndTime, ActualHours, SegmentID, HLT, " +
                                "RegistrationDate, CreatedBy, AddedFrom, ServiceCenter, EstimatedStartTime, EstimatedEndTime, TimeLogID, ComponentCode, EmployeeForemen, OrderForemen, " +
                                "EstimatedHours, RoundedStartTime, RoundedEndTime, RoundedDuration, TimeZone, ParentSeq) " +
                                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p6, @p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18, @p19, @p20, @p21, @p22, @p23, @p24, @p25)",
                                company, V(line, "serviceOrder"), D(line, "segmentNo"), V(line, "task"), V(line, "employee"), D(line, "shift"), Utc(line, "startTime"),
                                Utc(line, "endTime"), D(line, "time"), D(line, "lino"), V(line, "hourlyLaborType"), V(line, "createdBy"), V(line, "source"), V(line, "mDept"),
                                Utc(line, "scheduledStartTime"), Utc(line, "scheduledEndTime"), D(line, "timeLoginID"), V(line, "componentCode"), V(line, "employeeForeman"),
                                V(line, "orderForeman"), D(line, "estimatedHours"), Utc(line, "roundedStartTime"), Utc(line, "roundedEndTime"), D(line, "roundedHours"),
                                V(line, "timeZone"), D(line, "parentSeq"));
                    }
                    return null;
                // Operations with no case here change no table and give null, yet
                // BusinessInterfaceHandler still answers them as successful.
                default:
                    return null;
            }
        }

        /// <summary>Rows of a query, as elements named by their columns.</summary>
        private static XElement[] Rows(string name, string sql, params object[] values)
        {
            using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["ERP"].ConnectionString))
            using (MySqlCommand command = new MySqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                var rows = new System.Collections.Generic.List<XElement>();
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        rows.Add(new XElement(name, Enumerable.Range(0, reader.FieldCount).Select(i => new XElement(reader.GetName(i),
                            Convert.ToString(reader.GetValue(i), System.Globalization.CultureInfo.InvariantCulture)))));
                }
                return rows.ToArray();
            }
        }

        /// <summary>The service history of a unit (GetAllOpenServiceOrders): one element per segment of its orders.</summary>
        public static XElement[] UnitOrders(string company, XElement item)
        {
            // Amount and Total count only the segment's part lines, at quantity times sales price;
            // labour and other lines are left out. Tax is always 0 and legacyRecord always No, so
            // Total always equals Amount.
            XElement[] orders = Rows("ServiceOrder",
                "SELECT s.ServiceOrder AS OrderNo, CAST(s.Segment AS CHAR) AS segmentNumber, o.CustomerCode AS businessPartner, IFNULL(c.Name, '') AS bpName, " +
                "s.ServiceCenter, s.ServiceType AS serviceType, s.SegmentType AS serviceSegmentType, IFNULL(j.Description, '') AS jobDescription, s.ComponentCode AS componentCode, " +
                "DATE_FORMAT(o.CreatedOn, '%Y-%m-%d') AS OrderDate, IFNULL(DATE_FORMAT(o.PromiseDate, '%Y-%m-%d'), '') AS PromiseDate, " +
                "(SELECT IFNULL(SUM(p.Quantity * p.SalesPrice), 0) FROM erp_SOPart p WHERE p.Company = s.Company AND p.ServiceOrder = s.ServiceOrder AND p.Segment = s.Segment) AS Amount, " +
                "0 AS Tax, (SELECT IFNULL(SUM(p.Quantity * p.SalesPrice), 0) FROM erp_SOPart p WHERE p.Company = s.Company AND p.ServiceOrder = s.ServiceOrder AND p.Segment = s.Segment) AS Total, " +
                "CASE s.Status WHEN 5 THEN 'Open' WHEN 10 THEN 'Planned' WHEN 15 THEN 'Released' WHEN 20 THEN 'Completed' ELSE CAST(s.Status AS CHAR) END AS Status, 'No' AS legacyRecord " +
                "FROM erp_ServiceOrderSegment s JOIN erp_ServiceOrder o ON o.Company = s.Company AND o.ServiceOrder = s.ServiceOrder " +
                "LEFT JOIN erp_Customer c ON c.Company = o.Company AND c.CustomerCode = o.CustomerCode LEFT JOIN erp_JobCode j ON j.Company = s.Company AND j.JobCode = s.JobCode " +
                "WHERE s.Company = @p0 AND s.UnitNo = @p1 ORDER BY o.CreatedOn DESC, s.ServiceOrder, s.Segment", company, V(item, "UnitNumber"));
            return new[] { new XElement("totalRecords", orders.Length) }.Concat(orders).ToArray();
        }

        /// <summary>The part, labour and other lines of a segment (FetchAllServiceOrderLines).</summary>
        public static XElement OrderLines(XElement item)
        {
            string company = V(item, "companyNumber"), order = V(item, "orderNumber"), segment = V(item, "segmentNumber");
            // Several columns are fixed here: deliveryType is always Warehouse, salesRate and the
            // other lines' salesPrice are always 0, and workDate is always empty.
            return new XElement("serviceOrderLine",
                Rows("partsLine", "SELECT l.PartCode AS partCode, IFNULL(p.Description, '') AS partDescription, l.Warehouse AS warehouse, 'Warehouse' AS deliveryType, " +
                    "l.Delivered AS deliveryQuantity, l.SalesPrice AS salesPrice FROM erp_SOPart l LEFT JOIN erp_Part p ON p.Company = l.Company AND p.PartCode = l.PartCode " +
                    "WHERE l.Company = @p0 AND l.ServiceOrder = @p1 AND l.Segment = @p2 ORDER BY l.LineNo", company, order, segment),
                Rows("laborLine", "SELECT t.TaskCode AS taskCode, t.Description AS description, t.LaborType AS hourlyLaborType, t.ActualHours AS actualTime, 0 AS salesRate, " +
                    "'' AS workDate, t.EmployeeNo AS employee FROM erp_SegmentTask t WHERE t.Company = @p0 AND t.ServiceOrder = @p1 AND t.Segment = @p2 ORDER BY t.LineNo",
                    company, order, segment),
                Rows("otherLine", "SELECT x.CostComp AS costComponent, IF(x.Description <> '', x.Description, IFNULL(c.Description, '')) AS description, " +
                    "CAST(x.ActualQty AS CHAR) AS actualQuantity, 0 AS salesPrice FROM erp_SOOther x LEFT JOIN erp_CostComponent c ON c.Company = x.Company AND c.CostComponent = x.CostComp " +
                    "WHERE x.Company = @p0 AND x.ServiceOrder = @p1 AND x.Segment = @p2 ORDER BY x.LineNo", company, order, segment));
        }

        /// <summary>The text types by their number in the text calls (servText).</summary>
        private static string TextType(string number)
        {
            switch (number)
            {
                case "1": return "cause";
                case "2": return "complaint";
                case "3": return "correction";
                case "4": return "coverage";
                default: return "general";
            }
        }

        /// <summary>A segment's text of the type a retrieveText call names.</summary>
        public static string Text(string company, XElement item)
        {
            return Convert.ToString(Run("SELECT CAST(t_text AS CHAR) FROM erp_SegmentText WHERE Company = @p0 AND ServiceOrder = @p1 AND Segment = @p2 AND TextType = @p3",
                company, V(item, "ordNo"), V(item, "segNo"), TextType(V(item, "servText"))));
        }

        /// <summary>A part's sales price (0 for a part the ERP does not know).</summary>
        public static decimal Price(string company, string partCode)
        {
            return Convert.ToDecimal(Run("SELECT IFNULL((SELECT SalesPrice FROM erp_Part WHERE Company = @p0 AND PartCode = @p1), 0)", company, partCode ?? ""));
        }

        /// <summary>Applies an action to each LineQuantity element of the call.</summary>
        private static string Lines(XElement item, Action<XElement> action)
        {
            foreach (XElement line in item.Elements("LineQuantity"))
                action(line);
            return null;
        }

        /// <summary>A new order (HeaderAdd) under the next number after the customer orders' (SO1…); gives its number.</summary>
        public static string AddOrder(string company, XElement header)
        {
            // Of the header only Customer, ServiceCentre and WorkSiteAddress are stored; the new
            // order gets status 5, which UnitOrders shows as Open, and the time of the call as its
            // creation time.
            return Convert.ToString(Run("SET @order = (SELECT CONCAT('SO', IFNULL(MAX(CAST(SUBSTRING(o.ServiceOrder, 3) AS UNSIGNED)), 100000) + 1) FROM erp_ServiceOrder o " +
                "WHERE o.Company = @p0 AND o.ServiceOrder LIKE 'SO1%'); INSERT INTO erp_ServiceOrder (Company, ServiceOrder, CustomerCode, ServiceCenter, WorksiteAddressCode, Status, CreatedOn) " +
                "VALUES (@p0, @order, @p1, @p2, NULLIF(@p3, ''), 5, UTC_TIMESTAMP()); SELECT @order",
                company, V(header, "Customer"), V(header, "ServiceCentre"), V(header, "WorkSiteAddress")));
        }

        /// <summary>A new open segment (SegmentAdd) of an order, the order's next, for the coming hour; gives its number.</summary>
        public static string AddSegment(string company, string order, XElement segment, string interfaceId)
        {
            // Of the segment element only JobCode, ServiceType and UnitNo are stored; the
            // description is taken from the job code and the service centre from the order.
            return Convert.ToString(Run("SET @segment = (SELECT IFNULL(MAX(s.Segment), 0) + 1 FROM erp_ServiceOrderSegment s WHERE s.Company = @p0 AND s.ServiceOrder = @p1); " +
                "INSERT INTO erp_ServiceOrderSegment (Company, ServiceOrder, Segment, Description, Status, ServiceType, JobCode, UnitNo, EstimatedStartTime, EstimatedEndTime, ServiceCenter, InterfaceID) " +
                "SELECT @p0, @p1, @segment, IFNULL((SELECT j.Description FROM erp_JobCode j WHERE j.Company = @p0 AND j.JobCode = @p2), ''), 5, @p3, @p2, @p4, " +
                "UTC_TIMESTAMP(), UTC_TIMESTAMP() + INTERVAL 1 HOUR, o.ServiceCenter, @p5 FROM erp_ServiceOrder o WHERE o.Company = @p0 AND o.ServiceOrder = @p1; SELECT @segment",
                company, order, V(segment, "JobCode"), V(segment, "ServiceType"), V(segment, "UnitNo"), interfaceId));
        }

        /// <summary>Assigns a segment to a technician for its estimated times.</summary>
        public static void Assign(string company, string order, string segment, string technician)
        {
            Run("INSERT INTO erp_SegmentAssignment (Company, ServiceOrder, Segment, LineNo, EmployeeNo, EstimatedStartTime, EstimatedEndTime) " +
                "SELECT s.Company, s.ServiceOrder, s.Segment, (SELECT IFNULL(MAX(a.LineNo), 0) + 1 FROM erp_SegmentAssignment a WHERE a.Company = @p0 AND a.ServiceOrder = @p1 AND a.Segment = @p2), " +
                "@p3, s.EstimatedStartTime, s.EstimatedEndTime FROM erp_ServiceOrderSegment s WHERE s.Company = @p0 AND s.ServiceOrder = @p1 AND s.Segment = @p2", company, order, segment, technician);
        }

        /// <summary>Releases the open segments named (a list "1, 2"), and their order.</summary>
        public static void Release(string company, string order, string segments)
        {
            foreach (string segment in segments.Split(',').Select(s => s.Trim()).Where(s => s != ""))
                Run("UPDATE erp_ServiceOrderSegment SET Status = 15 WHERE Company = @p0 AND ServiceOrder = @p1 AND Segment = @p2 AND Status < 15; " +
                    "UPDATE erp_ServiceOrder SET Status = 15 WHERE Company = @p0 AND ServiceOrder = @p1 AND Status < 15", company, order, segment);
        }

        /// <summary>The ERP integrator's change of a segment's unit (ChangeServiceOrderRequest of ChangeServiceOrder).</summary>
        public static void ChangeUnit(string company, XElement details)
        {
            // Only the unit is written; the request's other order details are not stored.
            Run("UPDATE erp_ServiceOrderSegment SET UnitNo = @p3 WHERE Company = @p0 AND ServiceOrder = @p1 AND Segment = @p2",
                company, V(details, "ServiceOrderNo"), V(details, "SegmentNo"), V(details, "UnitNo"));
        }

        /// <summary>The ERP integrator's change of a segment's details (ChangeServiceOrderRequest of UpdateSegmentDetails).</summary>
        public static void ChangeSegmentDetails(string company, XElement request)
        {
            string order = (string)request.Descendants("OrderNo").FirstOrDefault();
            foreach (XElement segment in request.Descendants("Segment"))
            {
                string type = (string)segment.Element("SaleType");
                Run("UPDATE erp_ServiceOrderSegment SET SegmentType = @p3, ServiceType = IF(@p4 = '', ServiceType, @p4), WarCode = @p5, OEMCode = @p6, " +
                    "ChargeableDeptCode = @p7 WHERE Company = @p0 AND ServiceOrder = @p1 AND Segment = @p2",
                    company, order, (string)segment.Element("SegmentNo"),
                    type == "NonChargeable" ? "Non-Chargeable" : type == "PolicyWarranty" ? "Policy Warranty" : "Chargeable",
                    (string)segment.Element("ServiceType") ?? "", (string)segment.Element("WarrantyCode") ?? "", (string)segment.Element("OEM") ?? "",
                    (string)segment.Element("ChargeableDepartment") ?? "");
            }
        }
    }
}
