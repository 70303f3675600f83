/*
 * Admin list of applicants. The first load requires Session["UserName"], which Login sets, and
 * otherwise sends the browser to the login page. The ListView lvDetail is bound from
 * BRILARIA_Student_Apllicant.GetAll and rebound after deletes and page changes. Its Print command
 * hands the ID to Print.aspx. The Excel export runs its own query on tbl_ApplicantDetail and
 * streams a ClosedXML workbook as the response.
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

using ClosedXML.Excel;
using System.IO;

namespace online_Admission_quarebex.AdminSection
{
    public partial class Admin : System.Web.UI.Page
    {
        string cs = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["LocalSqlServer"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Checked only on the first load, not on postbacks.
                if (Session["UserName"] != null)
                {
                    GetDetail();

                }
                else
                {
                    Response.Redirect("../Login.aspx");
                }
            }
        }

        private void GetDetail()
        {
            // Every binding reads fresh data from table 0 of GetAll.
            DataTable dt = BRILARIA_Student_Apllicant.GetAll().Tables[0];
            lvDetail.DataSource = dt;
            lvDetail.DataBind();
        }

        protected void lvDetail_ItemCommand(object sender, ListViewCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                // The list is rebound only when the returned table has rows.
                DataTable dt = BRILARIA_Student_Apllicant.DeleteApplicant(Convert.ToInt32(e.CommandArgument)).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    GetDetail();
                }
            }
            if (e.CommandName == "Print")
            {
                // Print.aspx reads this session value first and uses the query string only when
                // the session value is 0.
                Session["ApplicationID"] = Convert.ToInt32(e.CommandArgument);
                Response.Redirect("/Print.ASPX?applicant=" + Session["ApplicationID"]);
            }

        }

        /// <summary>
        /// ListView raises ItemDeleting for a "Delete" command after ItemCommand. Without a handler
        /// and without a data source control, ListView throws, so this handler rebinds the list
        /// instead.
        /// </summary>
        protected void lvDetail_ItemDeleting(object sender, ListViewDeleteEventArgs e)
        {
            GetDetail();
        }

        private DataTable ApplicantDetail()
        {
            using (SqlConnection con = new SqlConnection(cs))
            {
                // Payment status shows 'Paid' only when IsSubmit is 1. Under SQL Server's default
                // null handling, a null name part makes the whole ApplicantName null.
                using (SqlCommand cmd = new SqlCommand("SELECT ApplicantID,case when IsSubmit=1 then 'Paid' else 'Not Paid' end as PaymentStatus,TransactionID,class,UPPER(ApplicantFirstName)+' '+UPPER(ApplicantMiddleName)+' '+UPPER(ApplicantLastName) as ApplicantName,UPPER (DOB) DOB, UPPER(Age) Age, UPPER(Gender) Gender,UPPER (Category) Category,UPPER (Aadhar)Aadhar,UPPER (MotherTounge)MotherTounge,UPPER (FatherFirstName) FatherFirstName, UPPER (MotherFirstName)MotherFirstName,UPPER (Fatheroccupation)Fatheroccupation,UPPER (Motheroccupation)Motheroccupation,UPPER (Fatofcaddress)Fatofcaddress, UPPER (MotofcAddress)MotofcAddress, UPPER(FatherMobileNum)FatherMobileNum,MotherMobileNum,UPPER (FatherEmailID)FatherEmailID,UPPER (MotherEmailID)MotherEmailID,UPPER (CorrespondenceAddress)CorrespondenceAddress,UPPER (CCity)CCity,UPPER (CState)CState,UPPER (CPinCode)CPinCode,UPPER (PreviousSchool) PreviousSchool,UPPER (Medium)Medium,UPPER (Marks) Marks, UPPER (Sibling)Sibling,UPPER (AdmissionNo)AdmissionNo,UPPER (SiblingName1)SiblingName1,UPPER (ClassSection1), CreateDate as Submitted_Date FROM tbl_ApplicantDetail order by ApplicantID asc"))
                {
                    using (SqlDataAdapter sda = new SqlDataAdapter())
                    {
                        DataTable dt = new DataTable();
                        cmd.CommandType = CommandType.Text;
                        cmd.Connection = con;
                        sda.SelectCommand = cmd;
                        // Fill opens and closes the connection itself, so no explicit Open is
                        // needed.
                        sda.Fill(dt);
                        return dt;
                    }
                }
            }
        }

        /// <summary>
        /// The table is wrapped in a DataSet because Worksheets.Add with a DataSet makes one sheet
        /// for each table.
        /// </summary>
        public DataSet getDataSetExportToExcel()
        {

            DataSet ds = new DataSet();

            DataTable tb = ApplicantDetail();
            ds.Tables.Add(tb);
            return ds;
        }

        protected void btnExpor1_Click(object sender, EventArgs e)
        {
            DataSet ds = getDataSetExportToExcel();
            using (XLWorkbook wb = new XLWorkbook())
            {
                wb.Worksheets.Add(ds);

                wb.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
                wb.Style.Font.Bold = true;
                // Buffered page output is cleared so that the response carries only the workbook
                // bytes.
                Response.Clear();
                Response.Buffer = true;
                Response.Charset = "";

                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;filename= CandidateList.xlsx");


                using (MemoryStream MyMemoryStream = new MemoryStream())
                {
                    // The workbook is built in memory first and then copied to the response
                    // stream.
                    wb.SaveAs(MyMemoryStream);
                    MyMemoryStream.WriteTo(Response.OutputStream);
                    Response.Flush();
                    // Response.End stops the page from rendering HTML after the file bytes.
                    Response.End();
                }
            }


        }

        protected void lvDetail_PagePropertiesChanging(object sender, PagePropertiesChangingEventArgs e)
        {
            DataPager pg = (DataPager)lvDetail.FindControl("DataPager1");
            // The pager takes the new start row and page size without rebinding; GetDetail then
            // binds the data for the new page.
            pg.SetPageProperties(e.StartRowIndex, e.MaximumRows, false);
            GetDetail();
        }


    }
}
