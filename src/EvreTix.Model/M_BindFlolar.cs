/*
 * Records that one product is bundled with another in a given quantity, along with who added the
 * link and when. The only constructor takes all six values, so instances cannot be created without
 * arguments.
 */
using System;

namespace EvreTix.Model
{
    /// <summary>
    /// 商品的捆绑商品: Sid商品捆绑BindSid商品Snum件
    /// </summary>
    public class M_BindFlolar
    {
        public M_BindFlolar(int id, int sid, int bindSid, DateTime addTime, int userId, int snum)
        {
            ID = id;
            Sid = sid;
            BindSid = bindSid;
            AddTime = addTime;
            UserID = userId;
            Snum = snum;
        }
        public int ID { get; set; }
        public int Sid { get; set; }
        public int BindSid { get; set; }
        public DateTime AddTime { get; set; }
        public int UserID { get; set; }
        public int Snum { get; set; }
    }
}
