<%@ Page Language="C#" Inherits="CommonPrePrimary.Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>GREENFIELD ACADEMY - Online Pre-School Registration 2024-25</title></head>
<body>
<form id="form1" runat="server">
    <uc:BrilariaMenu ID="BrilariaMenu1" runat="server" />
    <h1><asp:Label ID="lblSchoolName" runat="server" Text="GREENFIELD ACADEMY" /></h1>
    <p><asp:Label ID="lblAddress" runat="server" Text="Online Pre-School Registration, Session 2024-25" /></p>
    <fieldset>
        <legend>New registration: get your password by SMS</legend>
        <p>E-mail ID: <asp:TextBox ID="txtnewUserName" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtnewUserName" ValidationGroup="p1"
                ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Please enter a valid e-mail ID" ForeColor="Red" /></p>
        <p>Mobile No.: <asp:TextBox ID="txtmotmobileno" runat="server" MaxLength="10" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtmotmobileno" ValidationGroup="p1"
                ErrorMessage="Please enter your mobile no." ForeColor="Red" /></p>
        <asp:Button ID="btnLogin" runat="server" Text="Get Password" ValidationGroup="p1" OnClick="btnLogin_Click" />
        <p><asp:Label ID="lblerror" runat="server" Visible="false" ForeColor="Green" /><asp:Label ID="lblnumber" runat="server" Visible="false" EnableViewState="false" /></p>
    </fieldset>
    <fieldset>
        <legend><asp:Label ID="Label1" runat="server" Text="Sign in" /></legend>
        <p>Mobile No.: <asp:TextBox ID="txtUserName" runat="server" MaxLength="10" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtUserName" ValidationGroup="p"
                ErrorMessage="Please enter your mobile no." ForeColor="Red" /></p>
        <p>Password: <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtPassword" ValidationGroup="p"
                ErrorMessage="Please enter the password" ForeColor="Red" /></p>
        <asp:Button ID="btnproceed" runat="server" Text="Sign In" ValidationGroup="p" OnClick="btnproceed_Click" />
        <p><asp:Label ID="lblerror1" runat="server" Visible="false" ForeColor="Red" /><asp:Label ID="lblMessage" runat="server" /></p>
    </fieldset>
</form>
</body>
</html>
