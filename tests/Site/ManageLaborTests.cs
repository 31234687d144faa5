using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using pribeVik.OrganisationManager.Services;
using Tests.Services;
using Xunit;

namespace Tests.Site
{
    /// <summary>
    /// Approve labour (ManageLabor.aspx) as a browser posts it to the site that test.sh starts
    /// (App.config's SiteAddress), signed in at company 100, service centre SC01.
    /// </summary>
    [Collection("Services")]
    public class ManageLaborTests
    {
        private static readonly string SiteAddress = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["SiteAddress"].Value;
        private readonly CookieContainer cookies = new CookieContainer();

        public ManageLaborTests(ServicesHost host)
        {
            cookies.Add(new System.Uri(SiteAddress), new Cookie("ServiceCenterInfo", "Company=100&ServiceCenter=SC01"));
        }

        /// <summary>Gets the page, or posts the form of html (its inputs, ticked boxes only) with the changes given.</summary>
        private string Send(string page, string html = null, params string[] changes)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(SiteAddress + page);
            request.CookieContainer = cookies;
            if (html != null)
            {
                Dictionary<string, string> form = new Dictionary<string, string>();
                foreach (Match input in Regex.Matches(html, "<input[^>]*>"))
                {
                    string Attribute(string name) => WebUtility.HtmlDecode(Regex.Match(input.Value, " " + name + "=\"([^\"]*)\"").Groups[1].Value);
                    if (Attribute("name") != "" && !new[] { "submit", "image", "button" }.Contains(Attribute("type")) && (Attribute("type") != "checkbox" || input.Value.Contains("checked")))
                        form[Attribute("name")] = Attribute("value");
                }
                for (int i = 0; i < changes.Length; i += 2)
                    form[changes[i]] = changes[i + 1];
                byte[] body = Encoding.UTF8.GetBytes(string.Join("&", form.Select(field => WebUtility.UrlEncode(field.Key) + "=" + WebUtility.UrlEncode(field.Value))));
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                using (Stream stream = request.GetRequestStream())
                    stream.Write(body, 0, body.Length);
            }
            using (WebResponse response = request.GetResponse())
                return new StreamReader(response.GetResponseStream()).ReadToEnd();
        }

        /// <summary>
        /// The technician (no right to other technicians' labour) submits the filter the page's
        /// timer filled in: his labour is listed again, with no error.
        /// </summary>
        [Fact]
        public void TheTechniciansSubmitListsHisLabour()
        {
            AuthenticationService authentication = new AuthenticationService();
            authentication.Logout("TECH01", "100", "SC01", "Web");
            try
            {
                Send("LoginForm.aspx", Send("LoginForm.aspx"), "hdnEmployeeNo", "TECH01", "txtPassword", "Tech#2024", "imgLogin.x", "1", "imgLogin.y", "1");
                string page = Send("ManageLabor.aspx", Send("ManageLabor.aspx"), "__EVENTTARGET", "ctl00$MainContent$dummyTimer");
                page = Send("ManageLabor.aspx", page, "__EVENTTARGET", "", "ctl00$MainContent$btnSubmit", "Submit", "techViewSC", "SC01");
                Assert.DoesNotContain("jAlert(", page);
                Assert.Contains("SO100002", page);
            }
            finally
            {
                authentication.Logout("TECH01", "100", "SC01", "Web");
            }
        }
    }
}
