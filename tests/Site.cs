/*
 * Runs the site for the tests and drives it the way a browser does. SiteFixture copies the
 * repository's web folder to a temporary directory and starts start.sh with two free ports and
 * that folder in its environment. It then waits for the script's first output line to name the
 * URL. The "site" collection shares one fixture among the classes marked with it, while LoginTests
 * takes its own. Browser keeps the last URL and HTML, and Get and every post replace both. Post
 * and PostBack rebuild the form from that HTML, so every post acts on the page loaded last.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace Backend.Tests;

/// <summary>Starts the site with the README's start script over a copy of web/ with a fresh database.</summary>
public sealed class SiteFixture : IDisposable
{
    /// <summary>
    /// The start script's process; Dispose kills it together with its child processes.
    /// </summary>
    readonly Process process;
    public string Root { get; }
    public string Url { get; }

    public SiteFixture()
    {
        var repo = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(repo, "start.sh"))) repo = Path.GetDirectoryName(repo);
        Root = Directory.CreateTempSubdirectory("backend-site").FullName;
        Copy(Path.Combine(repo, "web"), Root);
        // One port serves HTTP and the other is passed on as FCGI_PORT.
        int port = FreePort(), fcgi = FreePort();
        Url = $"http://127.0.0.1:{port}/";
        var start = new ProcessStartInfo("bash", Path.Combine(repo, "start.sh")) { RedirectStandardOutput = true };
        start.Environment["PORT"] = port.ToString();
        start.Environment["FCGI_PORT"] = fcgi.ToString();
        start.Environment["SITE"] = Root;
        process = Process.Start(start);
        // Only the first output line is read. It must arrive within five minutes and contain Url,
        // or the constructor throws with whatever line came.
        var ready = process.StandardOutput.ReadLineAsync();
        if (!ready.Wait(TimeSpan.FromMinutes(5)) || ready.Result == null || !ready.Result.Contains(Url))
            throw new Exception("the site did not start: " + ready.Result);
    }

    static void Copy(string from, string to)
    {
        foreach (var dir in Directory.GetDirectories(from))
        {
            var name = Path.GetFileName(dir);
            // obj and html folders and .db files are skipped, so the copy starts with no build
            // output, no generated pages and no database file.
            if (name is "obj" or "html") continue;
            Copy(dir, Directory.CreateDirectory(Path.Combine(to, name)).FullName);
        }
        foreach (var file in Directory.GetFiles(from))
            if (!file.EndsWith(".db")) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
    }

    static int FreePort()
    {
        // Port 0 lets the system choose a free loopback port, which is read back and released at
        // once so the site can bind it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public void Dispose()
    {
        // Kill(true) ends the whole tree the script started before the copied folder is deleted.
        process.Kill(true);
        process.WaitForExit();
        Directory.Delete(Root, true);
    }
}

/// <summary>
/// Classes marked [Collection("site")] share one SiteFixture, and xUnit runs their tests one at a
/// time against that site and database.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture> { }

/// <summary>Uses the pages as a browser does: GET, then post the form back with its fields and the button's name.</summary>
public class Browser
{
    /// <summary>
    /// One client per Browser with its own cookie container, so each instance is a separate login
    /// session.
    /// </summary>
    readonly HttpClient client;
    /// <summary>
    /// Url is the final address of the last response after redirects, and Html is its body;
    /// LoginTests sets both directly to post one session's page from another.
    /// </summary>
    public string Url;
    public string Html;

    public Browser(SiteFixture site)
    {
        client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.Url) };
    }

    public static async Task<Browser> LogIn(SiteFixture site)
    {
        var browser = new Browser(site);
        await browser.Get("admin/login.aspx");
        await browser.Post("Btn_OK", new() { ["Txt_UserName"] = "admin", ["Txt_UserPass"] = "admin" });
        // A failed login stays on login.aspx, so the URL check fails the test right here.
        Assert.EndsWith("/admin/Default.aspx", browser.Url);
        return browser;
    }

    public Task<string> Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, path));

    /// <summary>Posts the current page's form as the button named would, the fields changed as given (null: unchecked).</summary>
    public Task<string> Post(string button, Dictionary<string, string> fields = null, Dictionary<string, (string, byte[])> files = null)
    {
        var form = Fields();
        // An image button posts name.x and name.y coordinates instead of its name; any other
        // button posts its name with the value x.
        if (Regex.IsMatch(Html, $"type=\"image\" name=\"{Regex.Escape(button)}\"")) { form[button + ".x"] = "1"; form[button + ".y"] = "1"; }
        else form[button] = "x";
        return Submit(form, fields, files);
    }

    /// <summary>Posts the form back as __doPostBack(target, argument) does.</summary>
    public Task<string> PostBack(string target, string argument = "", Dictionary<string, string> fields = null)
    {
        var form = Fields();
        // These two fields tell WebForms which control raised the postback and with what argument,
        // such as Page$2 for a grid pager.
        form["__EVENTTARGET"] = target;
        form["__EVENTARGUMENT"] = argument;
        return Submit(form, fields, null);
    }

    Task<string> Submit(Dictionary<string, string> form, Dictionary<string, string> fields, Dictionary<string, (string, byte[])> files)
    {
        // Given fields override the page's own, and a null value removes the field, as for an
        // unchecked box.
        foreach (var (name, value) in fields ?? new()) if (value == null) form.Remove(name); else form[name] = value;
        HttpContent content;
        // The form is url-encoded unless files are given or the page mentions multipart. In
        // multipart, every file input on the page gets a part, with an empty name and body when no
        // file is given for it.
        if (files == null && !Html.Contains("multipart/form-data")) content = new FormUrlEncodedContent(form);
        else
        {
            var multipart = new MultipartFormDataContent();
            foreach (var (name, value) in form) multipart.Add(new StringContent(value ?? ""), name);
            foreach (Match file in Regex.Matches(Html, "type=\"file\" name=\"([^\"]+)\""))
            {
                var name = file.Groups[1].Value;
                var (fileName, bytes) = files != null && files.TryGetValue(name, out var f) ? f : ("", Array.Empty<byte>());
                var part = new ByteArrayContent(bytes);
                part.Headers.ContentDisposition = new("form-data") { Name = $"\"{name}\"", FileName = $"\"{fileName}\"" };
                multipart.Add(part);
            }
            content = multipart;
        }
        // The action is HTML-decoded and resolved against the current URL, so relative actions and
        // &amp; in query strings both work.
        var action = WebUtility.HtmlDecode(Regex.Match(Html, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value);
        return Send(new HttpRequestMessage(HttpMethod.Post, new Uri(new Uri(Url), action)) { Content = content });
    }

    async Task<string> Send(HttpRequestMessage request)
    {
        var response = await client.SendAsync(request);
        // After redirects, RequestMessage is the last request sent, so Url follows the redirect
        // target.
        Url = response.RequestMessage.RequestUri.ToString();
        return Html = await response.Content.ReadAsStringAsync();
    }

    /// <summary>What a browser sends of the form: hidden and text fields, checked boxes, text areas, selected options.</summary>
    Dictionary<string, string> Fields()
    {
        var form = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Html, "<input [^>]*>"))
        {
            var a = Attributes(input.Value);
            var type = a.GetValueOrDefault("type", "text");
            // Only hidden, text and password inputs and checked checkboxes or radios are kept, and
            // an input with no type counts as text. Submit and image inputs are left out; Post
            // adds the pressed button itself.
            if (a.ContainsKey("name") && (type is "hidden" or "text" or "password" || (type is "checkbox" or "radio" && a.ContainsKey("checked"))))
                form[a["name"]] = a.GetValueOrDefault("value", type is "checkbox" ? "on" : "");
        }
        foreach (Match area in Regex.Matches(Html, "<textarea [^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            form[area.Groups[1].Value] = WebUtility.HtmlDecode(area.Groups[2].Value.TrimStart('\r', '\n'));
        foreach (Match select in Regex.Matches(Html, "<select [^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            var options = Regex.Matches(select.Groups[2].Value, "<option [^>]*>");
            // The option marked selected wins, else the first option; a select with no options
            // sends nothing.
            var chosen = options.FirstOrDefault(o => o.Value.Contains("selected")) ?? options.FirstOrDefault();
            if (chosen != null) form[select.Groups[1].Value] = Attributes(chosen.Value)["value"];
        }
        return form;
    }

    static Dictionary<string, string> Attributes(string tag) =>
        Regex.Matches(tag, "([\\w-]+)=\"([^\"]*)\"").GroupBy(m => m.Groups[1].Value).ToDictionary(g => g.Key, g => WebUtility.HtmlDecode(g.First().Groups[2].Value));

    /// <summary>The text of the element with this id, its tags left out.</summary>
    public string Text(string id) =>
        WebUtility.HtmlDecode(Regex.Replace(Regex.Match(Html, $"id=\"{id}\"[^>]*>(.*?)</(span|td|div)>", RegexOptions.Singleline).Groups[1].Value, "<[^>]+>", ""));

    /// <summary>The value of the input with this name.</summary>
    public string Value(string name) => Fields().GetValueOrDefault(name);

    /// <summary>A generated page of the public site, read as GB2312 as it is written.</summary>
    public async Task<string> Public(string path)
    {
        // Registering the code pages provider makes gb2312 available to Encoding.GetEncoding on
        // .NET.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        var response = await client.GetAsync(path);
        // A failed status gives null instead of throwing.
        return response.IsSuccessStatusCode ? Encoding.GetEncoding("gb2312").GetString(await response.Content.ReadAsByteArrayAsync()) : null;
    }

    /// <summary>The grid row that shows this text, or null.</summary>
    public string Row(string text) =>
        Regex.Matches(Html, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).Select(m => m.Value).FirstOrDefault(r => r.Contains(text));

    public static string[] Cells(string row) =>
        Regex.Matches(row, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline).Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToArray();

    /// <summary>The posted name of the control with this id in a grid row.</summary>
    public static string Name(string row, string id) => Regex.Match(row, $"name=\"([^\"]+\\${id})\"").Groups[1].Value;
}
