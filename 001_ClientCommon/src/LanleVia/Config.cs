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
            public enum ReleaseType { Default, E8P, Quaberextoa, Mellenex }

            public static CommonConfig Instance { get; } = new CommonConfig();

            public ReleaseType CurrentReleaseType
            {
                get
                {
                    ReleaseType type;
                    return System.Enum.TryParse(System.Configuration.ConfigurationManager.AppSettings["releaseType"], out type) ? type : ReleaseType.Default;
                }
            }
        }
    }
}
