// Stand-in for the eService+ ("ePriroRia") REST scheduling service, a whole host program that is
// not rebuilt: sign-in gives a token and every segment asked for is assigned.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;

namespace ERPStandIn
{
    /// <summary>
    /// POST …/User/Authenticate answers a JSON string (the bearer token); POST
    /// …/Scheduling/InsertAssignments answers a JSON array with one entry (AssignmentStatus Success,
    /// Segment, WorkOrder) per segment of the request.
    /// </summary>
    public class SchedulingHandler : IHttpHandler
    {
        public bool IsReusable => true;

        public void ProcessRequest(HttpContext context)
        {
            JavaScriptSerializer json = new JavaScriptSerializer();
            string path = context.Request.AppRelativeCurrentExecutionFilePath;
            object answer;
            if (path.EndsWith("/User/Authenticate", StringComparison.OrdinalIgnoreCase))
            {
                answer = "eServicePlus-stand-in";
            }
            else if (path.EndsWith("/Scheduling/InsertAssignments", StringComparison.OrdinalIgnoreCase))
            {
                var request = json.Deserialize<Dictionary<string, object>>(new StreamReader(context.Request.InputStream).ReadToEnd());
                object workOrder = request.ContainsKey("workOrderNo") ? request["workOrderNo"] : null;
                IEnumerable segments = request.ContainsKey("segments") ? request["segments"] as IEnumerable : null;
                answer = (segments ?? new object[0]).Cast<object>().Select(segment => new Dictionary<string, object>
                {
                    { "AssignmentStatus", "Success" }, { "Segment", segment }, { "WorkOrder", workOrder }
                }).ToArray();
            }
            else
            {
                throw new HttpException(404, "No eService+ operation at " + path);
            }
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.Write(json.Serialize(answer));
        }
    }
}
