<%@ Page Language="C#" Inherits="CommonPrePrimary.Sign_Out" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>GREENFIELD ACADEMY - Signed out</title></head>
<body>
<form id="form1" runat="server">
    <p>You have signed out. <a href="Default.aspx">Sign in again</a></p>
</form>
</body>
</html>
