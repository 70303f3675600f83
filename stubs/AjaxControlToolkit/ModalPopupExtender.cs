// Stand-in for AjaxControlToolkit's ModalPopupExtender (the toolkit is not served by NuGet).
// Only what the markup sets: the popup panel is hidden, shown by a click on the target
// control and hidden again by a click on the cancel control, all in the browser.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class ModalPopupExtender : Control
    {
        public string TargetControlID { get; set; }
        public string PopupControlID { get; set; }
        public string CancelControlID { get; set; }
        public string BackgroundCssClass { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<script type=\"text/javascript\">(function(){var p=document.getElementById('" + ClientIdOf(PopupControlID)
                + "');p.style.display='none';var toggle=function(id,show){var c=document.getElementById(id);if(c)c.onclick=function(){p.style.display=show?'block':'none';return false;};};toggle('"
                + ClientIdOf(TargetControlID) + "',true);toggle('" + ClientIdOf(CancelControlID) + "',false);})();</script>");
        }

        private string ClientIdOf(string id)
        {
            Control c = string.IsNullOrEmpty(id) ? null : NamingContainer.FindControl(id);
            return c == null ? id : c.ClientID;
        }
    }
}
