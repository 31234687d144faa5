/*
 * Builds sign-off PDF reports for service order segments with iTextSharp, stamps signatures onto a
 * built report, and distributes the result. getSignOffReport and getSignOffReportWithFilter load
 * SignOffDetails through SignOffReportDAL and pass them to getPDFReport or getPDFReportWithFilter.
 * Those write a PDF file section by section through the add...ToPDFReport helpers and read it back
 * as bytes. getFinalSignOffReport later reopens that file, finds the signature labels with
 * GetSignatureLocation, stamps the images and names, optionally merges downloaded checklist PDFs,
 * then uploads or copies the result for each segment and records it. The fields writer,
 * reportStream, dealer, segmentTextSetup and the show flags carry state between these calls, so
 * every build on one instance overwrites what the previous one left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net.Mail;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Net;

using pribeVik.Settings;
using pribeVik.ReportManager.DataContracts;
using pribeVik.NotificationManager;
using pribeVik.ReportManagerDAL;
using pribeVik.Logging;
using pribeVik.SettingsDAL;
using pribeVik.ServiceTechManagerDAL;
using pribeVik.IDMManager;
using IdmManager = pribeVik.IDMManager.IdmManager;

using Font = iTextSharp.text.Font;
using Image = iTextSharp.text.Image;

namespace pribeVik.ReportManager
{
    /// <summary>
    /// Holds per-build state in instance fields, so the order of calls on one instance matters. The
    /// builders set writer, reportStream and segmentTextSetup before the section helpers read them.
    /// The filtered builders also set the show flags and, through getSignOffReportWithFilter, the
    /// dealer value.
    /// </summary>
    public class SignOffReportManager
    {
        Font DynamicFont;
        /// <summary>
        /// Font name given to FontFactory.GetFont for every culture except "4". dataFontSize is the
        /// point size used for all labels and values in the body, the footer and the stamped names.
        /// </summary>
        string fontName = "HELVETICA";
        int headerFontSize = 10;
        int dataFontSize = 8;

        /// <summary>
        /// Prefix for the method names written to the trace and exception logs, for example
        /// "SignOffReportManager.getPDFReport".
        /// </summary>
        static string className = "SignOffReportManager";
        /// <summary>
        /// Set by MailTriggerToForeman from the fourth column of the first foreman row, then used
        /// as the mail recipient.
        /// </summary>
        string foremanEmailId = string.Empty;

        SettingsDALClass settingsDAL = new SettingsDALClass();
        /// <summary>
        /// All four flags start true. getPDFReportWithFilter and TempPDFReportWithFilter overwrite
        /// them from the configuration setup. getPDFReport only reads them, so it sees true or
        /// whatever an earlier filtered build on this instance left.
        /// </summary>
        bool showPartCode = true;
        bool showLaborSummary = true;
        bool showLaborDetails = true;
        bool showOtherDetails = true;
        /// <summary>
        /// Tokens "c1" to "c4" in this text switch on the complaint, cause, correction and coverage
        /// sections. The test is a substring match, so a value such as "c1,c3" adds the complaint
        /// and correction tables. An empty value adds none of them.
        /// </summary>
        string segmentTextSetup = string.Empty;
        /// <summary>
        /// Replaced by every build. addSignatureDetailsToPDFReport asks it for the vertical
        /// position, so it must belong to the document currently being filled.
        /// </summary>
        PdfWriter writer;
        // iTextSharp.LGPLv2.Core leaves the writer's stream open on Close (iTextSharp 4.1 closed
        // it), so the report closes it before reading the file back.
        FileStream reportStream;
        /// <summary>
        /// Lower-cased AppSettings "Dealer" value. It is set only in getSignOffReportWithFilter and
        /// stays empty otherwise. The work-order and customer sections compare it to a fixed value
        /// to choose alternative labels and fields.
        /// </summary>
        string dealer = "";
        StringBuilder sb = new StringBuilder();
        /// <summary>
        /// Builds the report for a single segment. It sets the shared culture, loads the sign-off
        /// details for this employee and, when the DAL returns an object, hands it to getPDFReport.
        /// It returns null when no details come back. Any failure is logged with the input
        /// parameters and rethrown.
        /// </summary>
        public byte[] getSignOffReport(string companyName, string serviceOrder, string segNo, string empNo, string technicianName, string cultureName, string language, string tagFilePath, string configFilePath, string reportFileName, string reportHeaderImageFile, string DataLanguage)
        {
            
            string strMethodName = className + "." + "getSignOffReport";
            string strInputParam = string.Empty;
            byte[] pdffile = null;

            #region Method Start Log
            try
            {
                // Tracing runs only when logging is enabled globally and this employee is selected
                // for trace logs. The parameter text is built only in that case, so the catch
                // block rebuilds it when it is still empty.
                bool EnableLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(empNo);
                if (EnableLog)
                {
                    strInputParam = "Parameters -companyName:" + companyName
                       + Environment.NewLine
                       + "serviceOrder:" + serviceOrder
                       + Environment.NewLine
                       + "segNo:" + segNo
                       + Environment.NewLine
                       + "empNo:" + empNo
                       + "tagFilePath:" + tagFilePath
                       + Environment.NewLine
                       + "configFilePath:" + configFilePath;

                    LogUtility.AddLogDetails(empNo, strMethodName, LoggingConstants.MSG_METHOD_START, strInputParam, "", "", "");
                }
            #endregion

                // The culture is set before GetCultureInfo, which uses it to load the culture data
                // that the label lookups in this build go through.
                CultureData.Culture = cultureName;
                CultureData.GetCultureInfo();

                SignOffReportDAL objReport = new SignOffReportDAL();
                // The employee number filters the tasks to this technician. The filtered variant
                // can pass an empty number instead, to include every technician.
                SignOffDetails objSignOff = objReport.GetTasksSignOffDetails(companyName, serviceOrder, segNo, empNo, language, DataLanguage);

                if (objSignOff != null)
                {
                        // The employee number is passed last so that the builder logs under the
                        // same employee.
                        pdffile = getPDFReport(objSignOff, tagFilePath, configFilePath, reportFileName, technicianName, cultureName, reportHeaderImageFile, empNo);
                }

                #region Method End Log
                if (EnableLog)
                {
                    LogUtility.AddLogDetails(empNo, strMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // The parameter text is empty when tracing was off, so it is built here to make
                // sure every exception entry records the inputs.
                if (strInputParam == string.Empty)
                {
                    strInputParam = "Parameters -companyName:" + companyName
                       + Environment.NewLine
                       + "serviceOrder:" + serviceOrder
                       + Environment.NewLine
                       + "segNo:" + segNo
                       + Environment.NewLine
                       + "empNo:" + empNo
                       + "tagFilePath:" + tagFilePath
                       + Environment.NewLine
                       + "configFilePath:" + configFilePath;
                }

                LogUtility.AddLogDetails(empNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strInputParam, "", ex.Message, ex.StackTrace);

                // Rethrown with throw; so that callers see the original exception and its stack
                // trace.
                throw;
            }
            #endregion

            return pdffile;

        }

        /// <summary>
        /// Builds one combined PDF for several segments of an order. segNo holds segment numbers
        /// joined by '_', and each one is loaded separately. The array keeps the order of segNo,
        /// and that order becomes the page order. It also sets the dealer field that the section
        /// helpers read.
        /// </summary>
        public byte[] getSignOffReportWithFilter(string companyName, string serviceOrder, string segNo, string empNo, string technicianName, string cultureName, string language, string tagFilePath, string configFilePath, string reportFileName, string reportHeaderImageFile, string DataLanguage)
        {
            string strMethodName = className + "." + "getSignOffReportWithFilter";
            string strInputParam = string.Empty;
            byte[] pdffile = null;

            #region Method Start Log
            try
            {
                bool EnableLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(empNo);
                if (EnableLog)
                {
                    strInputParam = "Parameters - companyName:" + companyName
                       + Environment.NewLine
                       + "serviceOrder:" + serviceOrder
                       + Environment.NewLine
                       + "segNo:" + segNo
                       + Environment.NewLine
                       + "empNo:" + empNo
                       + "tagFilePath:" + tagFilePath
                       + Environment.NewLine
                       + "configFilePath:" + configFilePath;

                    LogUtility.AddLogDetails(empNo, strMethodName, LoggingConstants.MSG_METHOD_START, strInputParam, "", "", "");
                }
            #endregion

                // For example, "01_03" gives two segment numbers and a two-element details array.
                // A value without '_' gives one element.
                string[] segnos = segNo.Split('_');
                CultureData.Culture = cultureName;
                CultureData.GetCultureInfo();
                SignOffDetails[] objSignOff = new SignOffDetails[segnos.Length];
                // The only place that sets the dealer field. A missing key leaves it empty, so the
                // default labels are used.
                dealer = System.Configuration.ConfigurationManager.AppSettings["Dealer"] != null ? System.Configuration.ConfigurationManager.AppSettings["Dealer"].ToString().ToLower() : "";
                SignOffReportDAL objReport = new SignOffReportDAL();
                for (int i = 0; i < objSignOff.Length; i++)
                {
                
                    // When AppSettings "AllTechInSignoff" is "true", the employee number is
                    // replaced by an empty string so that the details cover all technicians on the
                    // segment. A missing key counts as "false". A value that is not a boolean
                    // string makes Convert.ToBoolean throw, and the catch logs it and rethrows.
                    // The setting is read again on every pass of the loop.
                    if (
                        Convert.ToBoolean(
                                        System.Configuration.ConfigurationManager.AppSettings["AllTechInSignoff"] != null 
                                        ? System.Configuration.ConfigurationManager.AppSettings["AllTechInSignoff"] :"false"
                                        )
                        )
                    {
                        objSignOff[i] = objReport.GetTasksSignOffDetails(companyName, serviceOrder, segnos[i], "", language, DataLanguage);
                    }
                    else
                    {
                        objSignOff[i] = objReport.GetTasksSignOffDetails(companyName, serviceOrder, segnos[i], empNo, language, DataLanguage);
                    }
                }

                if (objSignOff != null)
                {
                        // The combined builder receives every loaded entry, in segment order.
                        pdffile = getPDFReportWithFilter(objSignOff, tagFilePath, configFilePath, reportFileName, technicianName, cultureName, reportHeaderImageFile, empNo);
                }

                #region Method End Log
                if (EnableLog)
                {
                    LogUtility.AddLogDetails(empNo, strMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
                return pdffile;
            }
            catch (Exception ex)
            {
                if (strInputParam == string.Empty)
                {
                    strInputParam = "Parameters - companyName:" + companyName
                       + Environment.NewLine
                       + "serviceOrder:" + serviceOrder
                       + Environment.NewLine
                       + "segNo:" + segNo
                       + Environment.NewLine
                       + "empNo:" + empNo
                       + "tagFilePath:" + tagFilePath
                       + Environment.NewLine
                       + "configFilePath:" + configFilePath;
                }

                LogUtility.AddLogDetails(empNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strInputParam, "", ex.Message, ex.StackTrace);

                throw;
            }
        }

        /// <summary>
        /// Lists the orders offered in the report filter. It reads HideCompletedOrders from the
        /// configuration setup and passes it to the DAL. Each row of the first result table becomes
        /// one ReportFilter, and the first email of the second table is copied onto every entry.
        /// Index errors from missing tables are turned into a generic database error; other
        /// exceptions are logged and rethrown.
        /// </summary>
        public static ReportFilter[] GetSignOffReportFilter(string SO, string SOS, string Company, string EmpNo)
        {

            string strMethodName = className + "." + "GetSignOffReportFilter";
            string strInputParam = string.Empty;

            try
            {
                #region Method Start Log

                bool EnableLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmpNo);
                if (EnableLog)
                {
                    strInputParam = "Parameters -" + "SO" + SO
                       + Environment.NewLine
                       + "SOS:" + SOS
                       + Environment.NewLine
                       + "Company:" + Company
                       + Environment.NewLine;

                    LogUtility.AddLogDetails(EmpNo, strMethodName, LoggingConstants.MSG_METHOD_START, strInputParam, "", "", "");
                }
                #endregion
                SignOffReportDAL objReport = new SignOffReportDAL();

                // Running index into objReportFilter. The array is sized from the row count, so
                // one slot is filled per row.
                int i = 0;
                string sHideCompletedOrder = string.Empty;

                Dictionary<string, string> configurationSetUp = SettingsClass.GetConfigurationSetup();

                if (configurationSetUp != null && configurationSetUp.Count > 0)
                {
                    if (configurationSetUp.ContainsKey("HideCompletedOrders"))
                    {
                        // The ?? "false" applies only when the key exists with a null value. A
                        // missing key leaves the empty string, and that is what the DAL receives.
                        sHideCompletedOrder = configurationSetUp["HideCompletedOrders"] ?? "false";
                    }
                }

                DataSet orders=objReport.GetReportFilter(SO, SOS, Company, EmpNo, sHideCompletedOrder);
                ReportFilter[] objReportFilter = new ReportFilter[orders.Tables[0].Rows.Count];

                foreach (DataRow drReportFilter in orders.Tables[0].Rows)
                {
                    objReportFilter[i] = new ReportFilter();
                    objReportFilter[i].ServiceOrderNo = drReportFilter["ServiceOrderNo"].ToString();
                    objReportFilter[i].ServiceOrderSegmentNo = drReportFilter["SegmentNo"].ToString();
                    // Enum.Parse is case-sensitive here and needs the trimmed status text to match
                    // an OrderStatus name exactly. Any other text throws ArgumentException and
                    // ends the whole listing.
                    objReportFilter[i].Status = (ReportFilter.OrderStatus)Enum.Parse(typeof(ReportFilter.OrderStatus), drReportFilter["Status"].ToString().Trim());
                    objReportFilter[i].IsAssignedOrder = Convert.ToBoolean(drReportFilter["IsAssigned"]);

                    // Tables[1] is read through the indexer. If the DataSet holds only one table,
                    // this throws IndexOutOfRangeException, which the first catch below reports as
                    // a database fetch error.
                    if (orders.Tables[1] != null && orders.Tables[1].Rows.Count > 0)
                    {
                        // Only the first row of the second table is used, so every filter entry
                        // gets the same address.
                        objReportFilter[i].EmailId = orders.Tables[1].Rows[0]["Email"].ToString();
                    }
                    else
                    {
                        objReportFilter[i].EmailId = string.Empty;
                    }

                    i++;
                }

                #region Method End Log

                if (EnableLog)
                {
                    LogUtility.AddLogDetails(EmpNo, strMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion

                return objReportFilter;
            }
            
            #region Catch
            catch (IndexOutOfRangeException exp)
            {

                if (strInputParam == string.Empty)
                {
                    strInputParam = "Parameters - " + "SO" + SO
                        + Environment.NewLine
                        + "SOS:" + SOS
                        + Environment.NewLine
                        + "Company:" + Company
                        + Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmpNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strInputParam, "", exp.Message, exp.StackTrace);

                // A missing result table is told apart from other index errors by looking for
                // DataTableCollection.get_Item in the stack trace text. The original exception is
                // logged above before being replaced by the generic message.
                if (exp.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                    throw;
            }
            catch (Exception exp)
            {
                if (strInputParam == string.Empty)
                {
                    strInputParam = "Parameters - " + "SO" + SO
                        + Environment.NewLine
                        + "SOS:" + SOS
                        + Environment.NewLine
                        + "Company:" + Company
                        + Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmpNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strInputParam, "", exp.Message, exp.StackTrace);
                throw;
            }
            #endregion
        }

        /// <summary>
        /// Finishes a report that was already built at reportfilePath. It stamps the technician
        /// signature, and either the customer signature or an embedded image, onto the last page,
        /// plus the names. The result is written to finalReportPath, merged with any checklist
        /// PDFs, and read into the returned bytes. For each '_' segment in SOS it uploads to IDM or
        /// copies to a folder and saves a file record. It then deletes every file in the report
        /// folder and raises one DocumentComplete notification.
        /// </summary>
        public byte[] getFinalSignOffReport(string reportfilePath, string finalReportPath, string cultureName, string technicianName, string customerName, byte[] technicianSign, byte[] customerSign, string SO, string SOS, string UnitNo, string company, string EmployeeName, string EmployeeNo, bool isCustomerSigned, string filename, string[] checklistFileURLs, string DataLanguage)
        {
            string strMethodName = className + "." + "getFinalSignOffReport";
            string strInputParam = string.Empty;
            byte[] pdffile = null;
            string source = string.Empty;
            string[] pdffilelist = null;            
            // Working folder taken from the built report's path. Checklist downloads and the
            // merged file are written here, and every file in it is deleted near the end of the
            // method.
            string foldername = Path.GetDirectoryName(reportfilePath);

            try
            {
                #region Method Start Log

                bool EnableLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);
                if (EnableLog)
                {
                    strInputParam = "Parameters - companyName:" + company
                       + Environment.NewLine
                       + "serviceOrder:" + SO
                       + Environment.NewLine
                       + "segNo:" + SOS
                       + Environment.NewLine
                       + "empNo:" + EmployeeNo
                       + "isCustomerSigned:" + isCustomerSigned.ToString()
                       + Environment.NewLine
                       + "finalReportPath:" + finalReportPath;

                    LogUtility.AddLogDetails(EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_START, strInputParam, "", "", "");
                }
                #endregion

                // SO and each segment become parts of file names below, so each is checked first.
                // For example, an SOS of "01_.." throws on the second part, while null or empty
                // parts pass unchecked.
                CheckPathSegment(SO);
                if (SOS != null)
                {
                    foreach (string segment in SOS.Split('_'))
                    {
                        CheckPathSegment(segment);
                    }
                }

                #region Attach Technician Checklist File detail to pdf
                if (checklistFileURLs != null && checklistFileURLs.Length != 0)
                {
                    try
                    {
                        // Slot 0 holds the stamped report and slots 1..n hold the downloads, so
                        // the merge puts the report first and the checklists after it in URL
                        // order.
                        pdffilelist = new string[checklistFileURLs.Length + 1];
                        pdffilelist[0] = finalReportPath;
                        int j = 1;

                        foreach (string item in checklistFileURLs)
                        {
                           // For example, SO "1234", SOS "01" and the first URL give
                           // "1234_01_Checklist_1.pdf" in the report folder.
                           string downloadedFilePath = SO + "_" + SOS + "_Checklist_" + j.ToString()+ ".pdf";
                           source = foldername + "\\" + downloadedFilePath;

                            // A leftover file with the same name is removed so that the download
                            // always writes a fresh copy.
                            if (File.Exists(source))
                            {
                                File.Delete(source);
                            }

                            using (WebClient client = new WebClient())
                            {
                                // These are process-wide ServicePointManager settings. Setting TLS
                                // 1.2 here also applies to every later HTTP call in the process,
                                // not only to this download.
                                ServicePointManager.Expect100Continue = true;
                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                client.DownloadFile(item, source);
                            }

                            pdffilelist[j] = source;
                            j++;
                        }

                        if (EnableLog)
                        {
                            LogUtility.AddLogDetails(EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                        }
                    }
                    catch (Exception ex)
                     {
                       if (strInputParam == string.Empty)
                        {
                          strInputParam = "Parameters - companyName:" + company
                            + Environment.NewLine
                            + "serviceOrder:" + SO
                            + Environment.NewLine
                            + "segNo:" + SOS
                            + Environment.NewLine
                            + "empNo:" + EmployeeNo
                            + "isCustomerSigned:" + isCustomerSigned.ToString()
                            + Environment.NewLine
                            + "finalReportPath:" + finalReportPath;
                        }
                        LogUtility.AddLogDetails(EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strInputParam, "", ex.Message, ex.StackTrace);
                        // Any failure while downloading, including a bad URL or a file error,
                        // reaches the caller as an exception with the message "IDMDOWN". The outer
                        // catch logs it once more before rethrowing.
                        throw new Exception("IDMDOWN");
                     }
               }
                #endregion

                
                CultureData.GetCultureInfo();
            
                SaveNotificationManager objSaveNotificationManager = new SaveNotificationManager();
                // Each array holds two points. [0] comes from the signature label: for the
                // technician, its X is moved 250 points left. [1] comes from that user's title
                // label. A label that cannot be found leaves the point at (1, 1).
                Point[] Technician_Location = GetSignatureLocation(reportfilePath, "technician", cultureName);
                Point[] Customer_Location = GetSignatureLocation(reportfilePath, "customer", cultureName);

                // These streams are closed by hand after stamper.Close, which needs the reader's
                // data until it has written the output.
                FileStream file = new FileStream(reportfilePath, FileMode.Open, FileAccess.Read);
                FileStream output = new FileStream(finalReportPath, FileMode.Create, FileAccess.Write);
                PdfReader reader = new PdfReader(file);
                PdfStamper stamper = new PdfStamper(reader, output);
                // Only the last page is stamped, because the footer table that holds the labels is
                // always the last thing added to the report.
                PdfContentByte cb = stamper.GetOverContent(reader.NumberOfPages);

                // ScaleToFit keeps the aspect ratio within 100 by 100 points. The lower-left
                // corner is offset from Location[0] by culture: "5" uses +320/-70, "4" uses
                // +70/-50, and others use +100/-70. For example, a location of (300, 200) with the
                // default offsets places the image at (400, 130).
                Image imgackTech = Image.GetInstance(technicianSign);
                imgackTech.ScaleToFit(100, 100);
                if (cultureName == "5")
                    imgackTech.SetAbsolutePosition(Technician_Location[0].X + 320, Technician_Location[0].Y - 70);
                else if (cultureName == "4")
                    imgackTech.SetAbsolutePosition(Technician_Location[0].X + 70, Technician_Location[0].Y - 50);
                else
                    imgackTech.SetAbsolutePosition(Technician_Location[0].X + 100, Technician_Location[0].Y - 70);

                cb.AddImage(imgackTech);
                cb.SetLineWidth(1);

                // A line is drawn under the technician signature. With the default offsets it runs
                // from X+75 to X+225 at Y-90, so it is 150 points long. Culture "4" draws it 170
                // points long, 70 points below.
                if (cultureName == "5")
                {
                    cb.MoveTo(Technician_Location[0].X + 300, Technician_Location[0].Y - 90);
                    cb.LineTo(Technician_Location[0].X + 450, Technician_Location[0].Y - 90);
                    cb.Stroke();
                }
                else if (cultureName == "4")
                {
                    cb.MoveTo(Technician_Location[0].X + 55, Technician_Location[0].Y - 70);
                    cb.LineTo(Technician_Location[0].X + 225, Technician_Location[0].Y - 70);
                    cb.Stroke();
                }
                else
                {
                    cb.MoveTo(Technician_Location[0].X + 75, Technician_Location[0].Y - 90);
                    cb.LineTo(Technician_Location[0].X + 225, Technician_Location[0].Y - 90);
                    cb.Stroke();
                }

                // The customer signature is stamped only when the flag is set and the byte array
                // is not empty. Otherwise the embedded image in the else branch takes its place,
                // and no customer name is written later.
                if (isCustomerSigned && customerSign.Count() != 0)
                {
                    Image imgackCust = Image.GetInstance(customerSign);
                    imgackCust.ScaleToFit(100, 100);
                    if (cultureName == "4")
                        imgackCust.SetAbsolutePosition(Customer_Location[0].X + 80, Customer_Location[0].Y - 50);
                    else if (cultureName == "5")
                        imgackCust.SetAbsolutePosition(Customer_Location[0].X + 320, Customer_Location[0].Y - 70);
                    else
                        imgackCust.SetAbsolutePosition(Customer_Location[0].X + 100, Customer_Location[0].Y - 70);

                    cb.AddImage(imgackCust);
                    cb.SetLineWidth(1);
                    // These lines are only added to the path here. They are stroked by the
                    // cb.Stroke() call after the whole if/else.
                    if (cultureName == "5")
                    {
                        cb.MoveTo(Customer_Location[0].X + 300, Customer_Location[0].Y - 90);
                        cb.LineTo(Customer_Location[0].X + 450, Customer_Location[0].Y - 90);                       
                    }
                    else if (cultureName == "4")
                    {
                        cb.MoveTo(Customer_Location[0].X + 75, Customer_Location[0].Y - 70);
                        cb.LineTo(Customer_Location[0].X + 225, Customer_Location[0].Y - 70);
                    }
                    else
                    {
                        cb.MoveTo(Customer_Location[0].X + 75, Customer_Location[0].Y - 90);
                        cb.LineTo(Customer_Location[0].X + 225, Customer_Location[0].Y - 90);                       
                    } 
                }
                else
                {
                    // The Base64 literal is decoded into image bytes at run time. It is fitted
                    // within 300 by 350 points and placed 5 points left of and 85 points below the
                    // customer label point, with no underline.
                    Image imgackCust = Image.GetInstance(Convert.FromBase64String("/9j/4AAQSkZJRgABAQEAYABgAAD/4QAiRXhpZgAATU0AKgAAAAgAAQESAAMAAAABAAEAAAAAAAD/2wBDAAIBAQIBAQICAgICAgICAwUDAwMDAwYEBAMFBwYHBwcGBwcICQsJCAgKCAcHCg0KCgsMDAwMBwkODw0MDgsMDAz/2wBDAQICAgMDAwYDAwYMCAcIDAwMDAwMDAwMDAwMDAwMDAwMDAwMDAwMDAwMDAwMDAwMDAwMDAwMDAwMDAwMDAwMDAz/wAARCABkAMgDASIAAhEBAxEB/8QAHwAAAQUBAQEBAQEAAAAAAAAAAAECAwQFBgcICQoL/8QAtRAAAgEDAwIEAwUFBAQAAAF9AQIDAAQRBRIhMUEGE1FhByJxFDKBkaEII0KxwRVS0fAkM2JyggkKFhcYGRolJicoKSo0NTY3ODk6Q0RFRkdISUpTVFVWV1hZWmNkZWZnaGlqc3R1dnd4eXqDhIWGh4iJipKTlJWWl5iZmqKjpKWmp6ipqrKztLW2t7i5usLDxMXGx8jJytLT1NXW19jZ2uHi4+Tl5ufo6erx8vP09fb3+Pn6/8QAHwEAAwEBAQEBAQEBAQAAAAAAAAECAwQFBgcICQoL/8QAtREAAgECBAQDBAcFBAQAAQJ3AAECAxEEBSExBhJBUQdhcRMiMoEIFEKRobHBCSMzUvAVYnLRChYkNOEl8RcYGRomJygpKjU2Nzg5OkNERUZHSElKU1RVVldYWVpjZGVmZ2hpanN0dXZ3eHl6goOEhYaHiImKkpOUlZaXmJmaoqOkpaanqKmqsrO0tba3uLm6wsPExcbHyMnK0tPU1dbX2Nna4uPk5ebn6Onq8vP09fb3+Pn6/9oADAMBAAIRAxEAPwD9/KKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKACiiigAooooAKKKKAP/2Q=="));
                    imgackCust.ScaleToFit(300, 350);
                    imgackCust.SetAbsolutePosition(Customer_Location[0].X - 5, Customer_Location[0].Y - 85);
                    cb.AddImage(imgackCust);
                }
                // Strokes any path left open by the customer branch. The technician line has
                // already been stroked above.
                cb.Stroke();
                
                Font NewFont = FontFactory.GetFont(fontName, dataFontSize, Font.NORMAL);
                Font DBnoLabel;
                Font DBnoDataLabel;

                // Culture "4" loads a TrueType file from the system Fonts folder with IDENTITY_H
                // encoding, without embedding it, so that characters outside the standard fonts
                // can be written. Other cultures use the built-in font by name.
                if (cultureName == "4")
                {
                    BaseFont baseFont = BaseFont.CreateFont(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "simhei.ttf"), BaseFont.IDENTITY_H, false);
                    DBnoLabel = new Font(baseFont, dataFontSize, Font.BOLD);
                    DBnoDataLabel = new Font(baseFont, dataFontSize, Font.NORMAL);
                }
                else
                {
                    DBnoLabel = FontFactory.GetFont(fontName, dataFontSize, Font.BOLD);
                    DBnoDataLabel = FontFactory.GetFont(fontName, dataFontSize, Font.NORMAL);
                }

                // Names are written as text: the technician's 88 points right of its title label,
                // and the customer's only when the customer signature was stamped. Both use the
                // regular font at dataFontSize.
                cb.BeginText();
                cb.SetFontAndSize(DBnoDataLabel.BaseFont, dataFontSize);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, technicianName, Technician_Location[1].X + 88, Technician_Location[1].Y, 0);
                cb.SetFontAndSize(DBnoDataLabel.BaseFont, dataFontSize);
                if (isCustomerSigned && customerSign.Count() != 0)
                {
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, customerName, Customer_Location[1].X + 88, Customer_Location[1].Y, 0);
                }
                cb.EndText();

                // Closing the stamper writes the complete output file. Both streams are closed
                // after it so that the file can be reopened below.
                stamper.Close();
                file.Close();
                output.Close();


                #region Merge technician checklist to signoff pdf

                // With checklists present, the result becomes "<SO>_<SOS>_WithCheckList_Final.pdf"
                // in the report folder. finalReportPath is switched to it, so the bytes read next
                // and the copies made below are the merged document.
                if (checklistFileURLs != null && checklistFileURLs.Length != 0)
                {
                    var finalsource = foldername + "\\" + SO + "_" + SOS + "_WithCheckList_Final.pdf";
                    MergePDFs(finalsource, pdffilelist);
                    finalReportPath = finalsource;  
                }
                #endregion
                // The whole file, stamped or merged, is read into the byte array that the method
                // returns.
                using (FileStream fs = File.Open(finalReportPath, FileMode.Open, FileAccess.Read))
                {
                    // Read file contents into a byte array
                    pdffile = new byte[fs.Length];
                    fs.Read(pdffile, 0, (int)fs.Length);
                    fs.Close();
                }

                // Each character that is invalid in a file name becomes '_'. For example,
                // "SO:12/A.pdf" becomes "SO_12_A.pdf" on Windows.
                foreach (char item in Path.GetInvalidFileNameChars())
                {
                    filename = filename.Replace(item, '_');
                }

                // These keys must exist in AppSettings, because ToString is called on each value
                // directly. Empty values choose the branch that copies without impersonation.
                string AssignedUserDomain = ConfigurationManager.AppSettings["FolderUserDomain"].ToString();
                string AssignedFolderUID = ConfigurationManager.AppSettings["FolderUID"].ToString();
                string AssignedFolderPWD = ConfigurationManager.AppSettings["FolderPWD"].ToString();
                string sosFolderPath = string.Empty;

                // Each segment gets its own copy or upload and its own file record. For example,
                // "01_03" gives two of each, all made from the same bytes.
                string[] SegmentArray = SOS.Split('_');
                foreach (string singleSos in SegmentArray)
                {
                    // The UnitNo parameter is overwritten for each segment with the unit of the
                    // first row found for "SO-segment", for example "1234-01". An empty unit is
                    // replaced by "UNITNUMBER" so that the folder template still has a value.
                    UnitNo = (new ServiceOrderDAL().GetSOSSegments(company, SO.Trim() + "-" + singleSos.Trim(), EmployeeNo, DataLanguage)).Tables[0].Rows[0]["UnitNo"].ToString();
                    UnitNo = (UnitNo == null) || string.IsNullOrEmpty(UnitNo) ? "UNITNUMBER" : UnitNo.ToString().Trim();
                    // The folder template is looked up per company. {UnitNo}, {SO} and {SOS} are
                    // filled in, so "Docs\{UnitNo}\{SO}\{SOS}" with unit U7, order 1234 and
                    // segment 01 becomes "Docs\U7\1234\01".
                    sosFolderPath= ConfigurationManager.AppSettings["SignOffFolderPath_" + company].ToString();
                    if (!string.IsNullOrEmpty(sosFolderPath))
                    {
                        sosFolderPath = sosFolderPath.Replace("{UnitNo}", UnitNo).Replace("{SO}", SO).Replace("{SOS}", singleSos).ToString();

                    }

                    // When EnableIDM is true, the bytes are uploaded and nothing is written to the
                    // folder. A missing key reads as null, and Convert.ToBoolean turns that into
                    // false, so the folder copy is used.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["EnableIDM"]))
                    {
                        //webservice uploads the file to the respective IDM.
                        IdmManager.IdmFileManager objIDMFileManager = new IdmManager.IdmFileManager();
                        objIDMFileManager.uploadFileToIdmDirect(UnitNo, SO, singleSos, pdffile, filename, "signoff", company, "", EmployeeNo, "pribeVik");
                      
                    }
                    else
                    {
                        //if folder on server needs to be created, pass username. 
                        //If you pass username it does a user impersonation before creating folder
                        if (AssignedUserDomain != string.Empty && AssignedFolderUID != string.Empty && AssignedFolderPWD != string.Empty)
                        {
                            
                            using (pribeVik.ServiceTechManager.ServiceManager.Impersonator i = new pribeVik.ServiceTechManager.ServiceManager.Impersonator(AssignedFolderUID, AssignedUserDomain, AssignedFolderPWD))
                            {
                                if (!Directory.Exists(sosFolderPath))
                                {
                                    Directory.CreateDirectory(sosFolderPath);
                                }

                                // To copy a file to another location and
                                // overwrite the destination file if it already exists.
                                source = sosFolderPath + "\\" + filename;

                                // File.Copy without the overwrite flag throws when the target
                                // exists, so an earlier file with the same name is deleted first.
                                if (File.Exists(source))
                                {
                                    File.Delete(source);
                                }

                                File.Copy(finalReportPath, source);
                            }

                        }
                        else
                        {
                            if (!Directory.Exists(sosFolderPath))
                            {
                                Directory.CreateDirectory(sosFolderPath);
                            }
                            source = sosFolderPath + "\\" + filename;

                            if (File.Exists(source))
                            {
                                File.Delete(source);
                            }

                            File.Copy(finalReportPath, source);


                        }                        
                    }



                    // The record is saved with the current UTC time for each segment, whichever
                    // storage path was taken above.
                    DateTime CreationDate = DateTime.UtcNow; ;
                    ServiceOrderDAL objSODAL = new ServiceOrderDAL();
                    objSODAL.SaveFilesDetails(company.Trim(), EmployeeNo.Trim(), 0, EmployeeName.Trim(), SO.Trim(), singleSos.Trim(), filename, null, "signoff", CreationDate, "");
               

                }

                // Deletes every file directly in the report folder: the built report, any
                // checklist downloads, the merged file, and anything else there. Subfolders are
                // left alone. The returned bytes were already read, so they are not affected.
                DirectoryInfo di = new DirectoryInfo(foldername);
                di.GetFiles().ToList().ForEach(f => f.Delete());


                // One notification is raised for the whole SOS string, not one per segment.
                objSaveNotificationManager.SaveNotification(company, "", SO, SOS, null, null, 0, EmployeeNo, "", pribeVik.ServiceTechManager.DataContracts.NotificationType.DocumentComplete.ToString());


                #region Method End Log
                if (EnableLog)
                {
                    LogUtility.AddLogDetails(EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion

            }
            #region Catch
            catch (IndexOutOfRangeException ex)
            {
                if (strInputParam == string.Empty)
                {
                    strInputParam = "Parameters - companyName:" + company
                       + Environment.NewLine
                       + "serviceOrder:" + SO
                       + Environment.NewLine
                       + "segNo:" + SOS
                       + Environment.NewLine
                       + "empNo:" + EmployeeNo
                       + "isCustomerSigned:" + isCustomerSigned.ToString()
                       + Environment.NewLine
                       + "finalReportPath:" + finalReportPath;
                }
                LogUtility.AddLogDetails(EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strInputParam, "", ex.Message, ex.StackTrace);

                // The same stack-trace test as in GetSignOffReportFilter separates a missing
                // DataSet table from other index errors.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                    throw;
            }
            catch (Exception ex)
            {

                if (strInputParam == string.Empty)
                {
                    strInputParam = "Parameters - companyName:" + company
                       + Environment.NewLine
                       + "serviceOrder:" + SO
                       + Environment.NewLine
                       + "segNo:" + SOS
                       + Environment.NewLine
                       + "empNo:" + EmployeeNo
                       + "isCustomerSigned:" + isCustomerSigned.ToString()
                       + Environment.NewLine
                       + "finalReportPath:" + finalReportPath;
                }
                LogUtility.AddLogDetails(EmployeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strInputParam, "", ex.Message, ex.StackTrace);
                throw;

            }
            #endregion
            return pdffile;
        }


        /// <summary>
        /// Builds the single-segment report and returns its bytes. Errors are logged and rethrown.
        /// </summary>
        public byte[] getPDFReport(SignOffDetails objSignOffDetails, string tagFilePath, string configFilePath, string reportFileName, string technicianName, string cultureName, string reportHeaderImageFile, string employeeNo)
        {
            string strMethodName = className + "." + "getPDFReport";
            string strInputParam = string.Empty;
                
            #region Method Start Log
            try
            {
                bool EnableLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (EnableLog)
                {
                    strInputParam = "Parameters - " + "tagFilePath" + tagFilePath
                        + Environment.NewLine + "configFilePath" + Environment.NewLine + "cultureName" + cultureName;

                    LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_START, strInputParam, "", "", "");
                }
            #endregion

                // A new Document uses iTextSharp's default page size and margins. The sections
                // below add content to it in order.
                Document document = new Document();

                // The output folder is created on demand, so a fresh path does not make the
                // FileStream constructor fail.
                if (!Directory.Exists(System.IO.Path.GetDirectoryName(reportFileName)))
                {
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(reportFileName));
                }

                // Both objects are stored in the fields, because addSignatureDetailsToPDFReport
                // reads the writer and the close sequence below needs the stream.
                writer = PdfWriter.GetInstance(document, reportStream = new FileStream(reportFileName, FileMode.Create));
                // The page events get this report's header data, culture and header image before
                // any content is added. dealer and SignOffReportNo are not set here, unlike in the
                // filtered builder.
                MyPageEvents myPageEvents = new MyPageEvents();
                myPageEvents.REPORT_HEADER = objSignOffDetails.HEADER;
                myPageEvents.culture = cultureName;
                myPageEvents.REPORTHEADER_IMAGE = reportHeaderImageFile;
                writer.PageEvent = myPageEvents;

             
                // The template in configFilePath is parsed through a MyMap built from tagFilePath
                // into the document before the data sections, so its content comes first.
                new MyHandler(document, new MyMap(tagFilePath)).Parse(configFilePath);
                document.Add(new Paragraph());


                // Only SegmentTextSetup is read here. The show flags keep their current instance
                // values.
                Dictionary<string, string> configurationSetUp = SettingsClass.GetConfigurationSetup();

                if (configurationSetUp != null && configurationSetUp.Count > 0)
                {
                    if (configurationSetUp.ContainsKey("SegmentTextSetup"))
                    {
                        segmentTextSetup = configurationSetUp["SegmentTextSetup"];
                    }
                }

                addWorkOrderDetailsToPDFReport(document, objSignOffDetails, cultureName);
                addCustomerDetailsToPDFReport(document, objSignOffDetails, cultureName);
                // Here showLaborSummary controls the dated task table and showLaborDetails
                // controls the per-task totals. The filtered builders pair the flags with these
                // two methods the other way round.
                if (showLaborSummary)
                {
                    addTaskDetailsToPDFReport(document, objSignOffDetails, cultureName);
                }
                if (showLaborDetails)
                {
                    addTaskSummaryToPDFReport(document, objSignOffDetails, cultureName);
                }
                // The parts table is always added, using showPartCode to choose between the
                // two-column and the three-column layout.
                addPartDetailsToPDFReport(document, objSignOffDetails, cultureName);
                if (showOtherDetails)
                {
                    addOtherDetailsToPDFReport(document, objSignOffDetails, cultureName);
                }
                if (segmentTextSetup.Contains("c1")) { 
                addComplaintDetailsToPDFReport(document, objSignOffDetails, cultureName);
                }
                if (segmentTextSetup.Contains("c2")) { 
                addCauseDetailsToPDFReport(document, objSignOffDetails, cultureName);
                }
                if (segmentTextSetup.Contains("c3"))
                {
                    addCorrectionDetailsToPDFReport(document, objSignOffDetails, cultureName);
                }
                if (segmentTextSetup.Contains("c4"))
                {
                    addCoverageDetailsToPDFReport(document, objSignOffDetails, cultureName);
                }
                // No points and no image file are passed, so the customer signature cell is left
                // blank for getFinalSignOffReport to stamp later.
                addSignatureDetailsToPDFReport(document, objSignOffDetails, technicianName, cultureName, null, "");
                
                // The document and writer are closed before the stream, and the file must be fully
                // closed before File.Open reads it back below.
                document.Close();
                writer.Close();
                reportStream.Close();

                byte[] contents = null;
                using (FileStream fs = File.Open(reportFileName, FileMode.Open, FileAccess.Read))
                {
                    // Read file contents into a byte array
                    contents = new byte[fs.Length];
                    fs.Read(contents, 0, (int)fs.Length);
                    fs.Close();
                }

                #region Method End Log
                if (EnableLog)
                {
                    LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
                return contents;
            }
            #region Catch
            catch (Exception ex)
            {
                if (strInputParam == string.Empty)
                {
                    strInputParam = "Parameters - " + "tagFilePath" + tagFilePath
                        + Environment.NewLine + "configFilePath" + Environment.NewLine + "cultureName" + cultureName;
                }

                LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strInputParam, "", ex.Message, ex.StackTrace);
                throw;
            }
            #endregion            
        }

        /// <summary>
        /// Writes all segments into one PDF. Each entry gets its own page events, template content
        /// and sections, with a page break between entries. The signature footer is added only
        /// after the last entry. It reads the section flags from the configuration setup, and for
        /// culture "4" it also writes a second file with culture "1" labels, which
        /// GetSignatureLocation later reads.
        /// </summary>
        public byte[] getPDFReportWithFilter(SignOffDetails[] objSignOff, string tagFilePath, string configFilePath, string reportFileName, string technicianName, string cultureName, string reportHeaderImageFile, string employeeNo)
        {
            string strMethodName = className + "." + "getPDFReportWithFilter";
            string strInputParam = string.Empty;


            #region Method Start Log
            try
            {
                bool EnableLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (EnableLog)
                {
                    strInputParam = "Parameters -" + "tagFilePath" + tagFilePath
                        + Environment.NewLine + "configFilePath" + Environment.NewLine + "cultureName" + cultureName;

                    LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_START, strInputParam, "", "", "");
                }
            #endregion

                Document document = new Document();
                string technicianSign = string.Empty;

                if (!Directory.Exists(System.IO.Path.GetDirectoryName(reportFileName)))
                {
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(reportFileName));
                }

                writer = PdfWriter.GetInstance(document, reportStream = new FileStream(reportFileName, FileMode.Create));
                // i counts entries from 1 and itemcnt is their total, so i == itemcnt marks the
                // last entry and i < itemcnt marks every entry that needs a page break after it.
                int i = 1;
                int itemcnt = objSignOff.Length;

                // Values present in the configuration setup overwrite the instance flags for this
                // and later builds. Each show value must be a boolean string for
                // Convert.ToBoolean.
                Dictionary<string, string> configurationSetUp = SettingsClass.GetConfigurationSetup();

                if (configurationSetUp != null && configurationSetUp.Count > 0)
                {
                    if (configurationSetUp.ContainsKey("SegmentTextSetup"))
                    {                        
                        segmentTextSetup = configurationSetUp["SegmentTextSetup"];
                    }

                    if (configurationSetUp.ContainsKey("showPartCode"))
                    {
                        showPartCode = Convert.ToBoolean(configurationSetUp["showPartCode"]); 
                    }

                    if (configurationSetUp.ContainsKey("showLaborSummary"))
                    {
                        showLaborSummary = Convert.ToBoolean(configurationSetUp["showLaborSummary"]);
                    }

                    if (configurationSetUp.ContainsKey("showLaborDetails"))
                    {
                        showLaborDetails = Convert.ToBoolean(configurationSetUp["showLaborDetails"]);
                    }

                    if (configurationSetUp.ContainsKey("showOtherDetails"))
                    {
                        showOtherDetails = Convert.ToBoolean(configurationSetUp["showOtherDetails"]);
                    }
                }

                foreach (SignOffDetails item in objSignOff)
                {
                    MyPageEvents myPageEvents = new MyPageEvents();
                    myPageEvents.REPORT_HEADER = item.HEADER;
                    myPageEvents.culture = cultureName;
                    myPageEvents.dealer = dealer;
                    myPageEvents.REPORTHEADER_IMAGE = reportHeaderImageFile;
                    // The report number is 0 for the first entry and i - 1 after it. With three
                    // entries, the page events get 0, 1 and 2.
                    if (i == 1)
                    {
                        myPageEvents.SignOffReportNo = 0;
                    }
                    else
                    {
                        myPageEvents.SignOffReportNo = (i - 1);
                    }
                    writer.PageEvent = myPageEvents;
                    // The template is parsed again for every entry, so its content repeats at the
                    // start of each segment.
                    new MyHandler(document, new MyMap(tagFilePath)).Parse(configFilePath);
                    document.Add(new Paragraph());

                    addWorkOrderDetailsToPDFReport(document, item, cultureName);
                    addCustomerDetailsToPDFReport(document, item, cultureName);

                    if (showLaborDetails)
                    {
                        addTaskDetailsToPDFReport(document, item, cultureName);
                    }

                    if (showLaborSummary)
                    {
                        addTaskSummaryToPDFReport(document, item, cultureName);
                    }

                    addPartDetailsToPDFReport(document, item, cultureName);

                    if (showOtherDetails)
                    {
                        addOtherDetailsToPDFReport(document, item, cultureName);
                    }

                    if (segmentTextSetup.Contains("c1"))
                    {
                        addComplaintDetailsToPDFReport(document, item, cultureName);
                    }
                    if (segmentTextSetup.Contains("c2"))
                    {
                        addCauseDetailsToPDFReport(document, item, cultureName);
                    }
                    if (segmentTextSetup.Contains("c3"))
                    {
                        addCorrectionDetailsToPDFReport(document, item, cultureName);
                    }
                    if (segmentTextSetup.Contains("c4"))
                    {
                        addCoverageDetailsToPDFReport(document, item, cultureName);
                    }

                    // Only the last segment gets the footer table, so the stamped signatures in
                    // getFinalSignOffReport cover the whole combined report.
                    if (i == itemcnt)
                    {
                        addSignatureDetailsToPDFReport(document, item, technicianName, cultureName, null, "");
                    }

                    // The page break happens while this entry's events are still attached.
                    // Clearing them afterwards leaves no events until the next pass attaches the
                    // next entry's events.
                    if (i < itemcnt)
                    {
                        document.NewPage();
                        writer.PageEvent = null;
                    }
                    i++;
                }


                // The same close order as in getPDFReport: the file must be closed before it is
                // read back.
                document.Close();
                writer.Close();
                reportStream.Close();

                byte[] contents = null;
                using (FileStream fs = File.Open(reportFileName, FileMode.Open, FileAccess.Read))
                {
                    // Read file contents into a byte array
                    contents = new byte[fs.Length];
                    fs.Read(contents, 0, (int)fs.Length);
                    fs.Close();
                }

                // For culture "4", a second file is written with culture "1". The bytes returned
                // were already read from the main file, so the second file does not change them.
                if (cultureName == "4")
                    TempPDFReportWithFilter(objSignOff, tagFilePath, configFilePath, reportFileName, technicianName, "1", reportHeaderImageFile, employeeNo);

                #region Method End Log
                if (EnableLog)
                {
                    LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion

                return contents;
            }
            #region Catch
            catch (Exception ex)
            {
                if (strInputParam == string.Empty)
                {
                    strInputParam = "Parameters -" + "tagFilePath" + tagFilePath
                        + Environment.NewLine + "configFilePath" + Environment.NewLine + "cultureName" + cultureName;
                }

                LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strInputParam, "", ex.Message, ex.StackTrace);
                throw;
            }
            #endregion
        }

        /// <summary>
        /// Writes the same multi-segment layout as getPDFReportWithFilter into a file named like
        /// reportFileName with "Temp.pdf" at the end. It returns nothing and does not set dealer on
        /// the page events. It replaces the writer and reportStream fields. GetSignatureLocation
        /// reads this file for culture "4". An exception here is logged but not rethrown, so the
        /// calling build still returns its bytes.
        /// </summary>
        public void TempPDFReportWithFilter(SignOffDetails[] objSignOff, string tagFilePath, string configFilePath, string reportFileName, string technicianName, string cultureName, string reportHeaderImageFile, string employeeNo)
        {
            string strMethodName = className + "." + "TempPDFReportWithFilter";
            string strInputParam = string.Empty;

            #region Method Start Log
            try
            {
                bool EnableLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                if (EnableLog)
                {
                    strInputParam = "Parameters - " + "tagFilePath" + tagFilePath
                        + Environment.NewLine + "configFilePath" + Environment.NewLine + "cultureName" + cultureName;

                    LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_START, strInputParam, "", "", "");
                }
            #endregion

                // Every ".pdf" in the path is replaced, so "out\r.pdf" becomes "out\rTemp.pdf".
                // GetSignatureLocation derives the same name in the same way.
                reportFileName = reportFileName.Replace(".pdf", "Temp.pdf");
                Document document = new Document();
                string technicianSign = string.Empty;

                if (!Directory.Exists(System.IO.Path.GetDirectoryName(reportFileName)))
                {
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(reportFileName));
                }

                writer = PdfWriter.GetInstance(document, reportStream = new FileStream(reportFileName, FileMode.Create));
                int i = 1;
                int itemcnt = objSignOff.Length;

                Dictionary<string, string> configurationSetUp = SettingsClass.GetConfigurationSetup();

                if (configurationSetUp != null && configurationSetUp.Count > 0)
                {
                    if (configurationSetUp.ContainsKey("SegmentTextSetup"))
                    {
                        segmentTextSetup = configurationSetUp["SegmentTextSetup"];
                    }

                    if (configurationSetUp.ContainsKey("showPartCode"))
                    {
                        showPartCode = Convert.ToBoolean(configurationSetUp["showPartCode"]);
                    }

                    if (configurationSetUp.ContainsKey("showLaborSummary"))
                    {
                        showLaborSummary = Convert.ToBoolean(configurationSetUp["showLaborSummary"]);
                    }

                    if (configurationSetUp.ContainsKey("showLaborDetails"))
                    {
                        showLaborDetails = Convert.ToBoolean(configurationSetUp["showLaborDetails"]);
                    }

                    if (configurationSetUp.ContainsKey("showOtherDetails"))
                    {
                        showOtherDetails = Convert.ToBoolean(configurationSetUp["showOtherDetails"]);
                    }
                }

                foreach (SignOffDetails item in objSignOff)
                {
                    MyPageEvents myPageEvents = new MyPageEvents();
                    myPageEvents.REPORT_HEADER = item.HEADER;
                    myPageEvents.culture = cultureName;
                    myPageEvents.REPORTHEADER_IMAGE = reportHeaderImageFile;
                    if (i == 1)
                    {
                        myPageEvents.SignOffReportNo = 0;
                    }
                    else
                    {
                        myPageEvents.SignOffReportNo = (i - 1);
                    }
                    writer.PageEvent = myPageEvents;
                    new MyHandler(document, new MyMap(tagFilePath)).Parse(configFilePath);
                    document.Add(new Paragraph());

                    addWorkOrderDetailsToPDFReport(document, item, cultureName);
                    addCustomerDetailsToPDFReport(document, item, cultureName);

                    if (showLaborDetails)
                    {
                        addTaskDetailsToPDFReport(document, item, cultureName);
                    }

                    if (showLaborSummary)
                    {
                        addTaskSummaryToPDFReport(document, item, cultureName);
                    }

                    addPartDetailsToPDFReport(document, item, cultureName);

                    if (showOtherDetails)
                    {
                        addOtherDetailsToPDFReport(document, item, cultureName);
                    }

                    if (segmentTextSetup.Contains("c1"))
                    {
                        addComplaintDetailsToPDFReport(document, item, cultureName);
                    }
                    if (segmentTextSetup.Contains("c2"))
                    {
                        addCauseDetailsToPDFReport(document, item, cultureName);
                    }
                    if (segmentTextSetup.Contains("c3"))
                    {
                        addCorrectionDetailsToPDFReport(document, item, cultureName);
                    }
                    if (segmentTextSetup.Contains("c4"))
                    {
                        addCoverageDetailsToPDFReport(document, item, cultureName);
                    }

                    if (i == itemcnt)
                    {
                        addSignatureDetailsToPDFReport(document, item, technicianName, cultureName, null, "");
                    }

                    if (i < itemcnt)
                    {
                        document.NewPage();
                        writer.PageEvent = null;
                    }
                    i++;
                }


                document.Close();
                writer.Close();
                reportStream.Close();
               

                #region Method End Log
                if (EnableLog)
                {
                    LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            #region Catch
            catch (Exception ex)
            {
                if (strInputParam == string.Empty)
                {
                    strInputParam = "Parameters -" + "tagFilePath" + tagFilePath
                        + Environment.NewLine + "configFilePath" + Environment.NewLine + "cultureName" + cultureName;
                }

                // Unlike the other builders, no throw follows, so a failure here leaves the
                // temporary file missing or partial, and the main report still completes.
                LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strInputParam, "", ex.Message, ex.StackTrace);

            }
            #endregion

        }

        /// <summary>
        /// Adds a four-cell row for model, serial number, unit (or the alternative machine number)
        /// and the first meter reading. Each cell holds a bold label phrase followed by a regular
        /// value phrase. It uses the older Table class, not PdfPTable.
        /// </summary>
        private void addWorkOrderDetailsToPDFReport(Document objReportDoc, SignOffDetails objSignOffDetails, string culture)
        {

            try
            {
                Table tbl = null;
                // Four columns and one row, at full width, with no border and 5 points of spacing
                // between cells.
                tbl = new Table(4, 1);
                tbl.Width = 100;
                tbl.Border = 0;
                tbl.Padding = 0;
                tbl.Spacing = 5;


                Font NewFont, NewFont1;

                // Culture "4" loads the TrueType font again on every call. Each section helper
                // repeats this choice so that its labels and values use the same font.
                if (culture == "4")
                {
                    BaseFont baseFont = BaseFont.CreateFont(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "simhei.ttf"), BaseFont.IDENTITY_H, false);
                    NewFont = new Font(baseFont, dataFontSize, Font.BOLD);
                    NewFont1 = new Font(baseFont, dataFontSize, Font.NORMAL);
                }
                else
                {
                    NewFont = FontFactory.GetFont(fontName, dataFontSize, Font.BOLD);
                    NewFont1 = FontFactory.GetFont(fontName, dataFontSize, Font.NORMAL);
                }

                string strModelNumber = CultureData.GetContMappByKey(culture, "lblHModel");
                string strSerialNumber = CultureData.GetContMappByKey(culture, "lblHSNo");
                
                string strUnitNumber = "";
                // For the "galtenix" dealer, the third cell shows the customer machine number and
                // label instead of the unit number.
                if (dealer == "galtenix"){  strUnitNumber = CultureData.GetContMappByKey(culture, "CustomerMachineNo") + " : "; } 
                else { strUnitNumber = CultureData.GetContMappByKey(culture, "lblHUnitNo"); }

                string strMeter = CultureData.GetContMappByKey(culture, "lblHMeter1");

                Cell c1 = new Cell(new Phrase(strModelNumber, NewFont));
                c1.AddElement(new Phrase(objSignOffDetails.HEADER.MODEL_NUM, NewFont1));

                Cell c2 = new Cell(new Phrase(strSerialNumber, NewFont));
                c2.AddElement(new Phrase(objSignOffDetails.HEADER.SERIAL_NUM, NewFont1));

                Cell c3 = new Cell(new Phrase(strUnitNumber, NewFont));

                // Uses the same dealer test as the label above, so the value always matches the
                // label chosen for this cell.
                if (dealer == "galtenix")
                {
                    c3.AddElement(new Phrase(objSignOffDetails.HEADER.CUSTOMER_MACHINE_NUMBER, NewFont1));

                }
                else
                {
                    c3.AddElement(new Phrase(objSignOffDetails.HEADER.UNIT_NO, NewFont1));
                }

                Cell c4 = new Cell(new Phrase(strMeter, NewFont));
                c4.AddElement(new Phrase(objSignOffDetails.HEADER.METER_1.ToString(), NewFont1));

                tbl.AddCell(c1);
                tbl.AddCell(c2);
                tbl.AddCell(c3);
                tbl.AddCell(c4);
                objReportDoc.Add(tbl);
            }

            catch (Exception) { throw; }
        }

        /// <summary>
        /// Adds the customer block as a two-column Table. The first row holds the customer and the
        /// component or job description. The address cell spans three rows in the first column,
        /// next to contact, PO and job or reference.
        /// </summary>
        private void addCustomerDetailsToPDFReport(Document objReportDoc, SignOffDetails objSignOffDetails, string culture)
        {
            Table tbl = null;
            tbl = new Table(2, 1);
            tbl.Width = 100;
            tbl.Border = 0;
            tbl.Padding = 0;
            tbl.Spacing = 5;
            string strWorkSiteAdd = string.Empty;
            try
            {
                Font NewFont, NewFont1;

                if (culture == "4")
                {
                    BaseFont baseFont = BaseFont.CreateFont(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "simhei.ttf"), BaseFont.IDENTITY_H, false);
                    NewFont = new Font(baseFont, dataFontSize, Font.BOLD);
                    NewFont1 = new Font(baseFont, dataFontSize, Font.NORMAL);
                }
                else
                {
                    NewFont = FontFactory.GetFont(fontName, dataFontSize, Font.BOLD);
                    NewFont1 = FontFactory.GetFont(fontName, dataFontSize, Font.NORMAL);
                }

                string strCustomerNumber = CultureData.GetContMappByKey(culture, "lblHCustomerNo");

                string strComponent, strJob, strAddress;
                if (dealer == "galtenix")
                {
                    strComponent = CultureData.GetContMappByKey(culture, "Component") + " : ";
                    strJob = CultureData.GetContMappByKey(culture, "Job") + " : ";
                    strAddress = CultureData.GetContMappByKey(culture, "CustomerAddress") + " : ";
                }else    
                {
                    strComponent = CultureData.GetContMappByKey(culture, "_SegDescription_");
                    strJob = CultureData.GetContMappByKey(culture, "lblHReferenceNo");
                    strAddress = CultureData.GetContMappByKey(culture, "lblHAdd");
                }
                // The address starts with a newline so that it begins below its label. Each of the
                // five lines follows on its own line, and empty parts show as blank lines.
                strWorkSiteAdd = Environment.NewLine
                               + objSignOffDetails.HEADER.WORKSITE_ADDR_1
                               + Environment.NewLine
                               + objSignOffDetails.HEADER.WORKSITE_ADDR_2
                               + Environment.NewLine
                               + objSignOffDetails.HEADER.WORKSITE_ADDR_3
                               + Environment.NewLine
                               + objSignOffDetails.HEADER.WORKSITE_ADDR_4
                               + Environment.NewLine
                               + objSignOffDetails.HEADER.WORKSITE_ADDR_5;

                string strCustomerContact = CultureData.GetContMappByKey(culture, "lblHCustContName");
                string strCustomerPO = CultureData.GetContMappByKey(culture, "lblHCustomerPO");
                

                Cell c1 = new Cell(new Phrase(strCustomerNumber, NewFont));
                c1.AddElement(new Phrase(objSignOffDetails.HEADER.CUSTOMER_CODE + " - " + objSignOffDetails.HEADER.CUSTOMER_NAME, NewFont1));

                Cell c2 = new Cell(new Phrase(strComponent, NewFont));
                // For "galtenix", the code is appended in parentheses only when it is non-empty,
                // for example "Engine(ENG01)". A null code would still be appended as "()".
                if (dealer == "galtenix") //Unique case
                {
                    string ComponentCode = objSignOffDetails.HEADER.COMPONENT_DESC;
                    if (objSignOffDetails.HEADER.COMPONENT_CODE != string.Empty)
                        ComponentCode += "(" + objSignOffDetails.HEADER.COMPONENT_CODE + ")";

                    c2.AddElement(new Phrase(ComponentCode, NewFont1));
                }
                else
                {
                    c2.AddElement(new Phrase(objSignOffDetails.HEADER.JOB_DESCRIPTION, NewFont1)); 
                }
                

                Cell c3 = new Cell(new Phrase(strAddress, NewFont));
                c3.AddElement(new Phrase(strWorkSiteAdd, NewFont1));
                // Rowspan 3 makes the address occupy the first column of the next three rows,
                // which is why c4, c5 and c6 fill the second column beside it.
                c3.Rowspan = 3;


                Cell c4 = new Cell(new Phrase(strCustomerContact, NewFont));
                c4.AddElement(new Phrase(objSignOffDetails.HEADER.CONTACT_NAME, NewFont1));

                Cell c5 = new Cell(new Phrase(strCustomerPO, NewFont));
                c5.AddElement(new Phrase(objSignOffDetails.HEADER.CUSTOMER_PO, NewFont1));


                Cell c6 = new Cell(new Phrase(strJob, NewFont)); 
                // Uses the same dealer test as the component cell. The job text comes from the job
                // code fields only in that case.
                if (dealer == "galtenix") //Unique case
                {
                    string JobCode = objSignOffDetails.HEADER.JOB_CODE_DESCRIPTION; 
                    if(objSignOffDetails.HEADER.JOB_CODE != string.Empty)
                        JobCode += "(" + objSignOffDetails.HEADER.JOB_CODE + ")";

                    c6.AddElement(new Phrase(JobCode, NewFont1)); 
                }
                else
                {
                    c6.AddElement(new Phrase(objSignOffDetails.HEADER.REFERENCE_NUM, NewFont1)); 
                }


                tbl.AddCell(c1);
                tbl.AddCell(c2);
                tbl.AddCell(c3);
                tbl.AddCell(c4);
                tbl.AddCell(c5);
                tbl.AddCell(c6);

                objReportDoc.Add(tbl);

            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Adds the dated labor table, with one row per work date and task description and the
        /// hours summed. Dates are parsed as dd/MM/yyyy and reformatted with the DateFormat
        /// setting.
        /// </summary>
        private void addTaskDetailsToPDFReport(Document objReportDoc, SignOffDetails objSignOffDetails, string culture)
        {
            PdfPTable tbl = null;
            tbl = new PdfPTable(3);
            #region old code
            // One row of borderless empty cells with padding 6 acts as a spacer above the gray
            // header row. The same pattern starts the other tables.
            for (int i = 0; i < 3; i++)
            {
                PdfPCell hspc = new PdfPCell(new Phrase(""));
                hspc.Border = 0;
                hspc.Padding = 6;
                tbl.AddCell(hspc);
            }

            tbl.WidthPercentage = 100;
            tbl.SplitRows = true;

            // Relative widths of 20, 60 and 20 give the task description three fifths of the page
            // width.
            tbl.SetWidths(new int[] { 20, 60, 20 });


            Font NewFont, NewFont1;

            if (culture == "4")
            {
                BaseFont baseFont = BaseFont.CreateFont(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "simhei.ttf"), BaseFont.IDENTITY_H, false);
                NewFont = new Font(baseFont, dataFontSize, Font.BOLD);
                NewFont1 = new Font(baseFont, dataFontSize, Font.NORMAL);
            }
            else
            {
                NewFont = FontFactory.GetFont(fontName, dataFontSize, Font.BOLD);
                NewFont1 = FontFactory.GetFont(fontName, dataFontSize, Font.NORMAL);
            }

            string strWorkDate = CultureData.GetContMappByKey(culture, "lblWorkDate");
            string strTaskCode = CultureData.GetContMappByKey(culture, "lblHTaskDescription");
            string strLaborType = CultureData.GetContMappByKey(culture, "lblHHSpent");

            PdfPCell psPHsWorkDate = new PdfPCell(new Phrase(strWorkDate, NewFont));
            psPHsWorkDate.Padding = 5;
            psPHsWorkDate.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell ptPHTaskCode = new PdfPCell(new Phrase(strTaskCode, NewFont));
            ptPHTaskCode.Padding = 5;
            ptPHTaskCode.HorizontalAlignment = Element.ALIGN_LEFT;


            PdfPCell hsPHDisAVGIncurHrsText = new PdfPCell(new Phrase(strLaborType, NewFont));
            hsPHDisAVGIncurHrsText.Padding = 5;
            hsPHDisAVGIncurHrsText.HorizontalAlignment = Element.ALIGN_RIGHT;


            psPHsWorkDate.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            ptPHTaskCode.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            hsPHDisAVGIncurHrsText.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;

            tbl.AddCell(psPHsWorkDate);
            tbl.AddCell(ptPHTaskCode);
            tbl.AddCell(hsPHDisAVGIncurHrsText);
            #endregion

            DataTable tblItemGroups = new DataTable();

            tblItemGroups.Columns.Add("WorkDate");
            tblItemGroups.Columns.Add("TaskDescription");
            tblItemGroups.Columns.Add("HrsSpent");

            foreach (pribeVik.ReportManager.DataContracts.TS_Tasks objTasks in objSignOffDetails.CONTENT.TASKS)
            {
                DataRow dr = tblItemGroups.NewRow();
                // Only the text before the first space is kept, so a value in the form "dd/MM/yyyy
                // HH:mm:ss" becomes "dd/MM/yyyy".
                dr["WorkDate"] = objTasks.WORK_DATE.Split(' ')[0];
                dr["TaskDescription"] = objTasks.TASK_DESC;
                dr["HrsSpent"] = objTasks.HRS_SPENT;
                tblItemGroups.Rows.Add(dr);
            }


            // Rows that share both date and description are merged, and their hours are summed as
            // decimals. For example, 1.5 and 2 for the same task on the same day give one row
            // showing 3.50.
            var Groups = from r in tblItemGroups.AsEnumerable()
                         group r by new { WorkDate = r["WorkDate"], TaskDescription = r["TaskDescription"] } into g
                         select new { WorkDate = g.Key.WorkDate, TaskDescription = g.Key.TaskDescription, HrsSpent = g.Sum(x => Convert.ToDecimal(x["HrsSpent"])) };

            // The groups are ordered by the date text itself, compared as strings rather than as
            // parsed dates.
            Groups = Groups.OrderBy(x => x.WorkDate);

            Dictionary<string, string> configurationSetUp = SettingsClass.GetConfigurationSetup();
            string strDateFormat ="";

            // Without a DateFormat entry the format stays empty, and DateTime.ToString("") then
            // uses the general "G" pattern.
            if (configurationSetUp != null && configurationSetUp.Count > 0)
            {
                foreach (var kvp in configurationSetUp)
                {
                    if (kvp.Key.Equals("DateFormat"))
                    {
                        strDateFormat = kvp.Value;
                        break;
                    }
                }
            }

            foreach (var item in Groups)
            {
                PdfPCell PsWorkDate = null;

                if (!string.IsNullOrEmpty(item.WorkDate.ToString()))
                {
                    // ParseExact accepts only the dd/MM/yyyy shape. Any other text throws
                    // FormatException, which is not caught in this method and ends the build.
                    PsWorkDate = new PdfPCell(new Phrase(DateTime.ParseExact(item.WorkDate.ToString(), "dd/MM/yyyy", CultureInfo.InvariantCulture).ToString(strDateFormat, CultureInfo.InvariantCulture), NewFont1));
                }
                else {
                    PsWorkDate = new PdfPCell(new Phrase(""));
                }

                PsWorkDate.Padding = 5;
                PsWorkDate.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell PtTaskCode = new PdfPCell(new Phrase(item.TaskDescription.ToString(), NewFont1));
                PtTaskCode.Padding = 5;
                PtTaskCode.HorizontalAlignment = Element.ALIGN_LEFT;


                // N2 prints two decimals, with the group and decimal separators of the current
                // thread culture.
                PdfPCell hsDisAVGIncurHrsText = new PdfPCell(new Phrase(string.Format("{0:N2}", item.HrsSpent), NewFont1));
                hsDisAVGIncurHrsText.Padding = 5;
                hsDisAVGIncurHrsText.HorizontalAlignment = Element.ALIGN_RIGHT;

                tbl.AddCell(PsWorkDate);
                tbl.AddCell(PtTaskCode);
                tbl.AddCell(hsDisAVGIncurHrsText);
            }

            objReportDoc.Add(tbl);

        }

        /// <summary>
        /// Adds a two-column table of total hours for each trimmed task description across all
        /// dates. The rows come out in Hashtable enumeration order, not in the order of the input.
        /// </summary>
        private void addTaskSummaryToPDFReport(Document objReportDoc, SignOffDetails objSignOffDetails, string culture)
        {
            PdfPTable tbl = null;
            tbl = new PdfPTable(2);
            #region old code
            for (int i = 0; i < 2; i++)
            {
                PdfPCell hspc = new PdfPCell(new Phrase(""));
                hspc.Border = 0;
                hspc.Padding = 6;
                tbl.AddCell(hspc);
            }

            tbl.WidthPercentage = 100;
            tbl.SplitRows = true;

            tbl.SetWidths(new int[] { 80, 20 });
          

            Font NewFont, NewFont1;

            if (culture == "4")
            {
                BaseFont baseFont = BaseFont.CreateFont(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "simhei.ttf"), BaseFont.IDENTITY_H, false);
                NewFont = new Font(baseFont, dataFontSize, Font.BOLD);
                NewFont1 = new Font(baseFont, dataFontSize, Font.NORMAL);
            }
            else
            {
                NewFont = FontFactory.GetFont(fontName, dataFontSize, Font.BOLD);
                NewFont1 = FontFactory.GetFont(fontName, dataFontSize, Font.NORMAL);
            }
            string strTaskCode = CultureData.GetContMappByKey(culture, "lblHTaskDescription");           
            string strLaborType = CultureData.GetContMappByKey(culture, "lblHHSpent");          

            PdfPCell ptPHTaskCode = new PdfPCell(new Phrase(strTaskCode, NewFont));
            ptPHTaskCode.Padding = 5;
            ptPHTaskCode.HorizontalAlignment = Element.ALIGN_LEFT;


            PdfPCell hsPHDisAVGIncurHrsText = new PdfPCell(new Phrase(strLaborType, NewFont));
            hsPHDisAVGIncurHrsText.Padding = 5;
            hsPHDisAVGIncurHrsText.HorizontalAlignment = Element.ALIGN_RIGHT;


            ptPHTaskCode.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            hsPHDisAVGIncurHrsText.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;

            tbl.AddCell(ptPHTaskCode);
            tbl.AddCell(hsPHDisAVGIncurHrsText);
            #endregion

            // The first occurrence stores HRS_SPENT as it is, and later ones are converted to
            // double and added. For example, "Inspect" with 1.5 and then "Inspect " with 2 gives
            // one key, "Inspect", with 3.5.
            Hashtable hTable = new Hashtable();

            foreach (var item in objSignOffDetails.CONTENT.TASKS)
            {
                if (!hTable.ContainsKey(item.TASK_DESC.Trim()))
                {
                    hTable.Add(item.TASK_DESC.Trim(), item.HRS_SPENT);
                }
                else
                {
                    var val = Convert.ToDouble(hTable[item.TASK_DESC.Trim()]);
                    val = val + Convert.ToDouble(item.HRS_SPENT);
                    hTable[item.TASK_DESC.Trim()] = val;
                }
            }


            foreach (DictionaryEntry item in hTable)
            {           

                PdfPCell ptTaskCode = new PdfPCell(new Phrase(item.Key.ToString(), NewFont1));
                ptTaskCode.Padding = 5;
                ptTaskCode.HorizontalAlignment = Element.ALIGN_LEFT;


                // The total is converted to decimal so that N2 shows two decimals, for example 3.5
                // becomes "3.50".
                PdfPCell hsDisAVGIncurHrsText = new PdfPCell(new Phrase(String.Format("{0:N2}", Convert.ToDecimal(item.Value)), NewFont1));
                hsDisAVGIncurHrsText.Padding = 5;
                hsDisAVGIncurHrsText.HorizontalAlignment = Element.ALIGN_RIGHT;

                tbl.AddCell(ptTaskCode);
                tbl.AddCell(hsDisAVGIncurHrsText);
            }

            objReportDoc.Add(tbl);

        }

        /// <summary>
        /// Adds the parts table. Parts are grouped by item, and a group appears only when its net
        /// quantity from PartQtyCalculation is above zero. The description comes from the first
        /// part in the group. showPartCode chooses between two columns (description 80, quantity
        /// 20) and three columns (code 30, description 50, quantity 20).
        /// </summary>
        private void addPartDetailsToPDFReport(Document objReportDoc, SignOffDetails objSignOffDetails, string culture)
        {
            PdfPTable tbl = null;
            if (!showPartCode)
            {
                tbl = new PdfPTable(2);
                #region old code
                // WidthPercentage is what sizes the table once it is added to the document.
                // TotalWidth is also set to 100 points, but the width is not locked to it.
                tbl.TotalWidth = 100;
                tbl.WidthPercentage = 100;
                tbl.SplitRows = true;
                for (int i = 0; i < 2; i++)
                {
                    PdfPCell hspc = new PdfPCell(new Phrase(""));
                    hspc.Border = 0;
                    hspc.Padding = 6;
                    tbl.AddCell(hspc);
                }
                tbl.SetWidths(new int[]{80,20});


                Font NewFont, NewFont1;

                if (culture == "4")
                {
                    BaseFont baseFont = BaseFont.CreateFont(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "simhei.ttf"), BaseFont.IDENTITY_H, false);
                    NewFont = new Font(baseFont, dataFontSize, Font.BOLD);
                    NewFont1 = new Font(baseFont, dataFontSize, Font.NORMAL);
                }
                else
                {
                    NewFont = FontFactory.GetFont(fontName, dataFontSize, Font.BOLD);
                    NewFont1 = FontFactory.GetFont(fontName, dataFontSize, Font.NORMAL);
                }

                string strPartDesc = CultureData.GetContMappByKey(culture, "lblHPartDescription");
                string strQty = CultureData.GetContMappByKey(culture, "lblHQuant");

                PdfPCell psQPPDesc = new PdfPCell(new Phrase(strPartDesc, NewFont));
                psQPPDesc.Padding = 5;
                psQPPDesc.HorizontalAlignment = Element.ALIGN_LEFT;


                PdfPCell psQPQty = new PdfPCell(new Phrase(strQty, NewFont));
                psQPQty.Padding = 5;
                psQPQty.HorizontalAlignment = Element.ALIGN_RIGHT;


                psQPPDesc.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
                psQPQty.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;

                tbl.AddCell(psQPPDesc);
                tbl.AddCell(psQPQty);
                #endregion



                // GroupBy keeps first-appearance order, so the rows follow the order in which
                // items first occur in PARTS.
                var partGroups = objSignOffDetails.CONTENT.PARTS.GroupBy(p => p.PARTS_ITEM).ToList();

                if (partGroups != null && partGroups.Count > 0)
                {
                    foreach (var partGrp in partGroups)
                    {
                        var itemGrp = partGrp.FirstOrDefault();
                        var ItemQty = PartQtyCalculation(partGrp);
                        // Groups that net to zero or less, for example parts that were fully
                        // returned, are left out of the table.
                        if (ItemQty > 0)
                        {
                            PdfPCell pdesc = new PdfPCell(new Phrase(itemGrp.PARTS_DESC, NewFont1));
                            pdesc.Padding = 5;
                            pdesc.HorizontalAlignment = Element.ALIGN_LEFT;


                            PdfPCell pqty = new PdfPCell(new Phrase(String.Format("{0:N2}", ItemQty), NewFont1));
                            pqty.Padding = 5;
                            pqty.HorizontalAlignment = Element.ALIGN_RIGHT;

                            tbl.AddCell(pdesc);
                            tbl.AddCell(pqty); 
                        }
                    }
                }

                objReportDoc.Add(tbl);
            }
            else
            {
                tbl = new PdfPTable(3);
                #region old code
                tbl.TotalWidth = 100;
                tbl.WidthPercentage = 100;
                tbl.SplitRows = true;
                for (int i = 0; i < 3; i++)
                {
                    PdfPCell hspc = new PdfPCell(new Phrase(""));
                    hspc.Border = 0;
                    hspc.Padding = 6;
                    tbl.AddCell(hspc);
                }
                tbl.SetWidths(new int[] { 30, 50, 20 });


                Font NewFont, NewFont1;

                if (culture == "4")
                {
                    BaseFont baseFont = BaseFont.CreateFont(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "simhei.ttf"), BaseFont.IDENTITY_H, false);
                    NewFont = new Font(baseFont, dataFontSize, Font.BOLD);
                    NewFont1 = new Font(baseFont, dataFontSize, Font.NORMAL);
                }
                else
                {
                    NewFont = FontFactory.GetFont(fontName, dataFontSize, Font.BOLD);
                    NewFont1 = FontFactory.GetFont(fontName, dataFontSize, Font.NORMAL);
                }

                string strPCode = CultureData.GetContMappByKey(culture, "lblHPCode");
                string strPartDesc = CultureData.GetContMappByKey(culture, "lblHPartDescription");
                string strQty = CultureData.GetContMappByKey(culture, "lblHQuant");

                PdfPCell psQPPCode = new PdfPCell(new Phrase(strPCode, NewFont));
                psQPPCode.Padding = 5;
                psQPPCode.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell psQPPDesc = new PdfPCell(new Phrase(strPartDesc, NewFont));
                psQPPDesc.Padding = 5;
                psQPPDesc.HorizontalAlignment = Element.ALIGN_LEFT;


                PdfPCell psQPQty = new PdfPCell(new Phrase(strQty, NewFont));
                psQPQty.Padding = 5;
                psQPQty.HorizontalAlignment = Element.ALIGN_RIGHT;


                psQPPCode.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
                psQPPDesc.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
                psQPQty.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;

                tbl.AddCell(psQPPCode);
                tbl.AddCell(psQPPDesc);
                tbl.AddCell(psQPQty);
                #endregion



                var partGroups = objSignOffDetails.CONTENT.PARTS.GroupBy(p => p.PARTS_ITEM).ToList();

                if (partGroups != null && partGroups.Count > 0)
                {
                    foreach (var partGrp in partGroups)
                    {
                        var itemGrp = partGrp.FirstOrDefault();
                        var ItemQty = PartQtyCalculation(partGrp);
                        if (ItemQty > 0)
                        {
                            PdfPCell pcode = new PdfPCell(new Phrase(itemGrp.PARTS_ITEM, NewFont1));
                            pcode.Padding = 5;
                            pcode.HorizontalAlignment = Element.ALIGN_LEFT;

                            PdfPCell pdesc = new PdfPCell(new Phrase(itemGrp.PARTS_DESC, NewFont1));
                            pdesc.Padding = 5;
                            pdesc.HorizontalAlignment = Element.ALIGN_LEFT;


                            PdfPCell pqty = new PdfPCell(new Phrase(String.Format("{0:N2}", ItemQty), NewFont1));
                            pqty.Padding = 5;
                            pqty.HorizontalAlignment = Element.ALIGN_RIGHT;

                            tbl.AddCell(pcode);
                            tbl.AddCell(pdesc);
                            tbl.AddCell(pqty); 
                        }
                    }
                }

                objReportDoc.Add(tbl);
            }
        }
               

        /// <summary>
        /// Returns the net quantity of one part group: the PARTS_QTY total of "From Warehouse" rows
        /// minus the PARTS_QTY and PARTS_TOBEDELQTY totals of "To Warehouse" rows. Other warehouse
        /// types are ignored, and the match is exact and case-sensitive. For example, issues of 5
        /// and 3 against a return of 2 with 1 still to be delivered give 8 - 3 = 5.
        /// </summary>
        public double PartQtyCalculation(IGrouping<string, TS_Parts> partGrp)
        {
            double FromWarehouse_val = 0;
            double ToWarehouse_val = 0;
            List<TS_Parts> list_FromWarehouse = partGrp.Where(p => p.PARTS_WAREHOUSETYPE.Equals("From Warehouse")).ToList();
            if (list_FromWarehouse != null && list_FromWarehouse.Count > 0)
            {
                FromWarehouse_val = list_FromWarehouse.Sum(s => s.PARTS_QTY);
            }

            List<TS_Parts> list_ToWarehouse = partGrp.Where(p => p.PARTS_WAREHOUSETYPE.Equals("To Warehouse")).ToList();
            if (list_ToWarehouse != null && list_ToWarehouse.Count > 0)
            {
                double ToWarehouseTBDQty_val = list_ToWarehouse.Sum(s => s.PARTS_TOBEDELQTY);
                double ToWarehouseQty_val = list_ToWarehouse.Sum(s => s.PARTS_QTY);

                ToWarehouse_val = ToWarehouseTBDQty_val + ToWarehouseQty_val;
            }

            return FromWarehouse_val - ToWarehouse_val;
        }

        /// <summary>
        /// Adds a three-column table with cost component, description and quantity, one row for
        /// each OTHERS entry in array order. Quantities are printed with N2.
        /// </summary>
        private void addOtherDetailsToPDFReport(Document objReportDoc, SignOffDetails objSignOffDetails, string culture)
        {
            PdfPTable tbl = null;
            tbl = new PdfPTable(3);
            #region old code
            tbl.TotalWidth = 100;
            tbl.WidthPercentage = 100;
            tbl.SplitRows = true;
            for (int i = 0; i < 3; i++)
            {
                PdfPCell hspc = new PdfPCell(new Phrase(""));
                hspc.Border = 0;
                hspc.Padding = 6;
                tbl.AddCell(hspc);
            }
            tbl.SetWidths(new int[] {30,50,20});


            Font NewFont, NewFont1;

            if (culture == "4")
            {
                BaseFont baseFont = BaseFont.CreateFont(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "simhei.ttf"), BaseFont.IDENTITY_H, false);
                NewFont = new Font(baseFont, dataFontSize, Font.BOLD);
                NewFont1 = new Font(baseFont, dataFontSize, Font.NORMAL);
            }
            else
            {
                NewFont = FontFactory.GetFont(fontName, dataFontSize, Font.BOLD);
                NewFont1 = FontFactory.GetFont(fontName, dataFontSize, Font.NORMAL);
            }

            string strOtherItem = CultureData.GetContMappByKey(culture, "lblHCostComp");
            string strOtherDesc = CultureData.GetContMappByKey(culture, "lblHDesc");
            string strOtherQty = CultureData.GetContMappByKey(culture, "lblHQuant");

            PdfPCell psQOtherItem = new PdfPCell(new Phrase(strOtherItem, NewFont));
            psQOtherItem.Padding = 5;
            psQOtherItem.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell psQOtherDesc = new PdfPCell(new Phrase(strOtherDesc, NewFont));
            psQOtherDesc.Padding = 5;
            psQOtherDesc.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell psQOtherQty = new PdfPCell(new Phrase(strOtherQty, NewFont));
            psQOtherQty.Padding = 5;
            psQOtherQty.HorizontalAlignment = Element.ALIGN_RIGHT;


            psQOtherItem.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            psQOtherDesc.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            psQOtherQty.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;

            tbl.AddCell(psQOtherItem);
            tbl.AddCell(psQOtherDesc);
            tbl.AddCell(psQOtherQty);
            #endregion

            // An empty OTHERS array still leaves the spacer row and the gray header in the report.
            for (int i = 0; i < objSignOffDetails.CONTENT.OTHERS.Length; i++)
            {
                PdfPCell pOtherItem = new PdfPCell(new Phrase(objSignOffDetails.CONTENT.OTHERS[i].COST_COMP, NewFont1));
                pOtherItem.Padding = 5;
                pOtherItem.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell pOtherDesc = new PdfPCell(new Phrase(objSignOffDetails.CONTENT.OTHERS[i].OTHERS_DESC, NewFont1));
                pOtherDesc.Padding = 5;
                pOtherDesc.HorizontalAlignment = Element.ALIGN_LEFT;


                PdfPCell pOtherQty = new PdfPCell(new Phrase(String.Format("{0:N2}", objSignOffDetails.CONTENT.OTHERS[i].OTHERS_QTY), NewFont1));
                pOtherQty.Padding = 5;
                pOtherQty.HorizontalAlignment = Element.ALIGN_RIGHT;

                tbl.AddCell(pOtherItem);
                tbl.AddCell(pOtherDesc);
                tbl.AddCell(pOtherQty);
            }

            objReportDoc.Add(tbl);
        }

        /// <summary>
        /// Adds a one-column block with a gray "label : " cell and then the complaint text from the
        /// header. The cause, correction and coverage helpers follow the same layout with their own
        /// label key and header field.
        /// </summary>
        private void addComplaintDetailsToPDFReport(Document objReportDoc, SignOffDetails objSignOffDetails, string culture)
        {

            PdfPTable tbl = null;
            tbl = new PdfPTable(1);
            tbl.TotalWidth = 100;
            tbl.WidthPercentage = 100;

            PdfPCell hspc = new PdfPCell(new Phrase(""));
            hspc.Border = 0;
            hspc.Padding = 6;
            tbl.AddCell(hspc);

            // The colon suffix is appended here instead of coming from the label lookup, and the
            // three similar helpers below do the same.
            string strComplaint = CultureData.GetContMappByKey(culture, "lblHComp") + " : ";

            Font NewFont, NewFont1;

            if (culture == "4")
            {
                BaseFont baseFont = BaseFont.CreateFont(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "simhei.ttf"), BaseFont.IDENTITY_H, false);
                NewFont = new Font(baseFont, dataFontSize, Font.BOLD);
                NewFont1 = new Font(baseFont, dataFontSize, Font.NORMAL);
            }
            else
            {
                NewFont = FontFactory.GetFont(fontName, dataFontSize, Font.BOLD);
                NewFont1 = FontFactory.GetFont(fontName, dataFontSize, Font.NORMAL);
            }

            PdfPCell psQComp = new PdfPCell(new Phrase(strComplaint, NewFont));
            psQComp.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            psQComp.Padding = 6;
            tbl.AddCell(psQComp);

            PdfPCell pComp = new PdfPCell(new Phrase(objSignOffDetails.HEADER.COMPLAINT, NewFont1));
            pComp.Padding = 6;
            tbl.AddCell(pComp);

            objReportDoc.Add(tbl);
        }

        /// <summary>
        /// Same layout as the complaint block, using the cause label and HEADER.CAUSE.
        /// </summary>
        private void addCauseDetailsToPDFReport(Document objReportDoc, SignOffDetails objSignOffDetails, string culture)
        {
            PdfPTable tbl = null;
            tbl = new PdfPTable(1);
            tbl.TotalWidth = 100;
            tbl.WidthPercentage = 100;

            PdfPCell hspc = new PdfPCell(new Phrase(""));
            hspc.Border = 0;
            hspc.Padding = 6;
            tbl.AddCell(hspc);

            string strCause = CultureData.GetContMappByKey(culture, "lblHCause") + " : ";

            Font NewFont, NewFont1;

            if (culture == "4")
            {
                BaseFont baseFont = BaseFont.CreateFont(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "simhei.ttf"), BaseFont.IDENTITY_H, false);
                NewFont = new Font(baseFont, dataFontSize, Font.BOLD);
                NewFont1 = new Font(baseFont, dataFontSize, Font.NORMAL);
            }
            else
            {
                NewFont = FontFactory.GetFont(fontName, dataFontSize, Font.BOLD);
                NewFont1 = FontFactory.GetFont(fontName, dataFontSize, Font.NORMAL);
            }

            PdfPCell psQCause = new PdfPCell(new Phrase(strCause, NewFont));
            psQCause.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            psQCause.Padding = 6;
            tbl.AddCell(psQCause);

            PdfPCell pCause = new PdfPCell(new Phrase(objSignOffDetails.HEADER.CAUSE, NewFont1));
            pCause.Padding = 6;
            tbl.AddCell(pCause);

            objReportDoc.Add(tbl);
        }

        /// <summary>
        /// Same layout as the complaint block, using the correction label and HEADER.CORRECTION.
        /// </summary>
        private void addCorrectionDetailsToPDFReport(Document objReportDoc, SignOffDetails objSignOffDetails, string culture)
        {
            PdfPTable tbl = null;
            tbl = new PdfPTable(1);
            tbl.TotalWidth = 100;
            tbl.WidthPercentage = 100;

            PdfPCell hspc = new PdfPCell(new Phrase(""));
            hspc.Border = 0;
            hspc.Padding = 6;
            tbl.AddCell(hspc);

            string strCorrection = CultureData.GetContMappByKey(culture, "lblHCorr") + " : ";

            Font NewFont, NewFont1;

            if (culture == "4")
            {
                BaseFont baseFont = BaseFont.CreateFont(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "simhei.ttf"), BaseFont.IDENTITY_H, false);
                NewFont = new Font(baseFont, dataFontSize, Font.BOLD);
                NewFont1 = new Font(baseFont, dataFontSize, Font.NORMAL);
            }
            else
            {
                NewFont = FontFactory.GetFont(fontName, dataFontSize, Font.BOLD);
                NewFont1 = FontFactory.GetFont(fontName, dataFontSize, Font.NORMAL);
            }

            PdfPCell psQCorrection = new PdfPCell(new Phrase(strCorrection, NewFont));
            psQCorrection.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            psQCorrection.Padding = 6;
            tbl.AddCell(psQCorrection);

            PdfPCell pCorrection = new PdfPCell(new Phrase(objSignOffDetails.HEADER.CORRECTION, NewFont1));
            pCorrection.Padding = 6;
            tbl.AddCell(pCorrection);

            objReportDoc.Add(tbl);
        }

        /// <summary>
        /// Same layout as the complaint block, using the coverage label and HEADER.COVERAGE.
        /// </summary>
        private void addCoverageDetailsToPDFReport(Document objReportDoc, SignOffDetails objSignOffDetails, string culture)
        {
            PdfPTable tbl = null;
            tbl = new PdfPTable(1);
            tbl.TotalWidth = 100;
            tbl.WidthPercentage = 100;


            PdfPCell hspc = new PdfPCell(new Phrase(""));
            hspc.Border = 0;
            hspc.Padding = 6;
            tbl.AddCell(hspc);

            string strCoverage = CultureData.GetContMappByKey(culture, "lblHCov") + " : ";

            Font NewFont, NewFont1;

            if (culture == "4")
            {
                BaseFont baseFont = BaseFont.CreateFont(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "simhei.ttf"), BaseFont.IDENTITY_H, false);
                NewFont = new Font(baseFont, dataFontSize, Font.BOLD);
                NewFont1 = new Font(baseFont, dataFontSize, Font.NORMAL);
            }
            else
            {
                NewFont = FontFactory.GetFont(fontName, dataFontSize, Font.BOLD);
                NewFont1 = FontFactory.GetFont(fontName, dataFontSize, Font.NORMAL);
            }

            PdfPCell psQCov = new PdfPCell(new Phrase(strCoverage, NewFont));
            psQCov.Padding = 6;
            psQCov.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            tbl.AddCell(psQCov);

            PdfPCell pCov = new PdfPCell(new Phrase(objSignOffDetails.HEADER.COVERAGE, NewFont1));
            pCov.Padding = 6;
            tbl.AddCell(pCov);

            objReportDoc.Add(tbl);
        }

        /// <summary>
        /// Adds the four-column footer. After a spacer row come technician and customer titles with
        /// blank cells, a row with today's date on both sides, and a signature row. The blank cells
        /// are where getFinalSignOffReport later stamps the signatures and names.
        /// GetSignatureLocation finds them by searching the content stream for these same labels.
        /// Any exception is swallowed, so a failure leaves the report without a footer.
        /// </summary>
        private void addSignatureDetailsToPDFReport(Document objReportDoc, SignOffDetails objSignOffDetails, string technicianName, string culture, LineToDraw[] Points, string tempImageFileName)
        {
            try
            {
                PdfPTable tblFooter = new PdfPTable(4);
                string strCurDate = string.Empty;
                string strCustDate = string.Empty;

                if (culture == "4")
                {
                    // The thread culture is set to "ja" and not restored, so later
                    // culture-dependent formatting on this thread, such as N2 or double.Parse,
                    // follows it.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ja");
                }

                Dictionary<string, string> configurationSetUp = SettingsClass.GetConfigurationSetup();
                string strDateFormat  = "";
                Font NewFont, NewFont1;

                if (configurationSetUp != null && configurationSetUp.Count > 0)
                {
                    foreach (var kvp in configurationSetUp)
                    {
                        if (kvp.Key.Equals("DateFormat"))
                        {
                            strDateFormat = kvp.Value;
                            break;
                        }
                    }
                }

                // Both date cells get the same local date, formatted with DateFormat in the
                // invariant culture. An empty format gives the general "G" text.
                strCurDate = DateTime.Now.ToString(strDateFormat, CultureInfo.InvariantCulture);

                string strComments = string.Empty;

                tblFooter.TotalWidth = 100;
                tblFooter.WidthPercentage = 100;

                
                // The float widths are relative, so the four columns share the width in the ratio
                // 1:2:1:2.
                tblFooter.SetWidths(new float[] { 150.0f , 300.0f, 150.0f , 300.0f  });

                for (int i = 0; i < 4; i++)
                {
                    PdfPCell cellspace = new PdfPCell(new Phrase(""));
                    cellspace.Border = 0;
                    cellspace.Padding = 6;
                    tblFooter.AddCell(cellspace);
                }

                if (culture == "4")
                {
                    BaseFont baseFont = BaseFont.CreateFont(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "simhei.ttf"), BaseFont.IDENTITY_H, false);
                    NewFont = new Font(baseFont, dataFontSize, Font.BOLD);
                    NewFont1 = new Font(baseFont, dataFontSize, Font.NORMAL);
                }
                else
                {
                    NewFont = FontFactory.GetFont(fontName, dataFontSize, Font.BOLD);
                    NewFont1 = FontFactory.GetFont(fontName, dataFontSize, Font.NORMAL);
                }

                string strTechSign = CultureData.GetContMappByKey(culture, "lblHTech");

                PdfPCell cellTechTitle = new PdfPCell(new Phrase(strTechSign, NewFont));
                cellTechTitle.BorderColor = iTextSharp.text.Color.WHITE;
                cellTechTitle.Padding = 6;

                PdfPCell cellTechTitleSpace = new PdfPCell(new Phrase("", NewFont1));
                cellTechTitleSpace.BorderColor = iTextSharp.text.Color.WHITE;
                cellTechTitleSpace.Padding = 6;

                string strCustSign = CultureData.GetContMappByKey(culture, "lblHCustCont");

                PdfPCell cellCustTitle = new PdfPCell(new Phrase(strCustSign, NewFont));
                cellCustTitle.BorderColor = iTextSharp.text.Color.WHITE;
                cellCustTitle.Padding = 6;

                PdfPCell cellCustSpace = new PdfPCell(new Phrase("", NewFont1));
                cellCustSpace.BorderColor = iTextSharp.text.Color.WHITE;
                cellCustSpace.Padding = 6;

                string strTechSignDate = CultureData.GetContMappByKey(culture, "lblHDate");

                PdfPCell cellTechSignDateTitle = new PdfPCell(new Phrase(strTechSignDate, NewFont));
                cellTechSignDateTitle.BorderColor = iTextSharp.text.Color.WHITE;
                cellTechSignDateTitle.Padding = 6;

                PdfPCell cellTechSignDate = new PdfPCell(new Phrase(strCurDate, NewFont1));
                cellTechSignDate.BorderColor = iTextSharp.text.Color.WHITE;
                cellTechSignDate.Padding = 6;

                string strCustSignDate = CultureData.GetContMappByKey(culture, "lblHDate");
                
                PdfPCell cellCustSignDateTitle = new PdfPCell(new Phrase(strCustSignDate, NewFont));
                cellCustSignDateTitle.BorderColor = iTextSharp.text.Color.WHITE;
                cellCustSignDateTitle.Padding = 6;

                PdfPCell cellCustSignDate = new PdfPCell(new Phrase(strCurDate, NewFont1));
                cellCustSignDate.BorderColor = iTextSharp.text.Color.WHITE;
                cellCustSignDate.Padding = 6;

                string strTechSign1 = CultureData.GetContMappByKey(culture, "lblHSign");
                
                PdfPCell cellTechSignTitle = new PdfPCell(new Phrase(strTechSign1, NewFont));
                cellTechSignTitle.BorderColor = iTextSharp.text.Color.WHITE;
                cellTechSignTitle.Padding = 6;

                PdfPCell cellTechSign = null;
                cellTechSign = new PdfPCell(new Phrase("", NewFont1));
                cellTechSign.BorderColor = iTextSharp.text.Color.WHITE;
                cellTechSign.Padding = 6;

                string strCustSign1 = CultureData.GetContMappByKey(culture, "lblHSign");

                PdfPCell cellCustSignTitle = new PdfPCell(new Phrase(strCustSign1, NewFont));
                cellCustSignTitle.BorderColor = iTextSharp.text.Color.WHITE;
                cellCustSignTitle.Padding = 6;

                
                PdfPCell cellCustSign = null;

                // When points are given, they are saved to tempImageFileName and that image is
                // fitted within 80 by 80 points into the customer cell. The callers in this class
                // pass null, so the cell is left blank.
                if (Points != null && Points.Length != 0)
                {
                    SignatureSupport.Save(tempImageFileName, Points);
                    iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(tempImageFileName);
                    img.SetAbsolutePosition(50, 50);
                    img.ScaleToFit(80f, 80f);
                    cellCustSign = new PdfPCell(img);
                    cellCustSign.BorderColor = iTextSharp.text.Color.WHITE;
                    cellCustSign.Padding = 6;
                }
                else
                {
                    cellCustSign = new PdfPCell(new Phrase("", NewFont1));
                    cellCustSign.BorderColor = iTextSharp.text.Color.WHITE;
                    cellCustSign.Padding = 6;
                }
                

                tblFooter.AddCell(cellTechTitle);
                tblFooter.AddCell(cellTechTitleSpace);
                tblFooter.AddCell(cellCustTitle);
                tblFooter.AddCell(cellCustSpace);

                tblFooter.AddCell(cellTechSignDateTitle);
                tblFooter.AddCell(cellTechSignDate);
                tblFooter.AddCell(cellCustSignDateTitle);
                tblFooter.AddCell(cellCustSignDate);

                tblFooter.AddCell(cellTechSignTitle);
                tblFooter.AddCell(cellTechSign);
                tblFooter.AddCell(cellCustSignTitle);
                tblFooter.AddCell(cellCustSign);
                // KeepTogether keeps the footer rows on one page.
                tblFooter.KeepTogether = true;
                // Starts a new page when less than 145 points of vertical room remain above the
                // bottom margin, so the footer lands on the last page, which is the page
                // getFinalSignOffReport stamps.
                if (writer.GetVerticalPosition(true) < 145)
                {
                    objReportDoc.NewPage();
                }
                objReportDoc.Add(tblFooter);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Finds where a label was drawn on the last page by searching the raw content stream for
        /// its text. It then reads the "1 0 0 1 x y Tm" text matrix in the 40 characters before the
        /// match. Location[0] comes from the signature label, and for the technician its X is moved
        /// 250 points left. Location[1] comes from the user's title label. Culture "5" uses the
        /// first match and other cultures use the last.
        /// </summary>
        public Point[] GetSignatureLocation(string fileLocation, string typeOfUser, string culture)
        {
            Point[] Location = new Point[2];
            Point LocNames = new Point(1, 1);
            Point LocDate = new Point(1, 1);
            try
            {
                PdfReader pdfreader;
                string reportTempFilePath = fileLocation;
                reportTempFilePath = fileLocation.Replace(".pdf", "Temp.pdf");
                // For culture "4", the temporary copy written with culture "1" labels is read when
                // its folder exists, and the searches below use the culture "1" labels to match
                // it.
                if (culture == "4" && Directory.Exists(System.IO.Path.GetDirectoryName(reportTempFilePath)))
                {
                    pdfreader = new PdfReader(reportTempFilePath);
                }
                else
                {
                    pdfreader = new PdfReader(fileLocation);
                }
                
                
                // The stream is decoded as ASCII, so every byte above 127 becomes '?'. This is why
                // label text is passed through replaceSpecialCharForPositioning before searching.
                byte[] b = pdfreader.GetPageContent(pdfreader.NumberOfPages);
                string result = ASCIIEncoding.ASCII.GetString(b);

                int textposition = 0;
                if (culture == "5")
                {

                    string strSign1 = CultureData.GetContMappByKey(culture, "lblHSign");
                    textposition = result.IndexOf(strSign1.Trim());
                }
                else if (culture == "4")
                {
                    string strSign1 = CultureData.GetContMappByKey("1", "lblHSign");
                    textposition = result.LastIndexOf(strSign1.Trim());
                }
                else
                {
                    string strSign1 = CultureData.GetContMappByKey(culture, "lblHSign");
                    textposition = result.LastIndexOf(strSign1.Trim());
                }

                if (textposition != -1)
                {
                    // The window runs from 40 characters before the label up to it. For example,
                    // "1 0 0 1 312.5 140.2 Tm (" yields "1 0 0 1 312.5 140.2", and items 4 and 5
                    // of the split give X 312.5 and Y 140.2.
                    string strname = result.Substring(textposition - 40, 40);
                    int name_Tm = strname.LastIndexOf("Tm");
                    int name_1 = strname.LastIndexOf("1 0 0 1");
                    string[] splitname = strname.Substring(name_1, name_Tm - name_1).Trim().Split(new Char[] { ' ' });
                    if (typeOfUser.ToLower() == "customer")
                    {

                        // The casts to int truncate, so 312.5 and 140.2 become the point (312,
                        // 140).
                        LocNames = new Point((int)double.Parse(splitname[4]), (int)double.Parse(splitname[5]));
                    }
                    else if (typeOfUser.ToLower() == "technician")
                    {
                        LocNames = new Point((int)double.Parse(splitname[4]) - 250, (int)double.Parse(splitname[5]));
                    }
                }
                // Stays -1 when typeOfUser is neither "customer" nor "technician", which leaves
                // the date point at (1, 1).
                int Textpositiondate = -1;

                if (typeOfUser.ToLower() == "customer")
                {
                    // The customer title is located through the "_CCustomer_" key, while the
                    // footer builder writes the customer title from "lblHCustCont".
                    string strCustomerDate = replaceSpecialCharForPositioning(CultureData.GetContMappByKey(culture, "_CCustomer_"));                    
                    if (culture == "4")
                    {
                        strCustomerDate = replaceSpecialCharForPositioning(CultureData.GetContMappByKey("1", "_CCustomer_"));
                    }
                    if (culture == "5")
                    {
                        Textpositiondate = result.IndexOf(strCustomerDate.Trim());
                    }
                    else
                    {
                        Textpositiondate = result.LastIndexOf(strCustomerDate.Trim());
                    }
                }
                else if (typeOfUser.ToLower() == "technician")
                {
                    string strTechDate = replaceSpecialCharForPositioning(CultureData.GetContMappByKey(culture, "lblHTech"));
                    if (culture == "4")
                    {
                        strTechDate = replaceSpecialCharForPositioning(CultureData.GetContMappByKey("1", "lblHTech"));
                    }

                    if (culture == "5")
                    {
                        Textpositiondate = result.IndexOf(strTechDate.Trim());
                    }
                    else
                    {
                        Textpositiondate = result.LastIndexOf(strTechDate.Trim());
                    }
                }

                if (Textpositiondate != -1)
                {
                    // Parsed the same way as the signature label above, without the 250-point
                    // shift.
                    string strdate = result.Substring(Textpositiondate - 40, 40);
                    int date_Tm = strdate.LastIndexOf("Tm");
                    int date_1 = strdate.LastIndexOf("1 0 0 1");
                    string[] splitdate = strdate.Substring(date_1, date_Tm - date_1).Trim().Split(new Char[] { ' ' });
                    LocDate = new Point((int)double.Parse(splitdate[4]), (int)double.Parse(splitdate[5]));
                }

                Location[0] = LocNames;
                Location[1] = LocDate;
                pdfreader.Close();
            }
            catch (Exception)
            {
                throw;
            }
            return Location;
        }

        /// <summary>
        /// Looks up the employee's foreman and, when the first row gives a non-empty address in
        /// column 3, mails the data as an attachment. Mail is sent only if the settings for
        /// templateType exist and have SendMail set. Nothing happens when the lookup returns no
        /// rows.
        /// </summary>
        public void MailTriggerToForeman(string company, string employeeNo, string templateType, string fileName, byte[] data, string DataLanguage)
        {
            SignOffReportDAL objReport = new SignOffReportDAL();
            DataSet ds = objReport.GetForemanDetails(company, employeeNo, DataLanguage);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                foremanEmailId = ds.Tables[0].Rows[0].ItemArray[3].ToString().Trim(); ;
                if (!string.IsNullOrEmpty(foremanEmailId))
                {
                    MailManager objMail = new MailManager();
                    // The MailManager created on the line above is replaced by the one
                    // GetMailSettings returns.
                    objMail = GetMailSettings(templateType);
                    if (objMail != null && objMail.SendMail)
                    {
                        SendMail(objMail, foremanEmailId, fileName, data, employeeNo);
                    }
                }
            }
        }


        /// <summary>
        /// Maps the first row of the settings table by column position: 0 subject key, 1 body key,
        /// 2 template name, 3 send flag, 4 CC, 5 SSL, 6 SMTP user, 7 password, 8 port, 9 server.
        /// Subject and body go through SettingsClass.GetContMappByKey. With no rows, an unfilled
        /// MailManager is returned.
        /// </summary>
        private MailManager GetMailSettings(string templateType)
        {
            SignOffReportDAL objReport = new SignOffReportDAL();
            MailManager objMail = new MailManager();
            try
            {
                DataSet ds = objReport.GetMailSettings(templateType);
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    objMail.MailSubject = SettingsClass.GetContMappByKey(ds.Tables[0].Rows[0].ItemArray[0].ToString());
                    objMail.MailBody = SettingsClass.GetContMappByKey(ds.Tables[0].Rows[0].ItemArray[1].ToString());
                    objMail.TemplateName = ds.Tables[0].Rows[0].ItemArray[2].ToString();
                    objMail.SendMail = Convert.ToBoolean(ds.Tables[0].Rows[0].ItemArray[3]);
                    objMail.CopyToEmailID = ds.Tables[0].Rows[0].ItemArray[4].ToString();
                    objMail.IsSSL = Convert.ToBoolean(ds.Tables[0].Rows[0].ItemArray[5]);
                    objMail.SMTPAuthUser = ds.Tables[0].Rows[0].ItemArray[6].ToString();
                    objMail.SMTPAuthPwd = ds.Tables[0].Rows[0].ItemArray[7].ToString();
                    objMail.SMTPPort = ds.Tables[0].Rows[0].ItemArray[8].ToString();
                    objMail.SMTPServer = ds.Tables[0].Rows[0].ItemArray[9].ToString();
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                // The same stack-trace test as in the other methods turns a missing result table
                // into a generic database error.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                    throw;
            }
            catch (Exception)
            {
                throw;
            }
            return objMail;
        }

        /// <summary>
        /// Sends one HTML mail from the SMTP user address to mailTo, with an optional CC and the
        /// data attached under fileName. The SMTP user must therefore be a valid address, and the
        /// port text must parse as an integer.
        /// </summary>
        private void SendMail(MailManager objMail, string mailTo, string fileName, byte[] data, string employeeNo)
        {

            string strMethodName = className + "." + "SendMail";
            string strInputParam = string.Empty;

            #region Method Start Log
            bool EnableLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
            if (EnableLog)
            {
                strInputParam = "Parameters - " + "Mail to:" + mailTo
                   + Environment.NewLine
                   + "FileName:" + fileName
                   + Environment.NewLine;

                LogUtility.AddLogDetails(employeeNo, strMethodName, LoggingConstants.MSG_METHOD_START, strInputParam, "", "", "");
            }
            #endregion


            try
            {
                using (MailMessage mailmsg = new MailMessage())
                {
                    mailmsg.From = new MailAddress(objMail.SMTPAuthUser);
                    mailmsg.To.Add(mailTo);
                    mailmsg.Subject = objMail.MailSubject;
                    mailmsg.Body = objMail.MailBody;
                    mailmsg.IsBodyHtml = true;

                    if (!string.IsNullOrEmpty(objMail.CopyToEmailID))
                    {
                        // MailAddressCollection.Add accepts a comma-separated list, so several CC
                        // addresses can be stored in this one setting.
                        mailmsg.CC.Add(objMail.CopyToEmailID);
                    }

                    // The attachment reads from a MemoryStream over data. Disposing the message at
                    // the end of the using block also disposes the attachment.
                    Attachment att = new Attachment(new MemoryStream(data), fileName);
                    mailmsg.Attachments.Add(att);

                    using (SmtpClient smtp = new SmtpClient(objMail.SMTPServer, Convert.ToInt32(objMail.SMTPPort)))
                    {
                        smtp.Credentials = new NetworkCredential(objMail.SMTPAuthUser, objMail.SMTPAuthPwd);
                        smtp.EnableSsl = objMail.IsSSL;
                        smtp.Send(mailmsg);
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Concatenates every page of each input, in argument order, into OutputFile, which is
        /// created or overwritten. Form fields are copied from any input that has an AcroForm. For
        /// example, a 2-page report and a 3-page checklist give a 5-page file.
        /// </summary>
        public static void MergePDFs(string OutputFile, params string[] PDFfileNames)
        {
            Document document = new Document();

            using (var stream = new FileStream(OutputFile, FileMode.Create))
            {
                PdfCopy pdfCopy = new PdfCopy(document, stream);
                if (pdfCopy == null)
                    return;
                document.Open();
                foreach (string fileName in PDFfileNames)
                {
                    PdfReader pdfFile = new PdfReader(fileName);
                    // Named destinations are consolidated before the pages are imported, so that
                    // links in each input still resolve inside the merged file.
                    pdfFile.ConsolidateNamedDestinations();

                    for (int i = 1; i <= pdfFile.NumberOfPages; i++)
                    {
                        PdfImportedPage page = pdfCopy.GetImportedPage(pdfFile, i);
                        pdfCopy.AddPage(page);
                    }

                    if (pdfFile.AcroForm != null)
                        pdfCopy.CopyAcroForm(pdfFile);

                    pdfFile.Close();
                }

                pdfCopy.Close();
                document.Close();
            }
        }

        /// <summary>
        /// Rejects a value that contains a character invalid in file names, or that is only dots
        /// and spaces, by throwing ArgumentException. Null or empty values pass. For example, ". ."
        /// trims to " " after the dots are removed and then to "", so it throws.
        /// </summary>
        private static void CheckPathSegment(string value)
        {
            if (string.IsNullOrEmpty(value))
                return;
            if (value.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || value.Trim().Trim('.').Trim().Length == 0)
                throw new ArgumentException("Invalid service order value for file path: " + value);
        }

        /// <summary>
        /// Replaces each accented letter in the listed set with '?', for example "Café" becomes
        /// "Caf?". This matches the '?' that ASCII decoding produces for those bytes in
        /// GetSignatureLocation. Letters outside the set are left as they are.
        /// </summary>
        private string replaceSpecialCharForPositioning(string text) {

            Regex regex = new Regex(@"[áéíÓÚàèìÒÙâêîÔÛäëüÖÜãõñÃÕÑÁÉÍÓÚ]");
            
            text = regex.Replace(text, "?");
            return text;
        }
    }
}
