/*
 * Reads a product from ZL_Commodities and updates its stock, status flags and standard-product
 * link. GetproductByid copies each listed column into M_Product through DataConverter, so null or
 * unparsable numeric columns become 0 rather than throwing. setproduct maps a numeric action code
 * to one fixed set clause, or to a delete, and applies it to a list of IDs in a single statement.
 */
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
            // Built before the query so a missing ID returns a model whose fields all keep their
            // defaults.
            M_Product model = new M_Product();
            DataTable dt = SqlHelper.ExecuteTable(CommandType.Text, "select * from ZL_Commodities where ID=@ID", new SqlParameter("ID", id));
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // Integer columns go through CLng, which rounds, so a stored 2.6 reads as 3, and
                // DBNull reads as 0.
                model.ID = DataConverter.CLng(dr["ID"]);
                model.Stock = DataConverter.CLng(dr["Stock"]);
                model.JisuanFs = DataConverter.CLng(dr["JisuanFs"]);
                model.StockDown = DataConverter.CLng(dr["StockDown"]);
                model.Istrue = DataConverter.CLng(dr["Istrue"]);
                model.Dengji = DataConverter.CLng(dr["Dengji"]);
                model.FirstNodeID = DataConverter.CLng(dr["FirstNodeID"]);
                model.Class = DataConverter.CLng(dr["Class"]);
                model.Categoryid = DataConverter.CLng(dr["Categoryid"]);
                model.ServerPeriod = DataConverter.CLng(dr["ServerPeriod"]);
                model.ServerType = DataConverter.CLng(dr["ServerType"]);
                model.ProClass = DataConverter.CLng(dr["ProClass"]);
                model.Properties = DataConverter.CLng(dr["Properties"]);
                model.Sales = DataConverter.CLng(dr["Sales"]);
                model.Wholesales = DataConverter.CLng(dr["Wholesales"]);
                model.Wholesaleone = DataConverter.CLng(dr["Wholesaleone"]);
                model.DownQuota = DataConverter.CLng(dr["DownQuota"]);
                model.Rateset = DataConverter.CLng(dr["Rateset"]);
                model.Integral = DataConverter.CLng(dr["Integral"]);
                model.Propeid = DataConverter.CLng(dr["Propeid"]);
                model.Recommend = DataConverter.CLng(dr["Recommend"]);
                model.DownCar = DataConverter.CLng(dr["DownCar"]);
                model.ComModelID = DataConverter.CLng(dr["ComModelID"]);
                model.Ishot = DataConverter.CLng(dr["Ishot"]);
                model.Isnew = DataConverter.CLng(dr["Isnew"]);
                model.Isbest = DataConverter.CLng(dr["Isbest"]);
                model.Allowed = DataConverter.CLng(dr["Allowed"]);
                // Weight, Rate and the two prices are read as double, without rounding.
                model.Weight = DataConverter.CDouble(dr["Weight"]);
                model.Rate = DataConverter.CDouble(dr["Rate"]);
                model.ShiPrice = DataConverter.CDouble(dr["ShiPrice"]);
                model.LinPrice = DataConverter.CDouble(dr["LinPrice"]);
                // Text columns use ToString, so a DBNull value becomes an empty string.
                model.Proname = dr["Proname"].ToString();
                model.ModeTemplate = dr["ModeTemplate"].ToString();
                model.ProCode = dr["ProCode"].ToString();
                model.BarCode = dr["BarCode"].ToString();
                model.Kayword = dr["Kayword"].ToString();
                model.ProUnit = dr["ProUnit"].ToString();
                model.ItemID = dr["ItemID"].ToString();
                model.Wholesalesinfo = dr["Wholesalesinfo"].ToString();
                model.Proinfo = dr["Proinfo"].ToString();
                model.Procontent = dr["Procontent"].ToString();
                model.Clearimg = dr["Clearimg"].ToString();
                model.Thumbnails = dr["Thumbnails"].ToString();
                model.Producer = dr["Producer"].ToString();
                model.Brand = dr["Brand"].ToString();
                model.Preset = dr["Preset"].ToString();
            }
            return model;
        }

        /// <summary>
        /// 设置商品库存
        /// </summary>
        public bool ProUpStock(int id, int stock)
        {
            // Writes an absolute stock value, not a change; returns false when no product has this
            // ID.
            return SqlHelper.ExecuteNonQuery(CommandType.Text, "update ZL_Commodities set Stock=@Stock where ID=@ID", new SqlParameter("Stock", stock), new SqlParameter("ID", id)) > 0;
        }

        /// <summary>
        /// 批量设置商品: 1开始销售, 2热卖, 3精品, 4新品, 6停止销售, 7/8/9取消热卖/精品/新品, 10审核, 11取消审核, 13删除
        /// </summary>
        public bool setproduct(int type, string ids)
        {
            // Maps each listed code to its set clause; code 13 is not mapped here and is handled
            // by the next line instead.
            string set = type switch { 1 => "Sales=1", 2 => "Ishot=1", 3 => "Isbest=1", 4 => "Isnew=1", 6 => "Sales=0", 7 => "Ishot=0", 8 => "Isbest=0", 9 => "Isnew=0", 10 => "Istrue=1", 11 => "Istrue=0", _ => null };
            // Code 13 deletes the listed rows outright instead of changing a flag; e.g. type 2
            // with ids "4,7" runs update ZL_Commodities set Ishot=1 where ID in (4,7).
            string sql = type == 13 ? "delete from ZL_Commodities" : "update ZL_Commodities set " + set;
            // All chosen products change in one statement, and true means at least one row was
            // affected.
            return SqlHelper.ExecuteNonQuery(CommandType.Text, sql + " where ID in (" + ids + ")") > 0;
        }

        /// <summary>
        /// 记录商品是否已发布为标准商品及标准商品的ID
        /// </summary>
        public bool GetUpdateInsend(int id, int isStand, int userShopId)
        {
            // Parameters are matched by name, so their order in the call does not matter; false
            // means no product has this ID.
            return SqlHelper.ExecuteNonQuery(CommandType.Text, "update ZL_Commodities set isStand=@isStand, UserShopID=@UserShopID where ID=@ID", new SqlParameter("isStand", isStand), new SqlParameter("UserShopID", userShopId), new SqlParameter("ID", id)) > 0;
        }
    }
}
