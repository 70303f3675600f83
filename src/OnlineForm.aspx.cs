/*
 * Drives the admission form for a signed-in parent, from showing or collecting the applicant's
 * details to starting the fee payment. On first load getdetail reads the parent's applicant row: a
 * paid one goes to the print page, any other is shown read-only. btnsave_Click reuses an existing
 * applicant or saves a new one through ApplicantDetailSave, fetches names and contacts with Print
 * and hands them to CCAvenuePay. That method answers with a self-submitting form to the payment
 * handler. Session["id"] links this page to the login, and Session["ApplicationID"] and
 * Session["Amount"] carry values on to the payment and result pages.
 */
namespace CommonPrePrimary
{
    using CCA.Util;
    using DAVBIZ;
    using System;
    using System.Collections.Specialized;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.IO;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public partial class OnlineForm : System.Web.UI.Page
    {
        /// <summary>
        /// Set by getdetail from the parent's existing applicant row and left at 0 when there is
        /// none; page fields start fresh on every request, which is why btnsave_Click calls
        /// getdetail again.
        /// </summary>
        private int aplicantid;
        /// <summary>
        /// Parent key as text, taken from Session["id"] at the start of every load, postbacks
        /// included, so each handler can read it.
        /// </summary>
        private string parentfk;
        private string emailid;
        /// <summary>
        /// IsSubmit column text of the applicant row; only the value "Paid" changes the flow.
        /// </summary>
        private string isSubmit;

        /// <summary>
        /// On Page Loading
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            parentfk = Session["id"]?.ToString();
            if (!IsPostBack)
            {
                if (Session["id"] != null)
                {
                    // May redirect to the print page, in which case the control setup below does
                    // not run.
                    getdetail();

                    // The save button and declaration start off on the first render, and both
                    // sibling panels start hidden.
                    btnsave.Enabled = false;
                    Chkdeclare.Checked = false;
                    pnlhidesibling.Visible = false;
                    pnlhideAdnum.Visible = false;
                }
                else
                {
                    Response.Redirect("Default.aspx");
                }
            }
        }
        /// <summary>
        /// To get Applicant Information
        /// </summary>
        public void getdetail()
        {

            // parentfk is the session id as text, for example "12" becomes 12; a non-numeric value
            // throws. Table.tbl_ApplicantDetail picks the first result set.
            var dt = BRILARIA_Student_Apllicant.Getdetails(Convert.ToInt32(parentfk)).Tables[Table.tbl_ApplicantDetail];

            if (dt.Rows.Count > 0)
            {
                aplicantid = Convert.ToInt32(dt.Rows[0]["ApplicantID"]);
                isSubmit = dt.Rows[0]["IsSubmit"].ToString();
                // The row id is stored in session before redirecting so that the print page can
                // find the applicant.
                if (isSubmit == "Paid")
                {
                    ApplicantID = aplicantid;
                    Session["ApplicationID"] = ApplicantID;
                    Response.Redirect("Print.aspx");
                }
                else
                {
                    // For a saved but unpaid applicant, each control is filled from the row and
                    // disabled, so the stored details are shown but cannot be edited; setting Text
                    // on a list control selects the item with that value.
                    ddlclass.Enabled = false;
                    ddlclass.Text = dt.Rows[0]["class"].ToString();

                    txtappfname.Enabled = false;
                    txtappfname.Text = dt.Rows[0]["ApplicantFirstName"].ToString();

                    txtappmname.Enabled = false;
                    txtappmname.Text = dt.Rows[0]["ApplicantMiddleName"].ToString();

                    txtapplname.Enabled = false;
                    txtapplname.Text = dt.Rows[0]["ApplicantLastName"].ToString();

                    txtdob.Enabled = false;
                    txtdob.Text = dt.Rows[0]["DOB"].ToString();

                    txtage.Enabled = false;
                    txtage.Text = dt.Rows[0]["Age"].ToString();


                    ddlgender.Enabled = false;
                    ddlgender.Text = dt.Rows[0]["Gender"].ToString();

                    ddlcategory.Enabled = false;
                    ddlcategory.Text = dt.Rows[0]["Category"].ToString();


                    txtaadhar.Enabled = false;
                    txtaadhar.Text = dt.Rows[0]["Aadhar"].ToString();

                    txtmotounge.Enabled = false;
                    txtmotounge.Text = dt.Rows[0]["MotherTounge"].ToString();

                    txtfmfname.Enabled = false;
                    txtfmfname.Text = dt.Rows[0]["FatherFirstName"].ToString();

                    txtmfname.Enabled = false;
                    txtmfname.Text = dt.Rows[0]["MotherFirstName"].ToString();

                    txtfatheroccu.Enabled = false;
                    txtfatheroccu.Text = dt.Rows[0]["fathoccu"].ToString();

                    txtmotherocu.Enabled = false;
                    txtmotherocu.Text = dt.Rows[0]["mothocuu"].ToString();

                    txtfatofcadress.Enabled = false;
                    txtfatofcadress.Text = dt.Rows[0]["Fatofcaddress"].ToString();

                    txtmotofcaddress.Enabled = false;
                    txtmotofcaddress.Text = dt.Rows[0]["MotofcAddress"].ToString();

                    txtfatmobileno.Enabled = false;
                    txtfatmobileno.Text = dt.Rows[0]["FatherMobileNum"].ToString();

                    txtmotmobileno.Enabled = false;
                    txtmotmobileno.Text = dt.Rows[0]["MotherMobileNum"].ToString();

                    txtfatemailid.Enabled = false;
                    txtfatemailid.Text = dt.Rows[0]["FatherEmailID"].ToString();

                    txtmotemailid.Enabled = false;
                    txtmotemailid.Text = dt.Rows[0]["MotherEmailID"].ToString();

                    txtcaddress.Enabled = false;
                    txtcaddress.Text = dt.Rows[0]["CorrespondenceAddress"].ToString();

                    txtccity.Enabled = false;
                    txtccity.Text = dt.Rows[0]["CCity"].ToString();

                    txtcpin.Enabled = false;
                    txtcpin.Text = dt.Rows[0]["CPinCode"].ToString();

                    ddlcstate.Enabled = false;
                    ddlcstate.Text = dt.Rows[0]["CState"].ToString();

                    txtPreSchl.Enabled = false;
                    txtPreSchl.Text = dt.Rows[0]["PreviousSchool"].ToString();

                    txtMedium.Enabled = false;
                    txtMedium.Text = dt.Rows[0]["Medium"].ToString();


                    txtMarks.Enabled = false;
                    txtMarks.Text = dt.Rows[0]["Marks"].ToString();

                    txtadmNum.Enabled = false;
                    txtadmNum.Text = dt.Rows[0]["AdmissionNo"].ToString();

                    ddlsibling.Enabled = false;
                    ddlsibling.Text = dt.Rows[0]["Sibling"].ToString();

                    txtsiblingName1.Enabled = false;
                    txtsiblingName1.Text = dt.Rows[0]["SiblingName1"].ToString();

                    txtsiblingclassSection1.Enabled = false;
                    txtsiblingclassSection1.Text = dt.Rows[0]["ClassSection1"].ToString();


                    // Uploads are locked too, and RequiredFieldValidator38 is hidden; a hidden
                    // validator takes no part in Page.Validate.
                    FUphotograph.Enabled = false;

                    FUMother.Enabled = false;

                    FUFather.Enabled = false;
                    RequiredFieldValidator38.Visible = false;
                }

            }


        }
        /// <summary>
        /// To save admission form
        /// </summary>
        public void ApplicantDetailSave()
        {
            // Sibling validators are shown or hidden before validating because Page.Validate skips
            // hidden validators: with "Yes" the two sibling fields become required, otherwise they
            // are ignored.
            if (ddlsibling.SelectedValue == "Yes")
            {
                pnlhidesibling.Visible = true;
                RequiredFieldValidator17.Visible = true;
                RequiredFieldValidator19.Visible = true;
            }
            else
            {
                pnlhidesibling.Visible = false;
                RequiredFieldValidator17.Visible = false;
                RequiredFieldValidator19.Visible = false;
            }


            Page.Validate("FinalSubmit");
            if (Page.IsValid)
            {
                try
                {
                    string photoname = string.Empty;
                    string fatherphotoname = string.Empty;
                    string motherphotoname = string.Empty;

                    // Each upload is saved under Doc with a new GUID prefix, so two uploads with
                    // the same name do not overwrite each other; Path.GetFileName drops any folder
                    // part sent with the file name. Without a file, the stored name is
                    // NoPhoto.png.
                    if (FUphotograph.HasFile)
                    {
                        photoname = "PhotoDoc_" + Guid.NewGuid().ToString() + "_" + Path.GetFileName(FUphotograph.FileName);
                        FUphotograph.SaveAs(DocPath(photoname));
                    }
                    else
                    {
                        photoname = "NoPhoto.png";
                    }


                    if (FUFather.HasFile)
                    {
                        fatherphotoname = "TcDoc_" + Guid.NewGuid().ToString() + "_" + Path.GetFileName(FUFather.FileName);
                        FUFather.SaveAs(DocPath(fatherphotoname));
                    }
                    else
                    {
                        fatherphotoname = "NoPhoto.png";
                    }

                    if (FUMother.HasFile)
                    {
                        motherphotoname = "TcDoc_" + Guid.NewGuid().ToString() + "_" + Path.GetFileName(FUMother.FileName);
                        FUMother.SaveAs(DocPath(motherphotoname));
                    }
                    else
                    {
                        motherphotoname = "NoPhoto.png";
                    }

                    // Upload names are passed in the order photo, mother, father. The date of
                    // birth must match dd/MM/yyyy, where / stands for the current culture's date
                    // separator; a mismatch throws FormatException, which the catch rethrows
                    // unchanged.
                    var dtappdetail = BRILARIA_Student_Apllicant.AddApplicantDetail(parentfk, ddlclass.SelectedValue, txtappfname.Text.Trim(),
                                txtappmname.Text.Trim(), txtapplname.Text.Trim(), DateTime.ParseExact(txtdob.Text, "dd/MM/yyyy", System.Globalization.CultureInfo.CurrentCulture),
                                txtage.Text.Trim(), ddlgender.SelectedValue, ddlcategory.SelectedValue, txtaadhar.Text.Trim(), txtmotounge.Text.Trim(),
                                 txtfmfname.Text.Trim(), txtmfname.Text.Trim(), txtfatheroccu.Text.Trim(), txtmotherocu.Text.Trim(), txtfatofcadress.Text.Trim(), txtmotofcaddress.Text.Trim(),
                               txtfatmobileno.Text.Trim(), txtmotmobileno.Text.Trim(), txtfatemailid.Text.Trim(), txtmotemailid.Text.Trim(), txtcaddress.Text.Trim(), txtccity.Text,
                               ddlcstate.SelectedValue, txtcpin.Text.Trim(), txtPreSchl.Text.Trim(), txtMedium.Text.Trim(),
                                txtMarks.Text.Trim(), ddlsibling.SelectedValue, txtadmNum.Text.Trim(), txtsiblingName1.Text.Trim(), txtsiblingclassSection1.Text.Trim(),
                                photoname, motherphotoname, fatherphotoname).Tables[0];
                    // The new id is read from the first returned row; an empty result leaves
                    // ApplicantID at 0, which stops btnsave_Click from starting payment.
                    if (dtappdetail.Rows.Count > 0)
                    {
                        ApplicantID = Convert.ToInt32(dtappdetail.Rows[0]["ApplicantID"]);
                    }
                    else
                    {
                        ApplicantID = 0;
                    }

                }
                catch (Exception)
                {
                    throw;
                }
            }
            else
            {
                // When validation fails the declaration box is cleared, so it must be ticked again
                // before the next submit.
                Chkdeclare.Checked = false;
            }

        }

