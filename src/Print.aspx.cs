/*
 * Fills a printable application form from one applicant row returned by
 * BRILARIA_Student_Apllicant.Print. The applicant ID comes from Session["ApplicationID"] when that
 * is set (TransactionStatus and Admin both set it); otherwise it comes from the applicant query
 * value. On the query path, a visitor without Session["UserName"] must have that applicant among
 * the rows Getdetails returns for Session["id"], or is sent to Default.aspx.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using DAVBIZ;
using System.Data;

namespace CommonPrePrimary
{
    public partial class Print : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the index of the applicant table inside the returned DataSets; both lookups read
        /// table 0.
        /// </summary>
        private struct Table
        {
            public const int tbl_ApplicantDetail = 0;
        }

        string id;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                id = Request.QueryString["applicant"];
                // A missing session value converts to 0, which leads to the query-string path;
                // when the session holds an ID, the query value is ignored.
                int applicantId= Convert.ToInt32(Session["ApplicationID"]);
                if (applicantId==0)
                {
                    // A missing or non-numeric value leaves applicantId at 0.
                    int.TryParse(id, out applicantId);
                    // Signed-in admins skip this check. For anyone else, applicant=57 must match
                    // an ApplicantID row in the table returned for Session["id"], or the redirect
                    // follows.
                    if (Session["UserName"] == null && BRILARIA_Student_Apllicant.Getdetails(Convert.ToInt32(Session["id"])).Tables[Table.tbl_ApplicantDetail].Select("ApplicantID=" + applicantId).Length == 0)
                    {
                        // Redirect ends the response here, so PrintDetail is not reached for a
                        // rejected request.
                        Response.Redirect("Default.aspx");
                    }
                }
                PrintDetail(applicantId);
                

            }
        }

        private void PrintDetail(int id)
        {
            
            DataSet ds = BRILARIA_Student_Apllicant.Print(id);
            DataTable dt = ds.Tables[Table.tbl_ApplicantDetail];
            // With no row, every label and image keeps its markup default.
            if (dt.Rows.Count == 0)
            {
                return;
            }

            lblregistrationno.Text = dt.Rows[0]["ApplicantID"].ToString();
            lblclass.Text = dt.Rows[0]["class"].ToString();
            // The raw IsSubmit value is shown as the fee status, with no conversion to text.
            lblFeePaid.Text = dt.Rows[0]["IsSubmit"].ToString();
            lblCaSTE.Text = dt.Rows[0]["Category"].ToString();
            // The photo columns are used as image URLs exactly as they are stored.
            profileimage.ImageUrl = dt.Rows[0]["ApplicantPhoto"].ToString();
            FatherPhoto.ImageUrl = dt.Rows[0]["FatherPhoto"].ToString();
            MotherPhoto.ImageUrl = dt.Rows[0]["MotherPhoto"].ToString();
            lblFullname.Text = dt.Rows[0]["ApplicantName"].ToString();
            // The applicant, father and mother names each fill two labels.
            lblFullname1.Text = dt.Rows[0]["ApplicantName"].ToString();
            lbldob.Text = dt.Rows[0]["DOB"].ToString();
            lblAgeAsOn.Text = dt.Rows[0]["Age"].ToString();
            lblGender.Text = dt.Rows[0]["Gender"].ToString();
            lblaadhar.Text = dt.Rows[0]["Aadhar"].ToString();
            lblmottounge.Text = dt.Rows[0]["MotherTounge"].ToString();
            lblfathername.Text = dt.Rows[0]["FatherName"].ToString();
            lblfathername1.Text = dt.Rows[0]["FatherName"].ToString();
            lblmothername.Text = dt.Rows[0]["MotherName"].ToString();
            lblmothername1.Text = dt.Rows[0]["MotherName"].ToString();
            lblfatocu.Text = dt.Rows[0]["fathoccu"].ToString();
            lblmotocu.Text = dt.Rows[0]["mothocuu"].ToString();
            lblfatofcaddress.Text = dt.Rows[0]["Fatofcaddress"].ToString();
            lblmotofcaddress.Text = dt.Rows[0]["MotofcAddress"].ToString();
            lblfatmobilenum.Text = dt.Rows[0]["FatherMobileNum"].ToString();
            lblmothermobilenum.Text = dt.Rows[0]["MotherMobileNum"].ToString();
            lblfatheremail.Text = dt.Rows[0]["FatherEmailID"].ToString();
            lblmotheremail.Text = dt.Rows[0]["MotherEmailID"].ToString();
            lblCAddress.Text = dt.Rows[0]["CorrespondenceAddress"].ToString();
            lblCCity.Text = dt.Rows[0]["CCity"].ToString();
            lblCState.Text = dt.Rows[0]["CState"].ToString();
            lblcPin.Text = dt.Rows[0]["CPinCode"].ToString();
            lblsibling.Text = dt.Rows[0]["Sibling"].ToString();
            lblpreSchl.Text = dt.Rows[0]["PreviousSchool"].ToString();
            lblmedium.Text = dt.Rows[0]["Medium"].ToString();
            lblmarks.Text = dt.Rows[0]["Marks"].ToString();
            lbladmnum.Text = dt.Rows[0]["AdmissionNo"].ToString();
            lblsiblingName.Text = dt.Rows[0]["SiblingName1"].ToString();
            lblClassSection1.Text = dt.Rows[0]["ClassSection1"].ToString();
            lbldate.Text = dt.Rows[0]["CreateDate"].ToString();
            lbltxnid.Text = dt.Rows[0]["TransactionID"].ToString();

        }

    }
}
