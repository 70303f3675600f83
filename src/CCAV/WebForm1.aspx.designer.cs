namespace CommonPrePrimary.CCAV
{
    public partial class WebForm1
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    }
}
