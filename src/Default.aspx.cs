/*
 * Runs the parent sign-in page of the online registration: one button issues a four-character
 * login code and the other checks a login and sends the parent onward. btnLogin_Click builds the
 * code with generatePassword, texts it through send, keeps it in lblnumber and passes the name,
 * mobile number and code to ParentLogin. btnproceed_Click checks the typed credentials with
 * LoginValidate and stores the parent's id and e-mail in session. It then redirects to the print
 * page or the form, depending on the parent's applicant row. EMail builds a mailed version of the
 * code in the same way.
 */
namespace CommonPrePrimary
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Net;
    using System.IO;
    using System.Security.Cryptography;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Net.Mail;    //added for emailing of message

    using CCA.Util;
    using DAVBIZ;
    using ClosedXML.Excel;

    /// <summary>
    /// Default Page details
    /// </summary>
    public partial class Default : System.Web.UI.Page
    {
        /// <summary>
        /// Connection string from the LocalSqlServer entry, read when the page object is created;
        /// only btnproceed_Click's applicant lookup uses it.
        /// </summary>
        private string cs = System.Configuration.ConfigurationManager.ConnectionStrings["LocalSqlServer"].ConnectionString;
        /// <summary>
        /// On Page Loading
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
            }
        }
        public void SendNotification(string EMAIL, string mobileno)
        {
            
            // A new code is made on every call; writing it into lblnumber is how btnLogin_Click
            // hands the same code to ParentLogin afterwards.
            string password = generatePassword(4);
             lblnumber.Text = password;
            // The code is embedded in the message text, which send places into the request URL as
            // it stands.
            send(mobileno, "GRNSMS", "Dear Parent,  " + password + " is the password for login in online registration form session 2024-25  GREENFIELD");

            if (!string.IsNullOrEmpty(txtnewUserName.Text))
            {
            }

        }

        public void send(string mobileNo, string Senderid, string message)
        {
#pragma warning disable SYSLIB0014 // Type or member is obsolete
            string apiKey = "YOUR_SMS_API_KEY";
            // Values fill the query string by position: {0} key, {1} sender id, {2} mobile number,
            // {3} message text.
            string url = string.Format("http://sms.gateway.example/api/mt/SendSMS?APIKEY={0}&senderid={1}&channel=Trans&DCS=0&flashsms=0&number={2}&text={3}", apiKey, Senderid, mobileNo, message);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            // GetResponse sends the GET and blocks until the gateway answers; an error status
            // surfaces as a WebException, which nothing here catches, so it propagates up to the
            // click handler.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            StreamReader sr = new StreamReader(response.GetResponseStream());
            // The body is read only to finish the exchange; its content is discarded and not
            // inspected.
            sr.ReadToEnd();
            sr.Close();
            response.Close();
        }
        /// <summary>
        /// On click button save data
        /// </summary>
        protected void btnLogin_Click(object sender, EventArgs e)
        {
            // Only validators in group p1 run here, while btnproceed_Click checks group p, so each
            // button validates its own set of fields.
            Page.Validate("p1");
            if (Page.IsValid)
            {
                // Must come before the ParentLogin call, because SendNotification is what writes
                // the new code into lblnumber.
                SendNotification(txtnewUserName.Text, txtmotmobileno.Text);
                // A label with Visible false is not rendered, so the code is not sent to the
                // browser, yet its Text is still readable later in this request.
                lblnumber.Visible = false;
                BRILARIA_Student_Apllicant.ParentLogin(txtnewUserName.Text.Trim(), txtmotmobileno.Text.Trim(), lblnumber.Text.Trim());
               
                lblerror.Visible = true;
                lblerror.Text = "Verification Code sent on your Mobile No.(please wait for 2-3 minutes to receive the login password.)";
            }
        }

        /// <summary>
        /// Mails a new four-character code to the address typed in txtnewUserName and also stores
        /// it in lblnumber; any exception while building or sending ends the method quietly.
        /// </summary>
        public void EMail()
        {
            try
            {

                string password = generatePassword(4);
                lblnumber.Text = password;
                MailMessage mailMessage = new MailMessage();
                mailMessage.IsBodyHtml = true;
                mailMessage.From = new MailAddress("no-reply@school.example");
                mailMessage.To.Add(new MailAddress(txtnewUserName.Text, "Greenfield"));
                mailMessage.Subject = "Verification Code To be used in   Online Pre-School Form for GREENFIELD ACADEMY";
                mailMessage.IsBodyHtml = true;

                string body = "<html><body><b> Your Password to be used for login in Pre-School Login Form : </b>" + password + "</body></html>";

                mailMessage.Body = body;
                mailMessage.Priority = MailPriority.High;
                NetworkCredential netCredential = new NetworkCredential("SMTP_USER", "SMTP_PASSWORD");

                SmtpClient smtpClient = new SmtpClient();
                smtpClient.UseDefaultCredentials = false;
                smtpClient.Credentials = netCredential;
                smtpClient.Host = "smtp.gmail.com";
                smtpClient.Port = 25;
                // This assignment replaces the Host set two lines earlier, so mail goes to this
                // relay on port 25 with SSL off.
                smtpClient.Host = "relay-hosting.secureserver.net";
                smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtpClient.EnableSsl = false;
                smtpClient.Send(mailMessage);
                mailMessage = null;
            }
            catch (Exception)
            {
            }

        }


        /// <summary>
        /// Builds a code one character per loop pass: four cryptographically random bytes are read
        /// as an unsigned integer, reduced to 1–25 and mapped through the switch table. A length of
        /// 0 or less returns an empty string.
        /// </summary>
        private string generatePassword(int length)
        {
            RandomNumberGenerator r = RandomNumberGenerator.Create();
            byte[] buffer = new byte[4];

            string NewPassword = string.Empty;
            int f;
            for (int i = 1; i <= length; i++)
            {
                r.GetBytes(buffer);
                // Example: bytes reading as 1000 give 1000 % 25 = 0, plus 1 is 1, which selects
                // the first table entry; the result always lies between 1 and 25, so the null arm
                // is never reached.
                f = (int)(BitConverter.ToUInt32(buffer, 0) % 25) + 1;
                string Character = f switch
                {
                    1 => "B",
                    2 => "D",
                    3 => "2",
                    4 => "F",
                    5 => "3",
                    6 => "$",
                    7 => "4",
                    8 => "a",
                    9 => "5",
                    10 => "j",
                    11 => "6",
                    12 => "K",
                    13 => "7",
                    14 => "L",
                    15 => "8",
                    16 => "m",
                    17 => "9",
                    18 => "N",
                    19 => "p",
                    20 => "X",
                    21 => "Y",
                    22 => "G",
                    23 => "H",
                    24 => "R",
                    25 => "w",
                    _ => null

                };

                NewPassword += Character;
            }

            return NewPassword;
        }



        /// <summary>
        /// Logs a parent in with mobile number and password, then routes by the state of their
        /// application.
        /// </summary>
        protected void btnproceed_Click(object sender, EventArgs e)
        {
            Page.Validate("p");
            if (Page.IsValid)
            {
                var dtLoginvalidate = BRILARIA_Student_Apllicant.LoginValidate(txtUserName.Text.Trim(), txtPassword.Text.Trim()).Tables[0];
                if (dtLoginvalidate.Rows.Count > 0)
                {
                    // A rejected login comes back as a msg column equal to "Error"; any other
                    // value counts as success. With zero rows the handler shows nothing.
                    if (dtLoginvalidate.Rows[0]["msg"].ToString() == "Error")
                    {
                        lblerror1.Visible = true;
                        lblerror1.Text = "Invalid Mobile No. or Password";
                        return;
                    }
                    else
                    {
                        // Session["id"] is what Instruction and OnlineForm check before showing
                        // anything; EmailID is read later by the password change on OnlineForm.
                        Session["id"] = dtLoginvalidate.Rows[0]["ID"].ToString();
                        Session["EmailID"] = dtLoginvalidate.Rows[0]["EmailID"].ToString();
                        using SqlConnection con = new SqlConnection(cs);
                        con.Open();
                        SqlCommand cmd = new SqlCommand("select ApplicantID,isSubmit from tbl_ApplicantDetail where ParentFk=@ParentFk", con);
                        cmd.Parameters.AddWithValue("@ParentFk", dtLoginvalidate.Rows[0]["ID"]);
                        SqlDataReader dr = cmd.ExecuteReader();
                        // Only the first returned row is used, so a parent with several applicant
                        // rows is routed by that one alone.
                        if (dr.Read())
                        {
                            int ApplicantID = Convert.ToInt32(dr[0]);
                            string isSubmit = dr[1].ToString();
                            // When isSubmit is a SQL bit it converts to "True" or "False"; NULL
                            // becomes an empty string and leads to the form.
                            if (isSubmit == "True")
                            {
                                Response.Redirect("/Print.ASPX?applicant=" + ApplicantID);
                            }
                            else
                            {
                            Response.Redirect("OnlineForm.aspx");

                            }

                        }
                        else
                        {
                            // A parent with no applicant row yet goes straight to the form to
                            // start one.
                            Response.Redirect("OnlineForm.aspx");
                        }
                    }
                }
            }
        }
    }
}
