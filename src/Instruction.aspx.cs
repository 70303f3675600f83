/*
 * Shows the instructions to a signed-in parent and forwards to the application form; without
 * Session["id"] from the login page the visitor is sent back to sign in.
 */
namespace CommonPrePrimary
{
    using System;
    using System.Web.Security;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Data.SqlClient;
    using CCA.Util;

    /// <summary>
    /// Instruction
    /// </summary>

    public partial class Instruction : System.Web.UI.Page
    {


        /// <summary>
        /// On page loading
        /// </summary>

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Session["id"] != null)
                {

                    // The proceed button starts disabled on the first render of the page.
                    btnsave.Enabled = false;
                }
                else
                {
                    Response.Redirect("Default.aspx");
                }
            }
        }

        /// <summary>
        /// On Click save button
        /// </summary>
        protected void btnsave_Click(object sender, EventArgs e)
        {
            // Goes to the form; the form page itself checks the session again.
            Response.Redirect("OnlineForm.aspx");
        }

    }
}
