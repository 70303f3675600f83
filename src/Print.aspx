<%@ Page Language="C#" Inherits="CommonPrePrimary.Print" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>GREENFIELD ACADEMY - Application Form</title></head>
<body>
<form id="form1" runat="server">
    <asp:Panel ID="Panel3" runat="server">
        <h1>GREENFIELD ACADEMY</h1>
        <h2>Application form for pre-school admission, session 2024-25</h2>
        <p><asp:Image ID="profileimage" runat="server" Width="120" AlternateText="Child" />
            <asp:Image ID="FatherPhoto" runat="server" Width="120" AlternateText="Father" />
            <asp:Image ID="MotherPhoto" runat="server" Width="120" AlternateText="Mother" /></p>
        <table border="1" cellpadding="4">
            <tr><td>Registration No.</td><td><asp:Label ID="lblregistrationno" runat="server" /></td></tr>
            <tr><td>Fee</td><td><asp:Label ID="lblFeePaid" runat="server" /></td></tr>
            <tr><td>Transaction ID</td><td><asp:Label ID="lbltxnid" runat="server" /></td></tr>
            <tr><td>Date</td><td><asp:Label ID="lbldate" runat="server" /></td></tr>
            <tr><td>Class</td><td><asp:Label ID="lblclass" runat="server" /></td></tr>
            <tr><td>Name of the child</td><td><asp:Label ID="lblFullname" runat="server" /></td></tr>
            <tr><td>Date of birth</td><td><asp:Label ID="lbldob" runat="server" /></td></tr>
            <tr><td>Age</td><td><asp:Label ID="lblAgeAsOn" runat="server" /></td></tr>
            <tr><td>Gender</td><td><asp:Label ID="lblGender" runat="server" /></td></tr>
            <tr><td>Category</td><td><asp:Label ID="lblCaSTE" runat="server" /></td></tr>
            <tr><td>Aadhar No.</td><td><asp:Label ID="lblaadhar" runat="server" /></td></tr>
            <tr><td>Mother tongue</td><td><asp:Label ID="lblmottounge" runat="server" /></td></tr>
            <tr><td>Father's name</td><td><asp:Label ID="lblfathername" runat="server" /></td></tr>
            <tr><td>Mother's name</td><td><asp:Label ID="lblmothername" runat="server" /></td></tr>
            <tr><td>Father's occupation</td><td><asp:Label ID="lblfatocu" runat="server" /></td></tr>
            <tr><td>Mother's occupation</td><td><asp:Label ID="lblmotocu" runat="server" /></td></tr>
            <tr><td>Father's office address</td><td><asp:Label ID="lblfatofcaddress" runat="server" /></td></tr>
            <tr><td>Mother's office address</td><td><asp:Label ID="lblmotofcaddress" runat="server" /></td></tr>
            <tr><td>Father's mobile no.</td><td><asp:Label ID="lblfatmobilenum" runat="server" /></td></tr>
            <tr><td>Mother's mobile no.</td><td><asp:Label ID="lblmothermobilenum" runat="server" /></td></tr>
            <tr><td>Father's e-mail ID</td><td><asp:Label ID="lblfatheremail" runat="server" /></td></tr>
            <tr><td>Mother's e-mail ID</td><td><asp:Label ID="lblmotheremail" runat="server" /></td></tr>
            <tr><td>Correspondence address</td><td><asp:Label ID="lblCAddress" runat="server" /></td></tr>
            <tr><td>City</td><td><asp:Label ID="lblCCity" runat="server" /></td></tr>
            <tr><td>State</td><td><asp:Label ID="lblCState" runat="server" /></td></tr>
            <tr><td>PIN code</td><td><asp:Label ID="lblcPin" runat="server" /></td></tr>
            <tr><td>Previous school</td><td><asp:Label ID="lblpreSchl" runat="server" /></td></tr>
            <tr><td>Medium</td><td><asp:Label ID="lblmedium" runat="server" /></td></tr>
            <tr><td>Marks / grade</td><td><asp:Label ID="lblmarks" runat="server" /></td></tr>
            <tr><td>Sibling in the school</td><td><asp:Label ID="lblsibling" runat="server" /></td></tr>
            <tr><td>Sibling's admission no.</td><td><asp:Label ID="lbladmnum" runat="server" /></td></tr>
            <tr><td>Sibling's name</td><td><asp:Label ID="lblsiblingName" runat="server" /></td></tr>
            <tr><td>Sibling's class and section</td><td><asp:Label ID="lblClassSection1" runat="server" /></td></tr>
        </table>
        <p><asp:Label ID="lbltwinFullName" runat="server" /> <asp:Label ID="lblchildrenMartyrs" runat="server" /> <asp:Label ID="lblchildrenMartyrspoint" runat="server" /> <asp:Label ID="lblparentworksister" runat="server" /> <asp:Label ID="lblparentworksisterPoint" runat="server" /> <asp:Label ID="lblAlumniSister" runat="server" /></p>
        <p>I, <asp:Label ID="lblfathername1" runat="server" /> / <asp:Label ID="lblmothername1" runat="server" />, parent of
            <asp:Label ID="lblFullname1" runat="server" />, declare that the details given above are correct.</p>
        <p><input type="button" value="Print" onclick="window.print()" /></p>
    </asp:Panel>
</form>
</body>
</html>
