/*
 * Admin page that adds a menu entry after the same login check. The click handler picks the menu
 * kind from the radio buttons. For kind 4, it first creates an article record and links the menu
 * to "<id>.html", deleting that record if the menu add fails. Other kinds link to the typed URL.
 */
using System;
using System.Web;

using Torvania.Base.Sqlite;

public partial class admin_menuadd : System.Web.UI.Page
{
    DBGlabal mydbglabal = new DBGlabal();//后台管理静态类
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!DBGlabal.AdminIsLogin())//判断是否已登陆
        {
            System.Web.HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");
            System.Web.HttpContext.Current.Response.End();
        }
         
    
    }

    protected void BtnAddMenu_Click1(object sender, EventArgs e)
    {
        // The kind starts at 1 and later checks overwrite it. If both RdbTu and RdbDan were
        // checked, kind would end as 3.
        int kind = 1;
        if (RdbTu.Checked)
        {
            kind = 2;
        }
        if (RdbDan.Checked)
        {
            kind = 3;
        }


        if (RdbXin.Checked)
        {
            kind = 4;
            mydbglabal.ArticlesAdd(MenuName.Text, mydbglabal.WebSiteName(), "", "本站原创", "", "", "1", kind.ToString(), "");//先新建一条空记录，方便取得地址
            // This takes the largest article id as the id of the record just inserted.
            string articleid = mydbglabal.GetSqlStrSource("select max(id) from articles");//取得文章id

            if (mydbglabal.AddMenuDB(MenuName.Text.Trim(), kind.ToString(), "1", articleid + ".html")==true)//目录名称，类型，可见，链接
            {
                Page.RegisterStartupScript("", "<script>menuaddsucessmsg()</script>");//添加菜单成功
            }
            else
            {
                // Removes the placeholder article so a failed menu add leaves no unlinked record.
                mydbglabal.ArticlesDel(articleid);//删除为菜单新建的记录
                Page.RegisterStartupScript("", "<script>atcionno()</script>");//菜单已经存在
            }

             // Returning here keeps the generic add below from adding the same menu a second time.
             return;
        }

        if (mydbglabal.AddMenuDB(MenuName.Text.Trim(), kind.ToString(), "1", MenuUrl.Text.Trim()) == true)//目录名称，类型，可见，链接
        {
            Page.RegisterStartupScript("", "<script>menuaddsucessmsg()</script>");//添加菜单成功
        }
        else
        {
            Page.RegisterStartupScript("", "<script>atcionno()</script>");//菜单已经存在
        }


    }//BtnAddMenu click
}
