namespace CMS.PageControl
{
    /// <summary>
    /// Links of the admin page
    /// </summary>
    public partial class New_DavMenu : System.Web.UI.UserControl
    {
    }
}
