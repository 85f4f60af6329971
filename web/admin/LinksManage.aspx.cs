/*
 * Lists links in a paged grid with per-row buttons to move, delete or edit a link. The grid is
 * rebound from the database on every request, including postbacks, so the row indices in the click
 * handlers point at freshly bound rows. Each handler reads the link id from the first cell and
 * rebinds after a successful change.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Torvania.Base.Sqlite;
public partial class admin_LinksManage : System.Web.UI.Page
{
    private DBGlabal mydb = new DBGlabal();
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!DBGlabal.AdminIsLogin())
        {
            System.Web.HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");
            System.Web.HttpContext.Current.Response.End();
        }
        GVLinksBind();
    }


    private void GVLinksBind()
    {
       
        GVLinks.DataSource = mydb.LinkAll();
        GVLinks.DataBind();
        // Shortening the text has to run after DataBind, since binding replaces the cell text.
        gvPro();
    }

    private void gvPro()
    {
        // An empty page calls the client's datanone script instead of formatting rows.
        if (GVLinks.Rows.Count < 1)
        {
            this.Page.RegisterStartupScript("", "<script>datanone()</script>");
            return;
        }
        for (int i = 0; i < GVLinks.Rows.Count; i++)
        {
            if (GVLinks.Rows[i].Cells[1].Text.Length >= 10)
            {
                // A name of 10 or more characters keeps its first 9 plus "..", so a 12-character
                // name shows as 11 characters.
                GVLinks.Rows[i].Cells[1].Text = GVLinks.Rows[i].Cells[1].Text.Substring(0, 9) + "..";
            }
            if (GVLinks.Rows[i].Cells[2].Text.Length >= 30)
            {
                GVLinks.Rows[i].Cells[2].Text = GVLinks.Rows[i].Cells[2].Text.Substring(0, 29) + "..";
            }
            // A stored value of "1" shows 无图; every other value shows 有图.
            GVLinks.Rows[i].Cells[3].Text = GVLinks.Rows[i].Cells[3].Text == "1" ? "无图" : "有图";
        }
    }




    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        // The clicked button's naming container is its grid row, whose index selects the row in
        // the currently bound page.
        int i = ((GridViewRow)((ImageButton)sender).NamingContainer).RowIndex;
        string Linkid = GVLinks.Rows[i].Cells[0].Text;
        // When a link's order already reads "1", the AtFrist script runs and no update is made.
        if (mydb.LinkOrderForID(Linkid) == "1")
        {
            this.Page.RegisterStartupScript("", "<script> AtFrist()</script>");
            return;
        }

        if (mydb.LinkUpdataOrderForID(Linkid, true))
        {
            GVLinksBind();
        }
        else
        {
            this.Page.RegisterStartupScript("", "<script> atcionno()</script>");
            return;
        }

    }
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {

        int i = ((GridViewRow)((ImageButton)sender).NamingContainer).RowIndex;
        string Linkid = GVLinks.Rows[i].Cells[0].Text;
        // Unlike the first button, this passes false and makes no order check before updating.
        if (mydb.LinkUpdataOrderForID(Linkid, false))
        {
            GVLinksBind();
        }
        else
        {
            this.Page.RegisterStartupScript("", "<script> atcionno()</script>");
            return;
        }
    }
    protected void ImageButton4_Click(object sender, ImageClickEventArgs e)
    {
        int i = ((GridViewRow)((ImageButton)sender).NamingContainer).RowIndex;
        string Linkid = GVLinks.Rows[i].Cells[0].Text;
        if (mydb.LinkDel(Linkid))
        {
            GVLinksBind();
        }
        else
        {
            this.Page.RegisterStartupScript("", "<script> atcionno()</script>");
            return;
        }
    }
    protected void ImageButton3_Click(object sender, ImageClickEventArgs e)
    {
        int i = ((GridViewRow)((ImageButton)sender).NamingContainer).RowIndex;
        string Linkid = GVLinks.Rows[i].Cells[0].Text;
        // Redirecting with false lets the page finish instead of ending the response at once.
        Response.Redirect("LinksUpdata.aspx?id="+Linkid, false); 
    }
    protected void GVLinks_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GVLinks.PageIndex = e.NewPageIndex;
        GVLinksBind();
    }
}
