/*
 * Holds the shared fields of a content item, such as its node, model, table, title, status and
 * template. String properties start as empty strings rather than null, and numeric ones start at
 * zero.
 */
namespace EvreTix.Model
{
    /// <summary>
    /// 内容的公共信息
    /// </summary>
    public class M_CommonData
    {
        public int NodeID { get; set; }
        public int ModelID { get; set; }
        public string TableName { get; set; } = "";
        public string Title { get; set; } = "";
        public int Status { get; set; }
        public string Inputer { get; set; } = "";
        public int EliteLevel { get; set; }
        public string InfoID { get; set; } = "";
        public string SpecialID { get; set; } = "";
        public string Template { get; set; } = "";
        public int FirstNodeID { get; set; }
    }
}
