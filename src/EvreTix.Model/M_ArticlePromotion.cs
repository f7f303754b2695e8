/*
 * Holds a promotion's id and whether it is enabled.
 */
namespace EvreTix.Model
{
    /// <summary>
    /// 推广
    /// </summary>
    public class M_ArticlePromotion
    {
        public int Id { get; set; }
        public bool IsEnable { get; set; }
    }
}
