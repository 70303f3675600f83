using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CCA.Util;
namespace CommonPrePrimary.CCAV
{
    public partial class WebForm1 : System.Web.UI.Page
    {
        CCACrypto ccaCrypto = new CCACrypto();
        string workingKey = "<ccavenue-working-key>";//put in the 32 bit alphanumeric key in the quotes provided here.Please note that get this key login to your CCAvenues merchant account and visit the "Generate Working Key" section at the "Settings & Options" page. 			
        string ccaRequest = "";

        public string strEncRequest = "";
        public string strAccessCode = "<ccavenue-access-code>";//put the access key in the quotes provided here.Please note that get this key login to your CCAvenues merchant account and visit the "Generate Working Key" section at the "Settings & Options" page. 

        /// <summary>
        /// On first load, re-encodes every posted form field except names starting with "_" as
        /// name=value&amp; pairs and encrypts the string with the working key. strEncRequest is
        /// public so the page markup can emit it.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                try
                {
                    foreach (string name in Request.Form)
                    {
                        if (name != null)
                        {
                            // Skips fields whose names start with "_", such as the page's own
                            // hidden state fields like __VIEWSTATE.
                            if (!name.StartsWith("_"))
                            {
                                // Values are appended as posted, without URL encoding, and the
                                // string keeps a trailing "&". For example, fields a=1 and b=2
                                // give "a=1&b=2&".
                                ccaRequest = ccaRequest + name + "=" + Request.Form[name] + "&";
                            }
                        }
                    }
                    strEncRequest = ccaCrypto.Encrypt(ccaRequest, workingKey);
                }
                catch (Exception ex)
                {
                    // Any failure writes the exception message and ends the response, so no
                    // encrypted request is produced.
                    Response.Write(ex.Message);
                    Response.End();
                }
            }
        }

    }
}
