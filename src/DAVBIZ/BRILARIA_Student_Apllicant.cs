/*
 * Reads and writes the parent sign-in table and the applicant table of a SQL Server database, each
 * public method running one fixed parameterized batch. Fill and Execute each open and dispose
 * their own connection from cs, so calls share no connection or transaction. Every public method
 * passes its parameters as a flat array of alternating names and values, which Command turns into
 * SqlParameters. Queries return a disconnected DataSet, while Execute returns only an affected-row
 * count, which ParentLogin uses to choose between update and insert.
 */
namespace DAVBIZ
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// Data access for parents and applicants
    /// </summary>
    public static class BRILARIA_Student_Apllicant
    {
        /// <summary>
        /// Read once, when the class is first used; if the LocalSqlServer entry is missing, the
        /// lookup gives null, this line throws, and every use of the class then fails with a
        /// TypeInitializationException.
        /// </summary>
        private static string cs = ConfigurationManager.ConnectionStrings["LocalSqlServer"].ConnectionString;

        /// <summary>
        /// Ends in a space so that a WHERE or ORDER BY clause can be appended directly.
        /// ApplicantName joins the three name parts with '+', so under SQL Server's default null
        /// handling a NULL middle name makes the whole name NULL. IsSubmit comes back as 'Paid'
        /// only for 1, and 'Not Paid' for 0 or NULL.
        /// </summary>
        private const string ApplicantColumns = "SELECT ApplicantID, class, ApplicantFirstName, ApplicantMiddleName, ApplicantLastName, "
            + "ApplicantFirstName+' '+ApplicantMiddleName+' '+ApplicantLastName AS ApplicantName, DOB, Age, Gender, Category, Aadhar, MotherTounge, "
            + "FatherFirstName, FatherFirstName AS FatherName, MotherFirstName, MotherFirstName AS MotherName, Fatheroccupation AS fathoccu, Motheroccupation AS mothocuu, "
            + "Fatofcaddress, MotofcAddress, FatherMobileNum, MotherMobileNum, FatherEmailID, MotherEmailID, CorrespondenceAddress, CCity, CState, CPinCode, "
            + "PreviousSchool, Medium, Marks, Sibling, AdmissionNo, SiblingName1, ClassSection1, '~/Doc/'+PhotoName AS ApplicantPhoto, "
            + "'~/Doc/'+FatherPhotoName AS FatherPhoto, '~/Doc/'+MotherPhotoName AS MotherPhoto, CreateDate, "
            + "case when IsSubmit=1 then 'Paid' else 'Not Paid' end AS IsSubmit, TransactionID FROM tbl_ApplicantDetail ";

        /// <summary>
        /// Stores the password sent by SMS for this mobile no.
        /// </summary>
        public static DataSet ParentLogin(string EmailID, string MobileNo, string Password)
        {
            // One pair array serves all three statements; the SELECT simply ignores the @EmailID
            // and @Password values it does not use.
            object[] p = { "@EmailID", EmailID, "@MobileNo", MobileNo, "@Password", Password };
            // This is an upsert keyed on MobileNo. SQL Server counts matched rows for an UPDATE,
            // so a number seen before gives 1 even when the values are unchanged, and only an
            // unknown number reaches the INSERT.
            if (Execute("UPDATE tbl_ParentLogin SET EmailID=@EmailID, Password=@Password WHERE MobileNo=@MobileNo", p) == 0)
            {
                Execute("INSERT INTO tbl_ParentLogin (EmailID, MobileNo, Password) VALUES (@EmailID, @MobileNo, @Password)", p);
            }
            return Fill("SELECT ID, EmailID, MobileNo FROM tbl_ParentLogin WHERE MobileNo=@MobileNo", p);
        }

        /// <summary>
        /// Returns the matching rows with msg set to 'Success'. When the pair matches nothing, a
        /// single row (ID 0, empty EmailID, msg 'Error') is added, so callers can always read
        /// Rows[0].
        /// </summary>
        public static DataSet LoginValidate(string MobileNo, string Password)
        {
            DataSet ds = Fill("SELECT ID, EmailID, 'Success' AS msg FROM tbl_ParentLogin WHERE MobileNo=@MobileNo AND Password=@Password",
                "@MobileNo", MobileNo, "@Password", Password);
            // The adapter builds the table's columns even when the query returns no rows, so
            // Tables[0] exists here.
            if (ds.Tables[0].Rows.Count == 0)
            {
                ds.Tables[0].Rows.Add(0, "", "Error");
            }
            return ds;
        }

        public static DataSet Getdetails(int ParentFk)
        {
            // All applicants of one parent, in no stated order; an empty table when the parent has
            // none.
            return Fill(ApplicantColumns + "WHERE ParentFk=@ParentFk", "@ParentFk", ParentFk);
        }

        public static DataSet AddApplicantDetail(string ParentFk, string Class, string ApplicantFirstName, string ApplicantMiddleName, string ApplicantLastName,
            DateTime DOB, string Age, string Gender, string Category, string Aadhar, string MotherTounge, string FatherFirstName, string MotherFirstName,
            string Fatheroccupation, string Motheroccupation, string Fatofcaddress, string MotofcAddress, string FatherMobileNum, string MotherMobileNum,
            string FatherEmailID, string MotherEmailID, string CorrespondenceAddress, string CCity, string CState, string CPinCode, string PreviousSchool,
            string Medium, string Marks, string Sibling, string AdmissionNo, string SiblingName1, string ClassSection1,
            string PhotoName, string MotherPhotoName, string FatherPhotoName)
        {
            // The INSERT yields no result set, so the only table in the DataSet holds the SELECT:
            // the highest ApplicantID among this parent's rows, read in the same batch. ParentFk
            // arrives as a string and the server converts it. A null argument leaves its parameter
            // unsent and makes the whole batch fail, while empty strings are stored as given.
            return Fill("INSERT INTO tbl_ApplicantDetail (ParentFk, class, ApplicantFirstName, ApplicantMiddleName, ApplicantLastName, DOB, Age, Gender, Category, "
                + "Aadhar, MotherTounge, FatherFirstName, MotherFirstName, Fatheroccupation, Motheroccupation, Fatofcaddress, MotofcAddress, FatherMobileNum, "
                + "MotherMobileNum, FatherEmailID, MotherEmailID, CorrespondenceAddress, CCity, CState, CPinCode, PreviousSchool, Medium, Marks, Sibling, "
                + "AdmissionNo, SiblingName1, ClassSection1, PhotoName, MotherPhotoName, FatherPhotoName) VALUES (@ParentFk, @class, @ApplicantFirstName, "
                + "@ApplicantMiddleName, @ApplicantLastName, @DOB, @Age, @Gender, @Category, @Aadhar, @MotherTounge, @FatherFirstName, @MotherFirstName, "
                + "@Fatheroccupation, @Motheroccupation, @Fatofcaddress, @MotofcAddress, @FatherMobileNum, @MotherMobileNum, @FatherEmailID, @MotherEmailID, "
                + "@CorrespondenceAddress, @CCity, @CState, @CPinCode, @PreviousSchool, @Medium, @Marks, @Sibling, @AdmissionNo, @SiblingName1, @ClassSection1, "
                + "@PhotoName, @MotherPhotoName, @FatherPhotoName); SELECT MAX(ApplicantID) AS ApplicantID FROM tbl_ApplicantDetail WHERE ParentFk=@ParentFk",
                "@ParentFk", ParentFk, "@class", Class, "@ApplicantFirstName", ApplicantFirstName, "@ApplicantMiddleName", ApplicantMiddleName,
                "@ApplicantLastName", ApplicantLastName, "@DOB", DOB, "@Age", Age, "@Gender", Gender, "@Category", Category, "@Aadhar", Aadhar,
                "@MotherTounge", MotherTounge, "@FatherFirstName", FatherFirstName, "@MotherFirstName", MotherFirstName, "@Fatheroccupation", Fatheroccupation,
                "@Motheroccupation", Motheroccupation, "@Fatofcaddress", Fatofcaddress, "@MotofcAddress", MotofcAddress, "@FatherMobileNum", FatherMobileNum,
                "@MotherMobileNum", MotherMobileNum, "@FatherEmailID", FatherEmailID, "@MotherEmailID", MotherEmailID, "@CorrespondenceAddress", CorrespondenceAddress,
                "@CCity", CCity, "@CState", CState, "@CPinCode", CPinCode, "@PreviousSchool", PreviousSchool, "@Medium", Medium, "@Marks", Marks,
                "@Sibling", Sibling, "@AdmissionNo", AdmissionNo, "@SiblingName1", SiblingName1, "@ClassSection1", ClassSection1,
                "@PhotoName", PhotoName, "@MotherPhotoName", MotherPhotoName, "@FatherPhotoName", FatherPhotoName);
        }

        public static DataSet Print(int ApplicantID)
        {
            return Fill(ApplicantColumns + "WHERE ApplicantID=@ApplicantID", "@ApplicantID", ApplicantID);
        }

        /// <summary>
        /// Stores the new password only when the old one matches
        /// </summary>
        public static DataSet ChangePSW(string EmailID, string OldPassword, string NewPassword)
        {
            // Both statements run in one batch. The UPDATE changes every row with this EmailID
            // whose password equals OldPassword, and the SELECT then returns the rows that hold
            // the new password, so an empty table means no row has it.
            return Fill("UPDATE tbl_ParentLogin SET Password=@NewPassword WHERE EmailID=@EmailID AND Password=@OldPassword; "
                + "SELECT ID, EmailID FROM tbl_ParentLogin WHERE EmailID=@EmailID AND Password=@NewPassword",
                "@EmailID", EmailID, "@OldPassword", OldPassword, "@NewPassword", NewPassword);
        }

        public static DataSet GetAll()
        {
            return Fill(ApplicantColumns + "ORDER BY ApplicantID");
        }

        public static DataSet DeleteApplicant(int ApplicantID)
        {
            // Remaining is the row count of the whole table after the delete, not of one parent.
            // An unknown ID deletes nothing and still returns the count.
            return Fill("DELETE FROM tbl_ApplicantDetail WHERE ApplicantID=@ApplicantID; SELECT COUNT(*) AS Remaining FROM tbl_ApplicantDetail",
                "@ApplicantID", ApplicantID);
        }

        private static SqlCommand Command(SqlConnection con, string sql, object[] parameters)
        {
            SqlCommand cmd = new SqlCommand(sql, con);
            // Reads the array as name/value pairs, so { "@A", 1, "@B", 2 } gives two parameters.
            // An odd-length array throws IndexOutOfRangeException at i + 1, and a name that is not
            // a string fails the cast.
            for (int i = 0; i < parameters.Length; i += 2)
            {
                cmd.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
            }
            return cmd;
        }

        private static DataSet Fill(string sql, params object[] parameters)
        {
            using (SqlConnection con = new SqlConnection(cs))
            {
                DataSet ds = new DataSet();
                // The adapter opens the closed connection itself and closes it after filling. The
                // DataSet is disconnected, so it stays usable after the using block disposes the
                // connection.
                new SqlDataAdapter(Command(con, sql, parameters)).Fill(ds);
                return ds;
            }
        }

        private static int Execute(string sql, object[] parameters)
        {
            using (SqlConnection con = new SqlConnection(cs))
            {
                // Unlike the adapter in Fill, ExecuteNonQuery needs a connection that is already
                // open.
                con.Open();
                return Command(con, sql, parameters).ExecuteNonQuery();
            }
        }
    }
}
