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
    }
}
