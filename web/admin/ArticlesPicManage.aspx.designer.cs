public partial class admin_ArticlesPicManage
{
    protected global::System.Web.UI.WebControls.GridView GVArticles;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
