/*
 * Adds a menu entry for a logged-in admin. The radio buttons set its type: 1 by default, then 2, 3
 * or 4, with later checks overriding earlier ones. Type 4 first creates an article named after the
 * menu and links the menu to that article's "<id>.html" page. Every other type uses the URL typed
 * into the form.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Torvania.Base.Sqlite;

public partial class admin_menuadd : System.Web.UI.Page
{
    private DBGlabal mydbglabal = new DBGlabal();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!DBGlabal.AdminIsLogin())
        {
            HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");
            HttpContext.Current.Response.End();
        }
	}
    protected void BtnAddMenu_Click1(object sender, EventArgs e)
    {
        int type = 1;
        if (RdbTu.Checked)
        {
            type = 2;
        }
        if (RdbDan.Checked)
        {
            type = 3;
        }
        if (RdbXin.Checked)
        {
            type = 4;
            mydbglabal.ArticlesAdd(MenuName.Text, mydbglabal.WebSiteName(), "", "本站原创", "", "", "1", type.ToString(), "");
           // The highest article id is taken as the article just added, so an id of 42 gives the
           // menu URL "42.html".
           string articleid= mydbglabal.GetSqlStrSource("select max(id) from articles");
         
            if (mydbglabal.AddMenuDB(MenuName.Text.Trim(), type.ToString(), "1", articleid+".html"))
                this.Page.RegisterStartupScript("", "<script>menuaddsucessmsg()</script>");
            else
            {
                // When the menu insert fails, the article is deleted so that no article is left
                // without a menu.
                mydbglabal.ArticlesDel(articleid);
                this.Page.RegisterStartupScript("", "<script>atcionno()</script>");
            }
            return;
        }

        if (mydbglabal.AddMenuDB(MenuName.Text.Trim(), type.ToString(), "1", MenuUrl.Text.Trim()))
            this.Page.RegisterStartupScript("", "<script>menuaddsucessmsg()</script>");
        else
            this.Page.RegisterStartupScript("", "<script>atcionno()</script>");
    }
}
