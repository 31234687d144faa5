/*
 * Moves service-order segment texts (complaint, cause, correction, coverage and general text)
 * between callers and the ServiceTextManagerDAL data layer, using only static methods. Reads
 * decode binary t_text rows into strings, or take pending rows from local storage when
 * AsynchronousSetSegmentText is on. Writes first turn every line break into Environment.NewLine
 * and word-wrap cause, correction and coverage text to TextSize columns, then pass login values
 * read from a stored configuration row. The API methods name each text kind by a number: 1 cause,
 * 2 complaint, 3 correction, 4 coverage, 5 general. Every public method can log its start and end
 * for traced employees, and on failure writes an exception log entry with its parameters before
 * throwing.
 */
using System;
using System.Data;
using System.Text;
using pribeVik.ServiceText.DataContracts;
using System.Configuration;
using System.Linq;
using pribeVik.Logging;
using System.Diagnostics;

namespace pribeVik.ServiceTextBOI
{
    /// <summary>
    /// Holds no per-call state. The only shared state is the two static fields set once by the
    /// static constructor. The private constructor stops callers from creating instances, so every
    /// operation is a static call that builds its own ServiceTextManagerDAL.
    /// </summary>
    public class ServiceTextManager
    {

        /// <summary>
        /// Prefix for the method names written to the log, giving entries such as
        /// "ServiceTextManager.GetText".
        /// </summary>
        static string className;
        /// <summary>
        /// Column width that FormatSegmentTextString passes to WordWrap when texts are prepared for
        /// writing. It is set once per process from the TextSize app setting.
        /// </summary>
        private static int TextSize;

        /// <summary>
        /// Runs once, before the class is first used. A missing setting keeps 80 and "100" gives
        /// 100. Because the exception is rethrown, a failure here surfaces as a
        /// TypeInitializationException on every later use of the class.
        /// </summary>
        static ServiceTextManager()
        {
            className = "ServiceTextManager";
            TextSize = 80;
            try
            {
                if (ConfigurationManager.AppSettings["TextSize"] != null)
                {
                    // TryParse writes 0 when parsing fails, so "abc" ends up as 0 and the check
                    // below turns it back into 80. A negative value such as "-5" is kept, and then
                    // WordWrap returns texts unwrapped.
                    int.TryParse(ConfigurationManager.AppSettings["TextSize"].ToString(), out TextSize);
                    if (TextSize == 0)
                    {
                        TextSize = 80;
                    }
                }
            }
            catch (Exception e)
            {
                string parameters = "TextSize: " + TextSize;
                throw;
            }
        }

        /// <summary>
        /// Being private, this constructor leaves the class usable only through its static members.
        /// </summary>
        private ServiceTextManager(string buscomponentcode, string sonumber, string sosnumber, string employeeno)
        {
        }

