public partial class manage_Login
{
    protected global::System.Web.UI.WebControls.TextBox AdminName;
    protected global::System.Web.UI.WebControls.TextBox Password;
    protected global::System.Web.UI.WebControls.Button LoginBtn;
    protected global::System.Web.UI.WebControls.Label Msg;
}
