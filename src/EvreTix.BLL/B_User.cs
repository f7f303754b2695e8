/*
 * Loads member records from ZL_User, either by ID or, for the current request's user name, by
 * first resolving that name to an ID.
 */
using System.Data;
using System.Data.SqlClient;
using System.Web;
using EvreTix.Common;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 会员
    /// </summary>
    public class B_User
    {
        /// <summary>
        /// 按会员ID取会员, 不存在时返回空的会员信息
        /// </summary>
        public M_UserInfo GetUserByUserID(int userId)
        {
            // Only UserID and UserName are filled; a missing ID leaves both at their defaults.
            M_UserInfo info = new M_UserInfo();
            DataTable dt = SqlHelper.ExecuteTable(CommandType.Text, "select * from ZL_User where UserID=@UserID", new SqlParameter("UserID", userId));
            if (dt.Rows.Count > 0)
            {
                info.UserID = DataConverter.CLng(dt.Rows[0]["UserID"]);
                info.UserName = dt.Rows[0]["UserName"].ToString();
            }
            return info;
        }

        /// <summary>
        /// 当前登录名对应的会员, 不存在时返回空的会员信息
        /// </summary>
        public M_UserInfo GetLogin()
        {
            // This takes two queries: here the name is mapped to a UserID, then GetUserByUserID
            // loads the row. An unknown or empty name falls back to ID 0.
            DataTable dt = SqlHelper.ExecuteTable(CommandType.Text, "select UserID from ZL_User where UserName=@UserName", new SqlParameter("UserName", HttpContext.Current.User.Identity.Name));
            return GetUserByUserID(dt.Rows.Count > 0 ? DataConverter.CLng(dt.Rows[0]["UserID"]) : 0);
        }
    }
}
