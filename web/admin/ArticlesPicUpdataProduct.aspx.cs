/*
 * Admin page for editing an existing article. Every request first checks the admin login; if it
 * fails, the parent frame is sent to login.aspx and the response ends. On the first request,
 * pageload reads the article named by the "id" request value into the form fields. It also keeps
 * the picture path, menu id and article id in ViewState. The save button passes those kept values
 * and the edited fields back to Articles_Updata, then reloads the form.
 */
using System;
using System.Collections;
using System.Web;

using Torvania.Base.Sqlite;


public partial class admin_ArticlesPicUpdataProduct : System.Web.UI.Page
{

    private DBGlabal mydbglabal = new DBGlabal();//后台管理静态类
    /// <summary>
    /// These are stored in ViewState so they survive postbacks. Convert.ToString turns a missing
    /// entry into an empty string.
    /// </summary>
    private string menuid { get { return Convert.ToString(ViewState["menuid"]); } set { ViewState["menuid"] = value; } }
    private string handpic { get { return Convert.ToString(ViewState["handpic"]); } set { ViewState["handpic"] = value; } }//图片的相对路径
    private string id { get { return Convert.ToString(ViewState["id"]); } set { ViewState["id"] = value; } }

    protected void Page_Load(object sender, EventArgs e)
    {//判断是否已登陆
        if (!DBGlabal.AdminIsLogin())
        {
            System.Web.HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");
            // Response.End stops the page here, so pageload never runs for a visitor who is not
            // logged in.
            System.Web.HttpContext.Current.Response.End();
        }
        // The fields are filled only on the first request. On a postback, refilling them would
        // overwrite the user's edits before the save handler reads them.
        if (!IsPostBack)
        {
            pageload();
        }


    }

    private void pageload()
    {
        if (Request["id"] == null)
        {
            Response.Redirect("ArticlesManage.aspx", false);
            return;
        }
        id = Request["id"];//提交过来的文章ID
        ArrayList myarraylist = mydbglabal.Articles_ID(Request["id"]);//加载栏目文文章明细
        if (myarraylist.Count < 1)////如果没有这篇文章
        {
            Page.RegisterStartupScript("", "<script>datantwo()</script>");//没有这片文章
            return;
        }
        Txt_Title.Text = myarraylist[8].ToString();//标题
        Txt_Source.Text = myarraylist[3].ToString();//来源
        Txt_Keywords.Text = myarraylist[2].ToString();//关键词
        Txt_Author.Text = myarraylist[6].ToString();//作者
        content1.Value = myarraylist[5].ToString();//内容
        menuid = myarraylist[4].ToString();//菜单的ID

        lblMenuName.Text = mydbglabal.MenuName(menuid);
        // The picture path is not shown in any control. It is kept here so the save sends back the
        // stored path unchanged.
        handpic = myarraylist[1].ToString();
        Txt_Description.Text = myarraylist[9].ToString();

    }//pageload()


    protected void Btn_SaveArticles_Click(object sender, EventArgs e)
    {//发布文章
        // Text boxes are trimmed but the content value is passed as is.
        if (mydbglabal.Articles_Updata(handpic, Txt_Keywords.Text.Trim(), Txt_Source.Text.Trim(), menuid, content1.Value, Txt_Author.Text.Trim(), Txt_Title.Text.Trim(), id, Txt_Description.Text.Trim()) == true)
        {
            // Reloading re-reads the stored article, so the fields show what was actually saved.
            pageload();
            Page.RegisterStartupScript("", "<script>atcionok()</script>");//修改文章成功
        }
        else
        {
            Page.RegisterStartupScript("", "<script> atcionno()</script>");//修改文章失败
        }

    }
}
