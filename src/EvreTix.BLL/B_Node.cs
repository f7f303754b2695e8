/*
 * Reads a node's NodeName and ContentModel from ZL_Node by NodeID.
 */
using System.Data;
using System.Data.SqlClient;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 节点
    /// </summary>
    public class B_Node
    {
        public M_Node GetNodeXML(int nodeId)
        {
            // A node ID with no row returns this object as created, with both fields left at their
            // defaults.
            M_Node info = new M_Node();
            DataTable dt = SqlHelper.ExecuteTable(CommandType.Text, "select * from ZL_Node where NodeID=@NodeID", new SqlParameter("NodeID", nodeId));
            if (dt.Rows.Count > 0)
            {
                info.NodeName = dt.Rows[0]["NodeName"].ToString();
                info.ContentModel = dt.Rows[0]["ContentModel"].ToString();
            }
            return info;
        }
    }
}
