public partial class admin_Login
{
    protected global::System.Web.UI.WebControls.TextBox Txt_UserName;
    protected global::System.Web.UI.WebControls.TextBox Txt_UserPass;
}
