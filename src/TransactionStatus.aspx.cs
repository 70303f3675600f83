/*
 * Handles the encrypted payment response posted in the encResp form field. It decrypts the field
 * with CCACrypto and splits it into key/value pairs, checking the amount along the way. From the
 * pairs it takes order_id, used as the ApplicantID, along with tracking_id and order_status. The
 * tracking ID and a success flag go into session for Success.aspx. A "Success" status marks the
 * applicant submitted in tbl_ApplicantDetail, mails a confirmation and opens Print.aspx; any other
 * outcome stores only the tracking ID and opens Failed.aspx.
 */
using System;
using System.Configuration;
using System.Collections.Specialized;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DAVBIZ;
using CommonPrePrimary.CCAV;
using CCA.Util;

using System.Net.Mail;
using System.Net;
namespace CommonPrePrimary
{
    public partial class TransactionStatus : System.Web.UI.Page
    {
        /// <summary>
        /// The connection string shared by the update, lookup and mail helpers below.
        /// </summary>
        string cs = System.Configuration.ConfigurationManager.ConnectionStrings["LocalSqlServer"].ConnectionString;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                try
                {
                    string workingKey = "<ccavenue-working-key>";      //put in the 32bit alpha numeric key in the quotes provided here
                    CCACrypto ccaCrypto = new CCACrypto();
                    // If the field is missing or the key does not match, this throws, and the
                    // catch below sends the browser to Failed.aspx.
                    string encResponse = ccaCrypto.Decrypt(Request.Form["encResp"], workingKey);
                    NameValueCollection Params = new NameValueCollection();
                    // The plain text has the form "order_id=12&order_status=Success", which gives
                    // one segment per pair.
                    string[] segments = encResponse.Split('&');
                    foreach (string seg in segments)
                    {
                        // Only the first two pieces are read, so any text after a second '=' in a
                        // value is dropped.
                        string[] parts = seg.Split('=');

                        if (parts.Length > 0)
                        {
                            string Key = parts[0].Trim();
                            string Value = parts[1].Trim();

                            if (Key == "amount")
                            {
                                // After trimming, the amount must be exactly the text "25.00"; for
                                // example, "25" fails and ends processing with a redirect to
                                // Failed.aspx.
                                if (Value == "25.00")
                                {
                                    Params.Add(Key, Value);

                                }
                                else
                                {
                                    Response.Redirect("Failed.aspx");
                                }
                            }
                            else
                            {
                                Params.Add(Key, Value);
                            }

                        }
                    }


                    string txn_status;
                    string Form_data_status = "1";
                    // The flag starts at "-1", so Success.aspx skips its update unless this
                    // request reaches a successful payment.
                    txn_status = "-1";
                    Session["flag"] = txn_status;
                    string order_id = string.Empty;
                    string tracking_id = string.Empty;

                    // If a key occurs twice, NameValueCollection joins its values with commas, so
                    // an order_id of "5,6" later fails Convert.ToInt32 and goes to Failed.aspx.
                    for (int i = 0; i < Params.Count; i++)
                    {

                        if (Params.Keys[i] == "order_id")
                        {
                            order_id = Params[i];
                        }
                        if (Params.Keys[i] == "tracking_id")
                        {
                            tracking_id = Params[i];
                        }



                        if (Params.Keys[i] == "order_status")
                        {
                            // Only the exact text "Success" counts; any other status takes the
                            // failure branch.
                            if (Params[i] == "Success")
                            {
                                Form_data_status = "0";
                            }
                        }
                    }
                    // The tracking ID is stored even when the payment failed, and Success.aspx
                    // reads it from here.
                    Session["Atom_txn_Id"] = tracking_id;



                    if (Form_data_status == "0")
                    {
                        txn_status = "0";
                        Session["flag"] = txn_status;
                        // An empty order_id makes Convert.ToInt32 throw, and the catch then
                        // redirects to Failed.aspx.
                        string Result = Success(Convert.ToInt32(order_id), tracking_id);
                        if (Result == "Success")
                        {
                            // Stored as the text of order_id; Print.aspx converts it with
                            // Convert.ToInt32 and so skips its query-string check.
                            Session["ApplicationID"] = order_id;

                            Response.Redirect("Print.aspx");
                        }
                        else
                        {
                            txn_status = "-1";
                            Session["flag"] = txn_status;

                            // Records the tracking ID without setting issubmit, so the applicant
                            // stays unpaid.
                            UpdateFailed(Convert.ToInt32(order_id), tracking_id);
                            Response.Redirect("Failed.aspx");
                        }
                    }
                    else
                    {

                        txn_status = "-1";
                        Session["flag"] = txn_status;

                        UpdateFailed(Convert.ToInt32(order_id), tracking_id);
                        Response.Redirect("Failed.aspx");
                    }

                }
                catch (Exception ex)
                {
                    // Response.Redirect ends the response by throwing ThreadAbortException.
                    // Letting it pass keeps the successful redirect to Print.aspx from being
                    // replaced with Failed.aspx.
                    if (!(ex is System.Threading.ThreadAbortException))
                    {
                        Response.Redirect("Failed.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// Sets issubmit to 1 and stores the transaction ID for the applicant. It returns "Success"
        /// only when a row changed, and in that case it also sends the confirmation mail.
        /// </summary>
        public string Success(int ApplicationId, string TransactionID)
        {
            string result = string.Empty;
            try
            {
                using (SqlConnection con = new SqlConnection(cs))
                {
                    SqlCommand cmd = new SqlCommand(@"update tbl_ApplicantDetail set issubmit=1,TransactionId=@TransactionId where ApplicantID=@ApplicantID ", con);
                    cmd.Parameters.AddWithValue("@TransactionId", TransactionID);
                    cmd.Parameters.AddWithValue("@ApplicantID", ApplicationId);
                    con.Open();
                    // Zero rows means no applicant has that ID, and the result is "Failed".
                    int rows = cmd.ExecuteNonQuery();
                    if (rows > 0)
                    {
                        result = "Success";

                        ConfirmationMail(ApplicationId);
                    }
                    else
                    {
                        result = "Failed";
                    }
                }
            }
            catch
            {
                // If the mail step throws after the update has succeeded, the result stays
                // "Success", so a mail error does not turn a paid record into a failure.
                if (result != "Success")
                {
                    result = "Failed";
                }
            }
            return result;
        }

        /// <summary>
        /// Stores the transaction ID without marking the applicant submitted, and returns "Failed"
        /// on every path.
        /// </summary>
        public string UpdateFailed(int ApplicationId, string TransactionID)
        {
            string result = "Failed";
            try
            {
                using (SqlConnection con = new SqlConnection(cs))
                {
                    SqlCommand cmd = new SqlCommand(@"update tbl_ApplicantDetail set TransactionId=@TransactionId where applicantid=@ApplicantID ", con);
                    cmd.Parameters.AddWithValue("@TransactionId", TransactionID);
                    cmd.Parameters.AddWithValue("@ApplicantID", ApplicationId);
                    con.Open();
                    int rows = cmd.ExecuteNonQuery();
                    if (rows > 0)
                    {
                        result = "Failed";
                    }
                }
            }
            catch
            {
                result = "Failed";
            }
            return result;
        }

        /// <summary>
        /// Returns FatherEmailID from the first matching row, or an empty string when no row
        /// matches.
        /// </summary>
        private string GetEmailID(int ApplicationNo)

        {
            string EmailID = string.Empty;
            using (SqlConnection cnn = new SqlConnection(cs))
            {
                cnn.Open();
                SqlCommand cmd = new SqlCommand(@"select FatherEmailID from tbl_ApplicantDetail where ApplicantID=" + ApplicationNo + " ", cnn);
                SqlDataReader dataread = cmd.ExecuteReader();

                if (dataread.Read())
                {
                    EmailID = dataread[0].ToString();
                    
                }
            }
            return EmailID;
        }
        /// <summary>
        /// Returns FatherMobileNum from the first matching row, or an empty string when no row
        /// matches.
        /// </summary>
        private string GetMobileNo(int ApplicationNo)

        {
            string MobileNo = string.Empty;
            using (SqlConnection cnn = new SqlConnection(cs))
            {
                cnn.Open();
                SqlCommand cmd = new SqlCommand(@"select FatherMobileNum from tbl_ApplicantDetail where ApplicantID=" + ApplicationNo + " ", cnn);
                SqlDataReader dataread = cmd.ExecuteReader();

                if (dataread.Read())
                {
                     MobileNo = dataread[0].ToString();
                    
                    
                }
            }
            return MobileNo;
        }

        /// <summary>
        /// Sends an HTML confirmation to the father's e-mail address, with the office address on
        /// Bcc. An empty address makes the MailAddress constructor throw, and Success catches that.
        /// </summary>
        public void ConfirmationMail(int ApplicationNo)
        {


            string MailID = GetEmailID(ApplicationNo);
            MailAddress from = new MailAddress("no-reply@school.example");
            MailAddress to = new MailAddress(MailID);
            MailAddress bcc = new MailAddress("office@school.example");

            MailMessage message = new MailMessage(from, to);
            message.Bcc.Add(bcc);
            message.Subject = "ONLINE Application form of Registration for Admission  in GREENFIELD ACADEMY , Delhi for  session  2024-25";
            message.IsBodyHtml = true;

            string body;

            // The application number appears twice in the body: as the registration number and as
            // the applicant query value of the reprint link.
            body = "Dear Candidate,<br/> <br/> Your Online Application has been submitted successfully. Following are the details:<br/><br/>  Your Registration No. is: </b>" + ApplicationNo.ToString() + ".<br /><br/><b>Reprint Your Form:  </b>http://admission.school.example/print.ASPX?applicant=" + ApplicationNo.ToString()+"<br/> <b>Please keep the provisional registration number safely.";


            message.Body = body;
            message.Priority = MailPriority.High;
            NetworkCredential AuthenticationInfo = new NetworkCredential("office@school.example", "<smtp-password>");

            using SmtpClient smtp = new SmtpClient();
            // SmtpClient reads its host and port from the application's mail settings; the
            // explicit credentials set here replace the default ones.
            smtp.UseDefaultCredentials = false;
            smtp.Credentials = AuthenticationInfo;
            smtp.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
            smtp.EnableSsl = false;
            smtp.Send(message);
            message = null;
        }

    }
}
