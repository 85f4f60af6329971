public partial class admin_index
{
    protected global::System.Web.UI.WebControls.GridView GVArticles;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
