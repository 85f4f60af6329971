public partial class admin_LinksManage
{
    protected global::System.Web.UI.WebControls.GridView GVLinks;
}
