/*
 * Checks the trimmed user name and password through AdminUserLogin, sending a match to the admin
 * home page and otherwise running the client's loginno script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Torvania.Base.Sqlite;

public partial class admin_Login : System.Web.UI.Page
{
    private DBGlabal mydb = new DBGlabal();
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void Btn_OK_Click(object sender, EventArgs e)
    {
        if (mydb.AdminUserLogin(Txt_UserName.Text.Trim(), Txt_UserPass.Text.Trim()))
        {
            Response.Redirect("Default.aspx", false);
        }
        else
        {
            this.Page.RegisterStartupScript("", "<script>loginno()</script>");
        }
    }
}
