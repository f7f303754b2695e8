public partial class manage_Shop_ProGroupManage
{
    protected global::System.Web.UI.WebControls.HiddenField Label1_Hid;
    protected global::System.Web.UI.WebControls.Label lblAddContent;
    protected global::System.Web.UI.WebControls.DropDownList txtbyfilde;
    protected global::System.Web.UI.WebControls.DropDownList txtbyOrder;
    protected global::System.Web.UI.WebControls.Repeater Productlist;
    protected global::System.Web.UI.WebControls.Label Allnum;
    protected global::System.Web.UI.WebControls.Label Toppage;
    protected global::System.Web.UI.WebControls.Label Nextpage;
    protected global::System.Web.UI.WebControls.Label Downpage;
    protected global::System.Web.UI.WebControls.Label Endpage;
    protected global::System.Web.UI.WebControls.Label Nowpage;
    protected global::System.Web.UI.WebControls.Label PageSize;
    protected global::System.Web.UI.WebControls.TextBox txtPage;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::System.Web.UI.WebControls.Button Button3;
    protected global::System.Web.UI.WebControls.Button Button4;
    protected global::System.Web.UI.WebControls.Button Button5;
    protected global::System.Web.UI.WebControls.Button Button6;
    protected global::System.Web.UI.WebControls.Button Button7;
    protected global::System.Web.UI.WebControls.Button Button8;
    protected global::System.Web.UI.WebControls.Button Button9;
    protected global::System.Web.UI.WebControls.Button Button11;
    protected global::System.Web.UI.WebControls.Button Button12;
    protected global::System.Web.UI.WebControls.Button Button13;
    protected global::System.Web.UI.WebControls.Button btnMove;
}
