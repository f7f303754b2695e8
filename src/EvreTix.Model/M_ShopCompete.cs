namespace EvreTix.Model
{
    /// <summary>
    /// 竞拍出价
    /// </summary>
    public class M_ShopCompete
    {
    }
}
