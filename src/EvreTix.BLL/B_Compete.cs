/*
 * Deletes bids in ZL_ShopCompete for a set of products.
 */
using System.Data;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 竞拍出价(ZL_ShopCompete)
    /// </summary>
    public class B_Compete
    {
        /// <summary>
        /// proIds goes into the in list unchanged, so "3,5" removes the bids on products 3 and 5.
        /// </summary>
        public bool GetDeletes(string proIds)
        {
            return SqlHelper.ExecuteNonQuery(CommandType.Text, "delete from ZL_ShopCompete where ProID in (" + proIds + ")") > 0;
        }
    }
}
