public partial class admin_Admin
{
    protected global::System.Web.UI.WebControls.TextBox Txt_UserName;
    protected global::System.Web.UI.WebControls.TextBox Txt_UserPass;
    protected global::System.Web.UI.WebControls.TextBox Txt_Name;
    protected global::System.Web.UI.WebControls.Button Btn_SaveArticles;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
