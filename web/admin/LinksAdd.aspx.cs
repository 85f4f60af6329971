/*
 * Adds a link with a name and URL through mydb.LinksAdd for a logged-in administrator, optionally
 * with an uploaded image. With no file chosen, the link is stored with an empty image path and
 * flag "1". Otherwise the extension is checked, the file is saved under ../image/ with a generated
 * name, and the link is stored with that path and flag "2". A failed check or save returns before
 * anything is stored.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Torvania.Base.Sqlite;
public class admin_LinksAdd : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected TextBox Txt_WebName;
    protected TextBox Txt_WebUrl;
    protected FileUpload FileUpload1;
    protected Button Btn_save;
    protected HtmlForm form1;
    private DBGlabal mydb = new DBGlabal();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Ending the response here keeps Btn_save_Click from running, so no link is added for a
        // visitor who is not logged in.
        if (!DBGlabal.AdminIsLogin())
        {
            System.Web.HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");
            System.Web.HttpContext.Current.Response.End();
        }

    }
    private static bool IsImageExtension(string extension)
    {
        switch (extension.ToLowerInvariant())
        {
            case ".jpg":
            case ".jpeg":
            case ".gif":
            case ".png":
            case ".bmp":
                return true;
            default:
                return false;
        }
    }
    protected void Btn_save_Click(object sender, EventArgs e)
    {
        // An empty posted file name means no file was chosen, so the link is saved without an
        // image and the method returns before the extension check.
        if (FileUpload1.PostedFile.FileName == "")
        {
            if (mydb.LinksAdd(Txt_WebName.Text.Trim(), Txt_WebUrl.Text.Trim(), "", "1"))
            {
                this.Page.RegisterStartupScript("", "<script>lkinsaddsucess()</script>");
            }
            else
            {
                this.Page.RegisterStartupScript("", "<script>atcionno()</script>");
            }
            return;
        }
        string streamFile = FileUpload1.PostedFile.FileName;
        //获取文件的完整名称(包括后缀)
        string storeName = "";
        int Length, startIndex;
        string fileExtension;
        // The extension runs from the last dot to the end: "logo.png" gives ".png", and a name
        // without a dot gives an empty extension, which is rejected.
        startIndex = streamFile.LastIndexOf(".");
        if (startIndex < 0)
        {
            startIndex = streamFile.Length;
        }
        Length = streamFile.Length - startIndex;
        fileExtension = streamFile.Substring(startIndex, Length);
        if (!IsImageExtension(fileExtension))
        {
            this.Page.RegisterStartupScript("", "<script>uploaderror()</script>");
            return;
        }
        // The generated name is "admin" plus the current tick count and the original extension.
        // The path stored with the link uses the same "../image/" prefix the file is saved under.
        storeName = "admin" + DateTime.Now.Ticks.ToString() + fileExtension;
        try
        {
            string webPath = Server.MapPath("../image/");
            FileUpload1.PostedFile.SaveAs(webPath + storeName);
        }
        catch (Exception)
        {
            this.Page.RegisterStartupScript("", "<script>uploaderror()</script>");
            return;
        }
        if (mydb.LinksAdd(Txt_WebName.Text.Trim(),Txt_WebUrl.Text.Trim(), "../image/" + storeName, "2"))
        {
            this.Page.RegisterStartupScript("", "<script>lkinsaddsucess()</script>");
        }
        else
        {
            this.Page.RegisterStartupScript("", "<script>atcionno()</script>");
        }
    }
}
