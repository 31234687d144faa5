/*
 * Reads and writes distributor setup rows, user session links and part list details through
 * SqlHelper, one database call per public method. Each method traces its entry and parameters,
 * builds a SqlParameter array where the command takes input, runs the command named by a
 * LocalDBProperties member and returns the raw result. Part list lookups use the eXtend connection
 * string, and every other method uses the pribeVik one. The only logic beyond passing values
 * through is the duplicate-name check in SaveIxberiaDetails, which reads all distributor rows
 * before deciding whether to write. Failures are traced and rethrown, so callers see the original
 * exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using static MELNELIN.eInfra.DiagnosticsSetup;
using pribeVik.Common;
using pribeVik.DataLibrary;
using pribeVik.Settings;

namespace pribeVik.ZalbeDorDAL
{
    /// <summary>
    /// Declares no fields, so an instance holds no state between calls and each call stands alone.
    /// </summary>
    public class KDal
    {        
        /// <summary>
        /// Returns a status text rather than a flag, so callers that branch on the result must
        /// compare it against the exact strings set below. A database failure is traced and then
        /// rethrown.
        /// </summary>
        public string SaveIxberiaDetails(string IxberiadistributerId, string Ixberiadistributer, string DistributerPassword, string DistributercallbackUrl, string Distributerid, string IxberiaCSSUrl, string Username)
        {
            string message = string.Empty;

            TraceUtils.TraceMethodEntry("SaveIxberiaDetails");
            // IxberiadistributerId and Username are not written to the trace, while the URLs and
            // distributor values are written as given.
            TraceUtils.TraceInformation("Parameters - Ixberiadistributer:" + Ixberiadistributer +
                                             Environment.NewLine + "DistributerPassword:" + "********" +
                                             Environment.NewLine + "DistributercallbackUrl:" + DistributercallbackUrl +
                                             Environment.NewLine + "ixberiaDistributerid:" + Distributerid +
                                             Environment.NewLine + "IxberiaCSSUrl:" + IxberiaCSSUrl);

            try
            {
                // Starts true so the save goes ahead unless a matching name turns up. Once any row
                // matches, it stays false for the rest of the loop.
                bool Alf = true;
                // A non-null id skips the name comparison entirely, so the save runs at once and
                // the method returns "Success".
                if (IxberiadistributerId == null)
                {
                    // Loads every distributor row on each call. The loop has no break, so the
                    // whole table is walked even after a match is found.
                    foreach (DataRow dr in SqlHelper.ExecuteDataset(pribeVik.Settings.ServiceSettings.pribeVikConnectionString, LocalDBProperties.GetAllIxberiaDetails).Tables[0].Rows)
                    {


                        // String equality here is ordinal and case-sensitive, so "Dist" and "dist"
                        // count as different names and both can be saved.
                        if (dr["Distributer"].ToString() == Ixberiadistributer)
                        {
                            if (dr["Distributer"].ToString() == Ixberiadistributer)
                            {
                                message = "Ixberia Distributer Already Exist";
                            }
                            Alf = false;
                        }
                        // This runs once per row. A non-matching row seen before any match sets
                        // "Data Updated Successfully", and a later match then overwrites it with
                        // the duplicate text.
                        if (Alf == true)
                        {
                            message = "Data Updated Successfully";
                        }
                    }
                }
                // The outcome depends on what is stored. With three stored rows and a new name,
                // the save runs and returns "Data Updated Successfully". With an empty table, the
                // save runs and returns "Success". With a duplicate name, nothing is written and
                // the method returns "Ixberia Distributer Already Exist".
                if (Alf == true)
                {
                    // The seven values go in a fixed order with LocalDBProperties names, so the
                    // command sees them by name rather than by position.
                    SqlParameter[] arParms = new SqlParameter[7];

                    arParms[0] = new SqlParameter(LocalDBProperties.Param_IxberiadistributerId, IxberiadistributerId);
                    arParms[1] = new SqlParameter(LocalDBProperties.Param_Ixberiadistributer, Ixberiadistributer);
                    arParms[2] = new SqlParameter(LocalDBProperties.Param_DistributerPassword, DistributerPassword);
                    arParms[3] = new SqlParameter(LocalDBProperties.Param_DistributercallbackUrl, DistributercallbackUrl);
                    arParms[4] = new SqlParameter(LocalDBProperties.Param_Distributerid, Distributerid);
                    arParms[5] = new SqlParameter(LocalDBProperties.Param_IxberiaCSSUrl, IxberiaCSSUrl);
                    arParms[6] = new SqlParameter(LocalDBProperties.Param_UserName, Username);

                    // The value returned by ExecuteNonQuery is discarded, so the status text does
                    // not depend on how many rows changed.
                    SqlHelper.ExecuteNonQuery(pribeVik.Settings.ServiceSettings.pribeVikConnectionString, LocalDBProperties.SaveUpdateIxberiaSetupDetails, arParms);
                    // Keeps "Data Updated Successfully" when rows were scanned and none matched.
                    // Otherwise, as when an id was given or the table was empty, the message is
                    // set to "Success".
                    if (message != "Data Updated Successfully")
                    {
                        message = "Success";
                    }
                }
            }
            catch (Exception e)
            {
                TraceUtils.TraceError(e.Message);
                // The bare throw rethrows the same exception with its stack trace. TraceMethodExit
                // is not reached on failure, so a trace with an entry and no exit marks a failed
                // call.
                throw;
            }
            TraceUtils.TraceMethodExit("SaveIxberiaDetails");
            return message;
        }
        /// <summary>
        /// Deletes by distributor id and returns whatever ExecuteNonQuery reports for the delete
        /// command.
        /// </summary>
        public int DeleteIxberiaDetails(string Distributerid)
        {
            TraceUtils.TraceMethodEntry("DeleteIxberiaDetails_IxberiaDAL");
            TraceUtils.TraceInformation("Parameters - Ixberiadistributer:ixberiaDistributerid:" + Distributerid);
            int result = 0;
            try
            {
                SqlParameter[] arParms = new SqlParameter[1];
                arParms[0] = new SqlParameter(LocalDBProperties.Param_Distributerid, Distributerid);

                result = SqlHelper.ExecuteNonQuery(pribeVik.Settings.ServiceSettings.pribeVikConnectionString, LocalDBProperties.DeleteIxberiaSetupDetails, arParms);

            }
            catch (Exception e)
            {
                TraceUtils.TraceError(e.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("DeleteIxberiaDetails_IxberiaDAL");
            return result;
        }
        /// <summary>
        /// Runs the same command that SaveIxberiaDetails uses for its duplicate check, so the rows
        /// a caller sees here are the rows that check compares against.
        /// </summary>
        public DataSet GetAllIxberiaDetails()
        {
            DataSet result = null;
            TraceUtils.TraceMethodEntry("GetAllIxberiaDetails");
            try
            {
                result = SqlHelper.ExecuteDataset(pribeVik.Settings.ServiceSettings.pribeVikConnectionString, LocalDBProperties.GetAllIxberiaDetails);

            }
            catch (Exception e)
            {
                TraceUtils.TraceError(e.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetAllIxberiaDetails");
            return result;
        }

        public DataSet GetIxberiaDetails(string Distributerid)
        {
            DataSet result = null;
            TraceUtils.TraceMethodEntry("GetIxberiaDetails");
            TraceUtils.TraceInformation("Parameters - Distributerid:" + Distributerid + Environment.NewLine);
            try
            {
                SqlParameter[] arParms = new SqlParameter[1];

                arParms[0] = new SqlParameter(LocalDBProperties.Param_Ixberiadistributer, Distributerid);

                // The distributor id is bound to the parameter named Param_Ixberiadistributer, so
                // the procedure receives it under that name.
                result = SqlHelper.ExecuteDataset(pribeVik.Settings.ServiceSettings.pribeVikConnectionString, LocalDBProperties.GetIxberiaDetails, arParms);
            }
            catch (Exception e)
            {
                TraceUtils.TraceError(e.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetIxberiaDetails");
            return result;
        }

        /// <summary>
        /// The session id and employee id are passed to the command as given, with no check on an
        /// empty or null session id.
        /// </summary>
        public int SaveUserSessionID(int employeeId, string userSessionId)
        {
            int result = 0;
            TraceUtils.TraceMethodEntry("SaveUserSessionID");
            // Session ids are masked here so they never reach the trace output.
            TraceUtils.TraceInformation("Parameters - userSessionId:" + "********" + Environment.NewLine + "employeeId:" + employeeId + Environment.NewLine);
            try
            {
                SqlParameter[] arParms = new SqlParameter[2];

                arParms[0] = new SqlParameter(LocalDBProperties.Param_UserSessionId, userSessionId);
                arParms[1] = new SqlParameter(LocalDBProperties.Param_employeeid, employeeId);

                result = SqlHelper.ExecuteNonQuery(pribeVik.Settings.ServiceSettings.pribeVikConnectionString, LocalDBProperties.SaveIxberiaUserSession, arParms);

            }
            catch (Exception e)
            {
                TraceUtils.TraceError(e.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("SaveUserSessionID");
            return result;
        }

        /// <summary>
        /// Reads back by the same Param_UserSessionId name that SaveUserSessionID writes with, so
        /// both must agree on that name for a saved session to be found.
        /// </summary>
        public DataSet GetUser(string userSessionId)
        {
            DataSet result = null;
            TraceUtils.TraceMethodEntry("GetUser");
            TraceUtils.TraceInformation("Parameters - userSessionId:" + "********" + Environment.NewLine);
            try
            {
                SqlParameter[] arParms = new SqlParameter[1];
                arParms[0] = new SqlParameter(LocalDBProperties.Param_UserSessionId, userSessionId);

                result = SqlHelper.ExecuteDataset(pribeVik.Settings.ServiceSettings.pribeVikConnectionString, LocalDBProperties.GetIxberiaUserSessionDetails, arParms);
            }
            catch (Exception e)
            {
                TraceUtils.TraceError(e.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetUser");
            return result;
        }

        /// <summary>
        /// This is the only method here that uses eXtendConnectionString, so it queries a different
        /// database from the rest of the class.
        /// </summary>
        public DataSet GetPartListDetails(string companyName, string businessPartnerId, string partList, int eXtendSegmentLength)
        {
            TraceUtils.TraceMethodEntry("GetPartListDetails");
            // businessPartnerId.ToString() runs before the try block, so a null businessPartnerId
            // throws NullReferenceException without reaching TraceError.
            TraceUtils.TraceInformation("Parameters - businessPartnerId:" + businessPartnerId.ToString()
                     + Environment.NewLine + "companyName:" + companyName
                     + Environment.NewLine + "partList:" + partList
                     + Environment.NewLine + "eXtendSegmentLength:" + eXtendSegmentLength);

            // On success this empty set is replaced by the query result. On failure the method
            // throws, so this instance is never returned.
            DataSet ds = new DataSet();

            try
            {
                SqlParameter[] arParms = new SqlParameter[4];

                arParms[0] = new SqlParameter(LocalDBProperties.Param_CompanyName, companyName);
                arParms[1] = new SqlParameter(LocalDBProperties.Param_BusinessPartnerId, businessPartnerId);
                arParms[2] = new SqlParameter(LocalDBProperties.Param_PartList, partList);
                // partList is sent as one string, so how a list of parts is encoded is up to the
                // command. The segment length goes as an int.
                arParms[3] = new SqlParameter(LocalDBProperties.Param_SegmentLength, eXtendSegmentLength);

                ds = SqlHelper.ExecuteDataset(pribeVik.Settings.ServiceSettings.eXtendConnectionString, LocalDBProperties.GET_PARTS_DETAILS, arParms);

            }
            catch (Exception e)
            {
                TraceUtils.TraceError(e.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartListDetails");
            return ds;
        }
    }
}
