/*
 * Holds a product row: its stock and how stock is counted, catalogue codes and texts, prices,
 * wholesale and quota settings, and display flags. String fields start as empty strings. Weight,
 * rate and prices are double, unlike the decimal fields of M_UserProduct.
 */
namespace EvreTix.Model
{
    /// <summary>
    /// 商品
    /// </summary>
    public class M_Product
    {
        public int ID { get; set; }
        public int Stock { get; set; }
        /// <summary>
        /// 库存计算方式: 1下单时减库存
        /// </summary>
        public int JisuanFs { get; set; }
        public int StockDown { get; set; }
        public int Istrue { get; set; }
        public int Dengji { get; set; }
        public int FirstNodeID { get; set; }
        public int Class { get; set; }
        public int Categoryid { get; set; }
        public string Proname { get; set; } = "";
        public string ModeTemplate { get; set; } = "";
        public string ProCode { get; set; } = "";
        public string BarCode { get; set; } = "";
        public string Kayword { get; set; } = "";
        public string ProUnit { get; set; } = "";
        public double Weight { get; set; }
        public int ServerPeriod { get; set; }
        public int ServerType { get; set; }
        public int ProClass { get; set; }
        public int Properties { get; set; }
        public string ItemID { get; set; } = "";
        public int Sales { get; set; }
        public string Wholesalesinfo { get; set; } = "";
        public string Proinfo { get; set; } = "";
        public string Procontent { get; set; } = "";
        public string Clearimg { get; set; } = "";
        public string Thumbnails { get; set; } = "";
        public string Producer { get; set; } = "";
        public string Brand { get; set; } = "";
        public int Wholesales { get; set; }
        public int Wholesaleone { get; set; }
        public int DownQuota { get; set; }
        public double Rate { get; set; }
        public int Rateset { get; set; }
        public double ShiPrice { get; set; }
        public double LinPrice { get; set; }
        public string Preset { get; set; } = "";
        public int Integral { get; set; }
        public int Propeid { get; set; }
        public int Recommend { get; set; }
        public int DownCar { get; set; }
        public int ComModelID { get; set; }
        /// <summary>
        /// These flags are spelled Ishot, Isnew and Isbest here, but IsHot, IsNew and IsBest in
        /// M_UserProduct, so code that copies by name has to map them.
        /// </summary>
        public int Ishot { get; set; }
        public int Isnew { get; set; }
        public int Isbest { get; set; }
        public int Allowed { get; set; }
    }
}