        /// <summary>
        /// Retrives text from BDE
        /// </summary>
        /// <param name="company"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        public static ServiceTextEntity GetText(string company, ServiceOrderEntity request)
        {
            // Fills a new entity from one of two sources. With AsynchronousSetSegmentText true, a
            // pending local row wins if one exists. Otherwise, and always when the setting is
            // false, each text kind is fetched from the data layer by name and decoded. The
            // returned entity carries only texts; its order and segment numbers are never set
            // here.
            string methodName = className + ".GetText";
            string parameters = string.Empty;

            ServiceTextEntity serviceTextEntity = new ServiceTextEntity();
            try
            {
                {
                    // Tracing is decided once per call. parameters is filled only when tracing,
                    // and the catch block fills it otherwise, so the exception log always carries
                    // the request values.
                    bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(request.EmployeeNo);
                    if (isTraceLog)
                    {
                        parameters = "Parameters -SONo:" + request.SONo + ", SOSegment No:" + request.SOSegmentNo + ", Employee No: " + request.EmployeeNo;
                        LogUtility.AddLogDetails(request.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                    }

                    ServiceTextManagerDAL proxyManager = null;

                    proxyManager = new ServiceTextManagerDAL();

                    DataSet dsLocalData = null;

                    // Convert.ToBoolean reads a missing key (null) as false. Text other than true
                    // or false makes it throw FormatException, which is logged and rethrown like
                    // any other failure.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["AsynchronousSetSegmentText"]))
                    {
                        // Looks for texts stored locally and not yet processed for this company,
                        // order, segment and employee.
                        dsLocalData = proxyManager.GetUnprocessedLocalSegmentTexts(company, request.SONo, request.SOSegmentNo, request.EmployeeNo);

                        // Only the first row is used. A NULL column leaves the matching property
                        // at whatever a new ServiceTextEntity holds.
                        if (dsLocalData != null && dsLocalData.Tables.Count > 0 && dsLocalData.Tables[0].Rows.Count > 0)
                        {
                            if (dsLocalData.Tables[0].Rows[0]["ComplaintText"] != DBNull.Value)
                            {
                                serviceTextEntity.ComplaintText = dsLocalData.Tables[0].Rows[0]["ComplaintText"].ToString();
                            }

                            if (dsLocalData.Tables[0].Rows[0]["CauseText"] != DBNull.Value)
                            {
                                serviceTextEntity.CauseText = dsLocalData.Tables[0].Rows[0]["CauseText"].ToString();
                            }

                            if (dsLocalData.Tables[0].Rows[0]["CorrectionText"] != DBNull.Value)
                            {
                                serviceTextEntity.CorrectionText = dsLocalData.Tables[0].Rows[0]["CorrectionText"].ToString();
                            }

                            if (dsLocalData.Tables[0].Rows[0]["CoverageText"] != DBNull.Value)
                            {
                                serviceTextEntity.CoverageText = dsLocalData.Tables[0].Rows[0]["CoverageText"].ToString();
                            }
                        }
                        else
                        {
                            // No pending row, so the method falls back to the data layer for the
                            // four kinds a local row would hold. General text is not fetched on
                            // this path, so GeneralText keeps its default.
                            dsLocalData = null;

                            // Each kind is a separate call keyed by its name. A null result, or
                            // one without tables, leaves that property unchanged. A table with no
                            // rows gives an empty string through GetStringFromBinary.
                            dsLocalData = proxyManager.GetSegmentTexts(company, request.SONo, request.SOSegmentNo, "complaint", request.EmployeeNo);
                            if (dsLocalData != null && dsLocalData.Tables.Count > 0)
                            {
                                serviceTextEntity.ComplaintText = GetStringFromBinary(dsLocalData.Tables[0]).Trim();
                            }

                            // A new ServiceTextManagerDAL is created before each later fetch, here
                            // and on the synchronous path below.
                            proxyManager = new ServiceTextManagerDAL();
                            dsLocalData = proxyManager.GetSegmentTexts(company, request.SONo, request.SOSegmentNo, "cause", request.EmployeeNo);
                            if (dsLocalData != null && dsLocalData.Tables.Count > 0)
                            {
                                serviceTextEntity.CauseText = GetStringFromBinary(dsLocalData.Tables[0]).Trim();
                            }

                            proxyManager = new ServiceTextManagerDAL();
                            dsLocalData = proxyManager.GetSegmentTexts(company, request.SONo, request.SOSegmentNo, "correction", request.EmployeeNo);
                            if (dsLocalData != null && dsLocalData.Tables.Count > 0)
                            {
                                serviceTextEntity.CorrectionText = GetStringFromBinary(dsLocalData.Tables[0]).Trim();
                            }

                            proxyManager = new ServiceTextManagerDAL();
                            dsLocalData = proxyManager.GetSegmentTexts(company, request.SONo, request.SOSegmentNo, "coverage", request.EmployeeNo);
                            if (dsLocalData != null && dsLocalData.Tables.Count > 0)
                            {
                                serviceTextEntity.CoverageText = GetStringFromBinary(dsLocalData.Tables[0]).Trim();
                            }
                        }

                    }
                    else
                    {
                        // Synchronous path: the same four fetches, plus a fifth for "generaltext"
                        // that fills GeneralText.
                        dsLocalData = proxyManager.GetSegmentTexts(company, request.SONo, request.SOSegmentNo, "complaint", request.EmployeeNo);
                        if (dsLocalData != null && dsLocalData.Tables.Count > 0)
                        {
                            serviceTextEntity.ComplaintText = GetStringFromBinary(dsLocalData.Tables[0]).Trim();
                        }

                        proxyManager = new ServiceTextManagerDAL();
                        dsLocalData = proxyManager.GetSegmentTexts(company, request.SONo, request.SOSegmentNo, "cause", request.EmployeeNo);
                        if (dsLocalData != null && dsLocalData.Tables.Count > 0)
                        {
                            serviceTextEntity.CauseText = GetStringFromBinary(dsLocalData.Tables[0]).Trim();
                        }

                        proxyManager = new ServiceTextManagerDAL();
                        dsLocalData = proxyManager.GetSegmentTexts(company, request.SONo, request.SOSegmentNo, "correction", request.EmployeeNo);
                        if (dsLocalData != null && dsLocalData.Tables.Count > 0)
                        {
                            serviceTextEntity.CorrectionText = GetStringFromBinary(dsLocalData.Tables[0]).Trim();
                        }

                        proxyManager = new ServiceTextManagerDAL();
                        dsLocalData = proxyManager.GetSegmentTexts(company, request.SONo, request.SOSegmentNo, "coverage", request.EmployeeNo);
                        if (dsLocalData != null && dsLocalData.Tables.Count > 0)
                        {
                            serviceTextEntity.CoverageText = GetStringFromBinary(dsLocalData.Tables[0]).Trim();
                        }

                        proxyManager = new ServiceTextManagerDAL();
                        dsLocalData = proxyManager.GetSegmentTexts(company, request.SONo, request.SOSegmentNo, "generaltext", request.EmployeeNo);
                        if (dsLocalData != null && dsLocalData.Tables.Count > 0)
                        {
                            serviceTextEntity.GeneralText = GetStringFromBinary(dsLocalData.Tables[0]).Trim();
                        }
                    }

                    // The end entry is written only on success; a failure goes to the catch block
                    // instead.
                    if (isTraceLog)
                    {
                        LogUtility.AddLogDetails(request.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                    }
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Company: " + company +", EmployeeNo: "+request.EmployeeNo + ", SONumber: " + request.SONo + ", SOSNumber: " + request.SOSegmentNo;
                }
                LogUtility.AddLogDetails(request.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters,"",ex.Message,ex.StackTrace);

                throw;
            }
            // The entity is returned even if every fetch came back empty; unfilled texts keep
            // their defaults.
            return serviceTextEntity;
        }

        /// <summary>
        /// Writes segment text to the text service
        /// </summary>
        /// <param name="ServiceTextEntity"></param>
        /// <returns></returns>
        public static void SetText(string company, ServiceTextEntity inserttextrequest)
        {
            // Formats the texts, reads login values for the ExtendLogin user from the local
            // configuration and writes all five texts through the data layer, but only if both the
            // opwd and txtg values are present. GetFormattedString rewrites the caller's entity in
            // place. After this call its cause, correction and coverage texts are the wrapped
            // versions, even if the write then fails.
            string methodName = className + ".SetText";
            string parameters = string.Empty;


            try
            {
                {
                    // As in GetText, parameters holds the request values only when tracing, and
                    // the catch block fills it otherwise.
                    bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(inserttextrequest.EmployeeNo);
                    if (isTraceLog)
                    {
                        parameters = "Parameters -SONo:" + inserttextrequest.SONo + ", SOSegment No:" + inserttextrequest.SOSegmentNo + ", Cause Text:" +
                            inserttextrequest.CauseText + ", Coverage Text:" + inserttextrequest.CoverageText + ", Correction Text:" + inserttextrequest.CorrectionText + ", Employee No: " + inserttextrequest.EmployeeNo;
                        LogUtility.AddLogDetails(inserttextrequest.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                    }

                    // Must come before the write. It wraps cause, correction and coverage text to
                    // TextSize columns; complaint and general text are passed on as given.
                    ServiceTextEntity segmentText = GetFormattedString(inserttextrequest);

                    ServiceTextManagerDAL proxyManager = new ServiceTextManagerDAL();

                    // This app setting names the user whose stored configuration row supplies the
                    // two other login values.
                    string extendUser = ConfigurationManager.AppSettings["ExtendLogin"];

                    string extendPassword = string.Empty;
                    string extendUserGroup = string.Empty;

                    DataSet confgiuration = proxyManager.GetLocalConfigForText(extendUser);
                    // Only the first row is read. A NULL or empty column leaves its value empty,
                    // which the check below turns into an exception.
                    if (confgiuration != null && confgiuration.Tables.Count > 0 && confgiuration.Tables[0].Rows.Count > 0)
                    {
                        if (confgiuration.Tables[0].Rows[0]["opwd"] != DBNull.Value && confgiuration.Tables[0].Rows[0]["opwd"].ToString() != string.Empty)
                        {
                            extendPassword = confgiuration.Tables[0].Rows[0]["opwd"].ToString();
                        }

                        if (confgiuration.Tables[0].Rows[0]["txtg"] != DBNull.Value && confgiuration.Tables[0].Rows[0]["txtg"].ToString() != string.Empty)
                        {
                            extendUserGroup = confgiuration.Tables[0].Rows[0]["txtg"].ToString();
                        }
                    }
                    // Both values are required. With either missing nothing is written, and the
                    // exception below is logged by the catch block and rethrown to the caller.
                    if (extendPassword != string.Empty && extendUserGroup != string.Empty)
                    {
                        proxyManager.SetSegmentTexts(company, segmentText.SONo, segmentText.SOSegmentNo,
                            segmentText.ComplaintText, segmentText.CauseText, segmentText.CorrectionText,
                            segmentText.CoverageText, segmentText.GeneralText, segmentText.EmployeeNo,
                            extendUser, extendPassword, extendUserGroup);

                        if (isTraceLog)
                        {
                            LogUtility.AddLogDetails(inserttextrequest.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                        }
                    }
                    else
                    {
                        throw new Exception("Segment Text Configuration not found for user : " + extendUser);
                    }
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters -SONo:" + inserttextrequest.SONo + ", SOSegment No:" + inserttextrequest.SOSegmentNo + ", Cause Text:" +
                            inserttextrequest.CauseText + ", Coverage Text:" + inserttextrequest.CoverageText + ", Correction Text:" + inserttextrequest.CorrectionText + ", Employee No: " + inserttextrequest.EmployeeNo;
                }
                LogUtility.AddLogDetails(inserttextrequest.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                throw;
            }
        }

        /// <summary>
        /// Set text in local database intermetiant service, later written to BDE by submit operation
        /// </summary>
        /// <param name="ServiceTextEntity"></param>
        public static void SetTextLocal(string company, ServiceTextEntity inserttextrequest)
        {
            // Takes the same formatting and configuration steps as SetText, but writes through
            // SetSegmentTextsLocal, which receives no general text. The caller's entity is
            // rewritten in place here as well.
            string methodName = className + ".SetTextLocal";
            string parameters = string.Empty;


            try
            {
                {
                    bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(inserttextrequest.EmployeeNo);
                    if (isTraceLog)
                    {
                        parameters = "Parameters -SONo:" + inserttextrequest.SONo + ", SOSegment No:" + inserttextrequest.SOSegmentNo + ", Cause Text:" +
                            inserttextrequest.CauseText + ", Coverage Text:" + inserttextrequest.CoverageText + ", Correction Text:" + inserttextrequest.CorrectionText + ", Employee No: " + inserttextrequest.EmployeeNo;
                        LogUtility.AddLogDetails(inserttextrequest.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                    }

                    ServiceTextEntity segmentText = GetFormattedString(inserttextrequest);

                    ServiceTextManagerDAL proxyManager = new ServiceTextManagerDAL();

                    string extendUser = ConfigurationManager.AppSettings["ExtendLogin"];

                    string extendPassword = string.Empty;
                    string extendUserGroup = string.Empty;

                    DataSet confgiuration = proxyManager.GetLocalConfigForText(extendUser);
                    if (confgiuration != null && confgiuration.Tables.Count > 0 && confgiuration.Tables[0].Rows.Count > 0)
                    {
                        if (confgiuration.Tables[0].Rows[0]["opwd"] != DBNull.Value && confgiuration.Tables[0].Rows[0]["opwd"].ToString() != string.Empty)
                        {
                            extendPassword = confgiuration.Tables[0].Rows[0]["opwd"].ToString();
                        }

                        if (confgiuration.Tables[0].Rows[0]["txtg"] != DBNull.Value && confgiuration.Tables[0].Rows[0]["txtg"].ToString() != string.Empty)
                        {
                            extendUserGroup = confgiuration.Tables[0].Rows[0]["txtg"].ToString();
                        }
                    }

                    // The same rule as in SetText: without both values nothing is stored and the
                    // exception is logged and rethrown.
                    if (extendPassword != string.Empty && extendUserGroup != string.Empty)
                    {
                        proxyManager.SetSegmentTextsLocal(company, segmentText.SONo, segmentText.SOSegmentNo,
                            segmentText.ComplaintText, segmentText.CauseText, segmentText.CorrectionText,
                            segmentText.CoverageText, segmentText.EmployeeNo,
                            extendUser, extendPassword, extendUserGroup);

                        if (isTraceLog)
                        {
                            LogUtility.AddLogDetails(inserttextrequest.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                        }
                    }
                    else
                    {
                        throw new Exception("Segment Text Configuration not found for user : " + extendUser);
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike in SetText, the fallback parameter string here also includes the company
                // and the complaint text.
                if (parameters == string.Empty)
                {
                    parameters = "Company: " + company + ", EmployeeNo: " + inserttextrequest.EmployeeNo + ", SONumber: " + inserttextrequest.SONo + ", SOSNumber: " + inserttextrequest.SOSegmentNo +
                        ", CauseText: " + inserttextrequest.CauseText + ", CorrectionText: " + inserttextrequest.CorrectionText + ", CoverageText: " + inserttextrequest.CoverageText + ", ComplaintText: " + inserttextrequest.ComplaintText;
                }
                LogUtility.AddLogDetails(inserttextrequest.EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                throw;
            }
        }

        /// <summary>
        /// Extend configuration file Save text section
        /// </summary>
        public static void SaveConfigForText()
        {
            // Reads the ExtendLogin user's t_opwd and t_txtg values through GetConfigForText. When
            // both are non-empty, it stores them through the data layer's SaveConfigForText; with
            // either missing it returns without doing anything. No trace or exception log entries
            // are written by this method.
            string methodName = className + ".SaveConfigForText";
            string parameters = string.Empty;

            ///Extend login
            string extendUser = ConfigurationManager.AppSettings["ExtendLogin"];

            // extendUser is read before the try block so the catch blocks can still refer to it.
            try
            {
                string extendPassword = string.Empty;
                string extendUserGroup = string.Empty;

                ServiceTextManagerDAL proxyManager = new ServiceTextManagerDAL();

                DataSet confgiuration = proxyManager.GetConfigForText(extendUser);
                // These column names differ from the opwd and txtg columns that SetText and
                // SetTextLocal read through GetLocalConfigForText.
                if (confgiuration != null && confgiuration.Tables.Count > 0 && confgiuration.Tables[0].Rows.Count > 0)
                {
                    if (confgiuration.Tables[0].Rows[0]["t_opwd"] != DBNull.Value && confgiuration.Tables[0].Rows[0]["t_opwd"].ToString() != string.Empty)
                    {
                        extendPassword = confgiuration.Tables[0].Rows[0]["t_opwd"].ToString();
                    }

                    if (confgiuration.Tables[0].Rows[0]["t_txtg"] != DBNull.Value && confgiuration.Tables[0].Rows[0]["t_txtg"].ToString() != string.Empty)
                    {
                        extendUserGroup = confgiuration.Tables[0].Rows[0]["t_txtg"].ToString();
                    }
                }

                if (extendPassword != string.Empty && extendUserGroup != string.Empty)
                {
                    proxyManager.SaveConfigForText(extendUser, extendPassword, extendUserGroup);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                parameters = "ExtendUser: " + extendUser;
                // An IndexOutOfRangeException raised inside the DataTableCollection indexer,
                // meaning a table position that does not exist, is replaced by a generic fetch
                // error that drops the original stack. Any other IndexOutOfRangeException is
                // rethrown unchanged.
                if (ex.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }




        /// <summary>
        /// Splits text at its existing newlines, then breaks each line longer than width at the
        /// last run of whitespace that fits, dropping that whitespace. Example with width 5: "aaa
        /// bbb ccc" has no newline, so eol is 11. BreakLine returns 3, "aaa" is emitted and the
        /// space is skipped. From position 4 the remaining 7 characters still exceed 5, BreakLine
        /// again returns 3 and "bbb" is emitted. "ccc" then fits, giving three lines joined by
        /// Environment.NewLine.
        /// </summary>
        private static string WordWrap(string text, int width)
        {
            int pos, next;
            StringBuilder sb = new StringBuilder();

            try
            {

                // A zero or negative width, possible from a negative TextSize, returns the text
                // untouched.
                if (width < 1)
                {
                    return text;
                }

                // next is where the following source line starts, just past its newline. pos moves
                // only within the current line, inside the inner loop.
                for (pos = 0; pos < text.Length; pos = next)
                {

                    // Find end of line
                    int eol = text.IndexOf(Environment.NewLine, pos);

                    // On the last line, with no trailing newline, both the line end and the next
                    // start are the text's length, which ends the outer loop.
                    if (eol == -1)
                    {
                        next = eol = text.Length;
                    }
                    else
                    {
                        next = eol + Environment.NewLine.Length;
                    }

                    // Copy this line of text, breaking into smaller lines as needed
                    if (eol > pos)
                    {
                        // Each pass emits at most width characters, followed by a newline.
                        do
                        {
                            int len = eol - pos;

                            // Only lines longer than width are broken; a line exactly width long
                            // is copied whole.
                            if (len > width)
                            {
                                len = BreakLine(text, pos, width);
                            }

                            sb.Append(text, pos, len);
                            sb.Append(Environment.NewLine);

                            // Trim whitespace following break
                            pos += len;

                            // Whitespace after a break is skipped so wrapped lines do not start
                            // with a space. Whitespace at the start of a source line is kept,
                            // because no break has happened yet.
                            while (pos < eol && Char.IsWhiteSpace(text[pos]))
                            {
                                pos++;
                            }
                        } while (eol > pos);
                    }
                    else sb.Append(Environment.NewLine); // Empty line
                }

            }
            catch(Exception ex)
            {
                string parameters = "Text: "+text+", Width: "+width.ToString();
                throw;
            }
            // Trim removes the newline added after the last piece. It also removes blank lines and
            // whitespace at either end of the whole result.
            return sb.ToString().Trim();
        }

        /// <summary>
        /// Returns how many characters, counted from pos, stay on the current line. The search
        /// starts at offset max, one past the last allowed character. WordWrap calls this only when
        /// the line is longer than max, so text[pos + max] is still inside the line. If that
        /// character is whitespace, the word just before it fits. Example: "aaaaaa bb" with max 5
        /// has letters at offsets 5 down to 0, so i drops below 0 and the word is cut after 5
        /// characters.
        /// </summary>
        private static int BreakLine(string text, int pos, int max)
        {

            // Find last whitespace in line
            int i = max;

            while (i >= 0 && !Char.IsWhiteSpace(text[pos + i]))
            {
                i--;
            }

            // If no whitespace found, break at maximum length
            if (i < 0)
            {
                return max;
            }

            // Find start of whitespace
            while (i >= 0 && Char.IsWhiteSpace(text[pos + i]))
            {
                // Stepping back over the whole whitespace run makes the returned length end at the
                // last non-whitespace character. For "ab  cd" with max 4, i stops at 3 (a space),
                // moves back to 1, and 2 is returned. If the run reaches offset 0, the result is
                // 0: WordWrap then emits an empty line, and its whitespace skip moves pos forward.
                i--;
            }

            // Return length of text before whitespace
            return i + 1;
        }

        /// <summary>
        /// Joins the t_text byte arrays of all rows in row order, with no separator. Each array is
        /// decoded with the platform-dependent Encoding.Default and passed through
        /// ConvertStringToUTF8Encoding. A null table, or one with no rows, gives an empty string. A
        /// row whose t_text is DBNull makes the cast throw InvalidCastException.
        /// </summary>
        private static string GetStringFromBinary(DataTable dt)
        {
            string str = string.Empty;

            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    byte[] bytedata = (byte[])dr["t_text"];
                    str += ConvertStringToUTF8Encoding(System.Text.Encoding.Default.GetString(bytedata));
                }
            }
            return str;
        }
        private static string ConvertStringToUTF8Encoding(string str)
        {
            string result = str;
            Encoding iso = Encoding.GetEncoding("ISO-8859-1");
            Encoding utf8 = Encoding.UTF8;
            byte[] utfBytes = utf8.GetBytes(str);

            byte[] isoBytes = Encoding.Convert(utf8, iso, utfBytes);
            var initialnCauseText = iso.GetString(isoBytes);

            return result;
        }

        /// <summary>
        /// Changes and returns the same instance, so the caller's entity and the returned one are
        /// one object. Complaint and general text are left as they were.
        /// </summary>
        private static ServiceTextEntity GetFormattedString(ServiceTextEntity inserttextrequest)
        {
            inserttextrequest.CauseText = FormatSegmentTextString(inserttextrequest.CauseText);
            inserttextrequest.CorrectionText = FormatSegmentTextString(inserttextrequest.CorrectionText);
            inserttextrequest.CoverageText = FormatSegmentTextString(inserttextrequest.CoverageText);
            return inserttextrequest;
        }

        /// <summary>
        /// Turns every line-break style into Environment.NewLine, then wraps the text to TextSize.
        /// "\r\n" is replaced first so it becomes one break rather than two. Going through the
        /// marker character stops the "\r" of an already converted break from being replaced again.
        /// Example: " a\r\nb\rc " trims to "a\r\nb\rc", becomes "a╚b╚c", then three lines. A ╚
        /// already in the input also becomes a line break.
        /// </summary>
        private static string FormatSegmentTextString(string text)
        {
            string result = string.Empty;
            // The text must not be null, since Trim is called on it. Text that is empty after
            // trimming gives an empty string and skips wrapping.
            text = text.Trim();
            if (text.Length > 0)
            {
                text = text.Replace("\r\n", "╚");
                text = text.Replace("\r", "╚");
                text = text.Replace("\n", "╚");
                text = text.Replace("╚", Environment.NewLine);
                result = WordWrap(text, TextSize);
            }
            return result;
        }

        #region E-153173
        #region API methods

        /// <summary>
        /// Getting Service tect from BDE API
        /// </summary>
        /// <param name="Company"></param>
        /// <param name="ServiceorderNo"></param>
        /// <param name="segmentNo"></param>
        /// <param name="Language"></param>
        /// <param name="employeeNo"></param>
        /// <returns></returns>
        public static ServiceTextEntity GetMiscellaneousDetailsFromBDE(string Company, string ServiceorderNo, string segmentNo, string Language, string employeeNo)
        {
            // Calls the data layer with type numbers 1 to 5 in turn, all on one data-layer object,
            // and leaves the loop early at the first result whose errorMessage is non-empty. Only
            // the last result obtained is kept, and the order number, segment number and language
            // are then set on it.
            string methodName = className + ".GetMiscellaneousDetailsFromBDE";
            string parameters = string.Empty;
            ServiceTextEntity result = null;
            ServiceTextManagerDAL proxyManager = null;
            // The data layer is created before the try block, so a failure in its constructor is
            // not logged by this method.
            proxyManager = new ServiceTextManagerDAL();
            try
            {
                {
                    // parameters is set only when tracing; the catch block builds the same string
                    // otherwise.
                    bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                    if (isTraceLog)
                    {
                        parameters = "Parameters - ServiceorderNo:" + ServiceorderNo + "-" + segmentNo + Environment.NewLine +
                            "companyName:" + Company;
                        LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                    }
                    // count is passed to the data layer as the text type number, so the five
                    // passes cover cause, complaint, correction, coverage and general in that
                    // order.
                    for (int count = 1; count <= 5; count++)
                    {
                        result = proxyManager.GetMiscellaneousDetailsFromBDE(Company, ServiceorderNo, segmentNo, Language, count, employeeNo);
                        if (!string.IsNullOrEmpty(result.errorMessage))
                        {
                            break;
                        }

                    }
                    // These assignments happen whether or not the loop stopped on an error
                    // message.
                    result.SONo = ServiceorderNo;
                    result.SOSegmentNo = segmentNo;
                    result.Language = Language;
                    if (isTraceLog)
                    {
                        LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                    }
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - ServiceorderNo:" + ServiceorderNo + "-" + segmentNo + Environment.NewLine +
                            "companyName:" + Company;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                throw;
            }
            return result;
        }

        /// <summary>
        /// Getting Text from BDE
        /// </summary>
        /// <param name="Company"></param>
        /// <param name="ServiceorderNo"></param>
        /// <param name="segmentNo"></param>
        /// <param name="ServiceTextType"></param>
        /// <param name="Language"></param>
        /// <param name="employeeNo"></param>
        /// <returns></returns>
        public static ServiceTextEntity GetText(string Company, string ServiceorderNo, string segmentNo, int ServiceTextType, string Language, string employeeNo)
        {
            // Fetches a single text kind chosen by ServiceTextType, using the same numbers as the
            // other API methods. The result is returned with order, segment and language set, and
            // its errorMessage is not checked.
            string methodName = className + ".GetText";
            string parameters = string.Empty;
            ServiceTextEntity result = null;
            ServiceTextManagerDAL proxyManager = null;
            proxyManager = new ServiceTextManagerDAL();
            try
            {
                {
                    bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                    if (isTraceLog)
                    {
                        parameters = "Parameters - ServiceorderNo:" + ServiceorderNo + "-" + segmentNo + Environment.NewLine +
                            "companyName:" + Company;
                        LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                    }
                    result = proxyManager.GetMiscellaneousDetailsFromBDE(Company, ServiceorderNo, segmentNo, Language, ServiceTextType, employeeNo);
                    result.SONo = ServiceorderNo;
                    result.SOSegmentNo = segmentNo;
                    result.Language = Language;
                    if (isTraceLog)
                    {
                        LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                    }
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - ServiceorderNo:" + ServiceorderNo + "-" + segmentNo + Environment.NewLine +
                            "companyName:" + Company;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                throw;
            }
            return result;
        }


        /// <summary>
        /// Save text to BDE API
        /// </summary>
        /// <param name="Company"></param>
        /// <param name="ServiceorderNo"></param>
        /// <param name="segmentNo"></param>
        /// <param name="result"></param>
        /// <param name="SegmentText"></param>
        /// <param name="EmployeeNo"></param>
        /// <returns></returns>
        public static string SaveMiscellaneousDetailstoBDE(string Company, string ServiceorderNo, string segmentNo, string result, ServiceTextEntity SegmentText, string EmployeeNo)
        {
            // With textOrderNumber 0, each flagged kind is saved in its own call with its type
            // number. With any other value, one call is made with that value as the type. rtnvalue
            // keeps only the last call's return value.
            string methodName = className + ".SaveMiscellaneousDetailstoBDE";
            string parameters = string.Empty;
            string rtnvalue = string.Empty;
            try
            {
                {
                    bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(EmployeeNo);
                    if (isTraceLog)
                    {
                        parameters = "Parameters - Company:" + Company + Environment.NewLine +
                        "ServiceOrder:" + ServiceorderNo + "-" + segmentNo + Environment.NewLine;
                        LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                    }
                    ServiceTextManagerDAL proxyManager = null;
                    proxyManager = new ServiceTextManagerDAL();
                    // Example: with isCauseEdit and isCoverageEdit set, types 1 and 4 are saved
                    // and the return value of the type-4 call is given back. With no flag set, no
                    // call happens and an empty string is returned.
                    if (SegmentText.textOrderNumber == 0)
                    {
                        if (SegmentText.isCauseEdit)
                        {
                            rtnvalue = proxyManager.SaveMiscellaneousDetailsToBDE(Company, ServiceorderNo, segmentNo, result, SegmentText, 1, EmployeeNo);
                        }
                        if (SegmentText.isComplaintEdit)
                        {
                            rtnvalue = proxyManager.SaveMiscellaneousDetailsToBDE(Company, ServiceorderNo, segmentNo, result, SegmentText, 2, EmployeeNo);
                        }
                        if (SegmentText.isCorrectionEdit)
                        {
                            rtnvalue = proxyManager.SaveMiscellaneousDetailsToBDE(Company, ServiceorderNo, segmentNo, result, SegmentText, 3, EmployeeNo);
                        }
                        if (SegmentText.isCoverageEdit)
                        {
                            rtnvalue = proxyManager.SaveMiscellaneousDetailsToBDE(Company, ServiceorderNo, segmentNo, result, SegmentText, 4, EmployeeNo);
                        }
                        if (SegmentText.isGeneralEdit)
                        {
                            rtnvalue = proxyManager.SaveMiscellaneousDetailsToBDE(Company, ServiceorderNo, segmentNo, result, SegmentText, 5, EmployeeNo);
                        }
                    }
                    else
                    {
                        // The whole entity is passed in both branches; the type number tells the
                        // data layer which text to save.
                        rtnvalue = proxyManager.SaveMiscellaneousDetailsToBDE(Company, ServiceorderNo, segmentNo, result, SegmentText, SegmentText.textOrderNumber, EmployeeNo);
                    }

                    if (isTraceLog)
                    {
                        LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                    }
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - Company:" + Company + Environment.NewLine +
                        "ServiceOrder:" + ServiceorderNo + "-" + segmentNo + Environment.NewLine;
                }
                LogUtility.AddLogDetails(EmployeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                throw;
            }
            return rtnvalue;
        }

        /// <summary>
        /// Geting text from BDE w.r.t to pointer value
        /// </summary>
        /// <param name="companyName"></param>
        /// <param name="pointerNumber"></param>
        /// <param name="language"></param>
        /// <param name="employeeNo"></param>
        /// <returns></returns>
        public static string getTextFromNumber(string companyName, int pointerNumber, string language, string employeeNo)
        {
            // Passes the pointer number and language to the data layer and returns the string it
            // gives back.
            string methodName = className + ".getTextFromNumber";
            string parameters = string.Empty;
            string ret = string.Empty;
            try
            {
                {
                    bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                    if (isTraceLog)
                    {
                        parameters = "Parameters -  Company: " + companyName + ", pointerNumber: " + pointerNumber.ToString() + ", language: " + language;
                        LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                    }

                    ServiceTextManagerDAL proxyManager = new ServiceTextManagerDAL();
                    // The result is returned as the data layer gives it, without any further
                    // checks.
                    ret = proxyManager.getTextFromNumber(companyName, pointerNumber, language, employeeNo);


                    if (isTraceLog)
                    {
                        LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                    }
                }
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Company: " + companyName + ", pointerNumber: " + pointerNumber.ToString() + ", language:" + language;
                }
                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);


                // The caller gets a new exception with the fixed message "GenericBDEError" and no
                // inner exception. The original message and stack exist only in the exception log
                // entry written just above.
                throw new Exception("GenericBDEError");
            }
            return ret;
        }


        /// <summary>
        /// Getting segment text from BDE w.r.t text type
        /// </summary>
        /// <param name="Company"></param>
        /// <param name="ServiceorderNo"></param>
        /// <param name="segmentNo"></param>
        /// <param name="ServiceTextType"></param>
        /// <param name="Language"></param>
        /// <param name="employeeNo"></param>
        /// <returns></returns>
        public static ServiceTextEntity GetAllSegmentText(string Company, string ServiceorderNo, string segmentNo, string ServiceTextType, string Language, string employeeNo)
        {
            // ServiceTextType is a comma-separated list of type numbers, each fetched separately.
            // Each requested text is taken from its own call, and texts not requested stay empty.
            // Example "2,5": two fetches, ComplaintText from the type-2 result and GeneralText
            // from the type-5 result, the other three empty. The entity returned is the object
            // from the last fetch, with all five texts overwritten.
            string methodName = className + ".GetAllSegmentText";
            string parameters = string.Empty;
            ServiceTextEntity result = null;
            ServiceTextManagerDAL proxyManager = null;
            proxyManager = new ServiceTextManagerDAL();
            string CauseText = string.Empty;
            string ComplaintText = string.Empty;
            string CorrectionText = string.Empty;
            string CoverageText = string.Empty;
            string GeneralText = string.Empty;
            try
            {
                {
                    bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeNo);
                    if (isTraceLog)
                    {
                        parameters = "Parameters - ServiceorderNo:" + Convert.ToString(ServiceorderNo) + "-" + Convert.ToString(segmentNo) +
                            ", companyName:" + Convert.ToString(Company) +
                            ", ServiceTextType:" + Convert.ToString(ServiceTextType) +
                            ", Language:" + Convert.ToString(Language) +
                            ", employeeNo:" + Convert.ToString(employeeNo);
                        LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                    }
                    // Empty entries, as in "1,,3", are not fetched and map to case 0, which
                    // matches no branch. A non-numeric entry makes Convert.ToInt32 throw
                    // FormatException, which is logged and rethrown. For a repeated number the
                    // last fetch wins; a number outside 1 to 5 is fetched but adds no text.
                    foreach (string SegmentType in ServiceTextType.Split(',').ToList())
                    {
                        if (!string.IsNullOrEmpty(SegmentType))
                        {
                            result = proxyManager.GetMiscellaneousDetailsFromBDE(Company, ServiceorderNo, segmentNo, Language, Convert.ToInt32(SegmentType), employeeNo);
                        }

                        switch (string.IsNullOrEmpty(SegmentType) ? 0 : Convert.ToInt32(SegmentType))
                        {
                            case 1:
                                CauseText = !string.IsNullOrEmpty(result.CauseText) ? result.CauseText : String.Empty;
                                break;
                            case 2:
                                ComplaintText = !string.IsNullOrEmpty(result.ComplaintText) ? result.ComplaintText : String.Empty;
                                break;
                            case 3:
                                CorrectionText = !string.IsNullOrEmpty(result.CorrectionText) ? result.CorrectionText : String.Empty;
                                break;
                            case 4:
                                CoverageText = !string.IsNullOrEmpty(result.CoverageText) ? result.CoverageText : String.Empty;
                                break;
                            case 5:
                                GeneralText = !string.IsNullOrEmpty(result.GeneralText) ? result.GeneralText : String.Empty;
                                break;
                        }
                    }
                    // At least one non-empty type number is needed. Otherwise result is still null
                    // here, these assignments throw NullReferenceException, and that exception is
                    // logged and rethrown.
                    result.CauseText = CauseText;
                    result.ComplaintText = ComplaintText;
                    result.CorrectionText = CorrectionText;
                    result.CoverageText = CoverageText;
                    result.GeneralText = GeneralText;
                    result.SONo = ServiceorderNo;
                    result.SOSegmentNo = segmentNo;
                    result.Language = Language;
                    if (isTraceLog)
                    {
                        LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_END);
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike in the other methods, the parameters are always rebuilt here. A null
                // argument adds nothing to the text.
                parameters = "Parameters - ServiceorderNo:" + Convert.ToString(ServiceorderNo) + "-" + Convert.ToString(segmentNo) +
                            ", companyName:" + Convert.ToString(Company) +
                            ", ServiceTextType:" + Convert.ToString(ServiceTextType) +
                            ", Language:" + Convert.ToString(Language) +
                            ", employeeNo:" + Convert.ToString(employeeNo);

                LogUtility.AddLogDetails(employeeNo, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                throw;
            }
            return result;
        }


        #endregion


        #endregion
    }
}
