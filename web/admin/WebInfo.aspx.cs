/*
 * Edits the site-wide information for a logged-in admin. On the first request, WebinfoBind fills
 * the textboxes from Webinfo_All. Save passes all eleven trimmed values to Webinfo_updata and
 * reports the result through a client script.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Torvania.Base.Sqlite;
public partial class admin_WebInfo : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!DBGlabal.AdminIsLogin())
        {
            System.Web.HttpContext.Current.Response.Write("<script>parent.location.href='login.aspx';</script>");
            System.Web.HttpContext.Current.Response.End();
        }
        if (!IsPostBack)
        {
            WebinfoBind();
        }
    }

    DBGlabal mydbglabal = new DBGlabal();
    protected void Btn_save_Click(object sender, EventArgs e)
    {
        //修改网站信息
        if (mydbglabal.Webinfo_updata(Txt_WebName.Text.Trim(), Txt_CompanyName.Text.Trim(), Txt_Email.Text.Trim(), Txt_QQ.Text.Trim(), Txt_Phone.Text.Trim(), Txt_AllPhone.Text.Trim(), Txt_PostCode.Text.Trim(), Txt_Address.Text.Trim(), Txt_Description.Text.Trim(), Txt_KeyWords.Text.Trim(), Txt_Record.Text.Trim()))
        {
            Page.RegisterStartupScript("", "<script>atcionok()</script>");
        }
        else
        {
            Page.RegisterStartupScript("", "<script>atcionno()</script>");
        }
    }
    /// <summary>
    /// 绑定网站信息
    /// </summary>
    private void WebinfoBind()
    {
        //绑定网站信息
        ArrayList arrwebinfo = mydbglabal.Webinfo_All();
        // A single entry is treated as "no data", leaving the textboxes empty; otherwise indexes 0
        // to 10 are read, so eleven entries are needed.
        if (arrwebinfo.Count == 1)
        {
            return;
        }
        Txt_WebName.Text = arrwebinfo[0].ToString();
        Txt_CompanyName.Text = arrwebinfo[1].ToString();
        Txt_Email.Text = arrwebinfo[2].ToString();
        Txt_Phone.Text = arrwebinfo[3].ToString();
        Txt_AllPhone.Text = arrwebinfo[4].ToString();
        Txt_PostCode.Text = arrwebinfo[5].ToString();
        Txt_Address.Text = arrwebinfo[6].ToString();
        Txt_QQ.Text = arrwebinfo[7].ToString();
        Txt_Description.Text = arrwebinfo[8].ToString();
        Txt_KeyWords.Text = arrwebinfo[9].ToString();
        Txt_Record.Text = arrwebinfo[10].ToString();
    }
}
