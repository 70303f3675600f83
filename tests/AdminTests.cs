/*
 * Drives the admin pages through Browser: it signs in with the test admin row, pages through the
 * applicant list, prints and deletes from it, and exports it to a workbook that is unzipped and
 * parsed. Applicants are first created through the parent flow, so each test sees at least the
 * rows it added plus any that other tests left.
 */
using System.IO.Compression;
using System.Text.RegularExpressions;
using Xunit;

// run.sh adds the admin row testadmin / test-password to the test database
public class AdminTests
{
    static async Task<Browser> SignIn(string password = "test-password")
    {
        var b = new Browser();
        await b.Get("Login.aspx");
        await b.Submit(new() { ["txtusername"] = "testadmin", ["txtpassword"] = password, ["btnlogin"] = "Sign In" });
        return b;
    }

    /// <summary>
    /// One ID for each row shown on the current page, taken from rows whose first cell is a number.
    /// </summary>
    static List<string> Listed(Browser b) => Regex.Matches(b.Html, @"<tr><td>(\d+)</td>").Select(m => m.Groups[1].Value).ToList();

    /// <summary>
    /// The postback target of the first link, in page order, whose control path ends with link;
    /// First throws when the page has none.
    /// </summary>
    static string Target(Browser b, string link) =>
        Regex.Matches(b.Html, @"__doPostBack\(&#39;([^&]+)&#39;").Select(m => m.Groups[1].Value).First(t => t.EndsWith(link));

    [Fact]
    public async Task SignIn_OnlyAnAdminRowOpensTheList()
    {
        var b = new Browser();
        await b.Get("Admin/Admin.aspx");
        Assert.EndsWith("/Login.aspx", b.Url);
        b = await SignIn("wrong");
        Assert.Contains("alert('Please enter valid Username and Password')", b.Html);
        b = await SignIn();
        Assert.EndsWith("/Admin/Admin.aspx", b.Url);
    }

    [Fact]
    public async Task List_PagesPrintsAndDeletes()
    {
        // Eleven new applicants (mobiles 9000000100 to 9000000110) guarantee more rows than the
        // ten a page shows, so a second page exists.
        for (int i = 0; i < 11; i++) await new Browser().Apply("90000001" + i.ToString("00"));
        var b = await SignIn();
        Assert.Equal(10, Listed(b).Count);
        await b.Submit(new() { ["__EVENTTARGET"] = Target(b, "DataPager1$ctl00$ctl01") });
        var second = Listed(b);
        Assert.NotEmpty(second);

        await b.Submit(new() { ["__EVENTTARGET"] = Target(b, "lnkPrint") });
        Assert.EndsWith("/Print.ASPX?applicant=" + second[0], b.Url);
        Assert.Equal(second[0], b.Text("lblregistrationno"));

        // Signs in again to get back to the first list page after printing left it.
        b = await SignIn();
        string deleted = Listed(b)[0];
        await b.Submit(new() { ["__EVENTTARGET"] = Target(b, "lnkDelete") });
        Assert.DoesNotContain(deleted, Listed(b));
        // At least eleven rows existed before the delete, so the first page is still full.
        Assert.Equal(10, Listed(b).Count);
    }

    [Fact]
    public async Task Export_GivesOneRowPerApplicant()
    {
        await new Browser().Apply("9000000200");
        var b = await SignIn();
        int applicants = Listed(b).Count;
        if (b.Html.Contains("DataPager1$ctl00$ctl01"))
        {
            await b.Submit(new() { ["__EVENTTARGET"] = Target(b, "DataPager1$ctl00$ctl01") });
            applicants += Listed(b).Count;
        }
        await b.Submit(new() { ["Button1"] = "Export to Excel" });
        Assert.Contains("CandidateList.xlsx", b.Response.Content.Headers.GetValues("Content-Disposition").Single());
        using var xlsx = new ZipArchive(await b.Response.Content.ReadAsStreamAsync());
        string sheet = new StreamReader(xlsx.GetEntry("xl/worksheets/sheet1.xml").Open()).ReadToEnd();
        string strings = new StreamReader(xlsx.GetEntry("xl/sharedStrings.xml").Open()).ReadToEnd();
        // Expects one header row plus one row for each applicant counted across the list pages;
        // the pattern also accepts sheets written with an x: prefix.
        Assert.Equal(applicants + 1, Regex.Matches(sheet, @"<(x:)?row\b").Count);
        Assert.Contains(">PaymentStatus<", strings);
        Assert.Contains(">Submitted_Date<", strings);
    }
}
