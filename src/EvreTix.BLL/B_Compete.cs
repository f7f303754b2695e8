using System.Data;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 竞拍出价
    /// </summary>
    public class B_Compete
    {
        /// <summary>
        /// 删除这些商品(ID列表)的出价
        /// </summary>
        public bool GetDeletes(string proIds)
        {
            return SqlHelper.ExecuteNonQuery(CommandType.Text, "delete from ZL_ShopCompete where ProID in (" + proIds + ")") > 0;
        }
    }
}
