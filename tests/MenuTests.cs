/*
 * Tests menu creation and the menuManagePro.aspx actions. It reads ids, kind text, URLs and order
 * values straight out of menumanage.aspx's HTML with regular expressions. AddMenu is also used by
 * the article and picture tests. Its kind argument takes the radio values the form posts: RdbWen
 * by default, RdbTu, RdbDan and RdbXin.
 */
using System.Text.RegularExpressions;

namespace Backend.Tests;

/// <summary>menuadd.aspx, menumanage.aspx and menuManagePro.aspx.</summary>
[Collection("site")]
public class MenuTests(SiteFixture site)
{
    /// <summary>Adds a menu on menuadd.aspx; its id as menumanage.aspx shows it, or "" when it is not there.</summary>
    internal static async Task<string> AddMenu(Browser browser, string name, string kind = "RdbWen", string url = "http://")
    {
        await browser.Get("admin/menuadd.aspx");
        await browser.Post("BtnAddMenu", new() { ["MenuName"] = name, ["MenuUrl"] = url, ["kind"] = kind });
        Assert.Contains("<script>menuaddsucessmsg()</script>", browser.Html);
        await browser.Get("admin/menumanage.aspx");
        return MenuId(browser, name);
    }

    /// <summary>
    /// The id is the digits of the anchor's id="menunameN" whose text, after a "+" span, is exactly
    /// the name. With no match, Groups[1].Value is "", which the delete test uses to show that a
    /// menu is gone.
    /// </summary>
    static string MenuId(Browser browser, string name) =>
        Regex.Match(browser.Html, $"id=\"menuname(\\d+)\" [^>]*><span >\\+</span>{Regex.Escape(name)}</a>").Groups[1].Value;

    /// <summary>
    /// The type is matched lazily from the menu's anchor across lines, so it is the first menutype
    /// div after that menu. Any value of what other than "type" or "url" reads the hidden orders
    /// field, which may be negative.
    /// </summary>
    static string Shown(Browser browser, string id, string what) => what switch
    {
        "type" => Regex.Match(browser.Html, $"id=\"menuname{id}\".*?<div class=\"menutype\"[^>]*>(.*?)</div>", RegexOptions.Singleline).Groups[1].Value,
        "url" => Regex.Match(browser.Html, $"id=\"menurl{id}\"[^>]*>(.*?)</a>").Groups[1].Value,
        _ => Regex.Match(browser.Html, $"id=\"orders{id}\" type=\"hidden\" value=\"(-?\\d+)\"").Groups[1].Value,
    };

    [Fact]
    public async Task EachKindIsAddedAndShownWithItsKindText()
    {
        var browser = await Browser.LogIn(site);
        var article = await AddMenu(browser, "文章菜单");
        var picture = await AddMenu(browser, "图片菜单", "RdbTu");
        var single = await AddMenu(browser, "单页菜单", "RdbDan", "http://single.example/");
        await browser.Get("admin/Right.aspx");
        // Label6 is read before and after the news menu is added. The test expects adding that
        // menu to raise Label6 by one, along with the article its URL points to.
        var news = int.Parse(browser.Text("Label6"));
        var newsMenu = await AddMenu(browser, "新闻菜单", "RdbXin");
        Assert.Equal("文章类型", Shown(browser, article, "type"));
        Assert.Equal("图片类型", Shown(browser, picture, "type"));
        Assert.Equal("单页类型", Shown(browser, single, "type"));
        Assert.Equal("http://single.example/", Shown(browser, single, "url"));
        // a news menu links to the article made for it
        Assert.Matches("^\\d+\\.html$", Shown(browser, newsMenu, "url"));
        await browser.Get("admin/Right.aspx");
        Assert.Equal(news + 1, int.Parse(browser.Text("Label6")));
    }

    [Fact]
    public async Task NameThatTheSqlFilterRefusesIsNotAddedAndSaysSo()
    {
        var browser = await Browser.LogIn(site);
        await browser.Get("admin/menuadd.aspx");
        // Only MenuName is set. The test expects this name to be refused with the atcionno script
        // and to leave no menu.
        await browser.Post("BtnAddMenu", new() { ["MenuName"] = "Brand" });
        Assert.Contains("<script>atcionno()</script>", browser.Html);
        await browser.Get("admin/menumanage.aspx");
        Assert.DoesNotContain("Brand", browser.Html);
    }

    [Fact]
    public async Task UpDownRenameAndReurlChangeTheMenu()
    {
        var browser = await Browser.LogIn(site);
        var id = await AddMenu(browser, "排序菜单", "RdbDan");
        // A new menu's order is expected to be 1. Moving it up gives 0, then two moves down give
        // 2, so each step moves the value by one.
        Assert.Equal("1", Shown(browser, id, "orders"));
        await browser.Get($"admin/menuManagePro.aspx?methods=menuup&menuid={id}");
        Assert.EndsWith("/admin/menumanage.aspx", browser.Url);
        Assert.Equal("0", Shown(browser, id, "orders"));
        await browser.Get($"admin/menuManagePro.aspx?methods=menudown&menuid={id}");
        await browser.Get($"admin/menuManagePro.aspx?methods=menudown&menuid={id}");
        Assert.Equal("2", Shown(browser, id, "orders"));
        // The value is escaped because it travels in the query string; the renamed menu must keep
        // the same id.
        await browser.Get($"admin/menuManagePro.aspx?methods=rename&menuid={id}&value=" + Uri.EscapeDataString("新名菜单"));
        Assert.Equal(id, MenuId(browser, "新名菜单"));
        await browser.Get($"admin/menuManagePro.aspx?methods=reurl&menuid={id}&value=" + Uri.EscapeDataString("http://new.example/"));
        Assert.Equal("http://new.example/", Shown(browser, id, "url"));
    }

    [Fact]
    public async Task DeleteRemovesTheMenuAndItsArticles()
    {
        var browser = await Browser.LogIn(site);
        var id = await AddMenu(browser, "删除新闻", "RdbXin");
        await browser.Get("admin/Right.aspx");
        var news = int.Parse(browser.Text("Label6"));
        await browser.Get($"admin/menuManagePro.aspx?methods=menudel&menuid={id}");
        // "" means MenuId found no anchor with that name.
        Assert.Equal("", MenuId(browser, "删除新闻"));
        await browser.Get("admin/Right.aspx");
        Assert.Equal(news - 1, int.Parse(browser.Text("Label6")));

        // an article menu whose list page was never generated
        id = await AddMenu(browser, "删除文章栏");
        // The article goes under the new menu so the delete can be seen to remove it too.
        await ArticleTests.AddArticle(browser, id, "随栏删除");
        await browser.Get("admin/ArticlesManage.aspx");
        Assert.NotNull(browser.Row("随栏删除"));
        await browser.Get($"admin/menuManagePro.aspx?methods=menudel&menuid={id}");
        Assert.Equal("", MenuId(browser, "删除文章栏"));
        await browser.Get("admin/ArticlesManage.aspx");
        Assert.Null(browser.Row("随栏删除"));
    }
}
