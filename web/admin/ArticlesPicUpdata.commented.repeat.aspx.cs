/*
 * Edits an existing article and can replace its picture, from the admin area. On first load the
 * page checks the admin session, fills the menu dropdown and copies the stored article into the
 * form. It keeps the menu id, picture path and article id in view state so they survive postbacks.
 * Saving either keeps the stored picture or saves an uploaded image under a tick-based name. It
 * then writes every field back and reloads the form from the database.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Torvania.Base.Sqlite;

public partial class admin_ArticlesPicUpdata : System.Web.UI.Page
{
    private DBGlabal mydbglabal = new DBGlabal();
    private string menuid { get { return Convert.ToString(ViewState["menuid"]); } set { ViewState["menuid"] = value; } }//上一次栏目值
    private string handpic { get { return Convert.ToString(ViewState["handpic"]); } set { ViewState["handpic"] = value; } }//文章图片地址
    private string id { get { return Convert.ToString(ViewState["id"]); } set { ViewState["id"] = value; } }//文章id

    protected void Page_Load(object sender, EventArgs e)
    {


        // A script redirect is written so the parent frame, not just this page, goes to the login
        // page; ending the response stops the rest of the page from running.
        if (!DBGlabal.AdminIsLogin())
        {
            System.Web.HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");
            System.Web.HttpContext.Current.Response.End();
        }
        // Binding only on first load keeps the user's dropdown choice and form edits from being
        // overwritten on postback.
        if (!Page.IsPostBack)
        {
            DDlTopBind();
            pageload();
        }
    }
    private void DDlTopBind()
    {
        DDLTop.Items.Clear();
        DDLTop.DataSource = mydbglabal.MenuForType(2);
        DDLTop.DataTextField = "name";
        DDLTop.DataValueField = "id";
        DDLTop.DataBind();
        DDLTop.Items.Insert(0, new ListItem("请选择", "0"));
    }

    private void pageload()
    {
        if (Request["id"] == null)
        {
            Response.Redirect("ArticlesManage.aspx", false);
            return;
        }
        id =Request["id"];
        // The article comes back as a positional list: index 1 is the picture path, 2 keywords, 3
        // source, 4 menu id, 5 content, 6 author, 8 title and 9 description. An empty list leaves
        // the form blank.
        ArrayList articlesList = mydbglabal.Articles_ID(Request["id"]);

        if (articlesList.Count < 1)
        {
            return;
        }

        Txt_Title.Text = articlesList[8].ToString();
        Txt_Source.Text = articlesList[3].ToString();
        Txt_Keywords.Text = articlesList[2].ToString();
        Txt_Author.Text = articlesList[6].ToString();
        content1.Value = articlesList[5].ToString();
        menuid = articlesList[4].ToString();
        lblMenuName.Text = mydbglabal.MenuName(menuid);
        handpic = articlesList[1].ToString();
        Txt_Description.Text = articlesList[9].ToString();
    }




    protected void Btn_SaveArticles_Click(object sender, EventArgs e)
    {

            // With no file chosen, the picture path loaded earlier into view state is saved
            // unchanged.
            if (FileUpload1.PostedFile.FileName == "")
            {
                ArticlesPicAdd(handpic);
                return;
            }
            string file = FileUpload1.PostedFile.FileName;//原始文件名

            string picadd = ""; //最后保存到数据库里的文件名
            //获取系统时间作为文件名
            int p = file.LastIndexOf(".");
            // For "photo.JPG" the last dot is at index 5, giving ".JPG"; a name with no dot gives
            // an empty extension, which the image check then judges.
            string extension = p < 0 ? "" : file.Substring(p);
            if (!PublicMethods.IsImageExtension(extension))
            {
                this.Page.RegisterStartupScript("", "<script>uploaderror()</script>");
                return;
            }
            // The stored name is "admin" plus the current tick count plus the original extension,
            // so the saved name does not depend on the uploaded file name.
            picadd = "admin" + DateTime.Now.Ticks.ToString() + extension;

            String path;
            try
            {
                path = Server.MapPath("../image/");
                FileUpload1.PostedFile.SaveAs(path + picadd);
                picadd = "/image/" + picadd;//整理到数据库里的路径
            }
            catch
            {
                this.Page.RegisterStartupScript("", "<script>uploaderror()</script>");
                return;
            }


            ArticlesPicAdd(picadd);
        
    }



    private void ArticlesPicAdd(string handpic)
    {
        // The placeholder item "0" means no new menu was picked, so the menu id remembered from
        // load is kept; any other choice replaces it.
        if(DDLTop.SelectedValue=="0")
        {
            if (mydbglabal.Articles_Updata(handpic, Txt_Keywords.Text.Trim(), Txt_Source.Text.Trim(), menuid, content1.Value, Txt_Author.Text.Trim(), Txt_Title.Text.Trim(), id, Txt_Description.Text.Trim()))
            {
                // Reloading after a successful save refreshes the form, the view state values and
                // the menu label from what was stored.
                pageload();
                this.Page.RegisterStartupScript("", "<script>atcionok()</script>");
                return;
            }
            else
            {
                this.Page.RegisterStartupScript("", "<script> atcionno()</script>");
                return;
            }
        }
        
            if (mydbglabal.Articles_Updata(handpic, Txt_Keywords.Text.Trim(), Txt_Source.Text.Trim(),DDLTop.SelectedValue, content1.Value, Txt_Author.Text.Trim(), Txt_Title.Text.Trim(), id, Txt_Description.Text.Trim()))
            {
                pageload();
                this.Page.RegisterStartupScript("", "<script>atcionok()</script>");
                return;
            }
            else
            {
                this.Page.RegisterStartupScript("", "<script> atcionno()</script>");
                return;
            }
        
    }




}
