/*
 * Drives the article pages through a logged-in Browser on the shared site. Each test makes its own
 * menu with MenuTests.AddMenu, adds articles through AddArticle, then reads the
 * ArticlesManage.aspx grid by row text and cell index. All classes in the "site" collection share
 * one running site and database. Each test therefore uses titles and menu names of its own and
 * finds rows by that text rather than by their position.
 */
namespace Backend.Tests;

/// <summary>ArticlesAdd.aspx, ArticlesManage.aspx and ArticlesUpdata.aspx.</summary>
[Collection("site")]
public class ArticleTests(SiteFixture site)
{
    /// <summary>
    /// Reuses the current page when it is already the add form, so a caller that has just loaded
    /// ArticlesAdd.aspx posts that same form; otherwise it loads the form first. The success script
    /// in the response is the only check that the save went through.
    /// </summary>
    internal static async Task AddArticle(Browser browser, string menu, string title, string content = "<p>正文</p>")
    {
        if (!browser.Url.EndsWith("/admin/ArticlesAdd.aspx")) await browser.Get("admin/ArticlesAdd.aspx");
        await browser.Post("Btn_SaveArticles", new() { ["DDLTop"] = menu, ["Txt_Title"] = title, ["content1"] = content });
        Assert.Contains("<script>articlesAddSucess()</script>", browser.Html);
    }

    [Fact]
    public async Task AddedArticleIsListedWithItsMenuAndTheSiteAsAuthor()
    {
        var browser = await Browser.LogIn(site);
        var menu = await MenuTests.AddMenu(browser, "列表栏");
        await browser.Get("admin/WebInfo.aspx");
        var siteName = browser.Value("Txt_WebName");
        await browser.Get("admin/ArticlesAdd.aspx");
        Assert.Contains($"<option value=\"{menu}\">列表栏</option>", browser.Html);
        await AddArticle(browser, menu, "新加文章");
        await browser.Get("admin/ArticlesManage.aspx");
        var cells = Browser.Cells(browser.Row("新加文章"));
        // The author column shows the site name cut to its first four characters plus ".." once
        // the name has five or more; a six-character name shows its first four then "..", while a
        // four-character name shows whole. Cells 1, 2 and 4 are compared.
        Assert.Equal(new[] { "新加文章", siteName.Length >= 5 ? siteName[..4] + ".." : siteName, "列表栏" }, new[] { cells[1], cells[2], cells[4] });
    }

    [Fact]
    public async Task HotBoxStaysCheckedAndDeleteRemovesTheArticle()
    {
        var browser = await Browser.LogIn(site);
        var menu = await MenuTests.AddMenu(browser, "热点栏");
        await AddArticle(browser, menu, "热点文章");
        await browser.Get("admin/ArticlesManage.aspx");
        // The posted name comes from the row's own markup, because each grid row gives its
        // controls a prefix that ends in $Cbox.
        var box = Browser.Name(browser.Row("热点文章"), "Cbox");
        Assert.DoesNotContain("checked", browser.Row("热点文章"));
        // Posting back with the box as event target and its field set to on, as __doPostBack
        // would; the later GET shows the state was stored, not only echoed in the response.
        await browser.PostBack(box, fields: new() { [box] = "on" });
        Assert.Contains("checked=\"checked\"", browser.Row("热点文章"));
        await browser.Get("admin/ArticlesManage.aspx");
        Assert.Contains("checked=\"checked\"", browser.Row("热点文章"));

        await browser.Post(Browser.Name(browser.Row("热点文章"), "ImageButton1"));
        Assert.Null(browser.Row("热点文章"));
        await browser.Get("admin/ArticlesManage.aspx");
        Assert.Null(browser.Row("热点文章"));
    }

    [Fact]
    public async Task EditKeepsTheMenuUnlessAnotherIsChosen()
    {
        var browser = await Browser.LogIn(site);
        await browser.Get("admin/ArticlesUpdata.aspx");
        Assert.EndsWith("/admin/ArticlesManage.aspx", browser.Url);
        var first = await MenuTests.AddMenu(browser, "原栏目");
        var second = await MenuTests.AddMenu(browser, "新栏目");
        await AddArticle(browser, first, "待编辑");
        await AddArticle(browser, first, "旁观文章");
        await browser.Get("admin/ArticlesManage.aspx");
        // Cell 0 of the bystander row is its id, opened below by a second session through the
        // ArticlesUpdata.aspx query string.
        var watched = Browser.Cells(browser.Row("旁观文章"))[0];
        await browser.Post(Browser.Name(browser.Row("待编辑"), "ImageButton2"));
        Assert.Contains("/admin/ArticlesUpdata.aspx?id=", browser.Url);
        Assert.Equal("待编辑", browser.Value("Txt_Title"));
        Assert.Equal("<p>正文</p>", browser.Value("content1"));
        Assert.Equal("原栏目", browser.Text("lblMenuName"));
        // DDLTop reads "0" on the edit page, so a save that leaves it alone posts 0, and the menu
        // label must still show the stored menu.
        Assert.Equal("0", browser.Value("DDLTop"));
        // another administrator opens another article before this one is saved
        await (await Browser.LogIn(site)).Get("admin/ArticlesUpdata.aspx?id=" + watched);

        // Only the title changes here; every other field, DDLTop included, goes as the page
        // rendered it.
        await browser.Post("Btn_SaveArticles", new() { ["Txt_Title"] = "已编辑" });
        Assert.Contains("<script>atcionok()</script>", browser.Html);
        Assert.Equal("原栏目", browser.Text("lblMenuName"));
        await browser.Post("Btn_SaveArticles", new() { ["DDLTop"] = second });
        Assert.Equal("新栏目", browser.Text("lblMenuName"));
        await browser.Get("admin/ArticlesManage.aspx");
        Assert.Equal("新栏目", Browser.Cells(browser.Row("已编辑"))[4]);
        // The bystander keeps its menu, so neither save was applied to the article the other
        // session had open.
        Assert.Equal("原栏目", Browser.Cells(browser.Row("旁观文章"))[4]);
    }

    [Fact]
    public async Task ListLongerThanAPagePages()
    {
        var browser = await Browser.LogIn(site);
        var menu = await MenuTests.AddMenu(browser, "分页栏");
        // The {i:00} format pads to two digits, from 分页文章00号 to 分页文章10号. The asserts below expect
        // the first one added alone on page 2 and 01 on page 1.
        for (int i = 0; i < 11; i++) await AddArticle(browser, menu, $"分页文章{i:00}号");
        await browser.Get("admin/ArticlesManage.aspx");
        Assert.NotNull(browser.Row("分页文章01号"));
        Assert.Null(browser.Row("分页文章00号"));
        // Page$2 is the argument the grid's pager passes to __doPostBack for the second page.
        await browser.PostBack("GVArticles", "Page$2");
        Assert.NotNull(browser.Row("分页文章00号"));
        Assert.Null(browser.Row("分页文章01号"));
    }
}
