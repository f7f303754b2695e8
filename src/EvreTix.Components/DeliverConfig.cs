/*
 * Exposes the site's delivery region, read from the appSettings key DeliverConfig.City on every
 * access; it is null when the key is absent.
 */
using System.Configuration;

namespace EvreTix.Components
{
    /// <summary>
    /// 配送设置
    /// </summary>
    public class DeliverConfig
    {
        /// <summary>
        /// 网站所在地区
        /// </summary>
        public string City
        {
            get { return ConfigurationManager.AppSettings["DeliverConfig.City"]; }
        }
    }
}
