/*
 * Tests login, the logged-out redirect, the admin home counts and the error page. It takes its own
 * SiteFixture as a class fixture instead of joining the "site" collection, so its database holds
 * only the seeded rows plus what these tests change. That is why RightShowsTheSeededCounts can
 * assert exact numbers. The redirect script, compared in full, is the whole response a page gives
 * to a request without the login ticket.
 */
namespace Backend.Tests;

/// <summary>Logging in, the frame, Right.aspx's counts and the error page, on a site of its own over the seeded database.</summary>
public class LoginTests(SiteFixture site) : IClassFixture<SiteFixture>
{
    [Fact]
    public async Task FirstPasswordReachesTheFrameAndSetsTheCookie()
    {
        // After login the frame page embeds Right.aspx and carries no redirect to the login page.
        var browser = await Browser.LogIn(site);
        await browser.Get("admin/Default.aspx");
        Assert.Contains("src=\"Right.aspx\"", browser.Html);
        Assert.DoesNotContain("parent.location.href='login.aspx'", browser.Html);
    }

    [Fact]
    public async Task WrongPasswordStaysOnLoginAndSaysSo()
    {
        var browser = new Browser(site);
        await browser.Get("admin/Default.aspx");
        Assert.Contains("parent.location.href='login.aspx'", browser.Html);
        await browser.Get("admin/login.aspx");
        await browser.Post("Btn_OK", new() { ["Txt_UserName"] = "admin", ["Txt_UserPass"] = "wrong" });
        Assert.EndsWith("/admin/login.aspx", browser.Url);
        Assert.Contains("<script>loginno()</script>", browser.Html);
        await browser.Post("Btn_OK", new() { ["Txt_UserName"] = "nobody", ["Txt_UserPass"] = "admin" });
        Assert.Contains("<script>loginno()</script>", browser.Html);
    }

    [Fact]
    public async Task PagesSendAVisitorWithoutTheLoginTicketAwayAndDoNothing()
    {
        const string away = "<script>parent.location.href='login.aspx';</script>";
        var admin = await Browser.LogIn(site);
        await admin.Get("admin/Admin.aspx");
        // The visitor takes the admin's page and form but not its cookies, so this post checks
        // that Admin.aspx refuses a postback without the ticket and changes nothing.
        var visitor = new Browser(site) { Url = admin.Url, Html = admin.Html };
        await visitor.Post("Btn_SaveArticles", new() { ["Txt_Name"] = "admin", ["Txt_UserPass"] = "changed" });
        Assert.Equal(away, visitor.Html);

        // a cookie of that name that the site did not write
        var forged = new HttpClient(new HttpClientHandler { UseCookies = false }) { BaseAddress = new Uri(site.Url + "admin/") };
        // UseCookies false lets the Cookie header be set by hand. Every page, those given ids and
        // the menu delete action included, must answer with exactly the redirect script.
        forged.DefaultRequestHeaders.Add("Cookie", "username=admin");
        foreach (var page in new[] { "Default.aspx", "Right.aspx", "Admin.aspx", "WebInfo.aspx", "IndexPic.aspx", "menuadd.aspx", "menumanage.aspx",
            "menuManagePro.aspx?methods=menudel&menuid=1", "ArticlesAdd.aspx", "ArticlesManage.aspx", "ArticlesUpdata.aspx?id=1", "ArticlesPicAdd.aspx",
            "ArticlesPicManage.aspx", "ArticlesPicUpdata.aspx?id=1", "ArticlesPicUpdataProduct.aspx?id=1", "LinksAdd.aspx", "LinksManage.aspx",
            "LinksUpdata.aspx?id=1", "StaticIndex.aspx" })
            Assert.Equal(away, await forged.GetStringAsync(page));

        // the password and the root menu are as they were
        await Browser.LogIn(site);
        // Label2 is the count seeded as 1, and it must still read 1 after the forged menudel
        // request.
        await admin.Get("admin/Right.aspx");
        Assert.Equal("1", admin.Text("Label2"));
    }

    [Fact]
    public async Task RightShowsTheSeededCounts()
    {
        var browser = await Browser.LogIn(site);
        await browser.Get("admin/Right.aspx");
        // Labels 1 to 6 in order; only Label2 is seeded as 1.
        var counts = Enumerable.Range(1, 6).Select(i => browser.Text("Label" + i));
        Assert.Equal(new[] { "0", "1", "0", "0", "0", "0" }, counts);
    }

    [Fact]
    public async Task AnUnhandledErrorEndsOnErrorPageWithItsMessage()
    {
        var browser = await Browser.LogIn(site);
        // menuup without a menuid is expected to fail inside the page and end on Error.aspx, with
        // the .NET null-reference message in its HTML.
        await browser.Get("admin/menuManagePro.aspx?methods=menuup");
        Assert.Contains("/admin/Error.aspx", browser.Url);
        Assert.Contains("Object reference not set to an instance of an object", browser.Html);
    }
}
