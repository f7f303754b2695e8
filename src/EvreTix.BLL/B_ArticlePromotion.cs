/*
 * Reads and updates the IsEnable flag of promotion rows in ZL_ArticlePromotion.
 */
using System.Data;
using System.Data.SqlClient;
using EvreTix.Common;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 推广
    /// </summary>
    public class B_ArticlePromotion
    {
        /// <summary>第一条, 没有时返回空的推广信息</summary>
        public M_ArticlePromotion GetSelectBySqlParams(string sql, SqlParameter[] sp)
        {
            // The caller supplies the whole query, and only the Id and IsEnable columns of its
            // first row are read, so the query must return both columns.
            DataTable dt = SqlHelper.ExecuteTable(CommandType.Text, sql, sp);
            M_ArticlePromotion model = new M_ArticlePromotion();
            if (dt.Rows.Count > 0)
            {
                model.Id = DataConverter.CLng(dt.Rows[0]["Id"]);
                model.IsEnable = DataConverter.CBool(dt.Rows[0]["IsEnable"]);
            }
            return model;
        }

        /// <summary>
        /// True when at least one row with the model's Id was updated.
        /// </summary>
        public bool GetUpdate(M_ArticlePromotion model)
        {
            return SqlHelper.ExecuteNonQuery(CommandType.Text, "update ZL_ArticlePromotion set IsEnable=@IsEnable where Id=@Id", new SqlParameter("IsEnable", model.IsEnable), new SqlParameter("Id", model.Id)) > 0;
        }
    }
}
