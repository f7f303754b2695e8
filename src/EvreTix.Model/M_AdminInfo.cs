/*
 * Holds an administrator's numeric id and name.
 */
namespace EvreTix.Model
{
    /// <summary>
    /// 管理员
    /// </summary>
    public class M_AdminInfo
    {
        public int AdminId { get; set; }
        public string AdminName { get; set; }
    }
}
