/*
 * Holds a content model's display name and its table name.
 */
namespace EvreTix.Model
{
    /// <summary>
    /// 内容模型
    /// </summary>
    public class M_ModelInfo
    {
        public string ItemName { get; set; }
        public string TableName { get; set; }
    }
}
