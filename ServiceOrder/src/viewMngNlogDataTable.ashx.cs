/*
 * Serves one page of log records as JSON for a grid that pages on the server. ProcessRequest reads
 * the paging, sorting and search values from the request and the filters from the query string,
 * and ManageLoadNlogs then fetches the rows through the employee service proxy of a
 * ViewManageSetup instance and writes the JSON.
 */
using pribeVik.OrganisationManager.DataContracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;


namespace ServiceOrder
{
    public class viewMngNlogDataTable : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            try
            {
                // int.Parse throws when a value is missing or not numeric, and the catch below
                // turns that into status 500.
                int iDisplayLength = int.Parse(context.Request["iDisplayLength"]);
                int iDisplayStart = int.Parse(context.Request["iDisplayStart"]);
                int iSortCol_0 = int.Parse(context.Request["iSortCol_0"]);
                string sSortDir_0 = context.Request["sSortDir_0"];
                string sSearch = context.Request["sSearch"];

                // A missing query-string key gives null, so ToString throws and the request also
                // ends with status 500.
                string logType = (context.Request.QueryString["logType"]).ToString().Trim();
                string fromDate = (context.Request.QueryString["fromDate"]).ToString().Trim();
                string toDate = (context.Request.QueryString["toDate"]).ToString().Trim();                
                string technician = (context.Request.QueryString["technician"]).ToString().Trim();
                string techTimeZone = (context.Request.QueryString["techTimeZone"]).ToString().Trim();
                string filterColumnTrace = (context.Request.QueryString["filterColumnTrace"]).ToString().Trim();
                string filterColumnException = (context.Request.QueryString["filterColumnException"]).ToString().Trim();
                string TranType = (context.Request.QueryString["TranType"]).ToString().Trim();

                // Any failure inside ManageLoadNlogs is rethrown and becomes a 500 here, with no
                // response body.
                ManageLoadNlogs(iDisplayLength, iDisplayStart, iSortCol_0, sSortDir_0, sSearch, logType, fromDate, toDate, technician, techTimeZone, filterColumnTrace, filterColumnException,TranType);

            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
            }
        }

        public void ManageLoadNlogs(int iDisplayLength, int iDisplayStart, int iSortCol_0, string sSortDir_0, string sSearch, 
            string logType, string fromDate, string toDate, string tech, string timeZone, string colFilterTrace, string colFilterException,string tranType)
        {
            List<ManageViewNlog> nlog = new List<ManageViewNlog>();
            try
            {
                string tech_id = "";
                if (tech != null && tech.Trim() != "")
                {
                    // Only the text before the first hyphen is kept as the technician id, so "1042
                    // - Name" becomes "1042".
                    tech_id = tech.Split('-')[0].Trim();
                }
                // Offset 30 with 10 rows per page becomes page 4; a length of 0 throws
                // DivideByZeroException.
                iDisplayStart = iDisplayStart / iDisplayLength + 1;

                ViewManageSetup viewManageSetup = new ViewManageSetup();
                viewManageSetup.ServiceOpen("EmployeeService");
                nlog = viewManageSetup.proxyEmployee.LoadNlogData(logType, Convert.ToDateTime(fromDate), Convert.ToDateTime(toDate), tech_id, iDisplayLength, iDisplayStart, sSearch, iSortCol_0+1, sSortDir_0, timeZone, colFilterTrace, colFilterException, tranType).ToList();
                viewManageSetup.ServiceClose("EmployeeService");

                long totalRecordCount = 0;
                if (nlog != null && nlog.Count != 0)
                {
                    // Every returned row carries the total count, so the first row's value gives
                    // the full match count; no rows gives 0.
                    totalRecordCount = nlog[0].TotalCount;
                }

                // Both totals get the same value, so the grid shows no separate unfiltered count.
                var r = new
                {
                    iTotalRecords = totalRecordCount,
                    iTotalDisplayRecords = totalRecordCount,
                    aaData = nlog
                };

                var jSearializer = new JavaScriptSerializer();
                HttpContext.Current.Response.Write(jSearializer.Serialize(r));
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
