/*
 * Admin home page that only checks the admin login; on failure it sends the parent frame to
 * login.aspx and ends the response.
 */
using System;
using System.Web;

using Torvania.Base.Sqlite;

public partial class admin_Default : System.Web.UI.Page
{
    DBGlabal mydbglabal = new DBGlabal();
    protected void Page_Load(object sender, EventArgs e)
    {//判断是否已登陆
        if (!DBGlabal.AdminIsLogin())
        {
            System.Web.HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");
            System.Web.HttpContext.Current.Response.End();
        }


    }
}
