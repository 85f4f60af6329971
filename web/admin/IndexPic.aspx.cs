/*
 * Lets a logged-in administrator upload images for seven fixed slots and record each one in site
 * configuration. Each button handler passes its slot number to uploadpic. That method picks the
 * matching upload control, checks the extension with IsImageExtension, and saves the file under
 * images/ below the template path. It then writes the stored path and a caption to that slot's
 * configuration key. Page_Load ends the response for visitors who are not logged in, and results
 * reach the browser only as startup scripts calling client functions.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Torvania.Base.Sqlite;
public class admin_IndexPic : System.Web.UI.Page
{
    protected FileUpload FileUpload7;
    protected TextBox TextBox7;
    protected Button Button7;
    protected FileUpload FileUpload1;
    protected TextBox TextBox1;
    protected Button Button1;
    protected FileUpload FileUpload2;
    protected TextBox TextBox2;
    protected Button Button2;
    protected FileUpload FileUpload3;
    protected TextBox TextBox3;
    protected Button Button3;
    protected FileUpload FileUpload4;
    protected TextBox TextBox4;
    protected Button Button4;
    protected FileUpload FileUpload5;
    protected TextBox TextBox5;
    protected Button Button5;
    protected FileUpload FileUpload6;
    protected TextBox TextBox6;
    protected Button Button6;
    protected HtmlForm form1;
    /// <summary>
    /// One helper per page instance, used for the template path and for the configuration update
    /// after a successful save.
    /// </summary>
    private DBGlabal mydb = new DBGlabal();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Page_Load runs before the click handlers, so ending the response here means no upload
        // code executes for a visitor who is not logged in; the redirect is applied to the parent
        // window rather than this page alone.
        if (!DBGlabal.AdminIsLogin())
        {
            System.Web.HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");
            System.Web.HttpContext.Current.Response.End();
        }
    }
    /// <summary>
    /// The slot number selects both the upload control to read and, after saving, the configuration
    /// key to write; the handlers below pass only "1" to "7", so the default branches are not
    /// reached from this page.
    /// </summary>
    void uploadpic(string ButtonID)
    {
        string streamFile = string.Empty;
        string storeName = "";
        switch (ButtonID)
        {
            case "7":
                streamFile = FileUpload7.PostedFile.FileName;
                break;
            case "6":
                streamFile = FileUpload6.PostedFile.FileName;
                break;
            case "5":
                streamFile = FileUpload5.PostedFile.FileName;
                break;
            case "4":
                streamFile = FileUpload4.PostedFile.FileName;
                break;
            case "3":
                streamFile = FileUpload3.PostedFile.FileName;
                break;
            case "2":
                streamFile = FileUpload2.PostedFile.FileName;
                break;
            case "1":
                streamFile = FileUpload1.PostedFile.FileName;
                break;
            default:
                streamFile = "cuowu.gif";
                break;
        }
        //获取文件的完整名称(包括后缀)
        storeName = "";
        int Length, startIndex;
        string fileExtension;
        string webPath;
        // The extension runs from the last dot to the end. For "Photo.JPG" the last dot is at
        // index 5, so Length = 9 - 5 = 4 and fileExtension is ".JPG". With no dot, startIndex
        // becomes the length and the extension is empty, which IsImageExtension rejects.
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
        // The client's file name is replaced by "admin" plus the current tick count, keeping the
        // extension in its original case, e.g. "admin123456.JPG".
        storeName = "admin" + DateTime.Now.Ticks.ToString() + fileExtension;
        try
        {
            // The ".." prefix resolves the folder one level above this page's folder, followed by
            // the template path and images/.
            webPath = Server.MapPath(".." + mydb.WebTemplatePath() + "images/");
            switch (ButtonID)
            {
                case "7":
                    FileUpload7.PostedFile.SaveAs(webPath + storeName);
                    break;
                case "6":
                    FileUpload6.PostedFile.SaveAs(webPath + storeName);
                    break;
                case "5":
                    FileUpload5.PostedFile.SaveAs(webPath + storeName);
                    break;
                case "4":
                    FileUpload4.PostedFile.SaveAs(webPath + storeName);
                    break;
                case "3":
                    FileUpload3.PostedFile.SaveAs(webPath + storeName);
                    break;
                case "2":
                    FileUpload2.PostedFile.SaveAs(webPath + storeName);
                    break;
                case "1":
                    FileUpload1.PostedFile.SaveAs(webPath + storeName);
                    break;
                default:
                    streamFile = "cuowu.gif";
                    break;
            }

        }
        catch (Exception)
        {
            this.Page.RegisterStartupScript("", "<script>uploaderror()</script>");
            return;
        }
        // Slot 7 writes "picdan" and slots 1 to 6 write "indexpic1" to "indexpic6". The value
        // joins the saved path and the trimmed caption with "|", e.g.
        // "images/admin123456.png|Spring sale". Only the branch matching ButtonID runs, so one
        // result script is registered per request.
        if (ButtonID == "7")
        {
            if (mydb.WebConfigUpdata("picdan", "images/" + storeName + "|" + TextBox7.Text.Trim()))
            {
                this.Page.RegisterStartupScript("", "<script>atcionok()</script>");
            }
            else
            {
                this.Page.RegisterStartupScript("", "<script>atcionno()</script>");
            }
        }
        if (ButtonID == "6")
        {
            if (mydb.WebConfigUpdata("indexpic6", "images/" + storeName + "|" + TextBox6.Text.Trim()))
            {
                this.Page.RegisterStartupScript("", "<script>atcionok()</script>");
            }
            else
            {
                this.Page.RegisterStartupScript("", "<script>atcionno()</script>");
            }
        }
        if (ButtonID == "5")
        {
            if (mydb.WebConfigUpdata("indexpic5", "images/" + storeName + "|" + TextBox5.Text.Trim()))
            {
                this.Page.RegisterStartupScript("", "<script>atcionok()</script>");
            }
            else
            {
                this.Page.RegisterStartupScript("", "<script>atcionno()</script>");
            }
        }
        if (ButtonID == "4")
        {
            if (mydb.WebConfigUpdata("indexpic4", "images/" + storeName + "|" + TextBox4.Text.Trim()))
            {
                this.Page.RegisterStartupScript("", "<script>atcionok()</script>");
            }
            else
            {
                this.Page.RegisterStartupScript("", "<script>atcionno()</script>");
            }
        }
        if (ButtonID == "3")
        {
            if (mydb.WebConfigUpdata("indexpic3", "images/" + storeName + "|" + TextBox3.Text.Trim()))
            {
                this.Page.RegisterStartupScript("", "<script>atcionok()</script>");
            }
            else
            {
                this.Page.RegisterStartupScript("", "<script>atcionno()</script>");
            }
        }
        if (ButtonID == "2")
        {
            if (mydb.WebConfigUpdata("indexpic2", "images/" + storeName + "|" + TextBox2.Text.Trim()))
            {
                this.Page.RegisterStartupScript("", "<script>atcionok()</script>");
            }
            else
            {
                this.Page.RegisterStartupScript("", "<script>atcionno()</script>");
            }
        }
        if (ButtonID == "1")
        {
            if (mydb.WebConfigUpdata("indexpic1", "images/" + storeName + "|" + TextBox1.Text.Trim()))
            {
                this.Page.RegisterStartupScript("", "<script>atcionok()</script>");
            }
            else
            {
                this.Page.RegisterStartupScript("", "<script>atcionno()</script>");
            }
        }
    }
    /// <summary>
    /// Compares case-insensitively against five image extensions including the leading dot; an
    /// empty extension returns false.
    /// </summary>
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
    /// <summary>
    /// Each handler only forwards its own slot number.
    /// </summary>
    protected void Button7_Click(object sender, EventArgs e)
    {
        uploadpic("7");
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        uploadpic("1");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        uploadpic("2");
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        uploadpic("3");
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        uploadpic("4");
    }
    protected void Button5_Click(object sender, EventArgs e)
    {
        uploadpic("5");
    }
    protected void Button6_Click(object sender, EventArgs e)
    {
        uploadpic("6");
    }
}
