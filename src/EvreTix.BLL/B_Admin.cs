/*
 * Checks admin logins and permissions against ZL_Admin rows looked up by AdminName. CheckLogin
 * compares the stored AdminPassword with a SHA-256 hex digest of the typed password. The other
 * public methods take the name of the already authenticated request user from HttpContext and
 * fetch that admin's row again on every call. CheckMultiLogin depends on GetAdminLogin returning
 * null to send anonymous visitors to the forms login page.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Security;
using EvreTix.Common;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 管理员登录与权限
    /// </summary>
    public class B_Admin
    {
        private DataRow GetRow(string adminName)
        {
            // Parameterized lookup; when several rows share a name, only the first returned row is
            // used.
            DataTable dt = SqlHelper.ExecuteTable(CommandType.Text, "select * from ZL_Admin where AdminName=@AdminName", new SqlParameter("AdminName", adminName));
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        private static string Hash(string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                // Gives 64 lowercase hex characters once BitConverter's dashes are removed; a null
                // password is hashed as the empty string.
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? ""))).Replace("-", "").ToLower();
            }
        }

        /// <summary>
        /// 核对用户名与密码
        /// </summary>
        public bool CheckLogin(string adminName, string password)
        {
            DataRow row = GetRow(adminName);
            // This is an exact, case-sensitive string compare, so stored hashes must be lowercase
            // hex to match.
            return row != null && row["AdminPassword"].ToString() == Hash(password);
        }

        /// <summary>
        /// 未登录的访问者转到后台登录页
        /// </summary>
        public void CheckMultiLogin()
        {
            if (GetAdminLogin() == null)
            {
                // The requested raw URL is URL-encoded into ReturnUrl so that its own query string
                // stays intact inside the login URL's query.
                HttpContext.Current.Response.Redirect(FormsAuthentication.LoginUrl + "?ReturnUrl=" + HttpUtility.UrlEncode(HttpContext.Current.Request.RawUrl));
            }
        }

        private DataRow GetLoginRow()
        {
            HttpContext context = HttpContext.Current;
            if (context.User == null || !context.User.Identity.IsAuthenticated)
            {
                return null;
            }
            return GetRow(context.User.Identity.Name);
        }

        /// <summary>
        /// 当前登录的管理员, 未登录时为null
        /// </summary>
        public M_AdminInfo GetAdminLogin()
        {
            DataRow row = GetLoginRow();
            if (row == null)
            {
                return null;
            }
            M_AdminInfo info = new M_AdminInfo();
            info.AdminId = DataConverter.CLng(row["AdminId"]);
            info.AdminName = row["AdminName"].ToString();
            return info;
        }

        /// <summary>
        /// 当前管理员是否拥有该权限
        /// </summary>
        public bool ChkPermissions(string code)
        {
            DataRow row = GetLoginRow();
            // Both sides are wrapped in commas so only whole list items match: Permissions
            // "order,product" with code "order" matches, but code "ord" does not.
            return row != null && ("," + row["Permissions"] + ",").Contains("," + code + ",");
        }
    }
}
