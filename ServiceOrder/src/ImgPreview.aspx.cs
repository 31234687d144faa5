/*
 * Shows the image whose URL arrives in the Source query parameter, appending a v parameter with
 * the current time so the image URL changes between loads.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ServiceOrder
{
    public partial class ImgPreview : System.Web.UI.Page
    {
        private string Source = string.Empty;

        #region PageLoad
        protected void Page_Load(object sender, EventArgs e)
        {
            Source = Request.QueryString["Source"].ToString();
            imgEditEmpLarge.ImageUrl = Source + (Source.Contains("?") ? "&" : "?") + "v=" + DateTime.Now.ToLongTimeString();
        }
        #endregion
    }
}
