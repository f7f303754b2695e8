namespace Evretix.Website.manage.Shop
{
    public partial class OrderList
    {
        protected global::System.Web.UI.WebControls.DropDownList quicksouch;
        protected global::System.Web.UI.WebControls.DropDownList souchtable;
        protected global::System.Web.UI.WebControls.TextBox souchkey;
        protected global::System.Web.UI.WebControls.Button souchok;
        protected global::EvreTix.Controls.ExGridView Egv;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.Button Button3;
        protected global::System.Web.UI.WebControls.HiddenField ThisAll_H;
        protected global::System.Web.UI.WebControls.HiddenField All_H;
        public new manage_Admin Master { get { return (manage_Admin)base.Master; } }
    }
}
