using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;

namespace ServiceOrder
{
    /// <summary>
    /// The documents page's file upload with the PostedFiles list of ASP.NET 4.5, which the
    /// FileUpload of Mono's System.Web lacks: the files the form posted under the control's name.
    /// </summary>
    public class MultipleFileUpload : FileUpload
    {
        public new IList<HttpPostedFile> PostedFiles
        {
            get
            {
                HttpFileCollection files = Context.Request.Files;
                return Enumerable.Range(0, files.Count).Where(i => files.AllKeys[i] == UniqueID && !string.IsNullOrEmpty(files[i].FileName))
                    .Select(i => files[i]).ToList();
            }
        }
    }
}
