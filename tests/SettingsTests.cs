/*
 * Tests the settings pages on the shared site. The password test changes the only login and
 * restores admin/admin in a finally block, because every other test logs in through Browser.LogIn
 * with those credentials. The home picture test writes into template/images, then generates the
 * public home page to find the picture and its link there.
 */
namespace Backend.Tests;

/// <summary>Admin.aspx, WebInfo.aspx and IndexPic.aspx.</summary>
[Collection("site")]
public class SettingsTests(SiteFixture site)
{
    [Fact]
    public async Task NewAdministratorPasswordIsNeededAtTheNextLogin()
    {
        var browser = await Browser.LogIn(site);
        await browser.Get("admin/Admin.aspx");
        // The save button on Admin.aspx is also named Btn_SaveArticles.
        await browser.Post("Btn_SaveArticles", new() { ["Txt_Name"] = "boss", ["Txt_UserPass"] = "secret" });
        Assert.Contains("<script>atcionok()</script>", browser.Html);
        try
        {
            var other = new Browser(site);
            await other.Get("admin/login.aspx");
            // The old password with the new name must fail, and the new password must reach
            // Default.aspx.
            await other.Post("Btn_OK", new() { ["Txt_UserName"] = "boss", ["Txt_UserPass"] = "admin" });
            Assert.Contains("<script>loginno()</script>", other.Html);
            await other.Post("Btn_OK", new() { ["Txt_UserName"] = "boss", ["Txt_UserPass"] = "secret" });
            Assert.EndsWith("/admin/Default.aspx", other.Url);
        }
        finally
        {
            await browser.Get("admin/Admin.aspx");
            await browser.Post("Btn_SaveArticles", new() { ["Txt_Name"] = "admin", ["Txt_UserPass"] = "admin" });
        }
    }

    [Fact]
    public async Task SiteInformationIsStoredAndShownAgain()
    {
        var browser = await Browser.LogIn(site);
        await browser.Get("admin/WebInfo.aspx");
        Assert.Equal("示例网站", browser.Value("Txt_WebName"));
        var names = new[] { "Txt_CompanyName", "Txt_Email", "Txt_QQ", "Txt_Phone", "Txt_AllPhone", "Txt_PostCode", "Txt_Address", "Txt_Description", "Txt_KeyWords", "Txt_Record" };
        // Each field gets its own name plus " 值", so a value stored in the wrong column shows up
        // in the check.
        var fields = names.ToDictionary(n => n, n => n + " 值");
        await browser.Post("Btn_save", fields);
        Assert.Contains("<script>atcionok()</script>", browser.Html);
        await browser.Get("admin/WebInfo.aspx");
        Assert.All(names, n => Assert.Equal(n + " 值", browser.Value(n)));
        // Txt_WebName was not among the changes, so it is posted as rendered and must keep its
        // value.
        Assert.Equal("示例网站", browser.Value("Txt_WebName"));
    }

    [Fact]
    public async Task HomePicturesAreSavedUnderTheTemplateAndRefusedWhenNotPictures()
    {
        var browser = await Browser.LogIn(site);
        var picture = File.ReadAllBytes(Path.Combine(site.Root, "template/images/blank.gif"));
        var images = Path.Combine(site.Root, "template/images");
        var before = Directory.GetFiles(images);
        await browser.Get("admin/IndexPic.aspx");
        // A .txt file in FileUpload2 must be refused and leave the folder listing exactly as it
        // was.
        await browser.Post("Button2", new() { ["TextBox2"] = "http://text.example/" }, new() { ["FileUpload2"] = ("notes.txt", "text"u8.ToArray()) });
        Assert.Contains("<script>uploaderror()</script>", browser.Html);
        Assert.Equal(before, Directory.GetFiles(images));

        await browser.Post("Button7", new() { ["TextBox7"] = "http://tui.example/" }, new() { ["FileUpload7"] = ("tui.gif", picture) });
        Assert.Contains("<script>atcionok()</script>", browser.Html);
        // Single fails unless exactly one new file appeared; its name is then looked for in the
        // generated page.
        var saved = Path.GetFileName(Directory.GetFiles(images).Except(before).Single());

        // the home page shows the picture and its link as webconfig.picdan holds them
        await browser.Get("admin/StaticIndex.aspx");
        // Btn_index writes the public index.html, which is then read through Public.
        await browser.Post("Btn_index");
        Assert.Contains($"<a href=\"http://tui.example/\" target=\"_blank\" ><img src=\"/template/images/{saved}\"", await browser.Public("index.html"));
    }
}
