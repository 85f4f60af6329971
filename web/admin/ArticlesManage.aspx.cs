/*
 * Admin page that lists articles in a grid and lets the admin delete, edit, page through them and
 * toggle a per-article hot flag. Each load first checks the admin login; on a first request, and
 * after every change, GvBind reloads the data and gvPro reformats the rendered rows. Row events
 * locate their row through the sender's naming container and read the article id from cell 0.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Torvania.Base.Sqlite;

public partial class admin_ArticlesManage : System.Web.UI.Page
{
    DBGlabal mydbglabal = new DBGlabal();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!DBGlabal.AdminIsLogin())
        {
            // The script sets the parent window's location, so a page shown inside a frame sends
            // the whole window to the login page.
            Context.Response.Write("<script>parent.location.href='login.aspx';</script>");
            // Ending the response here stops the grid from being bound or rendered for an admin
            // who is not logged in.
            Context.Response.End();
        }
        if (!IsPostBack)
        {
            GvBind();
        }
    }

    private void GvBind()
    {
        GVArticles.DataSource = mydbglabal.ArticlesAllForGridView(1);
        GVArticles.DataBind();
        // gvPro must follow DataBind because it edits the text of rows that only exist after
        // binding.
        gvPro();
    }
    private void gvPro()
    {
        if (GVArticles.Rows.Count < 1)
        {
            this.Page.RegisterStartupScript("", "<script>datanone()</script>");
            return;
        }
        else
            for (int i = 0; i < GVArticles.Rows.Count; i++)
            {

                // Titles of 20 or more characters keep their first 19 plus "..", so a 25-character
                // title becomes 21 characters.
                if (GVArticles.Rows[i].Cells[1].Text.Length >= 20)
                {
                    GVArticles.Rows[i].Cells[1].Text = GVArticles.Rows[i].Cells[1].Text.Substring(0, 19) + "..";
                }
                if (GVArticles.Rows[i].Cells[2].Text.Length >= 5)
                {
                    GVArticles.Rows[i].Cells[2].Text = GVArticles.Rows[i].Cells[2].Text.Substring(0, 4) + "..";
                }
                if (GVArticles.Rows[i].Cells[3].Text.Length >= 5)
                {
                    GVArticles.Rows[i].Cells[3].Text = GVArticles.Rows[i].Cells[3].Text.Substring(0, 4) + "..";
                }
                String mymenu = mydbglabal.MenuName(GVArticles.Rows[i].Cells[4].Text);
                GVArticles.Rows[i].Cells[4].Text = mymenu.Length >= 5 ? mymenu.Substring(0, 4) + ".." : mymenu;
                CheckBox mycbox = (CheckBox)GVArticles.Rows[i].FindControl("Cbox");
                // The bound value arrives in the checkbox Text; "0" means unchecked and any other
                // value means checked, and the Text is then cleared so no label shows.
                mycbox.Checked = mycbox.Text == "0" ? false : true;
                mycbox.Text = "";
            }
    }
    protected void ImageButton1_Click1(object sender, ImageClickEventArgs e)
    {
        // The button sits inside a row, so its naming container is that GridViewRow and gives the
        // row index.
        int rowindex = ((GridViewRow)((ImageButton)sender).NamingContainer).RowIndex;
        String artid = GVArticles.Rows[rowindex].Cells[0].Text;
        if (!mydbglabal.ArticlesDel(artid))
        {
            this.Page.RegisterStartupScript("", "<script>atcionno()</script>");
        }
        GvBind();
    }
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        int rowindex = ((GridViewRow)((ImageButton)sender).NamingContainer).RowIndex;
        String artid = GVArticles.Rows[rowindex].Cells[0].Text;
        Response.Redirect("ArticlesUpdata.aspx?id=" + artid, false);
    }
    protected void GVArticles_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GVArticles.PageIndex=e.NewPageIndex;
        GvBind();
    }
    protected void GVArticles_PageIndexChanged(object sender, EventArgs e)
    {
        GvBind();
    }
    protected void Cbox_CheckedChanged(object sender, EventArgs e)
    {
        int rowindex = ((GridViewRow)((CheckBox)sender).NamingContainer).RowIndex;
        String artid = GVArticles.Rows[rowindex].Cells[0].Text;
        CheckBox mycbox = (CheckBox)GVArticles.Rows[rowindex].FindControl("Cbox");
        if (mycbox.Checked)
        {
            mydbglabal.ArticlesUpdateHotForId(artid, true);
        }
        else
        {
            mydbglabal.ArticlesUpdateHotForId(artid, false);
        }
        // Rebinding reapplies the truncation and reloads each checkbox state from the data source.
        GvBind();
    }
}
