/*
 * Carries out a single menu action named by the methods request value and then redirects back to
 * the menu list, so this page renders nothing of its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Torvania.Base.Sqlite;

public partial class admin_menuManagePro : System.Web.UI.Page
{
    private DBGlabal mydbglabal = new DBGlabal();
    protected void Page_Load(object sender, EventArgs e)
    {
            if (!DBGlabal.AdminIsLogin())
            {
                Response.Write("<script>parent.location.href='login.aspx';</script>");
                Response.End();
            }
            MethodsPro();
            Response.Redirect("menumanage.aspx", false);
    }
    private void MethodsPro()
    {
        if (Request["methods"] != null)
        {
            string Methods = Request["methods"];
            // Whenever methods is present, menuid must be present too, and rename and reurl also
            // need value, since each is read with ToString directly. An unknown methods value does
            // nothing.
            string MenuId = Request["menuid"].ToString();
            switch (Methods)
            {
                case "menuup":
                    MenuUp(MenuId);
                    break;
                case "menudown":
                    MenuDown(MenuId);
                    break;
                case "menudel":
                    MenuDel(MenuId);
                    break;
                case "rename":
                    // The second argument names which menu column is changed: name here, and url
                    // for reurl.
                    MenuReName(MenuId, "name", Request["value"].ToString());
                    break;
                case "reurl":
                    MenuReName(MenuId, "url", Request["value"].ToString());
                    break;
            }


        }
    }
    private void MenuUp(string Menuid)
    {
        mydbglabal.MenuUp(Menuid);
    }
    private void MenuDown(string MenuId)
    {
        mydbglabal.MenuDown(MenuId);
    }
    private void MenuDel(string MenuId)
    {
        // For a menu whose type reads "4", the articles found through the menu's url value are
        // deleted before the menu itself.
        if (mydbglabal.MenuTypeForID(MenuId) == "4")
        {
            mydbglabal.ArticlesDel(mydbglabal.MenuUrl(MenuId));
            mydbglabal.MenuDel(MenuId);
        }
        else
        {
            mydbglabal.MenuDel(MenuId);
        }
    }
    private void MenuReName(string MenuId, string TD, string values)
    {
        mydbglabal.MenuReName(MenuId, TD, values);
    }

}
