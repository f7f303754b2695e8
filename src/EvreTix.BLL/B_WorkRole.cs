/*
 * Filters orders down to the regions covered by an admin's work roles.
 */
using System.Data;
using System.Data.SqlClient;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 工作角色: 管理员负责的地区
    /// </summary>
    public class B_WorkRole
    {
        public DataTable SelByAdminID(int adminId)
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "select * from ZL_WorkRole where AdminID=@AdminID", new SqlParameter("AdminID", adminId));
        }

        /// <summary>只留下该管理员的角色所含省份的订单</summary>
        public DataTable RegionDataTable(DataTable orders, M_AdminInfo admin)
        {
            string regions = ",";
            foreach (DataRow role in SelByAdminID(admin.AdminId).Rows)
            {
                // The Regions lists of all roles join into one comma-bounded string, e.g. roles
                // "A" and "B,C" give ",A,B,C,".
                regions += role["Regions"] + ",";
            }
            DataTable dt = orders.Clone();
            foreach (DataRow order in orders.Rows)
            {
                // Commas on both sides let only whole province names match; Clone copied the
                // columns but no rows.
                if (regions.Contains("," + order["Shengfen"] + ","))
                {
                    dt.ImportRow(order);
                }
            }
            return dt;
        }
    }
}
