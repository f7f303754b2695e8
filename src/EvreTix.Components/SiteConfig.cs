/*
 * Gives access to delivery settings; each read builds a new DeliverConfig, which keeps no state of
 * its own.
 */
namespace EvreTix.Components
{
    /// <summary>
    /// 网站配置
    /// </summary>
    public class SiteConfig
    {
        public static DeliverConfig DeliverConfig
        {
            get { return new DeliverConfig(); }
        }
    }
}
