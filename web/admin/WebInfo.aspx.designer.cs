public partial class admin_WebInfo
{
    protected global::System.Web.UI.WebControls.TextBox Txt_WebName;
    protected global::System.Web.UI.WebControls.TextBox Txt_CompanyName;
    protected global::System.Web.UI.WebControls.TextBox Txt_Email;
    protected global::System.Web.UI.WebControls.TextBox Txt_QQ;
    protected global::System.Web.UI.WebControls.TextBox Txt_Phone;
    protected global::System.Web.UI.WebControls.TextBox Txt_AllPhone;
    protected global::System.Web.UI.WebControls.TextBox Txt_PostCode;
    protected global::System.Web.UI.WebControls.TextBox Txt_Address;
    protected global::System.Web.UI.WebControls.TextBox Txt_Description;
    protected global::System.Web.UI.WebControls.TextBox Txt_KeyWords;
    protected global::System.Web.UI.WebControls.TextBox Txt_Record;
}
