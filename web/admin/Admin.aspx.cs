/*
 * Lets a logged-in administrator change a password and a name. Page_Load turns away sessions that
 * fail DBGlabal.AdminIsLogin. The save button passes the trimmed text box values to AdminUpdate
 * and registers a client script reporting success or failure.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Torvania.Base.Sqlite;
public partial class admin_Admin : System.Web.UI.Page
{
    DBGlabal mydb = new DBGlabal();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!DBGlabal.AdminIsLogin())
        {
            HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");
            // Ending the response here stops the page's later events, so the save handler never
            // runs without a login.
            HttpContext.Current.Response.End();
        }


    }
    protected void Btn_SaveArticles_Click(object sender, EventArgs e)
    {
        if (mydb.AdminUpdate(Txt_UserPass.Text.Trim(),Txt_Name.Text.Trim()))
        {
            this.Page.RegisterStartupScript("", "<script>atcionok()</script>");
            return;

        }
        else
        {
            this.Page.RegisterStartupScript("", "<script> atcionno()</script>");
        }
    }
}
