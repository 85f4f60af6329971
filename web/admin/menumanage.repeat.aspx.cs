/*
 * Admin menu page that runs the same login redirect and then shows the string from
 * MenuForAllToMainManage in a label.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Torvania.Base.Sqlite;

public partial class menumanage : System.Web.UI.Page
{
    private DBGlabal mydbglabal = new DBGlabal();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!DBGlabal.AdminIsLogin())
        {
            HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");
            HttpContext.Current.Response.End();
        }
        // Rebinding runs on every request, postbacks included, so the label is rebuilt from the
        // data each time.
        MenuAllBind();
    }
    #region 绑定所有菜单
    private void MenuAllBind()
    {
        Lbl_MenuALL.Text = mydbglabal.MenuForAllToMainManage();
    }
    #endregion
}
