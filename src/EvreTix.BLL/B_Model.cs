/*
 * Looks up a content model's ItemName and TableName in ZL_Model by ModelID.
 */
using System.Data;
using System.Data.SqlClient;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 内容模型
    /// </summary>
    public class B_Model
    {
        /// <summary>
        /// 按ID取模型, 不存在时ItemName与TableName为null
        /// </summary>
        public M_ModelInfo GetModelById(int modelId)
        {
            // Created before the query so a missing ID still yields an object; only the two name
            // fields are filled, and the others keep their defaults.
            M_ModelInfo info = new M_ModelInfo();
            DataTable dt = SqlHelper.ExecuteTable(CommandType.Text, "select * from ZL_Model where ModelID=@ModelID", new SqlParameter("ModelID", modelId));
            if (dt.Rows.Count > 0)
            {
                info.ItemName = dt.Rows[0]["ItemName"].ToString();
                info.TableName = dt.Rows[0]["TableName"].ToString();
            }
            return info;
        }
    }
}
