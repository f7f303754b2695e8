/*
 * Lists a product's bids from ZL_ShopCompete.
 */
using System.Data;
using System.Data.SqlClient;
using EvreTix.Common;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 竞拍出价
    /// </summary>
    public class B_ShopCompete
    {
        /// <summary>
        /// 取商品的全部出价, 新的在前
        /// </summary>
        public DataTable SelectCompeteByPro(string productId)
        {
            // The product ID arrives as text and goes through CLng, so an empty or non-numeric
            // value queries ProID 0.
            return SqlHelper.ExecuteTable(CommandType.Text, "select * from ZL_ShopCompete where ProID=@ProID order by AddTime desc", new SqlParameter("ProID", DataConverter.CLng(productId)));
        }
    }
}
