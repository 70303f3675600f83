<%@ Control Language="C#" Inherits="CMS.PageControl.New_DavMenu" %>
<div class="menu">
    <asp:HyperLink ID="lnkApplicants" runat="server" NavigateUrl="~/Admin/Admin.aspx" Text="Applicants" /> |
    <asp:HyperLink ID="lnkSignOut" runat="server" NavigateUrl="~/Login.aspx" Text="Sign Out" />
</div>
