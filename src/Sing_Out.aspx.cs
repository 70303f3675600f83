/*
 * Ends the visitor's session on every load, which drops the UserName that the admin pages check.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace CommonPrePrimary
{
    public partial class Sign_Out : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Session.Abandon();
            Session.Clear();
        }
    }
}
