namespace CMS.PageControl
{
    /// <summary>
    /// Links of the parents' pages
    /// </summary>
    public partial class New_BrilariaMenu : System.Web.UI.UserControl
    {
    }
}
