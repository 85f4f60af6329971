public partial class admin_LinksUpdata
{
    protected global::System.Web.UI.WebControls.TextBox Txt_WebName;
    protected global::System.Web.UI.WebControls.TextBox Txt_WebUrl;
    protected global::System.Web.UI.WebControls.Label lblMenuName;
    protected global::System.Web.UI.WebControls.Image Image1;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox1;
    protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
}
