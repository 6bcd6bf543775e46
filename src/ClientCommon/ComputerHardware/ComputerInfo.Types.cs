namespace ClientCommon.ComputerHardware
{
    /// <summary>
    /// 计算机所在区域
    /// </summary>
    public enum IndustryZone
    {
        /// <summary>国内</summary>
        Domestic,
        /// <summary>海外</summary>
        Overseas
    }

    /// <summary>
    /// 计算机机箱类型（WMI Win32_SystemEnclosure.ChassisTypes）
    /// </summary>
    public enum ChassisTypes
    {
    }

    public partial class ComputerInfo
    {
        /// <summary>
        /// 计算机所在区域（由 HardwareManager 读取）
        /// </summary>
        public IndustryZone IndustryZone { get; set; }
    }
}

namespace ClientCommon.ComputerHardware.NetWork
{
    /// <summary>
    /// 网卡流量监测
    /// </summary>
    public class NM_Monitor
    {
    }

    /// <summary>
    /// 网卡适配器
    /// </summary>
    public class NM_Adapter
    {
    }
}
