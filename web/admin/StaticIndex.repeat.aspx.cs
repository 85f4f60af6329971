/*
 * Gives a logged-in admin three buttons, one each for the index page, all articles and all menus.
 * Each button runs one Indexa generation method and shows the string it returns in that button's
 * label.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Torvania.Base.Sqlite;

public partial class admin_StaticIndex : System.Web.UI.Page
{
    Indexa MyIndex = new Indexa();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!DBGlabal.AdminIsLogin())
        {
            HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");
            HttpContext.Current.Response.End();
        }
    }
    protected void Btn_index_Click(object sender, EventArgs e)
    {
        // The atcionok script is emitted whatever text StaticPro_Index returns.
        Label1.Text = MyIndex.StaticPro_Index();
        this.RegisterStartupScript("", "<script>atcionok()</script>");
    }
    protected void Btn_Articles_all_Click(object sender, EventArgs e)
    {
        Label2.Text = MyIndex.StaticPro_Aritcles_All();
        this.RegisterStartupScript("", "<script>atcionok()</script>");
    }
    protected void Btn_Menu_All_Click(object sender, EventArgs e)
    {
        Label3.Text = MyIndex.StaticPro_Menu_All();
        this.RegisterStartupScript("", "<script>atcionok()</script>");
    }
}
