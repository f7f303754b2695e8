public partial class manage_Shop_GoodsBidView
{
    protected global::System.Web.UI.WebControls.Repeater Promotions;
    protected global::System.Web.UI.WebControls.Label Allnum;
    protected global::System.Web.UI.WebControls.Label Toppage;
    protected global::System.Web.UI.WebControls.Label Nextpage;
    protected global::System.Web.UI.WebControls.Label Downpage;
    protected global::System.Web.UI.WebControls.Label Endpage;
    protected global::System.Web.UI.WebControls.Label Nowpage;
    protected global::System.Web.UI.WebControls.Label PageSize;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
    public new manage_Admin Master { get { return (manage_Admin)base.Master; } }
}
