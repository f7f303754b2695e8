/*
 * Loads all ZL_ModelField rows for one model ID and returns them as the only table of a new
 * DataSet.
 */
using System.Data;
using System.Data.SqlClient;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 模型字段
    /// </summary>
    public class B_ModelField
    {
        public DataSet GetModelFieldList(int modelId)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(SqlHelper.ExecuteTable(CommandType.Text, "select * from ZL_ModelField where ModelID=@ModelID", new SqlParameter("ModelID", modelId)));
            return ds;
        }
    }
}
