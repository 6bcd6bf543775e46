using Common.Data;
using Common.Model;

namespace LanleVia
{
    /// <summary>
    /// 客户端运行时共用的数据
    /// </summary>
    public static class ClientRun
    {
        private static SystemConfigModel systemConfig;

        /// <summary>
        /// 当前使用的系统设置：首次读取时取本地数据库中保存的设置，未保存过时为默认设置
        /// </summary>
        public static SystemConfigModel SystemConfig
        {
            get { return systemConfig ?? (systemConfig = new SystemConfigSQL().GetModel() ?? new SystemConfigModel()); }
        }
    }
}
