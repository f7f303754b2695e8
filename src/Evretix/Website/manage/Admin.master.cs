/*
 * Lets content pages set the breadcrumb markup shown at the top of the admin layout; the text is
 * rendered as HTML.
 */
using System.Web.UI;

public partial class manage_Admin : MasterPage
{
    /// <summary>
    /// 设置页面顶部的导航
    /// </summary>
    public void SetBreadCrumb(string html)
    {
        BreadCrumb.Text = html;
    }
}
