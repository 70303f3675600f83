/*
 * Checks the entered user ID and password against MIRMUserSection rows with USERTYPE 1. On a match
 * it stores the user ID in Session["UserName"], which Admin and Print read as the signed-in mark,
 * and then opens the admin page.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace CommonPrePrimary
{
    public partial class Login : System.Web.UI.Page
    {
        string cs = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["LocalSqlServer"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Opening the login page without a postback drops any existing session, so any
                // earlier sign-in is lost.
                Session.Abandon();
                Session.Clear();
            }
        }
        protected void btnlogin_Click(object sender, EventArgs e)
        {
            using SqlConnection sqlcon = new SqlConnection(cs);
            sqlcon.Open();
            // Only rows with USERTYPE 1 count, and any number of matching rows above zero signs
            // the user in.
            SqlCommand cmd = new SqlCommand("SELECT * FROM MIRMUserSection WHERE USERID=@UserId AND PASSWORD =@Password AND USERTYPE=1", sqlcon);
            cmd.Parameters.AddWithValue("@UserId", txtusername.Text);
            cmd.Parameters.AddWithValue("@Password", txtpassword.Text);
            SqlDataAdapter Adapter = new SqlDataAdapter(cmd);
            DataTable dt = new DataTable();
            Adapter.Fill(dt);
            if (dt.Rows.Count > 0)
            {
                Session["UserName"] = txtusername.Text;
                Response.Redirect("~/Admin/Admin.aspx", true);
            }
            else
            {
                // This is written straight into the response ahead of the page markup, so the
                // browser shows the alert as the page loads.
                Response.Write("<script>alert('Please enter valid Username and Password')</script>");
            }

        }
    }
}
