/*
 * Reads the data of the sign-off report through stored procedures: each method builds a
 * SqlParameter array and calls SqlHelper.ExecuteDataset. GetTasksSignOffDetails maps its four
 * result tables into one SignOffDetails object of header, task, part and other lines.
 * GetReportFilter, GetForemanDetails and GetMailSettings return their DataSets unmapped, and the
 * caller reads them by column. The methods share no state and can be called in any order.
 * GetMailSettings runs against a different connection string from the other three, and both
 * methods that take a data language fall back to "en_US" when it is null or empty.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using pribeVik.DataLibrary;
using pribeVik.ReportManager.DataContracts;
using pribeVik.Settings;

namespace pribeVik.ReportManagerDAL
{
    /// <summary>
    /// Data of the sign-off report: the segment's header, task, part and other lines from the ERP,
    /// the orders a report can be filtered to, the employee's foreman and the mail template.
    /// </summary>
    public class SignOffReportDAL
    {
        /// <summary>
        /// Tables[0] holds the header row, Tables[1] the task lines, Tables[2] the part lines and
        /// Tables[3] the other lines. With no header row, null is returned and no report is built.
        /// </summary>
        public SignOffDetails GetTasksSignOffDetails(string company, string serviceOrder, string segmentNo, string employeeNo, string language, string DataLanguage)
        {
            // Stays null unless a header row is found, so an unknown order or segment gives the
            // caller null rather than an empty object.
            SignOffDetails objSignOffDetails = null;
            try
            {
                // Only the data language gets a default; the display language is passed to the
                // procedure exactly as given.
                string strDataLanguage = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                SqlParameter[] sqlparams =
                {
                    new SqlParameter(LocalDBProperties.Param_CompanyName, company),
                    new SqlParameter(LocalDBProperties.Param_ServiceOrder, serviceOrder),
                    new SqlParameter(LocalDBProperties.Param_SOSegment, segmentNo),
                    new SqlParameter(LocalDBProperties.Param_employeeNo, employeeNo),
                    new SqlParameter(LocalDBProperties.Param_Language, language),
                    new SqlParameter(LocalDBProperties.Param_DLCode, strDataLanguage)
                };
                // One call returns all four result sets. The mapping below reads them by position,
                // so the procedure must keep the order header, tasks, parts, others.
                DataSet dsResult = SqlHelper.ExecuteDataset(ServiceSettings.eXtendConnectionString, LocalDBProperties.GET_TASKS_SIGNOFF_DETAILS, sqlparams);

                // Only Tables[0] is checked for rows. Tables[1] to Tables[3] are indexed without a
                // check, so a result with fewer than four tables raises IndexOutOfRangeException,
                // which the first catch below turns into a generic database message.
                if (dsResult != null && dsResult.Tables != null && dsResult.Tables[0].Rows.Count > 0)
                {
                    // Only the first header row is read; any further rows are ignored.
                    DataRow row = dsResult.Tables[0].Rows[0];
                    TS_Header objHeader = new TS_Header();
                    // A NULL text column becomes an empty string here and in the other
                    // Convert.ToString calls, because Convert.ToString maps DBNull to "".
                    objHeader.DEALER_1 = Convert.ToString(row["DEALER_1"]);
                    objHeader.DEALER_2 = Convert.ToString(row["DEALER_2"]);
                    objHeader.DEALER_3 = Convert.ToString(row["DEALER_3"]);
                    objHeader.DEALER_TEL = Convert.ToString(row["DEALER_TEL"]);
                    objHeader.INVOICE_TO_1 = Convert.ToString(row["INVOICE_TO_1"]);
                    objHeader.INVOICE_TO_2 = Convert.ToString(row["INVOICE_TO_2"]);
                    objHeader.INVOICE_TO_3 = Convert.ToString(row["INVOICE_TO_3"]);
                    objHeader.INVOICE_TO_4 = Convert.ToString(row["INVOICE_TO_4"]);
                    objHeader.INVOICE_TO_5 = Convert.ToString(row["INVOICE_TO_5"]);
                    objHeader.SERVICE_ORDER = Convert.ToString(row["SERVICE_ORDER"]);
                    // Unlike the text columns, a NULL SEG_NO makes Convert.ToInt32 throw. The
                    // second catch then rethrows it carrying only its message.
                    objHeader.SEG_NO = Convert.ToInt32(row["SEG_NO"]);
                    objHeader.UNIT_NO = Convert.ToString(row["UNIT_NO"]);
                    objHeader.MODEL_NUM = Convert.ToString(row["MODEL_NUM"]);
                    objHeader.SERIAL_NUM = Convert.ToString(row["SERIAL_NUM"]);
                    objHeader.WORKSITE_ADDR_1 = Convert.ToString(row["WORKSITE_ADDR_1"]);
                    objHeader.WORKSITE_ADDR_2 = Convert.ToString(row["WORKSITE_ADDR_2"]);
                    objHeader.WORKSITE_ADDR_3 = Convert.ToString(row["WORKSITE_ADDR_3"]);
                    objHeader.WORKSITE_ADDR_4 = Convert.ToString(row["WORKSITE_ADDR_4"]);
                    objHeader.WORKSITE_ADDR_5 = Convert.ToString(row["WORKSITE_ADDR_5"]);
                    objHeader.WORKSITE_ADDR_6 = Convert.ToString(row["WORKSITE_ADDR_6"]);
                    objHeader.CUSTOMER_CODE = Convert.ToString(row["CUSTOMER_CODE"]);
                    objHeader.CUSTOMER_NAME = Convert.ToString(row["CUSTOMER_NAME"]);
                    objHeader.SERVICE_TYPE = Convert.ToString(row["SERVICE_TYPE"]);
                    objHeader.COMP_CLASS = Convert.ToString(row["COMP_CLASS"]);
                    objHeader.JOB_CODE = Convert.ToString(row["JOB_CODE"]);
                    objHeader.COMPLAINT = Convert.ToString(row["COMPLAINT"]);
                    objHeader.CAUSE = Convert.ToString(row["CAUSE"]);
                    objHeader.COVERAGE = Convert.ToString(row["COVERAGE"]);
                    objHeader.CORRECTION = Convert.ToString(row["CORRECTION"]);
                    objHeader.METER_1 = Convert.ToDouble(row["METER_1"]);
                    objHeader.JOB_DESCRIPTION = Convert.ToString(row["JOB_DESCRIPTION"]);
                    objHeader.CONTACT_NAME = Convert.ToString(row["CONTACT_NAME"]);
                    objHeader.CUSTOMER_PO = Convert.ToString(row["CUSTOMER_PO"]);
                    objHeader.REFERENCE_NUM = Convert.ToString(row["REFERENCE_NUM"]);
                    objHeader.JOB_CODE_DESCRIPTION = Convert.ToString(row["JOB_CODE_DESCRIPTION"]);
                    objHeader.CUSTOMER_MACHINE_NUMBER = Convert.ToString(row["CUSTOMER_MACHINE_NUMBER"]);
                    objHeader.COMPONENT_CODE = Convert.ToString(row["COMPONENT_CODE"]);
                    objHeader.COMPONENT_DESC = Convert.ToString(row["COMPONENT_DESC"]);
                    objHeader.BRANCH_ADDRESS = Convert.ToString(row["BRANCH_ADDRESS"]);
                    objHeader.BRANCH_CITY = Convert.ToString(row["BRANCH_CITY"]);
                    objHeader.BRANCH_STATE = Convert.ToString(row["BRANCH_STATE"]);
                    objHeader.BRANCH_ZIPCODE = Convert.ToString(row["BRANCH_ZIPCODE"]);
                    objHeader.BRANCH_COUNTRY = Convert.ToString(row["BRANCH_COUNTRY"]);
                    objHeader.BRANCH_TELEPHONE_1 = Convert.ToString(row["BRANCH_TELEPHONE_1"]);
                    objHeader.BRANCH_TELEPHONE_2 = Convert.ToString(row["BRANCH_TELEPHONE_2"]);
                    objHeader.BRANCH_EMAIL = Convert.ToString(row["BRANCH_EMAIL"]);
                    objHeader.BRANCH_INTERNET = Convert.ToString(row["BRANCH_INTERNET"]);

                    // WORK_DATE and HRS_SPENT come as text: the report reads the date as
                    // dd/MM/yyyy before its first space and sums the hours.
                    TS_Tasks[] objTasks = new TS_Tasks[dsResult.Tables[1].Rows.Count];
                    // Each array is sized from its table's row count. A segment with no tasks
                    // therefore gets an empty array, not null, and the report still gets its
                    // header.
                    for (int i = 0; i < objTasks.Length; i++)
                    {
                        DataRow task = dsResult.Tables[1].Rows[i];
                        objTasks[i] = new TS_Tasks();
                        objTasks[i].TASK_CODE = Convert.ToString(task["TASK_CODE"]);
                        objTasks[i].TASK_DESC = Convert.ToString(task["TASK_DESC"]);
                        objTasks[i].HRS_SPENT = Convert.ToString(task["HRS_SPENT"]);
                        objTasks[i].WORK_DATE = Convert.ToString(task["WORK_DATE"]);
                    }

                    TS_Parts[] objParts = new TS_Parts[dsResult.Tables[2].Rows.Count];
                    for (int i = 0; i < objParts.Length; i++)
                    {
                        DataRow part = dsResult.Tables[2].Rows[i];
                        objParts[i] = new TS_Parts();
                        objParts[i].PARTS_ITEM = Convert.ToString(part["PARTS_ITEM"]);
                        objParts[i].PARTS_DESC = Convert.ToString(part["PARTS_DESC"]);
                        // Quantities, prices, core charges, discounts and amounts are doubles. A
                        // NULL in any of these columns throws and aborts the whole report, not
                        // just that line.
                        objParts[i].PARTS_QTY = Convert.ToDouble(part["PARTS_QTY"]);
                        objParts[i].PARTS_PRICE = Convert.ToDouble(part["PARTS_PRICE"]);
                        objParts[i].PARTS_CORE_CHARGE = Convert.ToDouble(part["PARTS_CORE_CHARGE"]);
                        objParts[i].PARTS_DIS_AMT = Convert.ToDouble(part["PARTS_DIS_AMT"]);
                        objParts[i].PARTS_AMOUNT = Convert.ToDouble(part["PARTS_AMOUNT"]);
                        // "From Warehouse" or "To Warehouse": the report nets the quantities by it.
                        objParts[i].PARTS_WAREHOUSETYPE = Convert.ToString(part["PARTS_WAREHOUSETYPE"]);
                        // The quantity still to be delivered is read beside the warehouse type and
                        // kept per line for the report.
                        objParts[i].PARTS_TOBEDELQTY = Convert.ToDouble(part["PARTS_TOBEDELQTY"]);
                    }

                    // Other lines carry only a cost component, a description and a quantity, with
                    // no price or amount columns.
                    TS_Others[] objOthers = new TS_Others[dsResult.Tables[3].Rows.Count];
                    for (int i = 0; i < objOthers.Length; i++)
                    {
                        DataRow other = dsResult.Tables[3].Rows[i];
                        objOthers[i] = new TS_Others();
                        objOthers[i].COST_COMP = Convert.ToString(other["COST_COMP"]);
                        objOthers[i].OTHERS_DESC = Convert.ToString(other["OTHERS_DESC"]);
                        objOthers[i].OTHERS_QTY = Convert.ToDouble(other["OTHERS_QTY"]);
                    }

                    // The result object is created only after the header and all three line tables
                    // have been mapped, so a failure anywhere leaves the method without a partial
                    // result.
                    objSignOffDetails = new SignOffDetails();
                    objSignOffDetails.HEADER = objHeader;
                    objSignOffDetails.CONTENT = new TS_ListBody { TASKS = objTasks, PARTS = objParts, OTHERS = objOthers };
                }
            }
            catch (IndexOutOfRangeException out1)
            {
                // The stack trace separates a missing result table from any other index error. For
                // example, a DataSet with only two tables fails on Tables[2] inside
                // DataTableCollection.get_Item and gets the generic message; any other
                // IndexOutOfRangeException is rethrown unchanged with its own stack.
                if (out1.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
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
                // Callers see only a plain Exception with the original message, not the original
                // type or stack, so they cannot tell a SqlException from a cast error by type.
                throw new Exception(ex.Message);
            }
            // A null return means there was no header row; database and mapping failures arrive as
            // exceptions instead.
            return objSignOffDetails;
        }

        /// <summary>
        /// Tables[0]: one row per order segment (ServiceOrderNo, SegmentNo, Status, IsAssigned);
        /// Tables[1]: the e-mail address offered for the report (Email).
        /// </summary>
        public DataSet GetReportFilter(string serviceOrder, string segmentNo, string company, string employeeNo, string hideCompletedOrder)
        {
            // Unlike GetTasksSignOffDetails, there is no try/catch here, so SQL errors reach the
            // caller with their original type.
            SqlParameter[] sqlparams =
            {
                new SqlParameter(LocalDBProperties.Param_ServiceOrder, serviceOrder),
                new SqlParameter(LocalDBProperties.Param_SOSegment, segmentNo),
                new SqlParameter(LocalDBProperties.Param_CompanyName, company),
                new SqlParameter(LocalDBProperties.Param_employeeNo, employeeNo),
                new SqlParameter(LocalDBProperties.Param_HideCompletedOrder, hideCompletedOrder)
            };
            // The caller reads the order segments from Tables[0] and the e-mail address from
            // Tables[1], by column name.
            return SqlHelper.ExecuteDataset(ServiceSettings.eXtendConnectionString, LocalDBProperties.GET_SIGNOFF_REPORT_FILTER, sqlparams);
        }

        /// <summary>
        /// Tables[0]: the employee's foreman, with the foreman's e-mail address in the fourth column
        /// (EmployeeNo, Foreman, ForemanName, ForemanEmail).
        /// </summary>
        public DataSet GetForemanDetails(string company, string employeeNo, string DataLanguage)
        {
            // Applies the same en_US fallback as GetTasksSignOffDetails, so the foreman lookup and
            // the report use one data language when none is set.
            SqlParameter[] sqlparams =
            {
                new SqlParameter(LocalDBProperties.Param_CompanyName, company),
                new SqlParameter(LocalDBProperties.Param_employeeNo, employeeNo),
                new SqlParameter(LocalDBProperties.Param_DLCode, string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage)
            };
            // The returned DataSet is not checked for rows; a caller must handle an employee with
            // no foreman row in Tables[0].
            return SqlHelper.ExecuteDataset(ServiceSettings.eXtendConnectionString, LocalDBProperties.GET_FOREMAN_DETAILS, sqlparams);
        }

        /// <summary>
        /// Tables[0]: the mail template of the type, read by position: subject key, body key,
        /// template name, send flag, CC, SSL, SMTP user, password, port, server.
        /// </summary>
        public DataSet GetMailSettings(string templateType)
        {
            // The template type is the only filter, so the procedure picks one template per type;
            // company and employee play no part.
            SqlParameter[] sqlparams =
            {
                new SqlParameter(LocalDBProperties.Param_TemplateType, templateType)
            };
            // This is the only read in the class that uses the second connection string; the
            // template's columns are read by position, so their order in the procedure matters.
            return SqlHelper.ExecuteDataset(ServiceSettings.pribeVikConnectionString, LocalDBProperties.GETMAILSETTINGS, sqlparams);
        }
    }
}
