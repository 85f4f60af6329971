/*
 * Admin page for adding an article with an optional picture. On load it sends visitors who are not
 * logged in as admin to login.aspx and, on the first request only, fills the DDLTop dropdown with
 * type-2 menu entries. On save it checks the upload's extension, stores the file under ../image/
 * with a tick-based name, then calls ArticlesAdd with the trimmed form fields, the image path, the
 * selected menu id and the fixed value "2". It reports the outcome through startup scripts.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Torvania.Base.Sqlite;

public partial class admin_ArticlesPicAdd : System.Web.UI.Page
{
    private DBGlabal mydbglabal = new DBGlabal();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!DBGlabal.AdminIsLogin())
        {
            HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");
            // Ending the response stops the page from running further, so no content is rendered
            // for a visitor who is not logged in.
            HttpContext.Current.Response.End();
        }
        if (!IsPostBack)
        {
            // Binding only when the page is not a postback keeps the user's dropdown choice when
            // Save posts back.
            DDlTopBind();
        }
    }
    #region 绑定下拉菜单
    private void DDlTopBind()
    {
        DDLTop.Items.Clear();
        DDLTop.DataSource = mydbglabal.MenuForType(2);
        DDLTop.DataTextField = "name";
        DDLTop.DataValueField = "id";
        DDLTop.DataBind();
    }
    #endregion

    protected void Btn_SaveArticles_Click(object sender, EventArgs e)
    {
        string imgname = FileUpload1.PostedFile.FileName;
        string realName = "";
        if (FileUpload1.PostedFile.FileName != "")
        {

            int extindex = imgname.LastIndexOf(".");//获取文件后缀位置    
            // The extension is taken from the last dot, so "a.b.jpg" gives ".jpg" and a name with
            // no dot gives an empty string.
            string ExtName = extindex >= 0 ? imgname.Substring(extindex) : "";//获取文件后缀     
            if (!PublicMethods.IsImageExtension(ExtName))
            {
                this.Page.RegisterStartupScript("", "<script>uploaderror()</script>");
                return;
            }
            // Ticks make the name differ between saves, e.g. "admin" + ticks + ".png", so the
            // client's file name is never used on disk.
            realName = "admin" + DateTime.Now.Ticks.ToString() + ExtName;
            string Path;
            try
            {
                Path = Server.MapPath("../image/");
                FileUpload1.PostedFile.SaveAs(Path + realName);

                // The site-root-relative path is what gets stored with the article.
                realName = "/image/" + realName;

            }
            catch
            {
                this.Page.RegisterStartupScript("", "<script>uploaderror()</script>");
                return;
            }
        }
        else
        {
            // With no upload, an empty image path is passed to ArticlesAdd.
            realName = "";
        }
        if (mydbglabal.ArticlesAdd(Txt_Title.Text.Trim(), Txt_Author.Text.Trim(), content1.Value, Txt_Source.Text.Trim(), Txt_Keywords.Text.Trim(), realName, DDLTop.SelectedValue, "2", Txt_Description.Text.Trim()))
        {
            this.Page.RegisterStartupScript("", "<script>articlespicAddSucess()</script>");
        }
        else
        {
            this.Page.RegisterStartupScript("", "<script>articlespicAddError()</script>");
        }
    }
}
