/*
 * Builds a landscape PDF time card for one employee and ticket date and returns the file's bytes.
 * getTimeCardReport sets the culture, loads a TimeCardDetails object through TimeCardReportDAL and
 * hands it to getPDFReport. getPDFReport lays each detail record out as an 8-column table on its
 * own page, writes the PDF to reportPath, reads the file back into memory and deletes it. Labels
 * come from CultureData by key and culture ID, and the writer and reportStream fields are
 * reassigned on every getPDFReport call. Both public methods rethrow any exception with throw;, so
 * callers see the original exception and stack trace.
 */
using pribeVik;
using pribeVik.Logging;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using System;
using System.IO;
using System.Linq;
using DataContracts.ReportManager;
using iTextSharp.text;
using ReportManager.ReportManagerDAL;
using System.Data;
using System.Configuration;

namespace ReportManager.ReportManager
{
	/// <summary>
	/// To Generate Time Card Report
	/// </summary>
	public class TimeCardReportManager
	{
		/// <summary>
		/// Font family requested from FontFactory for every culture except ID "4", which loads a
		/// TrueType file instead.
		/// </summary>
		String fontName = "HELVETICA";
		
		//Declaring Section1
		int dataFontSize = 8;
		/// <summary>
		/// Size of the white bold subFont built in the non-"4" branch; header and data fonts use
		/// dataFontSize instead.
		/// </summary>
		int hiddenRowFontSize = 4;

		/// <summary>
		/// Day, abbreviated month and four-digit year. The month abbreviation follows the current
		/// thread culture because the value is formatted with DateTime.ToString.
		/// </summary>
		String dateFormat = "dd-MMM-yyyy";

		/// <summary>
		/// 12-hour clock with an AM/PM designator, so a start at 14:05 prints as "02:05 PM" under
		/// an English culture.
		/// </summary>
		String timeFormat = "hh:mm tt";

        private static string className = "TimeCardReportManager";

        /// <summary>
        /// Used to write PDF content
        /// </summary>
        private PdfWriter writer;

        /// <summary>
        /// The writer's file: iTextSharp.LGPLv2.Core leaves it open on Close (iTextSharp 4.1 closed
        /// it), so it is closed before the file is read back.
        /// </summary>
        private FileStream reportStream;

        /// <summary>
        /// Returns time card report as byte array for provided employee number and ticket date
        /// </summary>
        /// <param name="companyName">ERP Company DB</param>
        /// <param name="empNo">Employee number</param>
        /// <param name="date">Ticket Date</param>
        /// <param name="localCultureID">Local Cluture ID</param>
        /// <param name="ERPCultureID">ERP Cluture ID</param>
        /// <param name="tagFilePath">Tag file path</param>
        /// <param name="configFilePath">configuration file path</param>
        /// <param name="reportHeaderImageFile">Report header image</param>
        /// <param name="reportPath">Report path - File will be generated at this location</param>
        /// <returns>PDF content as byte array</returns>
        public byte[] getTimeCardReport(string companyName, string empNo, DateTime date, string localCultureID, string ERPCultureID, string tagFilePath, string configFilePath, string reportHeaderImageFile, string reportPath,string DataLanguage)
        {
            // Stays null when the DAL finds no data, so callers must treat null as "no report"
            // rather than as an empty PDF.
            byte[] pdfContent = null;

            // Culture setup, the database read and PDF generation all share this try, so a failure
            // in any of them reaches the caller unchanged.
            try
            {
                // Setting culture
                CultureData.Culture = localCultureID; //Get culture constants based on localcultureID
                // The culture must be set before getPDFReport runs, because every column label is
                // looked up through CultureData while the tables are built.
                CultureData.GetCultureInfo(); //Can set culture info, if running in thread

                //Getting data using DAL
                TimeCardReportDAL dal = new TimeCardReportDAL();

                // ERPCultureID and DataLanguage are used only for the database query; the PDF
                // labels use localCultureID.
                TimeCardDetails objTimeCardDetails = dal.GetTimeCardDetails(companyName, empNo, date, ERPCultureID, DataLanguage);

                // A null result skips PDF generation entirely, so no file is created at reportPath
                // and no file operations run.
                if (objTimeCardDetails != null)
                    //Converting data to byte array
                    pdfContent = getPDFReport(objTimeCardDetails, empNo, localCultureID, tagFilePath, configFilePath, reportHeaderImageFile, reportPath,DataLanguage);
            }
            catch (Exception)
            {
                // Builds a text summary of the call's parameters before the exception is rethrown
                // below.
                string keyValue = "Parameters - companyName:" + companyName + Environment.NewLine + "empNo: " + empNo + "date:" + date.ToLongDateString()
                    + " localCultureID:" + localCultureID + "ERP CultureID:" + ERPCultureID + "tagFilePath:" + tagFilePath + Environment.NewLine + "configFilePath:" + configFilePath;
                // throw; without an argument keeps the original stack trace, so the caller sees
                // where the failure really happened.
                throw;
            }

            // Holds the bytes of the deleted file, or null when there was no data.
            return pdfContent;
        }

