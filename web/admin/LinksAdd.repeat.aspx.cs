/*
 * Adds a link record from an admin form, either as text only or with an uploaded image. With no
 * file chosen, it stores the name and URL with an empty image path and type "1". With a file, it
 * checks the extension and saves the image in the site's image folder under a generated name. It
 * then stores that relative path with type "2".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Torvania.Base.Sqlite;

public partial class admin_LinksAdd : System.Web.UI.Page
{
    DBGlabal mydb = new DBGlabal();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!DBGlabal.AdminIsLogin())
        {
            HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");
            HttpContext.Current.Response.End();
        }
    }


    //添加
    protected void Btn_save_Click(object sender, EventArgs e)
    {
        if (FileUpload1.PostedFile.FileName == "")
        {
            if (mydb.LinksAdd(Txt_WebName.Text.Trim(), Txt_WebUrl.Text.Trim(), "", "1"))
            {
                this.RegisterStartupScript("", "<script>lkinsaddsucess()</script>");
            }
            else
            {
                this.RegisterStartupScript("", "<script>atcionno()</script>");
            }

        }
        else
        {
            string filepath = FileUpload1.PostedFile.FileName;
            string uploadname = "";
            int number = filepath.LastIndexOf(".");
            // For "logo.png", LastIndexOf gives 4 and the extension is ".png". A name with no dot
            // yields an empty extension, which is passed to IsImageExtension as it is.
            string extion = number >= 0 ? filepath.Substring(number) : "";
            if (!PublicMethods.IsImageExtension(extion))
            {
                this.RegisterStartupScript("", "<script>uploaderror()</script>");
                return;
            }
            // DateTime.Now.Ticks gives uploads made at different instants different stored names,
            // so a new image does not overwrite an earlier one that had the same client file name.
            uploadname = "admin" + DateTime.Now.Ticks.ToString() + extion;
            string uploadpath;
            try
            {
                uploadpath = Server.MapPath("../image/");
                FileUpload1.PostedFile.SaveAs(uploadpath + uploadname);
            }
            catch
            {
                this.RegisterStartupScript("", "<script>uploaderror()</script>");
                return;
            }
            //存储图片路径
            if (mydb.LinksAdd(Txt_WebName.Text.Trim(), Txt_WebUrl.Text.Trim(), "../image/"
                + uploadname, "2"))
            {
                this.RegisterStartupScript("", "<script>lkinsaddsucess()</script>");
            }
            else
            {
                this.RegisterStartupScript("", "<script>atcionno()</script>");
            }
        }
    }

}
