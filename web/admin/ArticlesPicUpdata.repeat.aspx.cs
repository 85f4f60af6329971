/*
 * Edit form for an existing article and its picture. On first load, after the admin login check,
 * it fills the top menu dropdown and loads the article's fields by id. It keeps the id, menu id
 * and current picture path in ViewState so the save postback can reuse them. On save, an optional
 * uploaded image replaces the picture path. ArticlesPicAdd then writes every field through
 * Articles_Updata, reloads the form and emits a client script that reports success or failure.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Torvania.Base.Sqlite;
public partial class admin_ArticlesPicUpdata : System.Web.UI.Page
{
    private DBGlabal mydbglabal = new DBGlabal();

    /// <summary>
    /// Convert.ToString on a missing ViewState key yields "", so these read as empty until pageload
    /// sets them.
    /// </summary>
    private string menuid { get { return Convert.ToString(ViewState["menuid"]); } set { ViewState["menuid"] = value; } }
    private string handpic { get { return Convert.ToString(ViewState["handpic"]); } set { ViewState["handpic"] = value; } }
    private string id { get { return Convert.ToString(ViewState["id"]); } set { ViewState["id"] = value; } }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!DBGlabal.AdminIsLogin())
        {
            System.Web.HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");
            // Response.End stops the page right after the script that sends the parent frame to
            // login.aspx, so no form data is bound for a logged-out user.
            System.Web.HttpContext.Current.Response.End();
        }
        // Binding only on the first request keeps postbacks from overwriting the values the user
        // just edited with the stored ones.
        if (!IsPostBack)
        {
            DDlTopBind();
           pageload();
        }
    }
    #region  视图
        private void DDlTopBind()
        {
            DDLTop.Items.Clear();
            DDLTop.DataSource = mydbglabal.MenuForType(2);
            DDLTop.DataTextField = "name";
            DDLTop.DataValueField = "id";
            DDLTop.DataBind();
            // The "0" placeholder is inserted after DataBind so the bind does not wipe it;
            // ArticlesPicAdd reads "0" as "keep the current menu".
            DDLTop.Items.Insert(0, new ListItem("请选择", "0"));
        }

        private void pageload()
        {
            if (Request["id"] == null)
            {
                // Redirect with false does not end the response, so the return is what stops the
                // form fill.
                Response.Redirect("ArticlesManage.aspx",false);
                return;
            }

            id = Request["id"];



            ArrayList mylist = mydbglabal.Articles_ID(Request["id"]);
            // An empty list leaves the form blank while id is already stored.
            if (mylist.Count < 1)
            {
                return;
            }
            // The fixed positions must match the order in which Articles_ID returns the article's
            // values.
            Txt_Title.Text = mylist[8].ToString();
            Txt_Source.Text =mylist[3].ToString();
            Txt_Keywords.Text=mylist[2].ToString();
            Txt_Author.Text = mylist[6].ToString();
            content1.Value = mylist[5].ToString();
            menuid=mylist[4].ToString();
            // The label shows the current menu while the dropdown stays on the placeholder.
            lblMenuName.Text=mydbglabal.MenuName(menuid);
            handpic = mylist[1].ToString();
            Txt_Description.Text = mylist[9].ToString();
    

        }


    #endregion
        protected void Btn_SaveArticles_Click(object sender, EventArgs e)
        {



            // With no file chosen, the picture path saved in ViewState is kept unchanged.
            if (FileUpload1.PostedFile.FileName == "")
            {
                ArticlesPicAdd(handpic);
                return;
            }

            string picname = FileUpload1.PostedFile.FileName;
            string saveName = "";
            // The extension is taken from the last dot, so "a.b.PNG" gives ".PNG"; a name with no
            // dot gives "".
            int k = picname.LastIndexOf(".");
            string extension = k >= 0 ? picname.Substring(k) : "";
            if (!PublicMethods.IsImageExtension(extension))
            {
                this.Page.RegisterStartupScript("", "<script>uploaderror()</script>");
                return;
            }
            // The tick count gives a new file name on each upload, for example "admin" plus ticks
            // plus ".jpg".
            saveName = "admin" + DateTime.Now.Ticks + extension;
            string path;
            try
            {
                path = Server.MapPath("../image/");
                FileUpload1.PostedFile.SaveAs(path + saveName);
                // The site-rooted path is set only after SaveAs succeeds, so a failed save never
                // reaches the database.
                saveName = "/image/" + saveName;
            }
            catch
            {
                // Any failure while mapping or saving shows uploaderror and skips the update.
                this.Page.RegisterStartupScript("", "<script>uploaderror()</script>");
                return;
            }

            ArticlesPicAdd(saveName);


        }
        #region 逻辑

    private void ArticlesPicAdd(string handpic)
    {

        // For the placeholder the ViewState menuid is written back; otherwise the selected menu
        // replaces it.
        if (DDLTop.SelectedValue == "0")
        {
            if (mydbglabal.Articles_Updata(handpic, Txt_Keywords.Text.Trim(), Txt_Source.Text.Trim(), menuid, content1.Value, Txt_Author.Text.Trim(), Txt_Title.Text.Trim(), id, Txt_Description.Text.Trim()))
            {
                // Reloading after a successful update refreshes the fields, menu label and
                // ViewState from the stored row.
                pageload();
                this.Page.RegisterStartupScript("", "<script>atcionok()</script>");

            }
            else
            {
                this.Page.RegisterStartupScript("", "<script> atcionno()</script>");

            }
        }
        else
        {
            if (mydbglabal.Articles_Updata(handpic, Txt_Keywords.Text.Trim(), Txt_Source.Text.Trim(), DDLTop.SelectedValue, content1.Value, Txt_Author.Text.Trim(), Txt_Title.Text.Trim(), id, Txt_Description.Text.Trim()))
            {
                pageload();
                this.Page.RegisterStartupScript("", "<script>atcionok()</script>");
            }
            else
            {
                this.Page.RegisterStartupScript("", "<script> atcionno()</script>");

            }
        }

    }
        #endregion

}
