/*
 * Tests picture and product articles. AddPictureMenu makes a picture-kind menu and leaves the
 * browser on ArticlesPicAdd.aspx. That form has two save buttons: Btn_SaveArticles for a picture
 * article with FileUpload1, and Btn_SaveProduct for a product with FileUpload2 and FileUpload3.
 * Uploads are counted as new files in the site's image folder. Edits go through the row's
 * ImageButton2 on ArticlesPicManage.aspx, while a second session opens ArticlesPicManageAlert.aspx
 * for another article of the same kind before each save.
 */
namespace Backend.Tests;

/// <summary>ArticlesPicAdd.aspx, ArticlesPicManage.aspx, ArticlesPicManageAlert.aspx, ArticlesPicUpdata.aspx and ArticlesPicUpdataProduct.aspx.</summary>
[Collection("site")]
public class PictureTests(SiteFixture site)
{
    /// <summary>
    /// Read from the copied site on each use, so every upload sends the bytes of a real GIF.
    /// </summary>
    byte[] Picture => File.ReadAllBytes(Path.Combine(site.Root, "template/images/blank.gif"));

    internal static async Task<string> AddPictureMenu(Browser browser, string name)
    {
        var menu = await MenuTests.AddMenu(browser, name, "RdbTu");
        // Callers post straight away, so the add form must be the current page when this returns.
        await browser.Get("admin/ArticlesPicAdd.aspx");
        return menu;
    }

    [Fact]
    public async Task PictureAndProductAreAddedListedAndEditedThroughTheRoutingPage()
    {
        var browser = await Browser.LogIn(site);
        var menu = await AddPictureMenu(browser, "图片栏");
        var images = Path.Combine(site.Root, "image");
        var before = Directory.GetFiles(images);
        await browser.Post("Btn_SaveArticles", new() { ["DDLTop"] = menu, ["Txt_Title"] = "图片文章" }, new() { ["FileUpload1"] = ("small.gif", Picture) });
        Assert.Contains("<script>articlespicAddSucess()</script>", browser.Html);
        await browser.Post("Btn_SaveProduct", new() { ["DDLTop"] = menu, ["Txt_Title"] = "产品文章", ["Txt_Price"] = "99" },
            new() { ["FileUpload2"] = ("one.gif", Picture), ["FileUpload3"] = ("two.png", Picture) });
        Assert.Contains("<script>articlespicAddSucess()</script>", browser.Html);
        // One picture and two product images are expected as three new files; Except compares full
        // paths against the listing taken before.
        Assert.Equal(3, Directory.GetFiles(images).Except(before).Count());
        await browser.Post("Btn_SaveArticles", new() { ["DDLTop"] = menu, ["Txt_Title"] = "旁观图片" });
        await browser.Post("Btn_SaveProduct", new() { ["DDLTop"] = menu, ["Txt_Title"] = "旁观产品" });

        // another administrator opens another article of the same kind before each is saved
        var other = await Browser.LogIn(site);
        await browser.Get("admin/ArticlesPicManage.aspx");
        Assert.Equal("图片栏", Browser.Cells(browser.Row("产品文章"))[4]);
        // Cell 0 of each bystander row is its id for the Alert page.
        var watched = new[] { "旁观图片", "旁观产品" }.Select(t => Browser.Cells(browser.Row(t))[0]).ToArray();
        await browser.Post(Browser.Name(browser.Row("图片文章"), "ImageButton2"));
        // The same row button leads to a page whose heading differs between a picture and a
        // product article.
        Assert.Contains("编辑图片文章", browser.Html);
        Assert.Equal("图片文章", browser.Value("Txt_Title"));
        await other.Get("admin/ArticlesPicManageAlert.aspx?id=" + watched[0]);
        await browser.Post("Btn_SaveArticles", new() { ["Txt_Title"] = "图片文章改" });
        Assert.Contains("<script>atcionok()</script>", browser.Html);

        await browser.Get("admin/ArticlesPicManage.aspx");
        await browser.Post(Browser.Name(browser.Row("产品文章"), "ImageButton2"));
        Assert.Contains("编辑产品文章", browser.Html);
        Assert.Equal("图片栏", browser.Text("lblMenuName"));
        await other.Get("admin/ArticlesPicManageAlert.aspx?id=" + watched[1]);
        await browser.Post("Btn_SaveArticles", new() { ["Txt_Title"] = "产品文章改" });
        Assert.Contains("<script>atcionok()</script>", browser.Html);

        await browser.Get("admin/ArticlesPicManage.aspx");
        Assert.NotNull(browser.Row("图片文章改"));
        Assert.Equal("图片栏", Browser.Cells(browser.Row("产品文章改"))[4]);
        // Both bystanders are still found by their own titles, so neither save wrote its new title
        // onto them.
        Assert.All(new[] { "旁观图片", "旁观产品" }, t => Assert.NotNull(browser.Row(t)));
    }

    [Fact]
    public async Task FileThatNoImageDecoderReadsIsRefused()
    {
        var browser = await Browser.LogIn(site);
        var menu = await AddPictureMenu(browser, "拒绝栏");
        await browser.Post("Btn_SaveArticles", new() { ["DDLTop"] = menu, ["Txt_Title"] = "非图片" }, new() { ["FileUpload1"] = ("notes.txt", "text"u8.ToArray()) });
        Assert.Contains("<script>uploaderror()</script>", browser.Html);
        Assert.Empty(Directory.GetFiles(Path.Combine(site.Root, "image"), "*.txt"));
    }

    [Fact]
    public async Task HotBoxTogglesAndDeleteRemoves()
    {
        var browser = await Browser.LogIn(site);
        var menu = await AddPictureMenu(browser, "热图栏");
        await browser.Post("Btn_SaveArticles", new() { ["DDLTop"] = menu, ["Txt_Title"] = "热点图片" });
        await browser.Get("admin/ArticlesPicManage.aspx");
        // Here the checkbox id is CBox, while ArticlesManage.aspx uses Cbox; Name matches the case
        // exactly as given.
        var box = Browser.Name(browser.Row("热点图片"), "CBox");
        await browser.PostBack(box, fields: new() { [box] = "on" });
        await browser.Get("admin/ArticlesPicManage.aspx");
        Assert.Contains("checked=\"checked\"", browser.Row("热点图片"));
        // null removes the box from the form, as a browser leaves out an unchecked box.
        await browser.PostBack(box, fields: new() { [box] = null });
        await browser.Get("admin/ArticlesPicManage.aspx");
        Assert.DoesNotContain("checked", browser.Row("热点图片"));

        await browser.Post(Browser.Name(browser.Row("热点图片"), "ImageButton1"));
        Assert.Null(browser.Row("热点图片"));
    }
}
