using System.Configuration;

namespace LanleVia.Common
{
    /// <summary>
    /// 客户端配置
    /// </summary>
    public class ConfigInfo
    {
        public static ConfigInfo Instance { get; } = new ConfigInfo();

        public ConfigCommonInfo configCommonInfo { get; } = new ConfigCommonInfo();
    }

    /// <summary>
    /// 通用配置，读 App.config
    /// </summary>
    public class ConfigCommonInfo
    {
        /// <summary>
        /// 是否显示推广位，读配置 isWillShowAdvert
        /// </summary>
        public bool isWillShowAdvert
        {
            get
            {
                bool value;
                return bool.TryParse(ConfigurationManager.AppSettings["isWillShowAdvert"], out value) && value;
            }
        }
    }
}
