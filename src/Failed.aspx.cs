/*
 * Writes the payment transaction id onto the applicant's row when this page loads, which happens
 * on every load, postbacks included. Both the applicant id and the transaction id come from
 * session state.
 */
namespace CommonPrePrimary
{
    using System;
    using System.Configuration;
    using System.Data.SqlClient;
    using System.Web;
    using CCA.Util;
    using System.Web.UI;
    using System.Web.UI.WebControls;


    public partial class Failed : System.Web.UI.Page
    {
        private string cs = System.Configuration.ConfigurationManager.ConnectionStrings["LocalSqlServer"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Session["ApplicationID"] holds the id as text after payment starts, so "57" becomes
            // 57; with no session value the id is 0.
            int id = Convert.ToInt32(Session["ApplicationID"]);
            string txnId = Convert.ToString(Session["Atom_txn_Id"]);

            using SqlConnection con = new SqlConnection(cs);
            con.Open();
            SqlCommand cmd = new SqlCommand("update tbl_ApplicantDetail set TransactionId=@TransactionId where applicantid=@ApplicantId ", con);
            cmd.Parameters.AddWithValue("@TransactionId", txnId);
            cmd.Parameters.AddWithValue("@ApplicantId", id);
            int res = cmd.ExecuteNonQuery();
            if (res > 0)
            {
            }

        }



    }
}
