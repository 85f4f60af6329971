/*
 * Admin page for adding an article: each request first checks the admin login, the first load
 * fills DDLTop from MenuForType(1), and saving passes the form fields with the selected DDLTop
 * value to ArticlesAdd, then registers a client script reporting success or failure.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Torvania.Base.Sqlite;
public partial class admin_ArticlesAdd : System.Web.UI.Page
{
    DBGlabal mydbglabal = new DBGlabal();
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!DBGlabal.AdminIsLogin())
        {
            // A visitor who is not logged in sends the parent frame to the login page, and
            // Response.End stops the rest of the page.
            HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");
            HttpContext.Current.Response.End();
        }
        if (IsPostBack == false)
        {
            // Binding only on the first load keeps the selected item across postbacks.
            DDlTopBind();
        }

    }

    /// <summary>
    /// 一级栏目绑定
    /// </summary>
    private void DDlTopBind()
    {
        DDLTop.Items.Clear();
        DDLTop.DataSource = mydbglabal.MenuForType(1);
        DDLTop.DataTextField = "name";
        DDLTop.DataValueField = "id";
        DDLTop.DataBind();
    }
    protected void Btn_SaveArticles_Click(object sender, EventArgs e)
    {
        // The content value is passed untrimmed, the sixth argument is empty and the eighth is
        // "1".
        if (mydbglabal.ArticlesAdd(Txt_Title.Text.Trim(), Txt_Author.Text.Trim(), content1.Value, Txt_Source.Text.Trim(), Txt_Keywords.Text.Trim(), "", DDLTop.SelectedValue, "1",Txt_Description.Text.Trim()))
        {
            this.Page.RegisterStartupScript("", "<script>articlesAddSucess()</script>");
        }
        else
        {
            this.Page.RegisterStartupScript("", "<script> articlesAddError()</script>");
        }

    }
   
}
