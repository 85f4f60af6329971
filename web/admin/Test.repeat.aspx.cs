/*
 * Admin test page whose load and button handlers are empty; it only creates a SqliteDBHelper when
 * the page object is built.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Torvania.Base.Sqlite;


public partial class admin_Test : System.Web.UI.Page
{
    SqliteDBHelper mysql = new SqliteDBHelper();
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void Button1_Click(object sender, EventArgs e)
    {

    }
}
