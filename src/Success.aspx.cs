/*
 * Marks the applicant in XITbl as submitted, using the tracking ID that TransactionStatus left in
 * Session["Atom_txn_Id"], and then sends the browser to XIReport.ASPX for that applicant.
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
using DAVBIZ;

using System.Net.Mail;

namespace CommonPrePrimary
{
    public partial class Success : System.Web.UI.Page
    {
        string cs = System.Configuration.ConfigurationManager.ConnectionStrings["LocalSqlServer"].ConnectionString;
        string EmailID;
        protected void Page_Load(object sender, EventArgs e)
        {
            // With no session value, appID is 0.
            int appID = Convert.ToInt32(Session["ApplicationID"]);
            string ATOM_txn = Convert.ToString(Session["Atom_txn_Id"]);
            
            using (SqlConnection con = new SqlConnection(cs))
            {
                using (SqlCommand cmd = new SqlCommand("UPDATE XITbl SET IsSubmit= 1, TransactionId= @TransactionId WHERE ApplicantID= @ApplicantID", con))
                {
                    cmd.Parameters.Add("@TransactionId", SqlDbType.NVarChar, 50).Value = ATOM_txn;
                    cmd.Parameters.Add("@ApplicantID", SqlDbType.Int).Value = appID;
                    con.Open();
                    // The update runs only when Session["flag"] is "0", which TransactionStatus
                    // sets after a successful payment; otherwise rows stays 0 and this page simply
                    // renders.
                    int rows = Convert.ToString(Session["flag"]) == "0" ? cmd.ExecuteNonQuery() : 0;
                    if (rows > 0 )
                    {

                        // Skipped when no row matched the applicant ID.
                        Response.Redirect("/XIReport.ASPX?applicant="+appID.ToString());

                    }
                }

            }



        }

    }
}
