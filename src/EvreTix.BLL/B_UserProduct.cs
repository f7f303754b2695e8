/*
 * Reads and deletes standard products in ZL_UserProduct. Both lookups go through Get, which builds
 * its query from a where clause and parameters, returns null when nothing matches, and fills only
 * ID, Nodeid and ModelID from the first row.
 */
using System.Data;
using System.Data.SqlClient;
using EvreTix.Common;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 标准商品(ZL_UserProduct), 查不到时返回null
    /// </summary>
    public class B_UserProduct
    {
        private static M_UserProduct Get(string where, params SqlParameter[] ps)
        {
            DataTable dt = SqlHelper.ExecuteTable(CommandType.Text, "select * from ZL_UserProduct where " + where, ps);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            M_UserProduct info = new M_UserProduct();
            info.ID = DataConverter.CLng(dt.Rows[0]["ID"]);
            info.Nodeid = DataConverter.CLng(dt.Rows[0]["Nodeid"]);
            info.ModelID = DataConverter.CLng(dt.Rows[0]["ModelID"]);
            return info;
        }

        public M_UserProduct select(int nodeId, int modelId, int id)
        {
            // Matches only when node, model and ID all agree, so a product ID that belongs to
            // another node or model gives null.
            return Get("Nodeid=@Nodeid and ModelID=@ModelID and ID=@ID", new SqlParameter("Nodeid", nodeId), new SqlParameter("ModelID", modelId), new SqlParameter("ID", id));
        }

        public M_UserProduct GetproductByid(int id)
        {
            return Get("ID=@ID", new SqlParameter("ID", id));
        }

        public bool DeleteByID(int id, M_UserProduct model)
        {
            // The ZL_CommonModel row for this item is deleted first, and its result is ignored, so
            // the return value reports only whether the ZL_UserProduct row was removed. model
            // supplies the ModelID that the common row was saved with.
            SqlHelper.ExecuteNonQuery(CommandType.Text, "delete from ZL_CommonModel where ItemID=@ID and ModelID=@ModelID", new SqlParameter("ID", id), new SqlParameter("ModelID", model.ModelID));
            return SqlHelper.ExecuteNonQuery(CommandType.Text, "delete from ZL_UserProduct where ID=@ID", new SqlParameter("ID", id)) > 0;
        }
    }
}
