/*
 * Builds a TimeCardDetails object for one employee's day by running a stored procedure and mapping
 * its result sets. GetTimeCardDetails chooses the plain or the multilanguage procedure from the
 * data language and sends the day as a UTC range. It reads the header from the first row of table
 * 0 and the hours summary from table 1, then turns each row of table 0 into a TC_Details with
 * local times and looked-up comment text. It returns null when table 0 has no rows, and turns
 * index failures from the table collection into a generic database error.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DataContracts.ReportManager;
using pribeVik.DataLibrary;
using pribeVik.Logging;
using pribeVik.Settings;
using pribeVik.ServiceTextBOI;

namespace ReportManager.ReportManagerDAL
{
    public class TimeCardReportDAL
    {
        static string className = "TimeCardReportDAL";
        /// <summary>
        /// language drives the comment text lookups, while DataLanguage picks the procedure and is
        /// also sent as the DL code parameter.
        /// </summary>
        public TimeCardDetails GetTimeCardDetails(string company, string employeeNo, DateTime transDate, string language, string DataLanguage)
        {
            TimeCardDetails objTimeCardDetails = null;
            try
            {
                // A null or empty value falls back to "en_US"; any other value, including another
                // spelling such as "en-US", selects the _ML procedure.
                string strDataLanguage = string.IsNullOrEmpty(DataLanguage) ? "en_US" : DataLanguage;
                string spName = string.Empty;
                if (strDataLanguage != "en_US")
                {
                    spName = LocalDBProperties.GET_TIME_CARD_REPORT_ML;
                }
                else
                {
                    spName = LocalDBProperties.GET_TIME_CARD_REPORT;
                }

                DataSet dsResult = null;
                // The start is transDate converted by CurrentContext.GetUtctime; the end is one
                // second before the next day, so a transDate at 00:00:00 covers 00:00:00 through
                // 23:59:59 of that day, both converted for this employee and company.
                SqlParameter[] sqlparams =
                {
                        new SqlParameter(LocalDBProperties.Param_CompanyName,company),
                        new SqlParameter(LocalDBProperties.Param_employeeNo,employeeNo),
                        new SqlParameter(LocalDBProperties.Param_startdate, CurrentContext.GetUtctime(transDate,employeeNo,company)),
                        new SqlParameter(LocalDBProperties.Param_enddate, CurrentContext.GetUtctime(transDate.AddDays(1).AddSeconds(-1),employeeNo,company)),
                        new SqlParameter(LocalDBProperties.Param_DLCode,strDataLanguage)
                    };
                dsResult = SqlHelper.ExecuteDataset(ServiceSettings.eXtendConnectionString, spName, sqlparams);

                // Tables[0] is indexed without a count check; a DataSet with no tables throws
                // IndexOutOfRangeException from the table collection, and the catch below turns it
                // into the generic error. An empty first table leaves the result null.
                if (dsResult != null && dsResult.Tables != null && dsResult.Tables[0].Rows.Count > 0)
                {
                    objTimeCardDetails = new TimeCardDetails();

                    TC_Header objTimeCardHeader = new TC_Header();
                    objTimeCardHeader.TransactionDate = transDate;
                    // The name is taken from the first detail row, so table 0 carries the
                    // employee's name on its rows.
                    objTimeCardHeader.EmployeeNo = employeeNo.Trim();
                    objTimeCardHeader.EmployeeName = Convert.ToString(dsResult.Tables[0].Rows[0]["EmployeeName"]);

                    // Tables[1] is indexed as well, so the procedure must return at least two
                    // tables, or the index failure becomes the generic error.
                    if (dsResult.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsResult.Tables[1].Rows)
                        {
                            // Each summary row's HLT is compared case-insensitively with the
                            // company's NormalHLT, OverTimeHLT and PremiumHLT. A match assigns
                            // that row's Duration rather than adding it, so when two rows share a
                            // type the later one wins, and rows of any other type are ignored.
                            if (row["HLT"].ToString().ToLower() == ServiceSettings.CompanySettings[company].NormalHLT.ToLower())
                            {
                                objTimeCardHeader.NTHours = Convert.ToDecimal(row["Duration"]);
                            }
                            else if (row["HLT"].ToString().ToLower() == ServiceSettings.CompanySettings[company].OverTimeHLT.ToLower())
                            {
                                objTimeCardHeader.OTHours = Convert.ToDecimal(row["Duration"]);
                            }
                            else if (row["HLT"].ToString().ToLower() == ServiceSettings.CompanySettings[company].PremiumHLT.ToLower())
                            {
                                objTimeCardHeader.PTHours = Convert.ToDecimal(row["Duration"]);
                            }
                        }
                        // For example, 8.00 normal, 2.00 overtime and 0.50 premium give 10.50.
                        // This runs only when the summary table has rows.
                        objTimeCardHeader.TotalHours = objTimeCardHeader.NTHours + objTimeCardHeader.OTHours + objTimeCardHeader.PTHours;
                    }
                    objTimeCardDetails.Header = objTimeCardHeader;

                    TC_ListBody objTC_ListBody = new TC_ListBody();

                    TC_Details[] objTCDetails;
                    // Sized to the detail row count and filled through counter in row order, so
                    // DETAILS keeps the procedure's ordering.
                    objTCDetails = new TC_Details[dsResult.Tables[0].Rows.Count];
                    int counter = 0;

                    // One ServiceTextManagerDAL instance serves every comment lookup in the loop.
                    ServiceTextManagerDAL objServiceTextDAL = new ServiceTextManagerDAL();
                    foreach (DataRow row in dsResult.Tables[0].Rows)
                    {
                        objTCDetails[counter] = new TC_Details();
                        objTCDetails[counter].CustomerName = Convert.ToString(row["CustomerName"]);
                        objTCDetails[counter].CustomerSite = Convert.ToString(row["CustomerSite"]);
                        // Each row's own ServiceCenterCode is passed to the local-time conversion
                        // alongside the employee and company.
                        objTCDetails[counter].StartTime = CurrentContext.GetLocaltime(Convert.ToDateTime(row["StartTime"]), employeeNo, company, Convert.ToString(row["ServiceCenterCode"]));
                        objTCDetails[counter].EndTime = CurrentContext.GetLocaltime(Convert.ToDateTime(row["EndTime"]), employeeNo, company, Convert.ToString(row["ServiceCenterCode"]));
                        objTCDetails[counter].SONo = Convert.ToString(row["SONo"]);
                        objTCDetails[counter].SOSNo = Convert.ToString(row["SOSNo"]);
                        objTCDetails[counter].CustomerPO = Convert.ToString(row["CustomerPO"]);
                        objTCDetails[counter].Field = Convert.ToString(row["Field"]);
                        objTCDetails[counter].Model = Convert.ToString(row["Model"]);
                        objTCDetails[counter].UnitNo = Convert.ToString(row["UnitNo"]);
                        objTCDetails[counter].SerialNo = Convert.ToString(row["SerialNo"]);
                        objTCDetails[counter].CustomerUnitNo = Convert.ToString(row["CustomerUnitNo"]);
                        objTCDetails[counter].LeadHand = Convert.ToString(row["LeadHand"]);
                        objTCDetails[counter].ChargeHand = Convert.ToString(row["ChargeHand"]);
                        // Duration, DistanceTravelled, BankedTime and the three sign-off dates go
                        // through Convert.ToDecimal or Convert.ToDateTime, which throw on DBNull,
                        // so the procedure must return values for them; Convert.ToString turns
                        // DBNull into an empty string.
                        objTCDetails[counter].DistanceTravelled = Convert.ToDecimal(row["DistanceTravelled"]);
                        objTCDetails[counter].CustomerUnitNo = Convert.ToString(row["CustomerUnitNo"]);
                        objTCDetails[counter].FieldWithCustTransport = Convert.ToString(row["FieldWithCustTransport"]);
                        objTCDetails[counter].TaskCode = Convert.ToString(row["TaskCode"]);
                        objTCDetails[counter].TaskDescription = Convert.ToString(row["TaskDescription"]);
                        objTCDetails[counter].HLT = Convert.ToString(row["HLT"]);
                        objTCDetails[counter].Shift = Convert.ToString(row["Shift"]);
                        objTCDetails[counter].Travel = Convert.ToString(row["Travel"]);
                        objTCDetails[counter].ForemanName = Convert.ToString(row["ForemanName"]);
                        objTCDetails[counter].Duration = Convert.ToDecimal(row["Duration"]);

                        objTCDetails[counter].InjuryFree = Convert.ToString(row["InjuryFree"]);
                        // These columns hold a text number. Only a positive number is looked up in
                        // the requested language, and newlines are then removed so the comment
                        // prints on one line; zero or a negative value leaves the field unset.
                        if (Convert.ToInt32(row["InjuryComments"]) > 0)
                        {
                            objTCDetails[counter].InjuryComments = objServiceTextDAL.getTextFromNumber(company, Convert.ToInt32(row["InjuryComments"]), language, employeeNo);
                            objTCDetails[counter].InjuryComments = objTCDetails[counter].InjuryComments.Replace("\n", "");
                        }
                        objTCDetails[counter].IncidentFree = Convert.ToString(row["IncidentFree"]);
                        if (Convert.ToInt32(row["IncidentComments"]) > 0)
                        {
                            objTCDetails[counter].IncidentComments = objServiceTextDAL.getTextFromNumber(company, Convert.ToInt32(row["IncidentComments"]), language, employeeNo);
                            objTCDetails[counter].IncidentComments = objTCDetails[counter].IncidentComments.Replace("\n", "");
                        }
                        objTCDetails[counter].PerDiem = Convert.ToString(row["PerDiem"]);
                        objTCDetails[counter].LivingOutAllowance = Convert.ToString(row["LivingOutAllowance"]);
                        objTCDetails[counter].FirstAid = Convert.ToString(row["FirstAid"]);
                        objTCDetails[counter].ConfinedSpace = Convert.ToString(row["ConfinedSpace"]);
                        objTCDetails[counter].BankedTime = Convert.ToDecimal(row["BankedTime"]);
                        objTCDetails[counter].Painter = Convert.ToString(row["Painter"]);
                        objTCDetails[counter].ToolCrib = Convert.ToString(row["ToolCrib"]);
                        objTCDetails[counter].Warehouse = Convert.ToString(row["Warehouse"]);
                        objTCDetails[counter].ConfinedSpace = Convert.ToString(row["ConfinedSpace"]);
                        objTCDetails[counter].SubmittedBy = Convert.ToString(row["SubmittedBy"]);
                        objTCDetails[counter].SubmittedDate = Convert.ToDateTime(row["SubmittedDate"]);
                        objTCDetails[counter].ReviewedBy = Convert.ToString(row["ReviewedBy"]);
                        objTCDetails[counter].ReviewedDate = Convert.ToDateTime(row["ReviewedDate"]);
                        objTCDetails[counter].ApprovedBy = Convert.ToString(row["ApprovedBy"]);
                        objTCDetails[counter].ApprovedDate = Convert.ToDateTime(row["ApprovedDate"]);
                        objTCDetails[counter].SegmentDescription = Convert.ToString(row["SegmentDescription"]);
                        objTCDetails[counter].Warranty = Convert.ToString(row["Warranty"]);
                        counter += 1;
                    }
                    objTC_ListBody.DETAILS = objTCDetails;

                    objTimeCardDetails.Content = objTC_ListBody;
                }
            }
            catch (IndexOutOfRangeException out1)
            {
                // For example, a result with only one table fails at Tables[1] inside the table
                // collection's indexer and gets the generic message; any other index error is
                // rethrown as is.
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
                // Every other failure is rethrown as a new Exception carrying only the original
                // message, so the caller does not receive the original exception type or stack
                // trace.
                throw new Exception(ex.Message);
            }
            return objTimeCardDetails;
        }
    }
}
