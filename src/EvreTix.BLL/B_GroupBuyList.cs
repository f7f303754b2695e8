/*
 * Returns all ZL_GroupBuyList member rows for a product ID, with every column, including Deposit.
 */
using System.Data;
using System.Data.SqlClient;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 团购成员: Deposit为1表示已付订金
    /// </summary>
    public class B_GroupBuyList
    {
        public DataTable SelectGroupByProID(int proId)
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "select * from ZL_GroupBuyList where ProID=@ProID", new SqlParameter("ProID", proId));
        }
    }
}
