/*
 * Gives the tests an HTTP visitor of the running site and direct access to its MySQL database and
 * log files. Each Site keeps its own cookies, so a sign-in, a cart or sale lines made through one
 * Site are not seen by another. Parallel runs are turned off because all tests share one database
 * and one SMS log and read rows back by id or by count.
 */
using System.Net;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests;

// A visitor of the running site (http://127.0.0.1:8080, started by test.sh) with a cookie jar of its own,
// and plain access to its database.
public class Site
{
    public const string Root = "http://127.0.0.1:8080";
    public readonly HttpClient Http;

    public Site()
    {
        Http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Root), Timeout = TimeSpan.FromMinutes(3) };
    }

    public static string RepoDir
    {
        get
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "test.sh"))) dir = dir.Parent;
            return dir.FullName;
        }
    }

    public async Task<(string Url, string Body)> Get(string path)
    {
        var response = await Http.GetAsync(path);
        // HttpClient follows redirects, so this is the path and query where the request finally
        // landed. The body is returned whatever the status code.
        return (response.RequestMessage.RequestUri.PathAndQuery, await response.Content.ReadAsStringAsync());
    }

    public async Task<(string Url, string Body)> Post(string path, params (string Name, string Value)[] fields)
    {
        var response = await Http.PostAsync(path, new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Name, f.Value))));
        return (response.RequestMessage.RequestUri.PathAndQuery, await response.Content.ReadAsStringAsync());
    }

    public async Task SignInAdmin()
    {
        var (url, _) = await Post("/Admin/Index", ("LoginName", "admin"), ("LoginPassword", "admin123"));
        // A successful sign-in redirects away from the /Admin pages.
        Assert.DoesNotContain("/Admin", url);
    }

    public static object Scalar(string sql, params (string Name, object Value)[] args)
    {
        using var con = new MySqlConnection("server=127.0.0.1;port=3307;database=evtetor;uid=evtetor;pwd=evtetor");
        con.Open();
        using var cmd = new MySqlCommand(sql, con);
        foreach (var a in args) cmd.Parameters.AddWithValue(a.Name, a.Value);
        // Each call opens its own connection. ExecuteScalar returns the first column of the first
        // row, or null when there is none, as after an INSERT.
        return cmd.ExecuteScalar();
    }

    public static long Count(string sql, params (string Name, object Value)[] args) => Convert.ToInt64(Scalar(sql, args));

    /// <summary>
    /// Returns an empty string before any SMS is logged, so callers can compare before and after
    /// snapshots.
    /// </summary>
    public static string SmsLog() => File.Exists(Path.Combine(RepoDir, ".run/sms.log")) ? File.ReadAllText(Path.Combine(RepoDir, ".run/sms.log")) : "";
}
