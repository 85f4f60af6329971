/*
 * Drives the admin pages through a logged-in browser to create a menu, an article and a priced
 * product with a picture, then presses each StaticIndex.aspx button and reads the written public
 * files to check what the templates produced. The ids the checks need come from the first cell of
 * each row on the manage pages. A second test checks list paging for a menu with 41 articles next
 * to an empty menu. A third calls InterFace.aspx's JSON page methods with a bare client that holds
 * no login cookie.
 */
using System.Net.Http.Json;

namespace Backend.Tests;

/// <summary>StaticIndex.aspx writing the public site from the templates, and InterFace.aspx's page methods.</summary>
[Collection("site")]
public class StaticSiteTests(SiteFixture site)
{
    [Fact]
    public async Task EachButtonWritesItsPagesFromTheTemplates()
    {
        var browser = await Browser.LogIn(site);
        await browser.Get("admin/WebInfo.aspx");
        // The site name is read back from the settings form so it can be compared with the home
        // page title further down.
        var siteName = browser.Value("Txt_WebName");
        var menu = await MenuTests.AddMenu(browser, "静态栏");
        await ArticleTests.AddArticle(browser, menu, "静态文章", "<p>静态正文</p>");
        var product = await PictureTests.AddPictureMenu(browser, "产品栏");
        await browser.Post("Btn_SaveProduct", new() { ["DDLTop"] = product, ["Txt_Title"] = "静态产品", ["Txt_Price"] = "88" },
            new() { ["FileUpload2"] = ("one.gif", File.ReadAllBytes(Path.Combine(site.Root, "template/images/blank.gif"))) });
        await browser.Get("admin/ArticlesManage.aspx");
        var article = Browser.Cells(browser.Row("静态文章"))[0];
        await browser.Get("admin/ArticlesPicManage.aspx");
        var productId = Browser.Cells(browser.Row("静态产品"))[0];

        // a percent sign that is no label, before the labels
        var template = Path.Combine(site.Root, "template/index.html");
        var original = File.ReadAllBytes(template);
        // Prepending this comment puts a bare percent sign before every label in the template, and
        // the home page must keep it verbatim.
        File.WriteAllBytes(template, "<!-- 100% -->"u8.ToArray().Concat(original).ToArray());
        await browser.Get("admin/StaticIndex.aspx");
        await browser.Post("Btn_index");
        // The template is restored right after the post and before any assertion, so a failing
        // check does not leave the shared template altered for other tests in the "site"
        // collection.
        File.WriteAllBytes(template, original);
        Assert.Equal("文件生成成功", browser.Text("Label1"));
        var home = await browser.Public("index.html");
        Assert.StartsWith("<!-- 100% -->", home);
        Assert.Contains($"<title>{siteName}</title>", home);
        Assert.Contains($"<a  href=\"/html/{menu}/\" title=\"静态栏\">静态栏</a>", home);

        // the first run on a fresh site, before html/art exists
        await browser.Post("Btn_Articles_all");
        Assert.Equal("生成成功", browser.Text("Label2"));
        var page = await browser.Public($"html/art/{article}.html");
        Assert.Contains("<h1>静态文章</h1>", page);
        Assert.Contains("<p>静态正文</p>", page);
        Assert.Contains($"<a href=\"../{menu}/\">静态栏</a>", page);
        var productPage = await browser.Public($"html/art/{productId}.html");
        Assert.Contains("价格：88", productPage);
        Assert.Matches("<li><img alt=\"产品图片\"  bimg=\"/image/[^\"]+\\.gif\"", productPage);

        await browser.Post("Btn_Menu_All");
        Assert.Equal("生成成功", browser.Text("Label3"));
        var list = await browser.Public($"html/{menu}/index.html");
        Assert.Contains($"<a href=\"../art/{article}.html\" target=\"_blank\" title=\"静态文章\">&#160;静态文章</a>", list);
        Assert.Contains("<a href=\"index.html\" >1</a>&#160;&#160;&#160;共1页", list);
    }

    [Fact]
    public async Task MenuWithoutArticlesStartsAtPageOneAfterAMenuOfManyPages()
    {
        var browser = await Browser.LogIn(site);
        var many = await MenuTests.AddMenu(browser, "多页栏");
        var empty = await MenuTests.AddMenu(browser, "空栏目");
        await browser.Get("admin/ArticlesAdd.aspx");
        // Forty-one articles fill three list pages, so index2.html exists and shows the page
        // total.
        for (int i = 0; i < 41; i++) await ArticleTests.AddArticle(browser, many, $"多页文章{i}");
        await browser.Get("admin/StaticIndex.aspx");
        await browser.Post("Btn_Menu_All");
        Assert.Contains("共3页", await browser.Public($"html/{many}/index2.html"));
        var list = await browser.Public($"html/{empty}/index.html");
        Assert.Contains("<li>暂无内容，我们会尽快添加。</li>", list);
        // On the empty menu, the previous-page link points to index.html, which shows its pager
        // starts at page one rather than carrying over the page count of the many-page menu
        // written before it.
        Assert.Contains("<a href=\"index.html\" >上一页</a>", list);
    }

    [Fact]
    public async Task CounterRisesByOneAndANonNumericIdGetsAnEmptyAnswer()
    {
        var client = new HttpClient { BaseAddress = new Uri(site.Url + "admin/InterFace.aspx/") };
        async Task<string> Call(string method, string id)
        {
            var response = await client.PostAsync(method, new StringContent($"{{\"ID\":\"{id}\"}}", System.Text.Encoding.UTF8, "application/json"));
            // Page methods return their value wrapped in a JSON object under the key "d".
            return (await response.Content.ReadFromJsonAsync<Dictionary<string, string>>())["d"];
        }
        var count = int.Parse(await Call("StatisticsSelect", "1"));
        await Call("StatisticsUpdata", "1");
        Assert.Equal((count + 1).ToString(), await Call("StatisticsSelect", "1"));
        // An id with text after the number gets an empty string back instead of a count.
        Assert.Equal("", await Call("StatisticsSelect", "1 or 1=1"));
    }
}