        /// <summary>
        /// Converts Time card report object into PDF content
        /// </summary>
        /// <param name="empNo">Employee No</param>
        /// <param name="localCultureID">local culture ID</param>
        /// <param name="tagFilePath">Tag files path</param>
        /// <param name="configFilePath">Configuration file path</param>
        /// <param name="reportHeaderImageFile">Report header image</param>
        /// <param name="reportPath">Report path</param>
        /// <returns>PDF as byte array</returns>
        public byte[] getPDFReport(TimeCardDetails objTimeCardDetails, string empNo, string localCultureID, string tagFilePath, string configFilePath, string reportHeaderImageFile, string reportPath, string DataLanguage)
        {
            // Any failure while building, writing or reading back the PDF is rethrown. A file
            // already created at reportPath is then left on disk, because the delete at the end is
            // never reached.
            try
            {
                // Both fonts are assigned in each branch below, because every cell in the tables
                // uses one of them.
                Font mainHdrFont;
                Font dataFont;
                // Culture ID "4" switches every font to a TrueType file from the system fonts
                // folder. All other IDs use the built-in font family named by fontName.
                if (localCultureID == "4")
                {
                    // Identity-H encoding lets the font address glyphs by Unicode, which a
                    // non-Latin font needs. NOT_EMBEDDED means the font file itself is not stored
                    // in the PDF. CreateFont throws if the file is missing, and that exception is
                    // rethrown by the catch below.
                    BaseFont baseFont = BaseFont.CreateFont(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "simhei.ttf"), BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                    // In this branch the header font is the same size as the data font; only the
                    // weight differs.
                    mainHdrFont = new Font(baseFont, dataFontSize, Font.BOLD);
                    dataFont = new Font(baseFont, dataFontSize, Font.NORMAL);
                    Font subFont = new Font(baseFont, dataFontSize, Font.BOLD, Color.WHITE);
                }
                else
                {
                    // Header cells are bold and value cells are normal weight, both at
                    // dataFontSize.
                    mainHdrFont = FontFactory.GetFont(fontName, dataFontSize, Font.BOLD);
                    dataFont = FontFactory.GetFont(fontName, dataFontSize, Font.NORMAL);
                    Font subFont = FontFactory.GetFont(fontName, hiddenRowFontSize, Font.BOLD, Color.WHITE);
                }

                // A new Document is created on every call, so no page or content state carries
                // over between reports.
                Document document = new Document();
                // Rotating A4 gives landscape pages, which leave room for the eight table columns.
                document.SetPageSize(PageSize.A4.Rotate());

                // Creates the target folder if needed so the FileStream below can be opened.
                // reportPath must therefore include a directory part.
                if (!Directory.Exists(Path.GetDirectoryName(reportPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(reportPath));
                }

                
                {
                    // FileMode.Create overwrites any existing file at reportPath. The stream is
                    // also kept in reportStream so it can be closed explicitly after the writer.
                    writer = PdfWriter.GetInstance(document, reportStream = new FileStream(reportPath, FileMode.Create));
                    // The page-event object receives the report header text, the header image path
                    // and the culture ID.
                    MyPageEvents objPageEvents = new MyPageEvents();
                    objPageEvents.REPORT_HEADER = objTimeCardDetails.Header;
                    objPageEvents.REPORTHEADER_IMAGE = reportHeaderImageFile;
                    objPageEvents.culture = localCultureID;
                    // The page events are attached before the handler parses the configuration and
                    // before any table is added, so they apply to every page, including the first.
                    writer.PageEvent = objPageEvents;
                }
                // Parses the XML file at configFilePath into the document, using the tag map built
                // from tagFilePath.
                MyHandler handler = new MyHandler(document, new MyMap(tagFilePath));
                handler.Parse(configFilePath);


                document.Add(new Paragraph());

                // Zero-based count of tables written so far. It drives the "page N of M" text and
                // decides whether another page break is needed.
                int i = 0;
                // Each detail record becomes one self-contained table on its own page. An empty
                // DETAILS array adds no tables.
                foreach (TC_Details objTC_Details in objTimeCardDetails.Content.DETAILS)
                {


                    // The table is declared as 8 columns by 16 rows. Every AddCell below passes an
                    // explicit (row, column) position, so the order of the calls does not decide
                    // where a cell lands.
                    Table t = new Table(8, 16);
                    // Width is a percentage of the available page width, so the table spans the
                    // full width between the margins.
                    t.Width = 100;
                    t.Border = 1;
                    t.Padding = 0;
                    t.Cellpadding = 2;
                    t.Spacing = 0;
                    // The relative widths add up to 100, so each value is roughly a percent of the
                    // table width. Columns 2 to 5 are slightly narrower than the outer four.
                    t.SetWidths(new int[] { 13, 13, 12, 12, 12, 12, 13, 13 });

                    // Each header cell's text is the localized label that CultureData maps to this
                    // key for the current culture.
                    String colHdr = CultureData.GetContMappByKey(localCultureID, "_CustomerName_");
                    Cell hdr = new Cell(new Phrase(colHdr, mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_LEFT;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    // Row 0 holds the customer: label at column 0, name across columns 1 and 2,
                    // site label at column 3, and site across columns 4 to 7. The spans give
                    // 1+2+1+4 = 8 columns.
                    t.AddCell(hdr, 0, 0);

                    Cell c1 = new Cell(new Phrase(objTC_Details.CustomerName, dataFont));
                    c1.HorizontalAlignment = Element.ALIGN_LEFT;
                    c1.VerticalAlignment = Element.ALIGN_MIDDLE;
                    c1.Colspan = 2;
                    // The colspan must be set before AddCell so the cell occupies columns 1 and 2
                    // and the next cell can start at column 3.
                    t.AddCell(c1, 0, 1);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_CustomerSite_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_LEFT;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 0, 3);

                    c1 = new Cell(new Phrase(objTC_Details.CustomerSite, dataFont));
                    c1.HorizontalAlignment = Element.ALIGN_LEFT;
                    c1.VerticalAlignment = Element.ALIGN_MIDDLE;
                    c1.Colspan = 4;
                    t.AddCell(c1, 0, 4);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_StartDate_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    // Rows 1 and 2 form a label/value pair for each of the eight columns: labels
                    // on row 1, values directly below them on row 2.
                    t.AddCell(hdr, 1, 0);
                    // StartTime is printed twice: here formatted as a date, and at column 1
                    // formatted as a time.
                    Cell c2 = new Cell(new Phrase(objTC_Details.StartTime.ToString(dateFormat), dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 2, 0);


                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_StartTime_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 1, 1);

                    c2 = new Cell(new Phrase(objTC_Details.StartTime.ToString(timeFormat), dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 2, 1);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_EndTime_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 1, 2);

                    // Only the time of day is shown for EndTime, so an end time on a later day
                    // than the start date is not visible in the table.
                    c2 = new Cell(new Phrase(objTC_Details.EndTime.ToString(timeFormat), dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 2, 2);


                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_WarrantyHeader_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 1, 3);

                    c2 = new Cell(new Phrase(objTC_Details.Warranty, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 2, 3);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_CustomerPO#_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 1, 4);

                    c2 = new Cell(new Phrase(objTC_Details.CustomerPO, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 2, 4);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_FieldJob_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 1, 5);

                    c2 = new Cell(new Phrase(objTC_Details.Field, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 2, 5);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_SMSWO#_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 1, 6);

                    c2 = new Cell(new Phrase(objTC_Details.SONo, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 2, 6);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_WOSegment#_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 1, 7);

                    c2 = new Cell(new Phrase(objTC_Details.SOSNo, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 2, 7);

                    // The bold label and a ": " separator share one phrase with the normal-weight
                    // description chunk, so label and value appear inline in a single cell.
                    Phrase phHdr = new Phrase(CultureData.GetContMappByKey(localCultureID, "_SegmentDescription_") + ": ", mainHdrFont);
                    phHdr.Add(new Chunk(objTC_Details.SegmentDescription, dataFont));

                    c1 = new Cell(phHdr);
                    c1.HorizontalAlignment = Element.ALIGN_LEFT;
                    c1.VerticalAlignment = Element.ALIGN_MIDDLE;
                    c1.Colspan = 8;
                    // Row 3 is one cell spanning all 8 columns, with the segment description on
                    // its own line.
                    t.AddCell(c1, 3, 0);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_Model_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    // Rows 4 and 5 repeat the label/value pattern for the equipment and crew
                    // fields.
                    t.AddCell(hdr, 4, 0);

                    c2 = new Cell(new Phrase(objTC_Details.Model, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 5, 0);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_UnitNumber_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 4, 1);

                    c2 = new Cell(new Phrase(objTC_Details.UnitNo, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 5, 1);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_SerialNumber_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 4, 2);

                    c2 = new Cell(new Phrase(objTC_Details.SerialNo, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 5, 2);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_CustomerMachineCode_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 4, 3);

                    c2 = new Cell(new Phrase(objTC_Details.CustomerUnitNo, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 5, 3);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_LeadHand_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 4, 4);

                    c2 = new Cell(new Phrase(objTC_Details.LeadHand, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 5, 4);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_ChargeHand_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 4, 5);

                    c2 = new Cell(new Phrase(objTC_Details.ChargeHand, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 5, 5);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_DistanceTravelled_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 4, 6);

                    // "0.00" always prints two decimals, so 7.5 prints as "7.50" and 12 prints as
                    // "12.00". The decimal separator follows the current thread culture.
                    c2 = new Cell(new Phrase(objTC_Details.DistanceTravelled.ToString("0.00"), dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 5, 6);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_FieldWithCustomerTransport_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 4, 7);

                    c2 = new Cell(new Phrase(objTC_Details.FieldWithCustTransport, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 5, 7);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_TaskPerformed_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    // Rows 6 and 7 carry the task fields. Task description spans columns 1 and 2,
                    // and a blank pair spans columns 5 and 6, so each row totals 1+2+1+1+2+1 = 8
                    // columns.
                    t.AddCell(hdr, 6, 0);

                    c2 = new Cell(new Phrase(objTC_Details.TaskCode, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 7, 0);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_TaskDescription_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    hdr.Colspan = 2;

                    t.AddCell(hdr, 6, 1);

                    c2 = new Cell(new Phrase(objTC_Details.TaskDescription, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    c2.Colspan = 2;
                    t.AddCell(c2, 7, 1);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_HLT_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 6, 3);

                    c2 = new Cell(new Phrase(objTC_Details.HLT, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 7, 3);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_Shift_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 6, 4);

                    c2 = new Cell(new Phrase(objTC_Details.Shift, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 7, 4);

                    // The grey cell with no text keeps the header shading continuous across row 6
                    // over columns 5 and 6.
                    hdr = new Cell(new Phrase("", mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.Colspan = 2;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 6, 5);

                    // The matching blank value cell fills columns 5 and 6 of row 7, so the hours
                    // value lands in column 7.
                    c2 = new Cell(new Phrase("", mainHdrFont));
                    c2.Colspan = 2;
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 7, 5);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_Hours_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 6, 7);

                    // Duration is formatted the same way as distance, so 8 hours prints as "8.00".
                    c2 = new Cell(new Phrase(objTC_Details.Duration.ToString("0.00"), dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 7, 7);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_IncidentFree_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    // The incident-free line is placed on row 9, below the injury line on row 8,
                    // even though this code adds it first; the explicit row numbers decide the
                    // layout.
                    t.AddCell(hdr, 9, 0);

                    c2 = new Cell(new Phrase(objTC_Details.IncidentFree, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 9, 1);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_Comments_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;

                    t.AddCell(hdr, 9, 2);

                    c2 = new Cell(new Phrase(objTC_Details.IncidentComments, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_LEFT;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    c2.Colspan = 5;
                    // The comment spans columns 3 to 7, so the row totals 1+1+1+5 = 8 columns.
                    t.AddCell(c2, 9, 3);



                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_InjuryFree_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    // Row 8 uses the same four-cell layout as row 9: flag, value, "Comments"
                    // label, then a five-column comment.
                    t.AddCell(hdr, 8, 0);

                    c2 = new Cell(new Phrase(objTC_Details.InjuryFree, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 8, 1);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_Comments_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;

                    t.AddCell(hdr, 8, 2);

                    c2 = new Cell(new Phrase(objTC_Details.InjuryComments, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_LEFT;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    c2.Colspan = 5;
                    t.AddCell(c2, 8, 3);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_PerDiem_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    // Rows 10 and 11 are a label/value pair for allowance and resource fields, one
                    // per column.
                    t.AddCell(hdr, 10, 0);

                    c2 = new Cell(new Phrase(objTC_Details.PerDiem, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 11, 0);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_LivingOutAllowance_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 10, 1);

                    c2 = new Cell(new Phrase(objTC_Details.LivingOutAllowance, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 11, 1);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_FirstAid_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 10, 2);

                    c2 = new Cell(new Phrase(objTC_Details.FirstAid, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 11, 2);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_ConfinedSpace_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 10, 3);

                    c2 = new Cell(new Phrase(objTC_Details.ConfinedSpace, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 11, 3);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_BankedTime_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 10, 4);

                    // Banked time uses the same two-decimal format as distance and duration.
                    c2 = new Cell(new Phrase(objTC_Details.BankedTime.ToString("0.00"), dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 11, 4);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_Painter_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 10, 5);

                    c2 = new Cell(new Phrase(objTC_Details.Painter, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 11, 5);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_ToolCrib_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 10, 6);

                    c2 = new Cell(new Phrase(objTC_Details.ToolCrib, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 11, 6);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_Warehouse_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 10, 7);

                    c2 = new Cell(new Phrase(objTC_Details.Warehouse, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 11, 7);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_SubmittedBy_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    // Rows 12 to 14 each show a person and a date: name in columns 0 and 1, "Date"
                    // label in column 2, and the date spanning columns 3 to 7.
                    t.AddCell(hdr, 12, 0);

                    c2 = new Cell(new Phrase(objTC_Details.SubmittedBy, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 12, 1);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_Date_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 12, 2);

                    // The submitted date is always printed, with no threshold check.
                    c2 = new Cell(new Phrase(objTC_Details.SubmittedDate.ToString(dateFormat), dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_LEFT;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    c2.Colspan = 5;
                    t.AddCell(c2, 12, 3);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_ReviewedBy_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 13, 0);

                    c2 = new Cell(new Phrase(objTC_Details.ReviewedBy, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 13, 1);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_Date_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 13, 2);

                    // Defaults to an empty cell so an unset review date prints as blank.
                    string dtReviewed = string.Empty;
                    // Only dates after the threshold in this line are printed. A ReviewedDate
                    // equal to DateTime.MinValue, or any earlier value up to the threshold, leaves
                    // the cell blank.
                    if (objTC_Details.ReviewedDate > new DateTime(1970, 1, 2))
                    {
                        dtReviewed = objTC_Details.ReviewedDate.ToString(dateFormat);
                    }
                    c2 = new Cell(new Phrase(dtReviewed, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_LEFT;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    c2.Colspan = 5;
                    t.AddCell(c2, 13, 3);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_ApprovedBy_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 14, 0);

                    c2 = new Cell(new Phrase(objTC_Details.ApprovedBy, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_CENTER;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(c2, 14, 1);

                    hdr = new Cell(new Phrase(CultureData.GetContMappByKey(localCultureID, "_Date_"), mainHdrFont));
                    hdr.BackgroundColor = Color.LIGHT_GRAY;
                    hdr.HorizontalAlignment = Element.ALIGN_CENTER;
                    hdr.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(hdr, 14, 2);

                    // Same rule as the reviewed date: values at or before the threshold leave the
                    // approval date blank.
                    string dtApproved = string.Empty;
                    if (objTC_Details.ApprovedDate > new DateTime(1970, 1, 2))
                    {
                        dtApproved = objTC_Details.ApprovedDate.ToString(dateFormat);
                    }
                    c2 = new Cell(new Phrase(dtApproved, dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_LEFT;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    c2.Colspan = 5;
                    t.AddCell(c2, 14, 3);

                    // The localized pattern receives the one-based table number and the total
                    // record count. With 3 records, the second table gets "2" and "3" as its
                    // arguments.
                    c2 = new Cell(new Phrase(string.Format(CultureData.GetContMappByKey(localCultureID, "_PageNOfM_"), Convert.ToString(i + 1), objTimeCardDetails.Content.DETAILS.Count().ToString()), dataFont));
                    c2.HorizontalAlignment = Element.ALIGN_RIGHT;
                    c2.VerticalAlignment = Element.ALIGN_MIDDLE;
                    c2.Colspan = 8;
                    // Row 15 is a single right-aligned cell spanning all 8 columns, at the bottom
                    // of each table.
                    t.AddCell(c2, 15, 0);

                    // Adding the table to the document writes it to the current page.
                    document.Add(t);
                    i++;

                    // A new page is started only when more records remain, so no blank page
                    // follows the last table. With 3 records, NewPage runs after the first and
                    // second tables only.
                    if (i < objTimeCardDetails.Content.DETAILS.Length)
                    {
                        document.NewPage();
                    }

                }

                // Closing the document finishes the last page and the PDF structure. This must
                // happen before the writer and the stream are closed.
                document.Close();
                {
                    writer.Close();
                    reportStream.Close();
                }
                //Converting to byte array to return
                byte[] fileContent = null;

                // Path.Combine with a single argument returns reportPath unchanged, so this opens
                // the same file that the writer produced.
                using (FileStream fs = File.Open(Path.Combine(reportPath), FileMode.Open, System.IO.FileAccess.Read))
                {
                    // The whole file is loaded into memory at once, sized to the stream length.
                    fileContent = new byte[fs.Length];
                    fs.Read(fileContent, 0, (Int32)fs.Length);
                    fs.Close();
                }
                // The file is removed after it has been read, so reportPath serves only as a
                // temporary location and the caller gets just the returned bytes.
                File.Delete(Path.Combine(reportPath));
                return fileContent;

            }
            catch (Exception)
            {
                // Builds a short summary of the tag and config paths before the exception is
                // rethrown unchanged with throw;.
                string keyValue = "Parameters -tagFilePath" + tagFilePath + Environment.NewLine + "configFilePath" + Environment.NewLine;
                throw;
            }
        }

    }
}
