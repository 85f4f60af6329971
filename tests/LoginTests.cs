namespace Backend.Tests;

/// <summary>Logging in, the frame, Right.aspx's counts and the error page, on a site of its own over the seeded database.</summary>
public class LoginTests(SiteFixture site) : IClassFixture<SiteFixture>
{
    [Fact]
    public async Task FirstPasswordReachesTheFrameAndSetsTheCookie()
    {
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
    }

    [Fact]
    public async Task RightShowsTheSeededCounts()
    {
        var browser = await Browser.LogIn(site);
        await browser.Get("admin/Right.aspx");
        var counts = Enumerable.Range(1, 6).Select(i => browser.Text("Label" + i));
        Assert.Equal(new[] { "0", "1", "0", "0", "0", "0" }, counts);
    }

    [Fact]
    public async Task AnUnhandledErrorEndsOnErrorPageWithItsMessage()
    {
        var browser = await Browser.LogIn(site);
        await browser.Get("admin/menuManagePro.aspx?methods=menuup");
        Assert.Contains("/admin/Error.aspx", browser.Url);
        Assert.Contains("Object reference not set to an instance of an object", browser.Html);
    }
}
