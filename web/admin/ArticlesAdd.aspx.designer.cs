public partial class admin_ArticlesAdd
{
    protected global::System.Web.UI.WebControls.DropDownList DDLTop;
    protected global::System.Web.UI.WebControls.TextBox Txt_Title;
    protected global::System.Web.UI.WebControls.TextBox Txt_Author;
    protected global::System.Web.UI.WebControls.TextBox Txt_Source;
    protected global::System.Web.UI.WebControls.TextBox Txt_Keywords;
    protected global::System.Web.UI.WebControls.TextBox Txt_Description;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea content1;
}
