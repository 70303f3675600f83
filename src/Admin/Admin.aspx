<%@ Page Language="C#" Inherits="online_Admission_quarebex.AdminSection.Admin" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>GREENFIELD ACADEMY - Applicants</title></head>
<body>
<form id="form1" runat="server">
    <uc:DavMenu ID="DavMenu1" runat="server" />
    <asp:Panel ID="logopanel" runat="server">
        <h1><asp:HyperLink ID="sitename" runat="server" NavigateUrl="~/Admin/Admin.aspx" Text="GREENFIELD ACADEMY" /></h1>
        <asp:HyperLink ID="lblAddress" runat="server" NavigateUrl="~/Admin/Admin.aspx" Text="Pre-school applicants, session 2024-25" />
        <asp:PlaceHolder ID="facebookPlaceHolder" runat="server" />
    </asp:Panel>
    <p><asp:Button ID="Button1" runat="server" Text="Export to Excel" OnClick="btnExpor1_Click" /></p>
    <asp:ListView ID="lvDetail" runat="server" OnItemCommand="lvDetail_ItemCommand" OnItemDeleting="lvDetail_ItemDeleting"
        OnPagePropertiesChanging="lvDetail_PagePropertiesChanging">
        <LayoutTemplate>
            <table border="1" cellpadding="4">
                <tr><th>Reg. No.</th><th>Class</th><th>Applicant</th><th>Father</th><th>Mobile No.</th><th>Fee</th><th>Transaction ID</th><th>Date</th><th></th></tr>
                <tr id="itemPlaceholder" runat="server" />
            </table>
            <asp:DataPager ID="DataPager1" runat="server" PagedControlID="lvDetail" PageSize="10">
                <Fields><asp:NumericPagerField /></Fields>
            </asp:DataPager>
        </LayoutTemplate>
        <ItemTemplate>
            <tr><td><%# Eval("ApplicantID") %></td><td><%# Eval("class") %></td><td><%# Eval("ApplicantName") %></td><td><%# Eval("FatherName") %></td>
                <td><%# Eval("FatherMobileNum") %></td><td><%# Eval("IsSubmit") %></td><td><%# Eval("TransactionID") %></td><td><%# Eval("CreateDate") %></td>
                <td><asp:LinkButton ID="lnkPrint" runat="server" CommandName="Print" CommandArgument='<%# Eval("ApplicantID") %>' Text="Print" />
                    <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("ApplicantID") %>' Text="Delete"
                        OnClientClick="return confirm('Delete this applicant?');" /></td></tr>
        </ItemTemplate>
        <EmptyDataTemplate><p>No applicants yet.</p></EmptyDataTemplate>
    </asp:ListView>
</form>
</body>
</html>
