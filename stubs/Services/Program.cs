// Stand-ins for the services outside the site, all on 127.0.0.1 (the README names them):
//   SQL Server: TDS on port 14330, each statement handed on to PostgreSQL (Tds.cs);
//   SMS gateway: reached through the site's HTTP proxy setting, port 18080; each message is recorded in <out>/sms.log;
//   payment gateway: port 18080, /transaction/transaction.do; answers unpaid unless a test's own call to /paid marked the order paid;
//   SMTP: port 2525; each mail is recorded in <out>/mail.log.
// Options: --out DIR --schema FILE --pg NPGSQL-CONNECTION-STRING --site SITE-ADDRESS --working-key KEY
using System.Collections.Concurrent;
using System.Net;
using System.Text.Encodings.Web;
using System.Text.Json;
using CCA.Util;
using SmtpServer;

var opt = new Dictionary<string, string>();
for (int i = 0; i + 1 < args.Length; i += 2) opt[args[i].TrimStart('-')] = args[i + 1];
Record.Dir = Directory.CreateDirectory(opt["out"]).FullName;

var tds = new TdsServer(opt["pg"], File.ReadAllText(opt["schema"]));
await tds.Prepare();
_ = Task.Run(() => tds.Run(14330));

var mailServices = new SmtpServer.ComponentModel.ServiceProvider();
mailServices.Add(new MailRecorder());
var smtp = new SmtpServer.SmtpServer(new SmtpServerOptionsBuilder().ServerName("localhost")
    .Endpoint(b => b.Endpoint(new IPEndPoint(IPAddress.Loopback, 2525))).Build(), mailServices);
_ = smtp.StartAsync(CancellationToken.None);

var app = WebApplication.Create();
app.Urls.Add("http://127.0.0.1:18080");
var crypto = new CCACrypto();
var paidOrders = new ConcurrentDictionary<string, bool>();

app.MapGet("/api/mt/SendSMS", (string number, string text) =>
{
    Record.Write("sms.log", new { number, text });
    return "{\"ErrorCode\":\"000\",\"ErrorMessage\":\"Done\"}";
});

app.MapPost("/paid", (string order_id) => paidOrders[order_id] = true);

app.MapPost("/transaction/transaction.do", async (HttpRequest request) =>
{
    var form = await request.ReadFormAsync();
    var fields = crypto.Decrypt(form["encRequest"], opt["working-key"]).Split('&', StringSplitOptions.RemoveEmptyEntries)
        .Select(pair => pair.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair.Length > 1 ? pair[1] : "");
    string order = fields["order_id"];
    string status = paidOrders.ContainsKey(order) ? "Success" : "Failure";
    string response = crypto.Encrypt($"order_id={order}&tracking_id={Random.Shared.NextInt64(100000000000, 999999999999)}&order_status={status}&amount={fields["amount"]}", opt["working-key"]);
    string target = opt["site"] + new Uri(fields["redirect_url"]).PathAndQuery;
    return Results.Content($"<html><body onload=\"document.forms[0].submit()\"><form method=\"post\" action=\"{target}\">"
        + $"<input type=\"hidden\" name=\"encResp\" value=\"{response}\" /><noscript><input type=\"submit\" value=\"Continue\" /></noscript></form></body></html>", "text/html");
});

app.Run();

static class Record
{
    public static string Dir;
    static readonly JsonSerializerOptions Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    public static void Write(string file, object entry)
    {
        lock (typeof(Record)) File.AppendAllText(Path.Combine(Dir, file), JsonSerializer.Serialize(entry, Json) + "\n");
    }
}
