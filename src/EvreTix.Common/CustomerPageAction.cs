using System.Web.UI;

namespace EvreTix.Common
{
    /// <summary>
    /// 后台页面基类
    /// </summary>
    public class CustomerPageAction : Page
    {
        /// <summary>
        /// 后台管理目录
        /// </summary>
        public static string customPath2 = "/manage/";
    }
}
