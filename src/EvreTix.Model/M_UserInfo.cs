/*
 * Holds a member's id and name; the name starts empty.
 */
namespace EvreTix.Model
{
    /// <summary>
    /// 会员
    /// </summary>
    public class M_UserInfo
    {
        public int UserID { get; set; }
        public string UserName { get; set; } = "";
    }
}
