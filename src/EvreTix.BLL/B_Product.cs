using System.Data;
using System.Data.SqlClient;
using EvreTix.Common;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 商品
    /// </summary>
    public class B_Product
    {
        /// <summary>
        /// 按ID取商品, 不存在时返回空的商品信息
        /// </summary>
        public M_Product GetproductByid(int id)
        {
            M_Product model = new M_Product();
            DataTable dt = SqlHelper.ExecuteTable(CommandType.Text, "select * from ZL_Commodities where ID=@ID", new SqlParameter("ID", id));
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                model.ID = DataConverter.CLng(dr["ID"]);
                model.Stock = DataConverter.CLng(dr["Stock"]);
                model.JisuanFs = DataConverter.CLng(dr["JisuanFs"]);
            }
            return model;
        }

        /// <summary>
        /// 设置商品库存
        /// </summary>
        public bool ProUpStock(int id, int stock)
        {
            return SqlHelper.ExecuteNonQuery(CommandType.Text, "update ZL_Commodities set Stock=@Stock where ID=@ID", new SqlParameter("Stock", stock), new SqlParameter("ID", id)) > 0;
        }
    }
}
