/*
 * Lets a logged-in administrator add an article with one picture, or a product with up to seven
 * pictures. Each non-empty upload has its extension checked against the image decoders
 * System.Drawing reports. It is then saved under the site's image folder with a generated name and
 * recorded as a "/image/..." path. Once every upload has been handled, a single
 * DBGlabal.ArticlesAdd call stores the record. Any upload failure shows the uploaderror script and
 * returns before that call, so no record is written.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing.Imaging;
using Torvania.Base.Sqlite;

public partial class admin_ArticlesPicAdd : System.Web.UI.Page
{
    protected TextBox Txt_Title;
    protected TextBox Txt_Author;
    protected TextBox Txt_Source;
    protected TextBox Txt_Keywords;
    protected TextBox Txt_Description;
    /// <summary>
    /// Filled from MenuForType(2) on first load; its SelectedValue, the row's "id", is what both
    /// save handlers store as the record's category.
    /// </summary>
    protected DropDownList DDLTop;
    /// <summary>
    /// Btn_SaveArticles_Click reads only FileUpload1; FileUpload2 to FileUpload7 are read only by
    /// the product handler.
    /// </summary>
    protected FileUpload FileUpload1;
    protected FileUpload FileUpload2;
    protected FileUpload FileUpload3;
    protected FileUpload FileUpload4;
    protected FileUpload FileUpload5;
    protected FileUpload FileUpload6;
    protected FileUpload FileUpload7;
    protected TextBox Txt_Price;
    protected TextBox Txt_SendUrl;
    /// <summary>
    /// The article body is taken from Value as typed, without the Trim applied to the text boxes.
    /// </summary>
    protected HtmlTextArea content1;
    protected Button Btn_SaveArticles;
    protected Button Btn_SaveProduct;
    protected HtmlForm form1;

    /// <summary>
    /// Shared by the category binding and by both inserts.
    /// </summary>
    DBGlabal mydbglabal = new DBGlabal();
    /// <summary>
    /// Used only for RndNum(), the name prefix of product pictures 2 to 7.
    /// </summary>
    PublicMethods mypm = new PublicMethods();
    protected void Page_Load(object sender, EventArgs e)
    {
        // A client script rather than a server redirect moves the parent window, so the whole
        // framed admin area goes to the login page. Response.End stops the request, so no handler
        // runs for a visitor who is not logged in.
        if (!DBGlabal.AdminIsLogin())
        {
            System.Web.HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");  //对没登录的人员
            System.Web.HttpContext.Current.Response.End();
        }
        // Binding only on the first load keeps the administrator's chosen category through the
        // save postback; rebinding would reset SelectedValue before the click handler reads it.
        if (!IsPostBack)
        {
            DDlTopBind();
        }
    }
    private void DDlTopBind()
    {
        //类别绑定
        DDLTop.Items.Clear();
        // Each row must expose "name" for the visible text and "id" for the value passed to
        // ArticlesAdd.
        DDLTop.DataSource = mydbglabal.MenuForType(2);
        DDLTop.DataTextField = "name";
        DDLTop.DataValueField = "id";
        DDLTop.DataBind();
    }
    /// <summary>
    /// Expects the extension with its leading dot, as cut from the uploaded name. A decoder pattern
    /// such as "*.JPG" becomes ".JPG" after TrimStart('*'), and the comparison ignores case, so
    /// ".jpg" matches it.
    /// </summary>
    private static bool IsPictureExtension(string extension)
    {
        //后缀名须为图片解码器支持的类型
        if (extension.Length == 0)
        {
            // A name with no dot yields an empty extension, and that case is accepted without
            // checking any decoder.
            return true;
        }
        foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageDecoders())
        {
            // One decoder can list several patterns joined by ';', so each is tested separately;
            // the first match ends the search.
            foreach (string pattern in codec.FilenameExtension.Split(';'))
            {
                if (string.Equals(pattern.TrimStart('*'), extension, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
        }
        return false;
    }
    protected void Btn_SaveArticles_Click(object sender, EventArgs e)
    {
        String FilePath1, fileExtension1;
        string SourceFile1 = FileUpload1.PostedFile.FileName;
        string PicFileName = "";
        if (FileUpload1.PostedFile.FileName != "")
        {
            // LastIndexOf takes only the final suffix, so "photo.v2.png" gives ".png".
            int DotIndex1 = SourceFile1.LastIndexOf(".");  //后缀名
            fileExtension1 = DotIndex1 >= 0 ? SourceFile1.Substring(DotIndex1) : "";
            // The stored name ignores the client's file name: "admin", then the current tick
            // count, then the extension, e.g. "admin" + ticks + ".png".
            PicFileName = "admin" + DateTime.Now.Ticks.ToString() + fileExtension1; //上传后的文件名；
            try
            {
                if (!IsPictureExtension(fileExtension1))
                {
                    // Throwing inside the try sends a rejected type to the same catch as a failed
                    // save, so the user sees one error script for both.
                    throw new HttpException(400, "Unsupported picture type.");
                }
                // The path is resolved relative to this page, one folder above the admin folder.
                FilePath1 = Server.MapPath("../image/");
                FileUpload1.PostedFile.SaveAs(FilePath1 + PicFileName);
                // What gets stored is this site-relative URL, not the physical path used for
                // saving.
                PicFileName = "/image/" + PicFileName;
            }
            catch
            {
                // The catch handles every exception, and the return skips the insert, so an
                // article is never added without the picture that was chosen.
                this.Page.RegisterStartupScript("", "<script>uploaderror()</script>");//图片上传失败！原因说明
                return;
            }
        }
        else
        {
            // With no file chosen, the article is still added, with an empty picture path.
            PicFileName = "";
        }
        //-----------------------------------------图片上传

        if (mydbglabal.ArticlesAdd(Txt_Title.Text.Trim(), Txt_Author.Text.Trim(), content1.Value, Txt_Source.Text.Trim(), Txt_Keywords.Text.Trim(), PicFileName, DDLTop.SelectedValue, "2", Txt_Description.Text.Trim()))
        {
            // ArticlesAdd received the type argument "2" here; the product handler passes "5"
            // through a longer overload.
            this.Page.RegisterStartupScript("", "<script>articlespicAddSucess()</script>");//添加成功！

        }
        else
        {
            this.Page.RegisterStartupScript("", "<script>articlespicAddError()</script>");//添加失败！
        }
    }
    /// <summary>
    /// Repeats the single-picture steps for seven upload controls in order. If picture k fails, the
    /// handler returns at once; pictures saved before it stay in the image folder, and no record is
    /// added.
    /// </summary>
    protected void Btn_SaveProduct_Click(object sender, EventArgs e)
    {
        String FilePath1, fileExtension1;
        string SourceFile1 = FileUpload1.PostedFile.FileName;
        string PicFileName = "";
        if (FileUpload1.PostedFile.FileName != "")
        {
            int DotIndex1 = SourceFile1.LastIndexOf(".");  //后缀名
            fileExtension1 = DotIndex1 >= 0 ? SourceFile1.Substring(DotIndex1) : "";
            PicFileName = "admin" + DateTime.Now.Ticks.ToString() + fileExtension1; //上传后的文件名；
            try
            {
                if (!IsPictureExtension(fileExtension1))
                {
                    throw new HttpException(400, "Unsupported picture type.");
                }
                FilePath1 = Server.MapPath("../image/");
                FileUpload1.PostedFile.SaveAs(FilePath1 + PicFileName);
                PicFileName = "/image/" + PicFileName;
            }
            catch
            {
                this.Page.RegisterStartupScript("", "<script>uploaderror()</script>");//图片上传失败！原因说明
                return;
            }
        }
        else
        {
            PicFileName = "";
        }
        //---------------------------------图片1 ---图片上传

        String FileFullPath2, FileExtension2;
        string SourceFile2 = FileUpload2.PostedFile.FileName;
        string PicFileName2 = "";
        // Each slot is independent, so gaps are allowed: if picture 2 is empty and picture 3 is
        // set, PicFileName2 is "" and PicFileName3 holds a path.
        if (SourceFile2 != "")
        {
            int DotIndex2 = SourceFile2.LastIndexOf(".");  //后缀名
            FileExtension2 = DotIndex2 >= 0 ? SourceFile2.Substring(DotIndex2) : "";
            // Unlike picture 1, the name starts with mypm.RndNum() before the ticks. Pictures
            // saved within the same tick therefore get distinct names only if those prefixes
            // differ.
            PicFileName2 = mypm.RndNum() + DateTime.Now.Ticks.ToString() + FileExtension2; //上传后的文件名；
            try
            {
                if (!IsPictureExtension(FileExtension2))
                {
                    throw new HttpException(400, "Unsupported picture type.");
                }
                FileFullPath2 = Server.MapPath("../image/");
                FileUpload2.PostedFile.SaveAs(FileFullPath2 + PicFileName2);
                // The saved name gets the same "/image/" URL form as picture 1, so every picture
                // column is stored the same way.
                PicFileName2 = "/image/" + PicFileName2;
            }
            catch
            {
                this.Page.RegisterStartupScript("", "<script>uploaderror()</script>");//图片上传失败！原因说明
                return;
            }
        }
        else
        {
            PicFileName2 = "";
        }
        //---------------------------------图片2 ---图片上传

        String FileFullPath3, FileExtension3;
        string SourceFile3 = FileUpload3.PostedFile.FileName;
        string PicFileName3 = "";
        if (SourceFile3 != "")
        {
            int DotIndex3 = SourceFile3.LastIndexOf(".");  //后缀名
            // Same extension rule as the other slots: the text from the last dot, or "" when the
            // name has none.
            FileExtension3 = DotIndex3 >= 0 ? SourceFile3.Substring(DotIndex3) : "";
            PicFileName3 = mypm.RndNum() + DateTime.Now.Ticks.ToString() + FileExtension3; //上传后的文件名；
            try
            {
                if (!IsPictureExtension(FileExtension3))
                {
                    throw new HttpException(400, "Unsupported picture type.");
                }
                FileFullPath3 = Server.MapPath("../image/");
                FileUpload3.PostedFile.SaveAs(FileFullPath3 + PicFileName3);
                PicFileName3 = "/image/" + PicFileName3;
            }
            catch
            {
                this.Page.RegisterStartupScript("", "<script>uploaderror()</script>");//图片上传失败！原因说明
                return;
            }
        }
        else
        {
            PicFileName3 = "";
        }
        //---------------------------------图片3 ---图片上传

        String FileFullPath4, FileExtension4;
        string SourceFile4 = FileUpload4.PostedFile.FileName;
        string PicFileName4 = "";
        if (SourceFile4 != "")
        {
            int DotIndex4 = SourceFile4.LastIndexOf(".");  //后缀名
            // A file without a dot gets an empty extension here and passes IsPictureExtension, so
            // it is saved with no suffix.
            FileExtension4 = DotIndex4 >= 0 ? SourceFile4.Substring(DotIndex4) : "";
            PicFileName4 = mypm.RndNum() + DateTime.Now.Ticks.ToString() + FileExtension4; //上传后的文件名；
            try
            {
                if (!IsPictureExtension(FileExtension4))
                {
                    throw new HttpException(400, "Unsupported picture type.");
                }
                FileFullPath4 = Server.MapPath("../image/");
                FileUpload4.PostedFile.SaveAs(FileFullPath4 + PicFileName4);
                PicFileName4 = "/image/" + PicFileName4;
            }
            catch
            {
                this.Page.RegisterStartupScript("", "<script>uploaderror()</script>");//图片上传失败！原因说明
                return;
            }
        }
        else
        {
            PicFileName4 = "";
        }
        //---------------------------------图片4 ---图片上传

        String FileFullPath5, FileExtension5;
        string SourceFile5 = FileUpload5.PostedFile.FileName;
        string PicFileName5 = "";
        if (SourceFile5 != "")
        {
            int DotIndex5 = SourceFile5.LastIndexOf(".");  //后缀名
            FileExtension5 = DotIndex5 >= 0 ? SourceFile5.Substring(DotIndex5) : "";
            PicFileName5 = mypm.RndNum() + DateTime.Now.Ticks.ToString() + FileExtension5; //上传后的文件名；
            try
            {
                if (!IsPictureExtension(FileExtension5))
                {
                    throw new HttpException(400, "Unsupported picture type.");
                }
                // Every slot writes to the same image folder, so only the generated names keep the
                // files apart.
                FileFullPath5 = Server.MapPath("../image/");
                FileUpload5.PostedFile.SaveAs(FileFullPath5 + PicFileName5);
                PicFileName5 = "/image/" + PicFileName5;
            }
            catch
            {
                this.Page.RegisterStartupScript("", "<script>uploaderror()</script>");//图片上传失败！原因说明
                return;
            }
        }
        else
        {
            PicFileName5 = "";
        }
        //---------------------------------图片5 ---图片上传

        String FileFullPath6, FileExtension6;
        string SourceFile6 = FileUpload6.PostedFile.FileName;
        string PicFileName6 = "";
        if (SourceFile6 != "")
        {
            int DotIndex6 = SourceFile6.LastIndexOf(".");  //后缀名
            FileExtension6 = DotIndex6 >= 0 ? SourceFile6.Substring(DotIndex6) : "";
            PicFileName6 = mypm.RndNum() + DateTime.Now.Ticks.ToString() + FileExtension6; //上传后的文件名；
            try
            {
                if (!IsPictureExtension(FileExtension6))
                {
                    throw new HttpException(400, "Unsupported picture type.");
                }
                FileFullPath6 = Server.MapPath("../image/");
                FileUpload6.PostedFile.SaveAs(FileFullPath6 + PicFileName6);
                PicFileName6 = "/image/" + PicFileName6;
            }
            catch
            {
                // Pictures 1 to 5 have already been written by the time this slot can fail.
                this.Page.RegisterStartupScript("", "<script>uploaderror()</script>");//图片上传失败！原因说明
                return;
            }
        }
        else
        {
            PicFileName6 = "";
        }
        //---------------------------------图片6 ---图片上传

        String FileFullPath7, FileExtension7;
        string SourceFile7 = FileUpload7.PostedFile.FileName;
        string PicFileName7 = "";
        if (SourceFile7 != "")
        {
            int DotIndex7 = SourceFile7.LastIndexOf(".");  //后缀名
            // This is the last slot; once it succeeds or is empty, the insert below runs.
            FileExtension7 = DotIndex7 >= 0 ? SourceFile7.Substring(DotIndex7) : "";
            PicFileName7 = mypm.RndNum() + DateTime.Now.Ticks.ToString() + FileExtension7; //上传后的文件名；
            try
            {
                if (!IsPictureExtension(FileExtension7))
                {
                    throw new HttpException(400, "Unsupported picture type.");
                }
                FileFullPath7 = Server.MapPath("../image/");
                FileUpload7.PostedFile.SaveAs(FileFullPath7 + PicFileName7);
                PicFileName7 = "/image/" + PicFileName7;
            }
            catch
            {
                this.Page.RegisterStartupScript("", "<script>uploaderror()</script>");//图片上传失败！原因说明
                return;
            }
        }
        else
        {
            PicFileName7 = "";
        }
        //---------------------------------图片7 ---图片上传

        if (mydbglabal.ArticlesAdd(Txt_Title.Text.Trim(), Txt_Author.Text.Trim(), content1.Value, Txt_Source.Text.Trim(), Txt_Keywords.Text.Trim(), PicFileName, DDLTop.SelectedValue, "5", Txt_Description.Text.Trim(), Txt_SendUrl.Text.Trim(), Txt_Price.Text.Trim(), PicFileName2, PicFileName3, PicFileName4, PicFileName5, PicFileName6, PicFileName7))
        {
            // The picture paths went to ArticlesAdd in upload order: picture 1 in the same
            // position as in the article handler, then pictures 2 to 7 after SendUrl and Price.
            // Empty slots were passed as "".
            this.Page.RegisterStartupScript("", "<script>articlespicAddSucess()</script>");//添加成功！

        }
        else
        {
            // Reached when ArticlesAdd returns false; every picture chosen has already been saved
            // by this point.
            this.Page.RegisterStartupScript("", "<script>articlespicAddError()</script>");//添加失败！
        }
    }
}
