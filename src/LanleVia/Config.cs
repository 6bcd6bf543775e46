using LanleVia;



namespace LanleVia
{
    /// <summary>
    /// The release settings; the other shared settings are in ConstFile.
    /// </summary>
    public partial class Config
    { 
        /// <summary>
        /// 发行版本，读配置 releaseType
        /// </summary>
        public class CommonConfig
        {
            public static CommonConfig Instance { get; } = new CommonConfig();

            public string CurrentReleaseType => System.Configuration.ConfigurationManager.AppSettings["releaseType"];
        }
    }
}
