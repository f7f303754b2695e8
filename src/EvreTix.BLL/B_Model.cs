namespace EvreTix.BLL
{
    /// <summary>
    /// 内容模型
    /// </summary>
    public class B_Model
    {
    }
}
