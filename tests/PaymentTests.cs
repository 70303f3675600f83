/*
 * Tests the payment round trip through the site's request handler, the gateway on port 18080, and
 * the site's TransactionStatus, Failed, Print and Success pages. Browser.Pay drives the three
 * posts and can mark the order paid first. The checks then read the printed status, the
 * transaction ID and the mail log.
 */
using System.Text.RegularExpressions;
using CCA.Util;
using Xunit;

public class PaymentTests
{
    [Fact]
    public async Task PaymentRequest_PostsTheEncryptedFieldsToTheGateway()
    {
        var b = new Browser();
        string order = await b.Apply("9000000010");
        // Posts the payment form; the handler answers with a form aimed at the gateway.
        await b.Submit();
        Assert.EndsWith("/ccavRequestHandler", b.Url);
        Assert.Contains("action=\"http://127.0.0.1:18080/transaction/", b.Html);
        Assert.Contains("name=\"access_code\" value=\"<ccavenue-access-code>\"", b.Html);
        string encrypted = Regex.Match(b.Html, "name=\"encRequest\" value=\"([0-9a-f]+)\"").Groups[1].Value;
        // Decrypted with the same working key the site is configured with; the result is a string
        // of name=value pairs joined by &.
        string request = new CCACrypto().Decrypt(encrypted, "<ccavenue-working-key>");
        Assert.Contains($"&order_id={order}&amount=25.00&", request);
        Assert.Contains("&redirect_url=https://admission.school.example/TransactionStatus&", request);
    }

    [Fact]
    public async Task Unpaid_LeadsToTheFailedPageAndStaysNotPaid()
    {
        var b = new Browser();
        string order = await b.Apply("9000000011");
        await b.Pay(order, paid: false);
        Assert.EndsWith("/Failed.aspx", b.Url);
        Assert.Contains("Your payment failed", b.Html);
        await b.Get("Print.aspx?applicant=" + order);
        Assert.Equal("Not Paid", b.Text("lblFeePaid"));
        Assert.Matches(@"^\d+$", b.Text("lbltxnid"));
        // No mail was addressed to this father.
        Assert.DoesNotContain(Browser.Records("mail.log"), m => m.GetProperty("to")[0].GetString() == "f9000000011@example.com");

        await b.Get("TransactionStatus"); // no gateway response to read
        Assert.EndsWith("/Failed.aspx", b.Url);
    }

    [Fact]
    public async Task Paid_StoresTheTransactionMailsTheFatherAndPrints()
    {
        var b = new Browser();
        string order = await b.Apply("9000000012");
        await b.Pay(order, paid: true);
        Assert.EndsWith("/Print.aspx", b.Url);
        Assert.Equal(order, b.Text("lblregistrationno"));
        Assert.Equal("Paid", b.Text("lblFeePaid"));
        Assert.Matches(@"^\d+$", b.Text("lbltxnid"));

        // Single requires exactly one mail to this father, and it must carry the school office as
        // the blind copy.
        var mail = Browser.Records("mail.log").Single(m => m.GetProperty("to")[0].GetString() == "f9000000012@example.com");
        Assert.Equal("office@school.example", mail.GetProperty("bcc")[0].GetString());
        Assert.Contains("Your Registration No. is: </b>" + order + ".", mail.GetProperty("body").GetString());

        var again = new Browser();
        await again.SignIn("9000000012", Browser.Password("9000000012"));
        // A parent who has paid is taken straight to the print page at the next sign-in.
        Assert.EndsWith("/Print.ASPX?applicant=" + order, again.Url);
        Assert.Equal("Paid", again.Text("lblFeePaid"));

        // the mail server refuses the father's address: the payment still stands
        var refused = new Browser();
        string other = await refused.Apply("9000000013", "f9000000013@school_mail.com");
        await refused.Pay(other, paid: true);
        Assert.EndsWith("/Print.aspx", refused.Url);
        Assert.Equal("Paid", refused.Text("lblFeePaid"));
    }

    [Fact]
    public async Task FailedAndSuccessPages_ShowAfterTheirUpdates()
    {
        var b = new Browser();
        // This is the extensionless route registered in Global.
        await b.Get("Failed");
        Assert.Contains("Your payment failed", b.Html);
        await b.Get("Success.aspx");
        Assert.Contains("Your payment has been received", b.Html);

        // its XITbl row is marked paid only after a payment the gateway confirmed
        var unpaid = new Browser();
        string order = await unpaid.Apply("9000000014");
        var paid = new Browser();
        string paidOrder = await paid.Apply("9000000015");
        await paid.Pay(paidOrder, paid: true);
        // The rows are inserted straight into PostgreSQL, with $1 and $2 taking the two applicant
        // IDs.
        Browser.Sql("INSERT INTO XITbl (ApplicantID) VALUES ($1), ($2)", int.Parse(order), int.Parse(paidOrder));
        await unpaid.Get("Success.aspx");
        // The unpaid applicant stays on Success.aspx.
        Assert.EndsWith("/Success.aspx", unpaid.Url);
        await paid.Get("Success.aspx");
        // Only the payment the gateway confirmed leads on to that applicant's report page.
        Assert.EndsWith("/XIReport.ASPX?applicant=" + paidOrder, paid.Url);
    }
}
