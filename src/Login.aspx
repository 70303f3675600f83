<%@ Page Language="C#" Inherits="CommonPrePrimary.Login" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>GREENFIELD ACADEMY - Admin Sign In</title></head>
<body>
<form id="form1" runat="server">
    <h1>GREENFIELD ACADEMY - Admin</h1>
    <p>User ID: <asp:TextBox ID="txtusername" runat="server" /></p>
    <p>Password: <asp:TextBox ID="txtpassword" runat="server" TextMode="Password" /></p>
    <asp:Button ID="btnlogin" runat="server" Text="Sign In" OnClick="btnlogin_Click" />
</form>
</body>
</html>
