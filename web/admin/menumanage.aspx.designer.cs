public partial class menumanage
{
    protected global::System.Web.UI.WebControls.Label Lbl_MenuALL;
}
