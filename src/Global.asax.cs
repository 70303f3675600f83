/*
 * Maps three extensionless URLs at application start, ccavRequestHandler to ~/CCAV/WebForm1.aspx
 * and TransactionStatus and Failed to their own .aspx pages, so posts and links can use the bare
 * names.
 */
namespace CommonPrePrimary
{
    using System;
    using System.Web.Routing;

    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            RouteTable.Routes.MapPageRoute("ccavRequestHandler", "ccavRequestHandler", "~/CCAV/WebForm1.aspx");
            RouteTable.Routes.MapPageRoute("TransactionStatus", "TransactionStatus", "~/TransactionStatus.aspx");
            RouteTable.Routes.MapPageRoute("Failed", "Failed", "~/Failed.aspx");
        }
    }
}
