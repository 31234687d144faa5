/*
 * Converts service-order "other" lines between the OthersDAL data layer and Others contract
 * objects, keyed by company, service order and segment. The two read methods copy the rows of the
 * first table of a returned DataSet into an Others array. The write methods round quantities to
 * two decimals and hand them to the DAL, passing its result back. Each method creates its own
 * OthersDAL and keeps no state between calls.
 */
using pribeVik.ServiceTechManager.ServiceManagerDAL;
using pribeVik.ServiceTechManager.DataContracts;
using System;
using System.Data;
using System.Linq;

namespace pribeVik.ServiceTechManager.ServiceManager
{
    public class OthersManager
    {
        private static String className = "OthersManager";
        public static Others[] GetOthers(string companyName, string serviceOrder, string segment,string DataLanguage)
        {
            try
            {
                Others[] result = null;
                OthersDAL OthersDAL = new OthersDAL();
                DataSet ds = OthersDAL.GetOthers(companyName, serviceOrder, segment, DataLanguage);
                // Returns null, not an empty array, when the DataSet is null, has no tables, or
                // its first table has no rows, so callers must check for null.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    result = new Others[ds.Tables[0].Rows.Count];
                    int i = 0;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        result[i] = new Others();
                        // Math.Round on a decimal defaults to banker's rounding: 2.345 becomes
                        // 2.34 and 2.355 becomes 2.36.
                        result[i].ActualQuantity = Math.Round(Convert.ToDecimal(dr["ActualQty"]),2);
                        result[i].EstimatedQuantity = Math.Round(Convert.ToDecimal(dr["EstimatedQty"]),2);
                        result[i].Description = dr["Description"].ToString();
                        result[i].CostComponent = dr["CostComp"].ToString();
                        result[i].LineNumber = Convert.ToInt32(dr["LineNumber"]);
                        // The order and segment numbers are copied from the arguments, not read
                        // from the row.
                        result[i].SONumber = serviceOrder;
                        result[i].SOSNumber = segment;                        
                        i++;
                    }
                }
                return result;
            }
            catch (System.IndexOutOfRangeException idxEx)
            {
                // Only an out-of-range error raised while indexing the DataSet's table collection
                // is replaced by a generic message. Any other out-of-range error is rethrown
                // unchanged with its stack trace.
                if (idxEx.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception)
            {                
                throw;
            }
        }      

        public static int SaveOtherlines(string companyName, string serviceOrder, string segment, string costcomp, decimal estimatedquantity, decimal actualquantity, string EmployeeID)
        {
            try
            {
                OthersDAL OthersDAL = new OthersDAL();
                // Both quantities are rounded to two decimals before saving, and the DAL's return
                // value is converted to an int.
                return Convert.ToInt32(OthersDAL.SaveOtherLines(companyName, serviceOrder, segment, costcomp, Math.Round(estimatedquantity,2), Math.Round(actualquantity,2), EmployeeID));
            }
            catch (Exception)
            {
                throw;
            }
        }
        public static string DeleteOtherlines(string companyName, string serviceOrder, string segment, string otherlineno)
        {
            String result = string.Empty;
            try
            {
                OthersDAL OthersDAL = new OthersDAL();
                // The line number is passed as a string here, while UpdateOtherLines takes it as
                // an int. The DAL's string result is returned as is.
                result = OthersDAL.DeleteOtherLines(companyName, serviceOrder, segment, otherlineno);
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static Others[] GetCostComponentForAutoSuggest(string strSearchText, int noOfRecords, string companyName, string serviceCenter, string DataLanguage)
        {
            Others[] result = null;
            try
            {
                OthersDAL OthersDAL = new OthersDAL();
                DataSet ds = OthersDAL.GetCostComponentAutoSuggest(strSearchText, noOfRecords, companyName, serviceCenter, DataLanguage);
                // Follows the same null-on-empty rule as GetOthers, but only the cost component
                // code and its description are filled.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    result = new Others[ds.Tables[0].Rows.Count];
                    int i = 0;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        result[i] = new Others();                        
                        result[i].CostComponent = dr["CostComponent"].ToString();
                        result[i].Description  = dr["Description"].ToString();

                        i++;
                    }
                }

            }
            catch (System.IndexOutOfRangeException idxEx)
            {
                // Uses the same table-collection check as GetOthers, so a missing result table
                // gives the generic database message.
                if (idxEx.StackTrace.Contains("System.Data.DataTableCollection.get_Item"))
                {
                    throw new Exception("Error: Failed to fetch the data from the database");
                }
                else
                {
                    throw;
                }
            }
            catch (Exception)
            {
                throw;
            }
            // Still null when no matching rows came back.
            return result;
        }

        public static String UpdateOtherLines(string companyName, string serviceOrder, string segment, decimal quantity, int otherlineno)
        {
            String result = string.Empty;
            try
            {
                OthersDAL RightWayDAL = new OthersDAL();
                // Only the one quantity is updated, rounded to two decimals, for the line given by
                // otherlineno.
                result = RightWayDAL.UpdateOtherLines(companyName, serviceOrder, segment, Math.Round(quantity,2), otherlineno );

            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

    }
}
