using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OnlineJobPortal.Tests;

/// <summary>
/// One browser on the running site (./run.sh start): it keeps its cookies, so a log-in carries
/// over to its later requests. The database is read with Debian's sqlite3.
/// </summary>
public class Visitor
{
    static readonly string Site = Environment.GetEnvironmentVariable("SITE") ?? "http://127.0.0.1:8080";
    /// <summary>The site's web root, where App_Data and the upload folders are.</summary>
    public static readonly string WebRoot = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../src/OnlineJobPortal"));
    static readonly string Database = Path.Combine(WebRoot, "App_Data/JobPortal.db");

    readonly HttpClient client;
    public HttpResponseMessage Last = new();
    public string Email = "";
    public int Id;

    public Visitor(bool followRedirects = true)
    {
        var handler = new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = followRedirects };
        client = new HttpClient(handler) { BaseAddress = new Uri(Site) };
    }

    /// <summary>Path of the page the last request ended on, after redirects.</summary>
    public string Landed => Last.RequestMessage!.RequestUri!.AbsolutePath;

    public Task<string> Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, path));

    public Task<string> Post(string path, params (string Name, string Value)[] fields) =>
        Send(new HttpRequestMessage(HttpMethod.Post, path)
        {
            Content = new FormUrlEncodedContent(fields.Select(f => KeyValuePair.Create(f.Name, f.Value)))
        });

    public Task<string> Upload(string path, string fileField, string fileName, (string Name, string Value)[] fields)
    {
        var content = new MultipartFormDataContent();
        foreach (var f in fields) content.Add(new StringContent(f.Value), f.Name);
        content.Add(new ByteArrayContent([1, 2, 3]), fileField, fileName);
        return Send(new HttpRequestMessage(HttpMethod.Post, path) { Content = content });
    }

    async Task<string> Send(HttpRequestMessage request)
    {
        Last = await client.SendAsync(request);
        return await Last.Content.ReadAsStringAsync();
    }

    /// <summary>Signs a new account up through the Signup form's post, then logs it in.</summary>
    public static async Task<Visitor> SignedUp(string type)
    {
        var visitor = new Visitor { Email = $"{Guid.NewGuid():N}@test.io" };
        await visitor.Post("/Account/AddUser", ("Name", "Name " + type), ("Email", visitor.Email),
            ("Password", "secret"), ("Confirm_Password", "secret"), ("Country", "PK"), ("PhoneNo", "0312345678"), ("Type", type));
        await visitor.Post("/Home/VerifyUser", ("Email", visitor.Email), ("Password", "secret"), ("Type", type));
        visitor.Id = int.Parse(Sql("select UserId from User where Email = @p1", visitor.Email));
        return visitor;
    }

    /// <summary>A company posts a job through /Job/SaveJob; returns its JobID.</summary>
    public async Task<int> PostJob(string name, string category = "IT")
    {
        await Post("/Job/SaveJob", ("JobName", name), ("JobDescription", "Work"), ("JobCategory", category),
            ("JobType", "Full time"), ("No_of_Vacancies", "2"), ("Salary", "1500"));
        return int.Parse(Sql("select max(JobID) from Job where CompanyID = @p1", Id));
    }

    /// <summary>The hidden fields of the page's form, as a browser would post them.</summary>
    public static (string Name, string Value)[] Hidden(string page) =>
        Regex.Matches(page, "name=\"(\\w+)\" type=\"hidden\" value=\"([^\"]*)\"")
            .Select(m => (m.Groups[1].Value, m.Groups[2].Value)).ToArray();

    /// <summary>Runs one query with its values bound as @p1, @p2, ...; returns the output.</summary>
    public static string Sql(string query, params object[] values)
    {
        var start = new ProcessStartInfo("sqlite3") { RedirectStandardOutput = true };
        start.ArgumentList.Add(Database);
        for (int i = 0; i < values.Length; i++)
            start.ArgumentList.Add($".param set @p{i + 1} {(values[i] is int ? values[i] : $"'{values[i]}'")}");
        start.ArgumentList.Add(query);
        using var process = Process.Start(start)!;
        var output = process.StandardOutput.ReadToEnd().Trim();
        process.WaitForExit();
        return output;
    }
}
