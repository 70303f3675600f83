namespace CommonPrePrimary
{
    public partial class Sign_Out
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
