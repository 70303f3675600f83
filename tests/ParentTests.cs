/*
 * Tests the parent flow end to end through Browser: the SMS password, sign-in and sign-out, the
 * instructions page, saving the application with its validators and photos, and changing the
 * password. Each test uses its own mobile number so its rows do not collide in the shared
 * database. The assembly attribute runs the tests of all classes one at a time, because they share
 * the database and the log files.
 */
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ParentTests
{
    [Fact]
    public async Task PagesAreServedWithTheirForms()
    {
        var b = new Browser();
        await b.Get("Default.aspx");
        Assert.Contains("id=\"btnLogin\"", b.Html);
        Assert.Contains("id=\"btnproceed\"", b.Html);
        await b.Get("Login.aspx");
        Assert.Contains("id=\"btnlogin\"", b.Html);
    }

    [Fact]
    public async Task GetPassword_SendsItBySmsForSignIn()
    {
        var b = new Browser();
        string password = await b.GetPassword("9000000001");
        // Browser takes the third word of the recorded SMS text, and that word must be four
        // characters long.
        Assert.Equal(4, password.Length);
        Assert.StartsWith("Verification Code sent", b.Text("lblerror"));
        string viewState = Browser.Attribute(b.Tag("__VIEWSTATE"), "value");
        // Decodes the view state bytes as Latin-1, so the plain password would show up here if the
        // page had stored it in the view state.
        Assert.DoesNotContain(password, System.Text.Encoding.Latin1.GetString(Convert.FromBase64String(viewState)));
        await b.SignIn("9000000001", password);
        Assert.EndsWith("/OnlineForm.aspx", b.Url);
    }

    [Fact]
    public async Task GetPassword_EmptyMobile_ShowsTheValidatorAndSendsNoSms()
    {
        var b = new Browser();
        await b.Get("Default.aspx");
        // The count is taken before the post, so the same count afterwards shows that no SMS was
        // sent.
        int sent = Browser.Records("sms.log").Count;
        await b.Submit(new() { ["txtnewUserName"] = "parent@example.com", ["txtmotmobileno"] = "", ["btnLogin"] = "Get Password" });
        Assert.Contains("Please enter your mobile no.", b.Html);
        Assert.Equal(sent, Browser.Records("sms.log").Count);
    }

    [Fact]
    public async Task SignIn_WrongPassword_IsRefused()
    {
        var b = new Browser();
        string password = await b.GetPassword("9000000002");
        await b.SignIn("9000000002", password + "x");
        Assert.Equal("Invalid Mobile No. or Password", b.Text("lblerror1"));
        // A refused sign-in leaves no session, so the form page redirects to Default.aspx.
        await b.Get("OnlineForm.aspx");
        Assert.EndsWith("/Default.aspx", b.Url);
    }

    [Fact]
    public async Task Instructions_NeedSignInAndLeadToTheForm()
    {
        var b = new Browser();
        await b.Get("Instruction.aspx");
        Assert.EndsWith("/Default.aspx", b.Url);
        await b.SignIn("9000000003", await b.GetPassword("9000000003"));
        await b.Get("Instruction.aspx");
        // The proceed button starts disabled; the post then supplies the checkbox and the button
        // itself, as a browser would once the box is ticked.
        Assert.Contains("disabled", b.Tag("btnsave"));
        await b.Submit(new() { ["Chkdeclare"] = "on", ["btnsave"] = "Proceed" });
        Assert.EndsWith("/OnlineForm.aspx", b.Url);
    }

    [Fact]
    public async Task ApplicationForm_SavesFieldsAndPhotosThenAsksForTheFee()
    {
        var b = new Browser();
        string order = await b.Apply("9000000004");
        Assert.Contains("action=\"ccavRequestHandler\"", b.Html);
        // The fee is posted as 25.00 in a hidden field of the payment form.
        Assert.Contains("name=\"amount\" type=\"hidden\" value=\"25.00\"", b.Html);

        await b.Get("OnlineForm.aspx");
        Assert.Contains("value=\"Asha\"", b.Tag("txtappfname"));
        // After saving, the form shows the stored values and no longer lets them be edited.
        Assert.Contains("disabled", b.Tag("txtappfname"));

        var stranger = new Browser();
        await stranger.Get("Print.aspx?applicant=" + order);
        // A fresh session that has not signed in is sent to Default.aspx instead of seeing the
        // print page.
        Assert.EndsWith("/Default.aspx", stranger.Url);

        await b.Get("Print.aspx?applicant=" + order);
        Assert.Equal(order, b.Text("lblregistrationno"));
        Assert.Equal("Asha Rani Verma", b.Text("lblFullname"));
        Assert.Equal("Engineer", b.Text("lblfatocu"));
        Assert.Equal("Not Paid", b.Text("lblFeePaid"));
        foreach (string photo in new[] { "profileimage", "FatherPhoto", "MotherPhoto" })
        {
            string src = Regex.Match(b.Tag(photo), "src=\"([^\"]+)\"").Groups[1].Value;
            // Saved photos are referenced under Doc/ relative to the site root, with a PhotoDoc_
            // or TcDoc_ prefix, and the files exist under src.
            Assert.Matches("^Doc/(PhotoDoc|TcDoc)_", src);
            Assert.True(File.Exists(Path.Combine(Browser.Root, "src", src)), src);
        }
    }

    [Fact]
    public async Task ApplicationForm_RequiredFieldsEmpty_SaveNothing()
    {
        var b = new Browser();
        await b.SignIn("9000000005", await b.GetPassword("9000000005"));
        var form = Browser.Form("9000000005");
        form["txtappfname"] = "";
        // With the first name empty, the page answers with its validator message.
        await b.Submit(form, "FUphotograph");
        Assert.Contains("Please enter the first name", b.Html);

        Assert.DoesNotContain("txtsiblingName1", b.Html);
        // Posting back the dropdown as __EVENTTARGET with Yes makes the sibling fields appear.
        await b.Submit(new() { ["ddlsibling"] = "Yes", ["__EVENTTARGET"] = "ddlsibling" });
        Assert.Contains("id=\"txtsiblingName1\"", b.Html);
        Assert.Contains("id=\"txtadmNum\"", b.Html);
        form = Browser.Form("9000000005");
        form["ddlsibling"] = "Yes";
        await b.Submit(form, "FUphotograph");
        // Choosing Yes for sibling without giving a sibling name is refused.
        Assert.Contains("Please enter the sibling", b.Html);

        await b.Get("OnlineForm.aspx");
        // Neither refused save stored a row, so the form is still editable.
        Assert.DoesNotContain("disabled", b.Tag("txtappfname"));
    }

    [Fact]
    public async Task ChangePassword_NewOneSignsIn_OldOneDoesNot()
    {
        var b = new Browser();
        string old = await b.GetPassword("9000000006");
        await b.SignIn("9000000006", old);
        // A wrong old password must change nothing; the next post then changes it with the right
        // one.
        await b.Submit(new() { ["txtold_UserName"] = "wrong", ["txt_New_Password"] = "Kept", ["btnpswsave"] = "Save" });
        await b.Submit(new() { ["txtold_UserName"] = old, ["txt_New_Password"] = "New1", ["btnpswsave"] = "Save" });

        // A new Browser starts without the first one's session cookies.
        var other = new Browser();
        await other.SignIn("9000000006", old);
        Assert.Equal("Invalid Mobile No. or Password", other.Text("lblerror1"));
        await other.SignIn("9000000006", "Kept");
        Assert.Equal("Invalid Mobile No. or Password", other.Text("lblerror1"));
        await other.SignIn("9000000006", "New1");
        Assert.EndsWith("/OnlineForm.aspx", other.Url);
    }

    [Fact]
    public async Task SignOut_EndsTheSession()
    {
        var b = new Browser();
        await b.SignIn("9000000007", await b.GetPassword("9000000007"));
        await b.Get("Sing_Out.aspx");
        await b.Get("OnlineForm.aspx");
        Assert.EndsWith("/Default.aspx", b.Url);
    }
}
