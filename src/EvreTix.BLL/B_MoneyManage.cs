/*
 * Fetches the ZL_MoneyManage rows whose Money_code equals the given code, returned as the single
 * table of a new DataSet.
 */
using System.Data;
using System.Data.SqlClient;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 货币
    /// </summary>
    public class B_MoneyManage
    {
        public DataSet GetMoney(string code)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(SqlHelper.ExecuteTable(CommandType.Text, "select * from ZL_MoneyManage where Money_code=@code", new SqlParameter("code", code)));
            return ds;
        }
    }
}
