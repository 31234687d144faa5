/*
 * Gives callers static methods for distributor settings, user session records and part validation,
 * passing each call on to a new KDal (and, for prices, a PartDAL). The distributor methods save,
 * delete and read stored settings; the list read masks each password with asterisks and also
 * returns the unmasked value in a separate field. The session methods store a session id for an
 * employee and later turn a session id into a user id and pass key. Part validation splits
 * incoming items by whether KDal knows their part code, prices the known ones and returns the
 * unknown ones at zero price as non-editable.
 */
namespace pribeVik.ZalbeDor
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using pribeVik.ServiceTechManager.DataContracts;
    using pribeVik.ServiceTechManager.ServiceManagerDAL;
    using pribeVik.ZalbeDorDAL;
    using pribeVik.IxberiaSetup.DataContracts;
    using DataContracts.IxberiaSetup;
    using MELNELIN.eInfra;

    /// <summary>
    /// Has no fields and only static methods, so the methods share no state and can be called in
    /// any order; each call builds its own data access objects.
    /// </summary>
    public class KManager
    {
     
        /// <summary>
        /// Save Ixberia Details
        /// </summary>
        public static string SaveIxberiaDetails(string IxberiadistributerId, string Ixberiadistributer, string DistributerPassword, string DistributercallbackUrl, string Distributerid, string IxberiaCSSUrl, string Username)
        {
            // The parameter trace lists the distributer, callback URL, distributer id and CSS URL,
            // but not the password, the Ixberia distributer id or the user name.
            DiagnosticsSetup.TraceUtils.TraceMethodEntry("SaveIxberiaDetails");
            DiagnosticsSetup.TraceUtils.TraceInformation("Parameters - Ixberiadistributer:" + Ixberiadistributer
                + Environment.NewLine
                + "DistributercallbackUrl:" + DistributercallbackUrl
                + Environment.NewLine
                + "ixberiaDistributerid:" + Distributerid
                + Environment.NewLine + "IxberiaCSSUrl:" + IxberiaCSSUrl);

            KDal kdal = new KDal();

            string result = string.Empty;

            try
            {
                // The DAL's string result is returned unchanged; this layer neither validates nor
                // transforms the inputs before saving.
                result = kdal.SaveIxberiaDetails(IxberiadistributerId, Ixberiadistributer, DistributerPassword, DistributercallbackUrl, Distributerid, IxberiaCSSUrl, Username);
                
            }
            catch (Exception ex)
            {
                // Error context repeats the same four fields as the entry trace, again leaving the
                // password out.
                string info = "Ixberiadistributer: " + Ixberiadistributer + ", DistributercallbackUrl: " + DistributercallbackUrl + ", ixberiaDistributerid: " + Distributerid + ", IxberiaCSSUrl: " + IxberiaCSSUrl;

                DiagnosticsSetup.TraceUtils.TraceError(ex.Message, Source                         : "", 
                                                                   Username                       : "", 
                                                                   CompanyName                    : "", 
                                                                   AdditionalInformation          : info);

                // A bare throw rethrows the original exception with its stack trace, so the exit
                // trace below is written only on success.
                throw;
            }
            DiagnosticsSetup.TraceUtils.TraceMethodExit("ValidatePassword_AuthenticationManager");

            return result;
        }

        public static int DeleteIxberiaDetails(string ixberiaDistributerid)
        {
            DiagnosticsSetup.TraceUtils.TraceMethodEntry("SaveIxberiaDetails");
            DiagnosticsSetup.TraceUtils.TraceInformation("Parameters - Ixberiadistributer:ixberiaDistributerid:" + ixberiaDistributerid);

            KDal kdal = new KDal();

            int result = 0;

            try
            {
                // The integer from the DAL is returned as is; on failure the exception is traced
                // and rethrown, so the initial 0 is never returned from an error path.
                result = kdal.DeleteIxberiaDetails(ixberiaDistributerid);

            }
            catch (Exception ex)
            {
                string info =  " ixberiaDistributerid: " + ixberiaDistributerid;

                DiagnosticsSetup.TraceUtils.TraceError(ex.Message, Source: "",
                                                                   Username: "",
                                                                   CompanyName: "",
                                                                   AdditionalInformation: info);

                throw;
            }
            DiagnosticsSetup.TraceUtils.TraceMethodExit("SaveIxberiaDetails");

            return result;
        }
        /// <summary>
        /// Gets all Ixberia Details.
        /// </summary>
        public static IxberiaDetails[] GetAllIxberiaDetails()
        {
            DiagnosticsSetup.TraceUtils.TraceMethodEntry("GetAllIxberiaDetails");

            DataSet dataset = null;

            KDal kdal = new KDal();

            // Stays null when the query returns no rows, so callers get null rather than an empty
            // array in that case.
            IxberiaDetails[] ixberiaDetails = null;
             
            try
            {
                dataset = kdal.GetAllIxberiaDetails();

                string Password;
                string returnvalue = string.Empty; 

                // Only the first table of the DataSet is read; each row becomes one IxberiaDetails
                // at the same index.
                if (dataset.Tables[0].Rows.Count > 0)
                {
                    ixberiaDetails = new IxberiaDetails[dataset.Tables[0].Rows.Count];

                    for (int i = 0; i < dataset.Tables[0].Rows.Count; i++)
                    {
                        ixberiaDetails[i] = new IxberiaDetails();
                        ixberiaDetails[i].Distributer = dataset.Tables[0].Rows[i]["Distributer"].ToString();
                        ixberiaDetails[i].DistributerId = dataset.Tables[0].Rows[i]["DistributerId"].ToString();

                        //Masking the Password before returning
                        Password = dataset.Tables[0].Rows[i]["DistributerPassword"].ToString();
                        // Masking writes one asterisk per character, so a stored password of
                        // "abc1" becomes "****" and an empty one stays empty.
                        if (Password != string.Empty)
                        {
                            char[] pass = Password.ToCharArray();
                            for (int k = 0; k < pass.Count(); k++)
                            {
                                returnvalue = returnvalue + "*";
                            }
                        }
                        else
                        {
                            returnvalue = "";
                        }

                        ixberiaDetails[i].DistributerPassword = returnvalue;
                        // returnvalue is shared across loop iterations and grows by appending, so
                        // it must be cleared here or the next row's mask would start with this
                        // row's asterisks.
                        returnvalue = "";

                        // DistributerPasswordPText carries the stored password without masking,
                        // alongside the masked DistributerPassword.
                        ixberiaDetails[i].DistributerPasswordPText = dataset.Tables[0].Rows[i]["DistributerPassword"].ToString();

                        ixberiaDetails[i].CSSUrl = dataset.Tables[0].Rows[i]["CSSUrl"].ToString();
                        
                        ixberiaDetails[i].CallbackUrl = dataset.Tables[0].Rows[i]["CallbackUrl"].ToString();

                        ixberiaDetails[i].LastModifiedBy = dataset.Tables[0].Rows[i]["LastModifiedBy"].ToString();

                        ixberiaDetails[i].LastModifiedDate = dataset.Tables[0].Rows[i]["LastModifiedDate"].ToString();

                        ixberiaDetails[i].IxberiaDistributerId = dataset.Tables[0].Rows[i]["IxberiaDistributerId"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // The error trace carries only the exception message, with no additional context.
                DiagnosticsSetup.TraceUtils.TraceError(ex.Message, Source                         : "",
                                                                   Username                       : "",
                                                                   CompanyName                    : "",
                                                                   AdditionalInformation          : "");
                throw;
            }
            DiagnosticsSetup.TraceUtils.TraceMethodExit("GetAllIxberiaDetails");
            return ixberiaDetails;
        }

        /// <summary>
        /// Gets Ixberia Details.
        /// </summary>
        public static IxberiaDetails GetIxberiaDetails(string Distributerid)
        {
            DiagnosticsSetup.TraceUtils.TraceMethodEntry("GetIxberiaDetails");

            DataSet dataset = null;

            KDal kdal = new KDal();

            // A new object is created up front, but it is only returned when a row is found,
            // because the no-row case throws.
            IxberiaDetails ixberiaDetails = new IxberiaDetails();

            try
            {
                dataset = kdal.GetIxberiaDetails(Distributerid);

                // Only the first matching row is used, and only five fields are copied; the
                // password is returned unmasked, unlike in GetAllIxberiaDetails.
                if (dataset.Tables[0].Rows.Count > 0)
                {
                    ixberiaDetails.Distributer = dataset.Tables[0].Rows[0]["Distributer"].ToString();
                    ixberiaDetails.DistributerId = dataset.Tables[0].Rows[0]["DistributerId"].ToString();
                    ixberiaDetails.DistributerPassword = dataset.Tables[0].Rows[0]["DistributerPassword"].ToString();
                    ixberiaDetails.CSSUrl = dataset.Tables[0].Rows[0]["CSSUrl"].ToString();
                    ixberiaDetails.CallbackUrl = dataset.Tables[0].Rows[0]["CallbackUrl"].ToString();
                }
                else
                    throw new Exception("Invalid Details");
            }
            catch (Exception ex)
            {
                DiagnosticsSetup.TraceUtils.TraceError(ex.Message, Source                         : "",
                                                                   Username                       : "",
                                                                   CompanyName                    : "",
                                                                   AdditionalInformation          : "");
                throw;
            }
            DiagnosticsSetup.TraceUtils.TraceMethodExit("GetIxberiaDetails");
            return ixberiaDetails;
        }

        /// <summary>
        /// Save the Session ID for Ixberia Service Call
        /// </summary>
        public static int SaveUserSessionID(int employeeId, string userSessionId)
        {
            int rowsAffected = 0;
            DiagnosticsSetup.TraceUtils.TraceMethodEntry("SaveUserSessionID");
            try
            {
               KDal kdal = new KDal();
               // The count from the DAL is returned directly to the caller.
               rowsAffected=  kdal.SaveUserSessionID(employeeId, userSessionId);
            }
            catch (Exception ex)
            {
                DiagnosticsSetup.TraceUtils.TraceError(errorMessage                   : ex.Message,
                                                       Source                         : "", 
                                                       Username                       : "", 
                                                       CompanyName                    : "", 
                                                       AdditionalInformation          : "");
                throw;
            }

            DiagnosticsSetup.TraceUtils.TraceMethodExit("SaveUserSessionID");

            return rowsAffected;
        }

        public static Dictionary<string, string> GetUser(string userSessionId)
        {
            DiagnosticsSetup.TraceUtils.TraceMethodEntry("GetUser");
            // The dictionary holds at most one entry, keyed by UserID with PassKey as its value;
            // it is empty when the session id matches no row.
            Dictionary<string, string> userDetails = new Dictionary<string, string>();
            try
            {
                KDal kdal = new KDal();
                DataSet dataset = kdal.GetUser(userSessionId);

                if (dataset.Tables[0].Rows.Count > 0)
                {
                    // Only the first row is used, so if several rows share the session id the rest
                    // are ignored.
                    userDetails.Add(dataset.Tables[0].Rows[0]["UserID"].ToString(),
                                    dataset.Tables[0].Rows[0]["PassKey"].ToString());
                }
            }
            catch (Exception ex)
            {
                DiagnosticsSetup.TraceUtils.TraceError(ex.Message, Source                         : "", 
                                                                   Username                       : "", 
                                                                   CompanyName                    : "", 
                                                                   AdditionalInformation          : "");
                throw;
            }

            DiagnosticsSetup.TraceUtils.TraceMethodExit("GetUser");

            return userDetails;
        }

        public static ServiceOrderParts[] ValidatePartsFromIxberia(string companyName, 
                                                                    string businessPartnerId, 
                                                                    string businessPartnerCurrency, 
                                                                    string partList, 
                                                                    Items[] itemDetails,
                                                                    string ixberiaSession, 
                                                                    string userSession, 
                                                                    string userId, 
                                                                    int segmentLength,
                                                                    string DataLanguage)
        {
            ServiceOrderParts[] serviceOrderPartDetails = null;
            try
            {
                KDal kdal = new KDal();
                CSSParts cssParts = null;
                // Part rows for the given company, business partner and part list come back from
                // KDal; their PartCodeWS column is what incoming SupplierPartID values are matched
                // against.
                DataSet dataset = kdal.GetPartListDetails(companyName, businessPartnerId, partList, segmentLength);

                List<CSSParts> lstCSSParts = new List<CSSParts>();
                // The output array has one slot per incoming item, but slots are filled only for
                // items with a non-empty SupplierPartID and Quantity, so trailing slots stay null
                // when any item is skipped.
                serviceOrderPartDetails = new ServiceOrderParts[itemDetails.Length];
                int index = 0;
                

            if (dataset != null && dataset.Tables.Count > 0 && dataset.Tables[0].Rows.Count > 0)
                {
                    // The known codes are taken from PartCodeWS as stored, while incoming
                    // SupplierPartIDs are trimmed before the lookup, so " P1 " matches a stored
                    // "P1".
                    var dtUpdate = new HashSet<string>(dataset.Tables[0].AsEnumerable().Select(row => row.Field<string>("PartCodeWS")));

                    // dtNew and dtOld use the same trimmed id with opposite conditions, so every
                    // item lands in exactly one of them and their lengths always add up to
                    // itemDetails.Length.
                    var dtNew = itemDetails.AsEnumerable().Select(all => new { all, id = all.SupplierPartID.Trim() }).Where(r => !dtUpdate.Contains(r.id)).Select(r => r.all).ToArray();
                    var dtOld = itemDetails.AsEnumerable().Select(all => new { all, id = all.SupplierPartID.Trim() }).Where(r =>  dtUpdate.Contains(r.id)).Select(r => r.all).ToArray();

                    Items[] result = null;
                    // Sized to the full item count, which the two loops below exactly fill; known
                    // items are placed first and unknown items after them, so output order differs
                    // from input order.
                    result = new Items[itemDetails.Length];
                    int m = 0;
                    foreach (Items i in dtOld)
                    {
                        // Each item is copied field by field into a new Items, so later steps read
                        // the copies rather than the caller's objects.
                        result[m] =new Items();
                        result[m].SupplierPartID = i.SupplierPartID;
                        result[m].SupplierPartAuxiliaryID = i.SupplierPartAuxiliaryID;
                        result[m].Description = i.Description;
                        result[m].ManufacturerName = i.ManufacturerName;
                        result[m].ManufacturerPartID = i.ManufacturerPartID;
                        result[m].Quantity = i.Quantity;
                        result[m].UnitPrice = i.UnitPrice;
                        m++;
                    }
                    foreach (Items i in dtNew)
                    {
                        result[m] =new Items();
                        result[m].SupplierPartID = i.SupplierPartID;
                        result[m].SupplierPartAuxiliaryID = i.SupplierPartAuxiliaryID;
                        result[m].Description = i.Description;
                        result[m].ManufacturerName = i.ManufacturerName;
                        result[m].ManufacturerPartID = i.ManufacturerPartID;
                        result[m].Quantity = i.Quantity;
                        result[m].UnitPrice = i.UnitPrice;
                        m++;
                    }
                    
                    // These arrays are taken row by row from the same table, so their positions
                    // line up with each other and with the Qty array below.
                    string[] strManuCodes = dataset.Tables[0].AsEnumerable().Select(r => r.Field<string>("ManufacturerCode")).ToArray();
                    string[] strUnitCode = dataset.Tables[0].AsEnumerable().Select(r => r.Field<string>("UnitCode")).ToArray();

                    // Part codes are de-duplicated, while the manufacturer codes, unit codes and
                    // quantities are not, so this array can be shorter than the others when a part
                    // code repeats.
                    string[] strPartCodes = dataset.Tables[0].AsEnumerable().Select(r => r.Field<string>("PartCode")).Distinct().ToArray();

                    // A quantity of zero is replaced by 1 before the price query; for example, row
                    // quantities of 0 and 5 are sent as 1 and 5.
                    decimal[] Qty = Array.ConvertAll(dataset.Tables[0].AsEnumerable().Select(r => r.Field<int>("Qty") == 0 ? 1 : r.Field<int>("Qty")).ToArray(), Convert.ToDecimal);

                    // One price query covers all known parts at once; its first table is searched
                    // per item below.
                    DataSet dtsetPrice = (new PartDAL()).GetPriceOfParts(companyName,
                                                                        businessPartnerId,
                                                                        businessPartnerCurrency,
                                                                        strPartCodes,
                                                                        strManuCodes,
                                                                        Qty,
                                                                        strUnitCode);
                    foreach (Items item in result)
                    {
                        // Items with an empty part id or quantity are skipped and do not advance
                        // index, so no gap is left between filled output slots.
                        if (item.SupplierPartID != string.Empty && item.Quantity != string.Empty)
                        {
                            serviceOrderPartDetails[index] = new ServiceOrderParts();
                            DataRow[] dr = null;
                            string col = string.Empty;
                            // Builds a DataTable.Select filter, doubling single quotes so a value
                            // like O'Neil becomes O''Neil inside the quoted literal; the
                            // manufacturer name is lower-cased to compare against the
                            // ManufacturerDescriptionLower column.
                            col = " [PartCodews] = '" + item.SupplierPartID.Replace("'", "''") + "' and ManufacturerDescriptionLower = '" + item.ManufacturerName.ToLower().Replace("'", "''") + "'";
                            // This match also checks the manufacturer and uses the untrimmed part
                            // id, so an item from dtOld can still find no row here and fall into
                            // the unknown-part branch.
                            dr = dataset.Tables[0].Select(col);
                            if (dr.Count() > 0)
                            {
                                serviceOrderPartDetails[index].PartCode = dr[0]["PartCode"].ToString();
                                serviceOrderPartDetails[index].PartDescription = dr[0]["PartDescription"].ToString();
                                // Convert.ToDecimal throws on a non-numeric quantity; the
                                // exception is traced and rethrown by the catch below.
                                serviceOrderPartDetails[index].Quantity = Convert.ToDecimal(item.Quantity);
                                serviceOrderPartDetails[index].IsEditable = true;
                                serviceOrderPartDetails[index].ManufacturerName = dr[0]["ManufacturerDescription"].ToString();
                                // Price rows are matched on PartCode after trimming and
                                // lower-casing both sides, so "AB12 " and "ab12" count as the same
                                // part.
                                var filteredRow = from myRow in dtsetPrice.Tables[0].AsEnumerable()
                                                  where myRow.Field<string>("PartCode").Trim().ToLower() == dr[0]["PartCode"].ToString().Trim().ToLower()
                                                  select myRow;
                                // When no price row matches, SalesPrice keeps its default value
                                // rather than being set.
                                if (filteredRow.Count() > 0)
                                {
                                    // The price is read from the first matching row.
                                    serviceOrderPartDetails[index].SalesPrice = Convert.ToDecimal(filteredRow.First()["YourPrice"].ToString());
                                }
                            }
                            else
                            {
                                // Unknown parts always get a zero price and are marked
                                // non-editable, while matched parts are editable.
                                float UnitPrice = 0;
                                cssParts = new CSSParts();
                                cssParts.UserSessionID = ixberiaSession.ToString();
                                serviceOrderPartDetails[index].PartCode = cssParts.SupplierPartID = item.SupplierPartID;
                                cssParts.SupplierPartAuxID = item.SupplierPartAuxiliaryID;
                                serviceOrderPartDetails[index].PartDescription = cssParts.Description = item.Description;
                                // The outer check already ensures Quantity is not empty, so the
                                // conversion always runs here; a non-integer value such as "2.5"
                                // makes Convert.ToInt32 throw.
                                serviceOrderPartDetails[index].Quantity = cssParts.Quantity = item.Quantity != string.Empty ? Convert.ToInt32(item.Quantity) : 0;
                                cssParts.UnitPrice = UnitPrice;
                                serviceOrderPartDetails[index].SalesPrice = Convert.ToDecimal(UnitPrice);
                                serviceOrderPartDetails[index].IsEditable = false;
                                serviceOrderPartDetails[index].ManufacturerName = item.ManufacturerName;
                                lstCSSParts.Add(cssParts);

                            }


                            index++;
                        }
                    }
                }
                else
                {
                    // With no part rows from KDal, every item with a part id and quantity is
                    // treated as unknown and returned at zero price, in input order.
                    foreach (Items item in itemDetails)
                    {
                        if (item.SupplierPartID != string.Empty && item.Quantity != string.Empty)
                        {
                            float UnitPrice = 0;
                            cssParts = new CSSParts();
                            serviceOrderPartDetails[index] = new ServiceOrderParts();
                            cssParts.UserSessionID = ixberiaSession.ToString();
                            serviceOrderPartDetails[index].PartCode = cssParts.SupplierPartID = item.SupplierPartID;
                            cssParts.SupplierPartAuxID = item.SupplierPartAuxiliaryID;
                            serviceOrderPartDetails[index].PartDescription = cssParts.Description = item.Description;
                            serviceOrderPartDetails[index].Quantity = cssParts.Quantity = item.Quantity != string.Empty ? Convert.ToInt32(item.Quantity) : 0;
                            cssParts.UnitPrice = UnitPrice;
                            serviceOrderPartDetails[index].SalesPrice = Convert.ToDecimal(UnitPrice);
                            serviceOrderPartDetails[index].IsEditable = false;
                            serviceOrderPartDetails[index].ManufacturerName = item.ManufacturerName;
                            lstCSSParts.Add(cssParts);
                            index++;
                        }
                    }
                }

                if (lstCSSParts != null)
                {
                    if (lstCSSParts.Count > 0)
                    {
                        CSSParts[] cssResult = lstCSSParts.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                DiagnosticsSetup.TraceUtils.TraceError(ex.Message, Source                         : "",
                                                                   Username                       : "",
                                                                   CompanyName                    : "",
                                                                   AdditionalInformation          : "");
                throw;
            }
            // Returns the filled entries first, followed by null slots for any skipped items; no
            // method entry or exit traces are written here, only the error trace.
            return serviceOrderPartDetails;
        }
    }
}
