public partial class manage_Shop_AddDeliverType
{
    protected global::System.Web.UI.WebControls.TextBox deliname;
    protected global::System.Web.UI.WebControls.HiddenField uptype;
    protected global::System.Web.UI.WebControls.HiddenField ID_H;
    protected global::System.Web.UI.WebControls.TextBox deliinfo;
    protected global::System.Web.UI.WebControls.TextBox delitype;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow aas;
    protected global::System.Web.UI.WebControls.RadioButtonList IsOpen;
    protected global::System.Web.UI.WebControls.TextBox shuilv;
    protected global::System.Web.UI.WebControls.CheckBox selectto;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
    protected global::System.Web.UI.WebControls.TextBox tx_citymoney;
    protected global::System.Web.UI.WebControls.TextBox tx_citykg;
    protected global::System.Web.UI.WebControls.TextBox tx_bigcitykg;
    protected global::System.Web.UI.WebControls.TextBox tx_bigcitymoney;
    protected global::System.Web.UI.WebControls.TextBox tx_maxcity;
    protected global::System.Web.UI.WebControls.TextBox tx_outmoney;
    protected global::System.Web.UI.WebControls.TextBox tx_outkg;
    protected global::System.Web.UI.WebControls.TextBox tx_bigoutkg;
    protected global::System.Web.UI.WebControls.TextBox tx_bigoutmoney;
    protected global::System.Web.UI.WebControls.TextBox tx_maxout;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl aa2;
}
