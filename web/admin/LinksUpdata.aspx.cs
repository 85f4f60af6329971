/*
 * Edits one link record chosen by the "id" request value. On the first request, Bind loads the
 * record into the form and keeps its type in ViewState. On save, the checkbox decides the path. A
 * checked box either clears the image (type "1") or stores a newly uploaded one (type "2"). An
 * unchecked box saves the current image URL with the kept type. Each outcome is reported to the
 * browser by registering a client script call.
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

public partial class admin_LinksUpdata : System.Web.UI.Page
{
    /// <summary>
    /// Kept in ViewState so the type read by Bind is still there when the save postback runs;
    /// before it is set, it reads as an empty string.
    /// </summary>
    private string type { get { return Convert.ToString(ViewState["type"]); } set { ViewState["type"] = value; } }//类型，随页面的ViewState回发
    DBGlabal mydb = new DBGlabal();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Sends the parent frame, not only this frame, to login.aspx, and Response.End stops the
        // page so no loading or saving runs.
        if (!DBGlabal.AdminIsLogin())
        {
            System.Web.HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");
            System.Web.HttpContext.Current.Response.End();
        }
        // Loading only on the first request keeps the user's edits in the textboxes from being
        // overwritten by database values on postback.
        if (!IsPostBack)
        {
            Bind();
        }
    }


    private void Bind()
    {
        // With no id there is no record to load, so only the datantwo() script is emitted.
        if (Request["id"] == null)
        {
            Page.RegisterStartupScript("", "<script>datantwo()</script>");
            return;
        }
        else
        {
            string id = Request["id"];
            ArrayList arr = mydb.LinksDataForID(id);
            // A list of one entry or fewer is treated as "not found"; a found record is read at
            // indexes 1 to 4: name, URL, image path, type.
            if (arr.Count <= 1)
            {
                Page.RegisterStartupScript("", "<script>datantwo()</script>");
                return;
            }
            else
            {
                Txt_WebName.Text = arr[1].ToString();
                Txt_WebUrl.Text = arr[2].ToString();
                // Type "1" marks a link without an image, so only the label changes; any other
                // type puts the stored path on Image1 for display and for a later unchecked save.
                if (arr[4].ToString() == "1")
                {
                    lblMenuName.Text = "无图";
                }
                else
                {
                    Image1.ImageUrl = arr[3].ToString();
                }
                type = arr[4].ToString();
            }
        }
    }
    
    protected void Btn_save_Click(object sender, EventArgs e)
    {
        // Checked means the image is being replaced or removed rather than kept.
        if (CheckBox1.Checked)
        {
            //直接更新
            if (FileUpload1.PostedFile.FileName == "")
            {
                // No file was posted, so the record is saved with an empty image path and type
                // "1".
                if (mydb.LinkUpdata(Request["id"].ToString(), Txt_WebName.Text.Trim(), Txt_WebUrl.Text.Trim(), "", "1"))
                {
                    Page.RegisterStartupScript("", "<script>linksupdatasucess()</script>");
                }
                else
                {
                    Page.RegisterStartupScript("", "<script>atcionno()</script>");
                }
                return;
            }
            else
            {
                //更新数据库加上图片,并且上传图片
                //图片
                //获取文件全名(path)
                string name = FileUpload1.PostedFile.FileName;
                string picname = "";

                // The extension is taken from the last dot, so "logo.big.png" gives ".png", and a
                // name with no dot gives an empty string to the image check.
                int index = name.LastIndexOf(".");
                string extension = index >= 0 ? name.Substring(index) : "";//.gif
                if (!PublicMethods.IsImageExtension(extension))
                {
                    Page.RegisterStartupScript("", "<script>uploaderror()</script>");
                    return;
                }
                // The current tick count builds names such as "admin" + ticks + ".png", so two
                // uploads of the same file get different names.
                string time = System.DateTime.Now.Ticks.ToString();
                picname = "admin" + time + extension;//新生成的名字
                string ServerPath;//路径
                try
                {

                    // If mapping the folder or saving the file throws, uploaderror() is emitted
                    // and the database is left unchanged.
                    ServerPath = Server.MapPath("../image/");
                    FileUpload1.PostedFile.SaveAs(ServerPath + picname);
                }
                catch
                {
                    Page.RegisterStartupScript("", "<script>uploaderror()</script>");
                    return;
                }
                // The database gets the path relative to the admin pages plus type "2", which
                // marks a link that has an image.
                if (mydb.LinkUpdata(Request["id"].ToString(), Txt_WebName.Text.Trim(), Txt_WebUrl.Text.Trim(), "../image/"+picname, "2"))
                {
                    Page.RegisterStartupScript("", "<script>linksupdatasucess()</script>");
                }
                else
                {
                    Page.RegisterStartupScript("", "<script>atcionno()</script>");
                }
                return;
            }
            
        }
        else
        {
            
            //更新数据库,路径是传来的值
            if (mydb.LinkUpdata(Request["id"].ToString(), Txt_WebName.Text.Trim(), Txt_WebUrl.Text.Trim(), Image1.ImageUrl, type))
            {
                // In the unchecked branch, the record was saved with the image URL Bind put on
                // Image1 and the type kept in ViewState, so the image is unchanged.
                Page.RegisterStartupScript("", "<script>linksupdatasucess()</script>");
            }
            else
            {
                Page.RegisterStartupScript("", "<script>atcionno()</script>");
            }
            return;
        }

        
    }

    
}
