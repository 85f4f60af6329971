/*
 * Lists articles in a grid for administration, behind the same login check as the other admin
 * page. GvBind loads the rows from ArticlesAllForGridView, and gvPro then shortens cell text and
 * turns the stored hot flag into a checkbox state. The row buttons and the checkbox read the
 * article id from cell 0 of the clicked row and call the matching DBGlabal update, delete or
 * redirect. After each change the grid is rebound so it shows the stored state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Torvania.Base.Sqlite;
public partial class admin_ArticlesPicManage : System.Web.UI.Page
{
    DBGlabal mydbglabal = new DBGlabal();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!DBGlabal.AdminIsLogin())
        {
            HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");
            HttpContext.Current.Response.End();
        }
        // Binding only on first load keeps the grid's view state across postbacks, so row event
        // handlers find the same rows.
        if (!IsPostBack)
        {
            GvBind();
        }
    }
    private void GvBind()
    {
        GVArticles.DataSource = mydbglabal.ArticlesAllForGridView(2,5);
        GVArticles.DataBind();
        gvPro();

    }
    private void gvPro()
    {
        if (GVArticles.Rows.Count < 1)
        {
            this.Page.RegisterStartupScript("", "<script>datantwo()</script>");
            return;
        }
        // A 25-character title in cell 1 becomes its first 19 characters plus "..", while cells 2
        // to 4 keep four characters once they reach five.
        for (int i = 0; i < GVArticles.Rows.Count; i++)
        {
            if (GVArticles.Rows[i].Cells[1].Text.Length >= 20)
            {
               GVArticles.Rows[i].Cells[1].Text = GVArticles.Rows[i].Cells[1].Text.Substring(0,19)+"..";
            }
            if (GVArticles.Rows[i].Cells[2].Text.Length >= 5)
            {
                GVArticles.Rows[i].Cells[2].Text = GVArticles.Rows[i].Cells[2].Text.Substring(0, 4) + "..";
            }
            if (GVArticles.Rows[i].Cells[3].Text.Length >= 5)
            {
                GVArticles.Rows[i].Cells[3].Text = GVArticles.Rows[i].Cells[3].Text.Substring(0, 4) + "..";
            }
            string menuname = mydbglabal.MenuName(GVArticles.Rows[i].Cells[4].Text);
            GVArticles.Rows[i].Cells[4].Text = menuname.Length>=5 ? menuname.Substring(0,4)+".." : menuname ;
            CheckBox cb = (CheckBox)GVArticles.Rows[i].FindControl("CBox");
            // The checkbox text carries the flag from the data: "0" unchecks it and any other
            // value checks it. The text is then cleared so no value shows.
            cb.Checked =cb.Text == "0" ? false : true ;
            cb.Text = "";
            
        }
        
    }

    protected void ImageButton1_Click1(object sender, ImageClickEventArgs e)
    {
        int rowindex = ((GridViewRow)((ImageButton)sender).NamingContainer).RowIndex;
        string id= GVArticles.Rows[rowindex].Cells[0].Text;
        if (!mydbglabal.ArticlesDel(id))
        {
            this.Page.RegisterStartupScript("", "<script>atcionno()</script>");
        }
        
        GvBind();
    }



    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        int rowindex = ((GridViewRow)((ImageButton)sender).NamingContainer).RowIndex;
        string id = GVArticles.Rows[rowindex].Cells[0].Text;
        // Passing false lets the page finish instead of aborting the response at once.
        Response.Redirect("ArticlesPicManageAlert.aspx?id=" + id, false);
        

    }

    protected void GVArticles_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GVArticles.PageIndex = e.NewPageIndex;
        GvBind();
    }
    protected void GVArticles_PageIndexChanged(object sender, EventArgs e)
    {
        GvBind();
    }
    protected void CBox_CheckedChanged(object sender, EventArgs e)
    {

        int rowindex = ((GridViewRow)((CheckBox)sender).NamingContainer).RowIndex;
        string id = GVArticles.Rows[rowindex].Cells[0].Text;
        CheckBox cb = (CheckBox)GVArticles.Rows[rowindex].FindControl("Cbox");
        if (cb.Checked)
        {
            mydbglabal.ArticlesUpdateHotForId(id, true);

        }
        else
        {
            mydbglabal.ArticlesUpdateHotForId(id, false);
        }
        
        GvBind();
    }


}
