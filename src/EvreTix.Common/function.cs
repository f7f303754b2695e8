/*
 * Helpers for admin pages: one writes a message as a minimal HTML error page and stops the
 * response, and the other checks the caller's address against the AdminIPList setting, calling the
 * first when the address is not listed.
 */
using System;
using System.Configuration;
using System.Web;

namespace EvreTix.Common
{
    public class function
    {
        /// <summary>
        /// 显示错误信息并结束响应
        /// </summary>
        public static void WriteErrMsg(string msg)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.Write("<html><head><meta charset=\"utf-8\" /><title>错误信息</title></head><body><div class=\"alert alert-danger\">" + HttpUtility.HtmlEncode(msg) + "</div></body></html>");
            // Response.End stops the request, so nothing after a WriteErrMsg call runs, including
            // the rest of the caller.
            response.End();
        }

        /// <summary>
        /// 后台访问规则: 站点设置AdminIPList中列出的地址可进入后台, 列表为空时不限制
        /// </summary>
        public static void AccessRule()
        {
            string list = ConfigurationManager.AppSettings["AdminIPList"];
            if (string.IsNullOrEmpty(list))
            {
                return;
            }
            string ip = HttpContext.Current.Request.UserHostAddress;
            // Entries are comma-separated and trimmed before an exact text comparison with the
            // caller's address, so there is no range or pattern matching.
            foreach (string allowed in list.Split(','))
            {
                if (allowed.Trim() == ip)
                {
                    return;
                }
            }
            WriteErrMsg("您的IP地址不允许访问管理后台");
        }
    }
}
