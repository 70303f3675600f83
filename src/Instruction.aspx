<%@ Page Language="C#" Inherits="CommonPrePrimary.Instruction" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>GREENFIELD ACADEMY - Instructions</title></head>
<body>
<form id="form1" runat="server">
    <uc:BrilariaMenu ID="BrilariaMenu1" runat="server" />
    <h1><asp:Label ID="lblSchoolName" runat="server" Text="GREENFIELD ACADEMY" /></h1>
    <p><asp:Label ID="lblAddress" runat="server" Text="Instructions for the online pre-school registration, session 2024-25" /></p>
    <ol>
        <li>Fill every field marked with *; the date of birth is written as dd/mm/yyyy.</li>
        <li>Upload the photographs of the child, the mother and the father (.jpg or .png).</li>
        <li>The registration fee of Rs. 25.00 is paid online; the form can be printed once it is paid.</li>
    </ol>
    <p><asp:CheckBox ID="Chkdeclare" runat="server" Text="I have read the instructions." /></p>
    <asp:Button ID="btnsave" runat="server" Text="Proceed to the application form" OnClick="btnsave_Click" />
    <script type="text/javascript">
        document.getElementById('<%= Chkdeclare.ClientID %>').onclick = function () { document.getElementById('<%= btnsave.ClientID %>').disabled = !this.checked; };
    </script>
</form>
</body>
</html>
