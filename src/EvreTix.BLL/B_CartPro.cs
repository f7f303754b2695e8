/*
 * Returns the ZL_CartPro rows whose Orderlistid equals the given order ID, that is, the cart items
 * of one order.
 */
using System.Data;
using System.Data.SqlClient;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 购物车商品
    /// </summary>
    public class B_CartPro
    {
        public DataTable GetCartProOrderID(int orderId)
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "select * from ZL_CartPro where Orderlistid=@id", new SqlParameter("id", orderId));
        }
    }
}
