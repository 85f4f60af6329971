/*
 * Lets a logged-in admin edit one existing article, chosen by the id in the query string. On first
 * load it fills the menu drop-down and copies the stored fields into the form. The article id,
 * menu id and picture value are kept in view state so the save handler still has them on postback;
 * the picture is not editable here. Saving writes the form back through Articles_Updata and then
 * reloads the fields from the database.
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

public partial class admin_ArticlesUpdata : System.Web.UI.Page
{
    DBGlabal mydbglabal = new DBGlabal();
    /// <summary>
    /// These values live in view state because page fields do not survive between requests.
    /// Convert.ToString turns a missing entry into an empty string.
    /// </summary>
    private string menuid { get { return Convert.ToString(ViewState["menuid"]); } set { ViewState["menuid"] = value; } }
    private string handpic { get { return Convert.ToString(ViewState["handpic"]); } set { ViewState["handpic"] = value; } }
    private string id { get { return Convert.ToString(ViewState["id"]); } set { ViewState["id"] = value; } }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!DBGlabal.AdminIsLogin())
        {
            HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");
            // Ending the response stops the rest of the page lifecycle, so nothing is loaded or
            // saved for a visitor who is not logged in.
            HttpContext.Current.Response.End();
        }
        if (!IsPostBack)
        {
            DDlTopBind();
            pageload();
        }
    }

    //动态绑定列表菜单
    private void DDlTopBind()
    {
        DDLTop.Items.Clear();
        //id,name
        DDLTop.DataSource = mydbglabal.MenuForType(1);
        DDLTop.DataTextField = "name";
        DDLTop.DataValueField = "id";
        DDLTop.DataBind();
        //添加初始 请选择
        DDLTop.Items.Insert(0, new ListItem("请选择", "0"));
    }

    #region 编辑
    private void pageload()
    {
        //A.id,picurl,[KeyWords],[Source],[MenuID],DetailConent,s.loginname,a.Status,[Title],Description   
        if (Request["id"] == null)
        {
            Response.Redirect("ArticlesManage.aspx", false);
            return;
        }
        id = Request["id"];
        ArrayList arrly = mydbglabal.Articles_ID(Request["id"]);
        // An id with no matching article leaves the form empty, and menuid and handpic stay unset.
        if (arrly.Count < 1)
        {
            return;
        }
        this.Txt_Title.Text = arrly[8].ToString();
        this.Txt_Source.Text = arrly[3].ToString();
        this.Txt_Keywords.Text = arrly[2].ToString();
        // Index 6 is the login name column, so the author box shows that account name.
        this.Txt_Author.Text = arrly[6].ToString();
        this.content1.Value = arrly[5].ToString();
        menuid = arrly[4].ToString();
        lblMenuName.Text = mydbglabal.MenuName(menuid);
        handpic = arrly[1].ToString();
        this.Txt_Description.Text = arrly[9].ToString();
    }

    #endregion

    #region 保存文章
    protected void Btn_SaveArticles_Click(object sender, EventArgs e)
    {
        // Selection "0" keeps the article under the original menu held in view state; any other
        // choice moves it to the selected menu.
        if (DDLTop.SelectedValue == "0")
        {
            if (mydbglabal.Articles_Updata(handpic, Txt_Keywords.Text.Trim(),
                Txt_Source.Text.Trim(), menuid, this.content1.Value,
                Txt_Author.Text.Trim(), Txt_Title.Text.Trim(), id, Txt_Description.Text.Trim()))
            {
                // Reloading shows the values as they were actually stored by the update.
                pageload();
                this.RegisterStartupScript("", "<script>atcionok()</script>");
            }
            else
            {
                this.RegisterStartupScript("", "<script> atcionno()</script>");
            }
        }
        else
        {
            if (mydbglabal.Articles_Updata(handpic, Txt_Keywords.Text.Trim(), Txt_Source.Text.Trim(),
                DDLTop.SelectedValue, this.content1.Value, Txt_Author.Text.Trim(), Txt_Title.Text.Trim(),
                id, Txt_Description.Text.Trim()))
            {
                pageload();
                this.RegisterStartupScript("", "<script>atcionok()</script>");
            }
            else
            {
                this.RegisterStartupScript("", "<script> atcionno()</script>");
            }
          
        }
    }
    #endregion
}
