/*
 * Reads group-buy price rows from ZL_GroupBuy, and the products that have such rows.
 */
using System.Data;
using System.Data.SqlClient;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 团购: ZL_GroupBuy每行为商品ShopID参团超过Number人时的团购价Price
    /// </summary>
    public class B_ZL_GroupBuy
    {
        public DataTable SelectProductForGroup()
        {
            // A product appears once however many price rows it has, because in (select ...) only
            // tests membership.
            return SqlHelper.ExecuteTable(CommandType.Text, "select * from ZL_Commodities where ID in (select ShopID from ZL_GroupBuy)");
        }

        /// <summary>
        /// 商品的团购价
        /// </summary>
        public DataTable GetGroupBuyByShopID(int shopId)
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "select * from ZL_GroupBuy where ShopID=@ShopID", new SqlParameter("ShopID", shopId));
        }
    }
}
