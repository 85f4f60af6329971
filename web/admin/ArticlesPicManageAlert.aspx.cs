/*
 * Routes an admin request by article id. With no id it hands off to ArticlesPicManage.aspx.
 * Otherwise DBGlabal.ArticlesType is asked for that id's type: "5" transfers to the product edit
 * page, and any other value goes to the general edit page, carrying the id along.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Torvania.Base.Sqlite;
public partial class admin_ArticlesPicManageAlert : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        DBGlabal myglabal = new DBGlabal();
        if (Request["id"] == null)
        {
            Server.Transfer("ArticlesPicManage.aspx");
            return;
        }
     
        if (myglabal.ArticlesType(Request["id"]) == "5")
        {
            Server.Transfer("ArticlesPicUpdataProduct.aspx?id=" + Request["id"]);
            return;
        }

        Server.Transfer("ArticlesPicUpdata.aspx?id=" + Request["id"]);


    }
}
