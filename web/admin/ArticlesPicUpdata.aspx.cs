/*
 * Lets a logged-in admin edit an existing article's text, menu and picture. On the first request
 * it fills a menu dropdown and loads the article named by the "id" query value into the form
 * fields. It also keeps the article id, menu id and picture path in ViewState so they are still
 * there when the save button posts back. On save it either keeps the stored picture or checks and
 * stores an uploaded image under ../image/. It then calls ArticlesPicAdd, which writes the update,
 * reloads the form and registers a client script that reports success or failure.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Collections;
using System.Data.SqlClient;
using Torvania.Base.Sqlite;
using System.Security.Cryptography;
using System.Drawing.Imaging;

public partial class admin_ArticlesPicUpdata : System.Web.UI.Page
{
    private DBGlabal mydbglabal = new DBGlabal();
    /// <summary>
    /// These properties read an empty string when nothing has been stored, because Convert.ToString
    /// of null returns an empty string.
    /// </summary>
    private string menuid { get { return Convert.ToString(ViewState["menuid"]); } set { ViewState["menuid"] = value; } }
    private string handpic { get { return Convert.ToString(ViewState["handpic"]); } set { ViewState["handpic"] = value; } }
    private string id { get { return Convert.ToString(ViewState["id"]); } set { ViewState["id"] = value; } }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.End stops the request here, so a visitor who is not logged in never reaches the
        // binding below.
        if (!DBGlabal.AdminIsLogin())
        {
            HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");
            HttpContext.Current.Response.End();
        }
        // Binding runs only on the first request, so a postback keeps the user's dropdown choice
        // and edited text.
        if (!IsPostBack)
        {
            DDlTopBind();
            pageload();
        }


    }

   
    private void DDlTopBind()
    {
        DDLTop.Items.Clear();
        DDLTop.DataSource= mydbglabal.MenuForType(2);
        DDLTop.DataTextField = "name";
        DDLTop.DataValueField = "id";
        DDLTop.DataBind();
        // The leading item has value "0", which ArticlesPicAdd reads as "keep the article's
        // current menu".
        DDLTop.Items.Insert(0,new ListItem("请选择", "0"));
    }
    private void pageload()
    {
        if (Request["id"] == null)
        {
            // Passing false does not end the response, so the return is what stops the loading
            // below.
            Response.Redirect("ArticlesManage.aspx", false);
            return;
        }
        id = Request["id"]; 
      // Fields are read by position: 8 title, 3 source, 2 keywords, 6 author, 5 content, 4 menu
      // id, 1 picture path, 9 description. An empty result leaves the form unchanged.
      ArrayList arr=  mydbglabal.Articles_ID(Request["id"]);
if(arr.Count<1)
{ return;}
      Txt_Title.Text = arr[8].ToString();
        Txt_Source.Text = arr[3].ToString();
        Txt_Keywords.Text = arr[2].ToString();
        Txt_Author.Text = arr[6].ToString();
        content1.Value = arr[5].ToString();
        menuid = arr[4].ToString();
        lblMenuName.Text = mydbglabal.MenuName(menuid);
        handpic = arr[1].ToString();
        Txt_Description.Text = arr[9].ToString();
    }
    protected void Btn_SaveArticles_Click(object sender, EventArgs e)
    {
        // An empty file name means no new picture was chosen, so the stored path is saved again.
        if (FileUpload1.PostedFile.FileName == "")
        {
            ArticlesPicAdd(handpic);
            return;
        }

        string filename = FileUpload1.PostedFile.FileName;
        string uploadfilename = "";
        // The extension is taken from the last dot and keeps the dot, so "a.b.Jpg" gives ".Jpg". A
        // name with no dot gives "", which the check rejects.
        int pos = filename.LastIndexOf(".");
        string extname = pos >= 0 ? filename.Substring(pos) : "";
        if (!IsImageExtension(extname))
        {
            this.Page.RegisterStartupScript("", "<script>uploaderror()</script>");
            return;
        }
        uploadfilename = "admin" + DateTime.Now.Ticks.ToString() + extname;

        try
        {
            string path = Server.MapPath("../image/");
            FileUpload1.PostedFile.SaveAs(path + uploadfilename);
            // The database stores a site-relative URL rather than the physical path, and it is
            // stored only after the save succeeds.
            uploadfilename = "/image/" + uploadfilename;
        }
        catch
        {
            this.Page.RegisterStartupScript("", "<script>uploaderror()</script>");
            return;
        }
        ArticlesPicAdd(uploadfilename);
    }

    private static bool IsImageExtension(string extname)
    {
        // The extension needs at least a dot and one character.
        if (extname.Length < 2)
            return false;
        // Decoders list patterns such as "*.JPG;*.JPEG", so ".jpg" becomes "*.JPG" and the match
        // ignores case.
        string wanted = "*" + extname.ToUpperInvariant();
        foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageDecoders())
        {
            if (codec.FilenameExtension == null)
                continue;
            foreach (string ext in codec.FilenameExtension.Split(';'))
            {
                if (ext.Trim().ToUpperInvariant() == wanted)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The parameter hides the handpic property. It holds either the stored path or the new upload
    /// path.
    /// </summary>
    private void ArticlesPicAdd(string  handpic)
    {
        // Both branches make the same update and differ only in which menu id they pass.
        if (DDLTop.SelectedValue == "0")
        {
            if (mydbglabal.Articles_Updata(handpic, Txt_Keywords.Text.Trim(), Txt_Source.Text.Trim(), menuid, content1.Value, Txt_Author.Text.Trim(), Txt_Title.Text.Trim(), id, Txt_Description.Text.Trim()))
            {
                // Reloading refreshes the form and ViewState from the database after the update.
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
}
