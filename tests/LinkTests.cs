/*
 * Checks the link pages through a logged-in Browser. AddLink fills LinksAdd.aspx with a name, a
 * URL and an optional logo file. The tests then read LinksManage.aspx by row text, move rows with
 * the order buttons, and edit or delete through the row buttons. A logo is either the GIF from the
 * copied site's template or a few text bytes named .txt. A .txt logo must be answered with the
 * uploaderror script and must leave no .txt in the image folder.
 */
namespace Backend.Tests;

/// <summary>LinksAdd.aspx, LinksManage.aspx and LinksUpdata.aspx.</summary>
[Collection("site")]
public class LinkTests(SiteFixture site)
{
    /// <summary>
    /// The URL ends with the name's length only so that each link has some URL. A null logo passes
    /// no files, yet Submit still sends empty file parts if the page's form is multipart.
    /// </summary>
    static async Task AddLink(Browser browser, string name, (string, byte[])? logo = null)
    {
        await browser.Get("admin/LinksAdd.aspx");
        await browser.Post("Btn_save", new() { ["Txt_WebName"] = name, ["Txt_WebUrl"] = "http://links.example/" + name.Length },
            logo == null ? null : new() { ["FileUpload1"] = logo.Value });
    }

    [Fact]
    public async Task TextAndLogoLinksAreListedAndANonPictureIsRefused()
    {
        var browser = await Browser.LogIn(site);
        await AddLink(browser, "文字链接");
        Assert.Contains("<script>lkinsaddsucess()</script>", browser.Html);
        await AddLink(browser, "图片链接", ("logo.gif", File.ReadAllBytes(Path.Combine(site.Root, "template/images/blank.gif"))));
        Assert.Contains("<script>lkinsaddsucess()</script>", browser.Html);
        await AddLink(browser, "坏链接", ("logo.txt", "text"u8.ToArray()));
        Assert.Contains("<script>uploaderror()</script>", browser.Html);

        await browser.Get("admin/LinksManage.aspx");
        // Cell 3 shows whether a link has a logo; the refused upload must not have stored a link
        // at all.
        Assert.Equal("无图", Browser.Cells(browser.Row("文字链接"))[3]);
        Assert.Equal("有图", Browser.Cells(browser.Row("图片链接"))[3]);
        Assert.Null(browser.Row("坏链接"));
    }

    [Fact]
    public async Task UpAndDownMoveALinkAndUpOnTheFirstSaysSo()
    {
        var browser = await Browser.LogIn(site);
        await AddLink(browser, "排序链接");
        await AddLink(browser, "其后链接");
        await browser.Get("admin/LinksManage.aspx");
        // The test expects 排序链接 to be at the top already, so moving it up with ImageButton1 is
        // answered with the AtFrist script instead of a change.
        await browser.Post(Browser.Name(browser.Row("排序链接"), "ImageButton1"));
        Assert.Contains("<script> AtFrist()</script>", browser.Html);

        await browser.Post(Browser.Name(browser.Row("排序链接"), "ImageButton2"));
        // The page returned by the post already shows the new order. One move up afterwards puts
        // the link back on top, so the second move up is refused again.
        Assert.True(browser.Html.IndexOf("排序链接") > browser.Html.IndexOf("其后链接"));
        await browser.Post(Browser.Name(browser.Row("排序链接"), "ImageButton1"));
        Assert.DoesNotContain("AtFrist()", browser.Html);
        await browser.Post(Browser.Name(browser.Row("排序链接"), "ImageButton1"));
        Assert.Contains("<script> AtFrist()</script>", browser.Html);
    }

    [Fact]
    public async Task EditStoresTheLinkAndDeleteRemovesIt()
    {
        var browser = await Browser.LogIn(site);
        await AddLink(browser, "编辑链接");
        await AddLink(browser, "图标链接", ("logo.gif", File.ReadAllBytes(Path.Combine(site.Root, "template/images/blank.gif"))));
        await browser.Get("admin/LinksManage.aspx");
        // Cell 0 holds the text link's id, which a second session opens below.
        var text = Browser.Cells(browser.Row("编辑链接"))[0];
        await browser.Post(Browser.Name(browser.Row("图标链接"), "ImageButton3"));
        // CheckBox1 is checked and a .txt file is given; the refused upload must leave no .txt
        // file behind in the image folder.
        await browser.Post("Btn_save", new() { ["CheckBox1"] = "on" }, new() { ["FileUpload1"] = ("logo.txt", "text"u8.ToArray()) });
        Assert.Contains("<script>uploaderror()</script>", browser.Html);
        Assert.Empty(Directory.GetFiles(Path.Combine(site.Root, "image"), "*.txt"));
        // another administrator opens a text link before this logo link is saved as it is
        await (await Browser.LogIn(site)).Get("admin/LinksUpdata.aspx?id=" + text);
        // CheckBox1 set to null drops it from the form, and no file is given; the 有图 check below
        // shows the logo link kept its logo through this save.
        await browser.Post("Btn_save", new() { ["CheckBox1"] = null });
        Assert.Contains("<script>linksupdatasucess()</script>", browser.Html);
        await browser.Get("admin/LinksManage.aspx");
        Assert.Equal("有图", Browser.Cells(browser.Row("图标链接"))[3]);

        await browser.Post(Browser.Name(browser.Row("编辑链接"), "ImageButton3"));
        Assert.Contains("/admin/LinksUpdata.aspx?id=", browser.Url);
        Assert.Equal("编辑链接", browser.Value("Txt_WebName"));
        // On LinksUpdata.aspx, lblMenuName shows the logo state with the same words as the list's
        // column.
        Assert.Equal("无图", browser.Text("lblMenuName"));
        await browser.Post("Btn_save", new() { ["Txt_WebName"] = "改后链接", ["Txt_WebUrl"] = "http://changed.example/" });
        Assert.Contains("<script>linksupdatasucess()</script>", browser.Html);

        await browser.Get("admin/LinksManage.aspx");
        var cells = Browser.Cells(browser.Row("改后链接"));
        // cells[2..4] takes cells 2 and 3: the URL and the logo column.
        Assert.Equal(new[] { "http://changed.example/", "无图" }, cells[2..4]);
        await browser.Post(Browser.Name(browser.Row("改后链接"), "ImageButton4"));
        Assert.Null(browser.Row("改后链接"));
    }
}
