public partial class admin_menuadd
{
    protected global::System.Web.UI.WebControls.TextBox MenuName;
    protected global::System.Web.UI.WebControls.TextBox MenuUrl;
    protected global::System.Web.UI.WebControls.RadioButton RdbTu;
    protected global::System.Web.UI.WebControls.RadioButton RdbDan;
    protected global::System.Web.UI.WebControls.RadioButton RdbXin;
}
