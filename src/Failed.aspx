<%@ Page Language="C#" Inherits="CommonPrePrimary.Failed" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>GREENFIELD ACADEMY - Payment failed</title></head>
<body>
<form id="form1" runat="server">
    <p>Your payment failed or was cancelled. <a href="OnlineForm.aspx">Back to the application form</a> to pay again.</p>
</form>
</body>
</html>
