namespace CommonPrePrimary
{
    public partial class Instruction
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::CMS.PageControl.New_BrilariaMenu BrilariaMenu1;
        protected global::System.Web.UI.WebControls.Label lblSchoolName;
        protected global::System.Web.UI.WebControls.Label lblAddress;
        protected global::System.Web.UI.WebControls.CheckBox Chkdeclare;
        protected global::System.Web.UI.WebControls.Button btnsave;
    }
}
