/*
 * Holds a node's name and its content model, both empty by default.
 */
namespace EvreTix.Model
{
    /// <summary>
    /// 节点
    /// </summary>
    public class M_Node
    {
        public string NodeName { get; set; } = "";
        public string ContentModel { get; set; } = "";
    }
}
