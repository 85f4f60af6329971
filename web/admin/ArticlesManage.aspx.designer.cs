public partial class admin_ArticlesManage
{
    protected global::System.Web.UI.WebControls.GridView GVArticles;
}
