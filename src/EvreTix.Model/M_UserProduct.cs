/*
 * Holds a product together with its owner, node, model, click count, timestamps and publishing
 * flags, plus the catalogue, stock and price fields it shares with M_Product. Unlike M_Product,
 * its strings have no initializers and stay null until set, and Rate, ShiPrice and LinPrice are
 * decimal rather than double.
 */
namespace EvreTix.Model
{
    /// <summary>
    /// 发布为标准商品的商品
    /// </summary>
    public class M_UserProduct
    {
        public int ID { get; set; }
        public int UserID { get; set; }
        public int Class { get; set; }
        public int Nodeid { get; set; }
        public int ModelID { get; set; }
        public int Categoryid { get; set; }
        public string ProCode { get; set; }
        public string BarCode { get; set; }
        public string Proname { get; set; }
        public string Kayword { get; set; }
        public string ProUnit { get; set; }
        public double Weight { get; set; }
        public int ServerPeriod { get; set; }
        public int ServerType { get; set; }
        public int ProClass { get; set; }
        public int Properties { get; set; }
        public string ItemID { get; set; }
        public int Sales { get; set; }
        public string Wholesalesinfo { get; set; }
        public string Proinfo { get; set; }
        public string Procontent { get; set; }
        public string Clearimg { get; set; }
        public string Thumbnails { get; set; }
        public string Producer { get; set; }
        public string Brand { get; set; }
        public int Wholesales { get; set; }
        public int Wholesaleone { get; set; }
        /// <summary>
        /// Quota has no counterpart in M_Product, which keeps only DownQuota.
        /// </summary>
        public int Quota { get; set; }
        public int DownQuota { get; set; }
        public int Stock { get; set; }
        public int StockDown { get; set; }
        public int JisuanFs { get; set; }
        /// <summary>
        /// These are decimal here, so copying M_Product's double Rate, ShiPrice and LinPrice into
        /// them needs an explicit cast.
        /// </summary>
        public decimal Rate { get; set; }
        public int Rateset { get; set; }
        public int Dengji { get; set; }
        public decimal ShiPrice { get; set; }
        public decimal LinPrice { get; set; }
        /// <summary>
        /// DateTime fields hold DateTime.MinValue until assigned, not the current time.
        /// </summary>
        public System.DateTime ColonelTime { get; set; }
        public string Preset { get; set; }
        public int Integral { get; set; }
        public int Propeid { get; set; }
        public int Recommend { get; set; }
        public int Priority { get; set; }
        public int AllClickNum { get; set; }
        public System.DateTime UpdateTime { get; set; }
        public string ModeTemplate { get; set; }
        public string AddUser { get; set; }
        public int DownCar { get; set; }
        public System.DateTime AddTime { get; set; }
        public string TableName { get; set; }
        public int Istrue { get; set; }
        public int Isgood { get; set; }
        public int MakeHtml { get; set; }
        public int UserClass { get; set; }
        public int ComModelID { get; set; }
        public int IsHot { get; set; }
        public int IsNew { get; set; }
        public int IsBest { get; set; }
        public int Allowed { get; set; }
        public int Isreach { get; set; }
        public int Ismarked { get; set; }
        public int Isprefer { get; set; }
        /// <summary>
        /// DeliverMoney is a string, unlike the numeric price fields.
        /// </summary>
        public string DeliverMoney { get; set; }
        public int Sold { get; set; }
    }
}
