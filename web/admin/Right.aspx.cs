/*
 * Shows site statistics to a logged-in admin. On the first request, each label is filled with a
 * count string returned by a DBGlabal method.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Torvania.Base.Sqlite;

public partial class admin_Right : System.Web.UI.Page
{
    
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!DBGlabal.AdminIsLogin())
        {
            System.Web.HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");
            System.Web.HttpContext.Current.Response.End();
        }
        if (!IsPostBack)
        {
            DDL();
        }
    }

 DBGlabal mydb = new DBGlabal();
    /// <summary>
    /// Each count is fetched by its own call, so a failing query stops the labels after it from
    /// being filled.
    /// </summary>
    private void DDL()
    {
        Label1.Text = mydb.ArticlesCount();//加载文章总条数
        Label2.Text = mydb.MenuCount();//加载栏目总条数
        Label3.Text = mydb.ArticlesCountForART();//加载文章统计条数
        Label4.Text = mydb.ArticlesCountForPIC();//加载图片统计条数
        Label5.Text = mydb.LinksCount();//加载连接统计条数

        Label6.Text = mydb.ArticlesCountForXin();//新闻动态统计条数
    }
}
