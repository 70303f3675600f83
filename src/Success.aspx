<%@ Page Language="C#" Inherits="CommonPrePrimary.Success" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>GREENFIELD ACADEMY - Payment</title></head>
<body>
<form id="form1" runat="server">
    <p>Your payment has been received. Thank you.</p>
</form>
</body>
</html>
