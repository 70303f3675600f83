<%@ Page Language="C#" Inherits="CommonPrePrimary.CCAV.WebForm1" %>
<!DOCTYPE html>
<html>
<head runat="server" id="Head1"><title>Redirecting to the payment gateway</title></head>
<body onload="document.redirect.submit()">
<form id="nonseamless" method="post" name="redirect" action="<%= System.Configuration.ConfigurationManager.AppSettings["GatewayUrl"] %>">
    <input type="hidden" id="encRequest" name="encRequest" value="<%= strEncRequest %>" />
    <input type="hidden" id="access_code" name="access_code" value="<%= strAccessCode %>" />
    <noscript><input type="submit" value="Continue to payment" /></noscript>
</form>
</body>
</html>
