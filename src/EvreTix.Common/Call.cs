/*
 * Helpers for admin pages: SetBreadCrumb needs the master to be manage_Admin or its cast throws,
 * and GetHelp builds a help link.
 */
using System.Web.UI;

namespace EvreTix.Common
{
    public class Call
    {
        /// <summary>
        /// 设置后台母版页的导航
        /// </summary>
        public static void SetBreadCrumb(MasterPage master, string html)
        {
            ((manage_Admin)master).SetBreadCrumb(html);
        }

        /// <summary>
        /// 导航中指向该帮助主题的链接
        /// </summary>
        public static string GetHelp(int id)
        {
            // Example: id 5 gives a link to /manage/Help.aspx?id=5 that opens in a new window.
            return "<li class='help'><a href='" + CustomerPageAction.customPath2 + "Help.aspx?id=" + id + "' target='_blank'>帮助</a></li>";
        }
    }
}
