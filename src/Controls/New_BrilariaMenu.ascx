<%@ Control Language="C#" Inherits="CMS.PageControl.New_BrilariaMenu" %>
<div class="menu">
    <asp:HyperLink ID="lnkHome" runat="server" NavigateUrl="~/Default.aspx" Text="Home" /> |
    <asp:HyperLink ID="lnkInstruction" runat="server" NavigateUrl="~/Instruction.aspx" Text="Instructions" /> |
    <asp:HyperLink ID="lnkForm" runat="server" NavigateUrl="~/OnlineForm.aspx" Text="Application Form" /> |
    <asp:HyperLink ID="lnkPrint" runat="server" NavigateUrl="~/Print.aspx" Text="Print Form" /> |
    <asp:HyperLink ID="lnkSignOut" runat="server" NavigateUrl="~/Sing_Out.aspx" Text="Sign Out" />
</div>
