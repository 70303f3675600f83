<%@ Page Language="C#" Inherits="CommonPrePrimary.TransactionStatus" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>GREENFIELD ACADEMY - Payment status</title></head>
<body>
<form id="form1" runat="server">
    <p><asp:Label ID="Label1" runat="server" Text="Payment status" /></p>
    <p><asp:Label ID="Label2" runat="server" Text="The payment could not be read." /></p>
</form>
</body>
</html>
