public partial class manage_Admin
{
    protected global::System.Web.UI.WebControls.Literal BreadCrumb;
}
