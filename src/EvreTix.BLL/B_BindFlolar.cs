/*
 * Lists, adds and deletes bundle rows in ZL_BindFlolar, each linking a product Sid to a bundled
 * product BindSid for a user.
 */
using System.Data;
using System.Data.SqlClient;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 捆绑商品
    /// </summary>
    public class B_BindFlolar
    {
        /// <summary>
        /// Filters on both product and user, so it returns only this user's bundles for the
        /// product.
        /// </summary>
        public DataTable Select(int sid, int userId)
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "select * from ZL_BindFlolar where Sid=@Sid and UserID=@UserID", new SqlParameter("Sid", sid), new SqlParameter("UserID", userId));
        }

        public bool GetInsert(M_BindFlolar model)
        {
            return SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into ZL_BindFlolar (Sid,BindSid,AddTime,UserID,Snum) values (@Sid,@BindSid,@AddTime,@UserID,@Snum)", new SqlParameter("Sid", model.Sid), new SqlParameter("BindSid", model.BindSid), new SqlParameter("AddTime", model.AddTime), new SqlParameter("UserID", model.UserID), new SqlParameter("Snum", model.Snum)) > 0;
        }

        /// <summary>
        /// Removes the bundle rows of every user for this product; returns false when there were
        /// none.
        /// </summary>
        public bool DeleteBySid(int sid)
        {
            return SqlHelper.ExecuteNonQuery(CommandType.Text, "delete from ZL_BindFlolar where Sid=@Sid", new SqlParameter("Sid", sid)) > 0;
        }
    }
}
