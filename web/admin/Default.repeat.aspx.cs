/*
 * Admin default page that only runs the login check: without an admin login it points the parent
 * frame at login.aspx and ends the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Torvania.Base.Sqlite;

public partial class admin_Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!DBGlabal.AdminIsLogin())
        {
            HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");
            HttpContext.Current.Response.End();
        }
    }
}