        /// <summary>
        /// Maps a stored file name to a full path inside the site's Doc folder and throws when the
        /// resolved path leaves it. With base C:\site\Doc, "a.png" gives C:\site\Doc\a.png and
        /// passes, while "..\x.png" resolves to C:\site\x.png and fails the prefix check. The
        /// separator is appended to the base so that a sibling folder such as C:\site\Docs does not
        /// pass.
        /// </summary>
        private string DocPath(string fileName)
        {
            string baseDir = Path.GetFullPath(Server.MapPath("/Doc/"));
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName));
            if (!fullPath.StartsWith(baseDir.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("Invalid file name.");
            }
            return fullPath;
        }

        /// <summary>
        /// Reads the first one or two characters of the age text as a number, so "5" gives 5 and
        /// "12" gives 12; a value above 3 clears the declaration and shows lblage. Text that is
        /// empty or not numeric throws FormatException.
        /// </summary>
        private void save()
        {
            string dob = txtage.Text;
            int bno = Convert.ToInt32(dob.Substring(0, Math.Min(2, dob.Length)));

            if (bno > 3)
            {
                Chkdeclare.Checked = false;
                lblage.Visible = true;
                lblage.Text = "Age must be between 20 to 50 years";
            }
        }
        /// <summary>
        /// On button click 
        /// </summary>
        protected void btnsave_Click(object sender, EventArgs e)
        {
            // Fills aplicantid when the parent already has an applicant row, and redirects away if
            // that row is paid.
            getdetail();
            if (aplicantid > 0)
            {
                ApplicantID = aplicantid;
                // Print supplies the applicant name and father's details that the payment form
                // sends to the gateway.
                DataSet ds = BRILARIA_Student_Apllicant.Print(ApplicantID);
                DataTable dt = ds.Tables[Table.tbl_ApplicantDetail];
                string Applicantname = dt.Rows[0]["ApplicantName"].ToString();
                string fathername = dt.Rows[0]["FatherName"].ToString();
                string fathmno = dt.Rows[0]["FatherMobileNum"].ToString();
                string fathmid = dt.Rows[0]["FatherEmailID"].ToString();
                Session["ApplicationID"] = ApplicantID;
                // The same fixed amount is set again inside CCAvenuePay, which compares the two.
                Session["Amount"] = "25.00";
                CCAvenuePay(Convert.ToString(ApplicantID), Applicantname, fathername, fathmno, fathmid);

            }
            else
            {
                // ApplicantDetailSave validates the FinalSubmit group again after setting the
                // sibling validators, and that later result decides whether anything is saved.
                Page.Validate("FinalSubmit");
                ApplicantDetailSave();
                // Payment starts only when the save produced an id; otherwise the page renders
                // again with its validation messages.
                if (ApplicantID > 0)
                {
                    DataSet ds = BRILARIA_Student_Apllicant.Print(ApplicantID);
                    DataTable dt = ds.Tables[Table.tbl_ApplicantDetail];
                    string Applicantname = dt.Rows[0]["ApplicantName"].ToString();
                    string fathername = dt.Rows[0]["FatherName"].ToString();
                    string fathmno = dt.Rows[0]["FatherMobileNum"].ToString();
                    string fathmid = dt.Rows[0]["FatherEmailID"].ToString();
                    Session["ApplicationID"] = ApplicantID;
                    Session["Amount"] = "25.00";
                    CCAvenuePay(Convert.ToString(ApplicantID), Applicantname, fathername, fathmno, fathmid);
                }
            }


        }

        protected void btnpswsave_Click(object sender, EventArgs e)
        {
            // Session["EmailID"] is set at login; without it ToString throws
            // NullReferenceException before the call is made.
            BRILARIA_Student_Apllicant.ChangePSW(Session["EmailID"].ToString(), txtold_UserName.Text.Trim(), txt_New_Password.Text.Trim());

        }
        /// <summary>
        /// Only toggles the panels when the sibling choice changes; ApplicantDetailSave switches
        /// the matching validators at save time.
        /// </summary>
        protected void ddlsibling_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlsibling.SelectedValue == "Yes")
            {
                pnlhideAdnum.Visible = true;
                pnlhidesibling.Visible = true;
            }
            else
            {
                pnlhideAdnum.Visible = false;
                pnlhidesibling.Visible = false;
            }

        }
        /// <summary>
        /// To pay online admission fee
        /// </summary>
        /// <param name="TxnID"></param>
        /// <param name="StudentName"></param>
        /// <param name="FatherName"></param>
        /// <param name="PhoneNo"></param>
        /// <param name="EmailID"></param>
        public void CCAvenuePay(string TxnID, string StudentName, string FatherName, string PhoneNo, string EmailID)
        {
            // The fee is fixed here and written to session, so the amount check below compares two
            // copies of the same string.
            string amount = "25.00";
            // Overwrites the numeric id with its string form, the value the Failed page converts
            // back to a number.
            Session["ApplicationID"] = TxnID;
            Session["Amount"] = amount;
            Session["OrderID"] = TxnID;
            // The form posts to a relative URL, so the browser resolves ccavRequestHandler against
            // the current page's folder.
            string url = "ccavRequestHandler";
            string method = "post";
            string formName = "customerData";

            // NameValueCollection keeps keys in the order they are added, so the hidden fields are
            // written in this order.
            NameValueCollection inputs = new NameValueCollection();
            inputs.Add("tid", TxnID);
            inputs.Add("merchant_id", "YOUR_MERCHANT_ID");
            inputs.Add("order_id", TxnID);
            inputs.Add("amount", amount);
            inputs.Add("currency", "INR");
            inputs.Add("redirect_url", "https://admission.school.example/TransactionStatus");
            // The gateway sends the browser back to redirect_url after payment and to cancel_url
            // on cancellation, which is the page that stores the transaction id.
            inputs.Add("cancel_url", "https://admission.school.example/Failed");
            inputs.Add("language", "EN");
            inputs.Add("merchant_param1", TxnID);
            inputs.Add("merchant_param2", StudentName);
            inputs.Add("merchant_param3", FatherName);
            inputs.Add("merchant_param4", PhoneNo);
            inputs.Add("merchant_param5", EmailID);

            // Clear discards any buffered output, so the reply contains only this page, which
            // submits itself.
            Response.Clear();
            Response.Write("<html><head>");
            // The body's onload submits the form at once, so the browser moves on to the payment
            // handler without any user action.
            Response.Write(string.Format("</head><body onload=\"document.{0}.submit()\">", formName));
            Response.Write(string.Format("<form name=\"{0}\" method=\"{1}\" action=\"{2}\" >", formName, method, url));
            for (int i = 0; i < inputs.Keys.Count; i++)
            {
                if (inputs.Keys[i] == "amount")
                {
                    // The amount is written only when it equals the session amount and is not "0";
                    // otherwise the browser is sent to Failed.aspx, and Redirect ends the response
                    // at that point.
                    if (Session["Amount"].ToString() == inputs["amount"] && inputs["amount"] != "0")
                    {
                        Response.Write(string.Format("<input name=\"{0}\" type=\"hidden\" value=\"{1}\">", inputs.Keys[i], inputs[inputs.Keys[i]]));
                    }
                    else
                    {
                        Response.Redirect("Failed.aspx");
                    }
                }
                else
                {
                    Response.Write(string.Format("<input name=\"{0}\" type=\"hidden\" value=\"{1}\">", inputs.Keys[i], inputs[inputs.Keys[i]]));
                }
            }
            Response.Write("</form>");
            Response.Write("</body></html>");
            // End stops page processing here, so the page's normal markup is not added after the
            // form.
            Response.End();
        }

        private string strConnString = ConfigurationManager.ConnectionStrings["LocalSqlServer"].ConnectionString;
        /// <summary>
        /// Id of the applicant being paid for, set by ApplicantDetailSave or copied from
        /// aplicantid; 0 means none.
        /// </summary>
        private int ApplicantID = 0;

        /// <summary>
        /// Names the index of the applicant table inside the DataSets returned by Getdetails and
        /// Print; 0 is the first result set.
        /// </summary>
        private struct Table
        {
            public const int tbl_ApplicantDetail = 0;
        }
    }
}
