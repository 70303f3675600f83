using System.Net;
using System.Text.Json;
using System.Text.RegularExpressions;
using Npgsql;

// Drives the started site as a browser does: cookies, redirects, and each page's form posted back
class Browser
{
    /// <summary>
    /// Four directories above the test binaries; src/Doc and run/ are both found from here.
    /// </summary>
    public static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
    static readonly byte[] Photo = File.ReadAllBytes(Path.Combine(Root, "src/Doc/NoPhoto.png"));

    /// <summary>
    /// A separate cookie container for each Browser makes every instance its own session, and the
    /// handler keeps its default automatic redirects.
    /// </summary>
    readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
    {
        BaseAddress = new Uri("http://127.0.0.1:8080/"),
        Timeout = TimeSpan.FromMinutes(3),
    };

    public string Url { get; private set; }
    public string Html { get; private set; }
    public HttpResponseMessage Response { get; private set; }

    public async Task<string> Get(string path) => await Load(await http.GetAsync(path));

    // Posts the page's form with its hidden and filled fields, the given ones set; a button is one of them
    public async Task<string> Submit(Dictionary<string, string> set = null, params string[] photoFields)
    {
        var fields = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Html, @"<input\b[^>]*>"))
        {
            string name = Attribute(input.Value, "name"), type = Attribute(input.Value, "type");
            // Like a browser, this skips disabled inputs and collects only hidden, text, password
            // and untyped inputs. Buttons, checkboxes, files and select elements are sent only
            // when named in set, which is why Form lists the dropdowns.
            if (name != null && !input.Value.Contains("disabled=") && type is null or "hidden" or "text" or "password")
                fields[name] = Attribute(input.Value, "value") ?? "";
        }
        foreach (var pair in set ?? new()) fields[pair.Key] = pair.Value;
        HttpContent content = new FormUrlEncodedContent(fields);
        // Photos force a multipart post: every field is copied as a string part, and the shared
        // image is attached under each named field, for example as FUMother.png.
        if (photoFields.Length > 0)
        {
            var multipart = new MultipartFormDataContent();
            foreach (var pair in fields) multipart.Add(new StringContent(pair.Value), pair.Key);
            foreach (string field in photoFields) multipart.Add(new ByteArrayContent(Photo), field, field + ".png");
            content = multipart;
        }
        string action = Attribute(Regex.Match(Html, @"<form\b[^>]*>").Value, "action");
        // The form's action is resolved against the current URL, so a relative action such as
        // ccavRequestHandler goes to the current page's directory.
        return await Load(await http.PostAsync(new Uri(new Uri(Url), action), content));
    }

    async Task<string> Load(HttpResponseMessage response)
    {
        Response = response;
        // After redirects this is the last request's URI, which the tests check with EndsWith.
        Url = response.RequestMessage.RequestUri.ToString();
        return Html = await response.Content.ReadAsStringAsync();
    }

    /// <summary>
    /// The HTML-decoded text between the opening tag with this id and the next '&lt;'; empty when
    /// there is no such element.
    /// </summary>
    public string Text(string id) => WebUtility.HtmlDecode(Regex.Match(Html, $"id=\"{id}\"[^>]*>([^<]*)<").Groups[1].Value);

    public static string Attribute(string tag, string name)
    {
        var m = Regex.Match(tag, $"\\b{name}=\"([^\"]*)\"");
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }

    /// <summary>
    /// Parses one JSON object per line; a missing file gives an empty list, so a count taken before
    /// the first SMS is zero.
    /// </summary>
    public static List<JsonElement> Records(string file) =>
        File.Exists(Path.Combine(Root, "run", file))
            ? File.ReadAllLines(Path.Combine(Root, "run", file)).Select(line => JsonDocument.Parse(line).RootElement).ToList() : new();

    public async Task<string> GetPassword(string mobile)
    {
        await Get("Default.aspx");
        await Submit(new() { ["txtnewUserName"] = "parent@example.com", ["txtmotmobileno"] = mobile, ["btnLogin"] = "Get Password" });
        return Password(mobile);
    }

    // the password in the last SMS to this mobile
    public static string Password(string mobile) => Records("sms.log").Last(r => r.GetProperty("number").GetString() == mobile)
        .GetProperty("text").GetString().Split(' ', StringSplitOptions.RemoveEmptyEntries)[2];

    public string Tag(string id) => Regex.Match(Html, $"<[^>]*id=\"{id}\"[^>]*>").Value;

    public async Task<string> SignIn(string mobile, string password)
    {
        await Get("Default.aspx");
        return await Submit(new() { ["txtUserName"] = mobile, ["txtPassword"] = password, ["btnproceed"] = "Sign In" });
    }

    public static Dictionary<string, string> Form(string mobile, string fatherEmail = null) => new()
    {
        ["ddlclass"] = "LKG", ["txtappfname"] = "Asha", ["txtappmname"] = "Rani", ["txtapplname"] = "Verma", ["txtdob"] = "15/03/2021",
        ["txtage"] = "3", ["ddlgender"] = "Female", ["ddlcategory"] = "General", ["txtaadhar"] = "123412341234", ["txtmotounge"] = "Hindi",
        ["txtfmfname"] = "Ravi Verma", ["txtmfname"] = "Sita Verma", ["txtfatheroccu"] = "Engineer", ["txtmotherocu"] = "Teacher",
        ["txtfatofcadress"] = "1 Office Road", ["txtmotofcaddress"] = "2 School Road", ["txtfatmobileno"] = mobile, ["txtmotmobileno"] = "9800000000",
        ["txtfatemailid"] = fatherEmail ?? $"f{mobile}@example.com", ["txtmotemailid"] = "sita@example.com", ["txtcaddress"] = "5 Main Street", ["txtccity"] = "Delhi",
        ["ddlcstate"] = "Delhi", ["txtcpin"] = "110001", ["txtPreSchl"] = "None", ["txtMedium"] = "English", ["txtMarks"] = "A", ["ddlsibling"] = "No",
        ["Chkdeclare"] = "on", ["btnsave"] = "Save",
    };

    // A new parent signs in and saves the form with three photos; the page is then the payment form
    public async Task<string> Apply(string mobile, string fatherEmail = null)
    {
        await SignIn(mobile, await GetPassword(mobile));
        await Submit(Form(mobile, fatherEmail), "FUphotograph", "FUMother", "FUFather");
        // The new applicant's ID, read from the order_id field of the payment form; empty when the
        // save did not reach that form.
        return Regex.Match(Html, "name=\"order_id\" type=\"hidden\" value=\"(\\d+)\"").Groups[1].Value;
    }

    // From the payment form through the request handler and the gateway stand-in back to the site
    public async Task Pay(string orderId, bool paid)
    {
        // First post: the payment form goes to the site's ccavRequestHandler, whose answer holds
        // the encrypted request.
        await Submit();
        // Marks the order paid on the gateway before the second post reaches it.
        if (paid) await new HttpClient().PostAsync("http://127.0.0.1:18080/paid?order_id=" + orderId, null);
        await Submit();
        // Third post: the gateway's auto-submitting form carries encResp back to the site.
        await Submit();
    }

    // a statement on run.sh test's database, straight through PostgreSQL
    public static void Sql(string sql, params object[] values)
    {
        using var con = new NpgsqlConnection("Host=127.0.0.1;Username=admission;Password=admission;Database=admission_test");
        con.Open();
        using var cmd = new NpgsqlCommand(sql, con);
        // Unnamed parameters bind by position, so the values fill $1, $2 and so on in order.
        foreach (object value in values) cmd.Parameters.Add(new NpgsqlParameter { Value = value });
        cmd.ExecuteNonQuery();
    }
}
