/*
 * Describes the local machine's hardware (chassis type, CPU name and benchmark level range, memory
 * capacity in GB, network speed in bytes per second) and groups network traffic monitoring around
 * an NM_Monitor, an NM_Adapter array and a System.Timers.Timer. Public properties expose these
 * values, and private helpers cover chassis lookup, memory, CPU level, adapter loading and the
 * timer's Elapsed handler. As written, each getter returns its type's default and each setter
 * discards its value, so the private fields are never read or written through the properties. The
 * constructor and the init, start and end methods have empty bodies.
 */
using System.Management;
using System.Timers;

using ClientCommon.ComputerHardware.NetWork;

namespace ClientCommon.ComputerHardware
{
    public partial class ComputerInfo
    {
        #region 属性
        /// <summary>
        /// Backing fields for the properties below; nothing in this class assigns them.
        /// </summary>
        private ChassisTypes chassisType;
        private string cpuName;
        private double networkSpeed;
        private double memoryCapacity;
        private NM_Monitor networkMonitor;
        private NM_Adapter[] adapters;
        /// <summary>
        /// Nothing here creates this timer or subscribes NetWorkMonitorTimer_Elapsed to its Elapsed
        /// event.
        /// </summary>
        private System.Timers.Timer NetWorkMonitorTimer;


        /// <summary>最小cpu等级</summary>
        private int cpuLevelMin;

        /// <summary>最大cpu等级</summary>
        private int cpuLevelMax;


        /// <summary>当前计算机机箱类型</summary>
        public ChassisTypes ComputerType
        {
            // Returns default(ChassisTypes) whatever chassisType holds, and the private setter
            // drops its value.
            get { return default(ChassisTypes); }
            private set { }
        }

        /// <summary>当前计算机CPU型号</summary>
        public string CpuName
        {
            get { return default(string); }
            private set { }
        }

        /// <summary>上下行网络速度（字节/秒）</summary>
        public double NetworkSpeed
        {
            // The public setter stores nothing, so reading the property after a set still gives
            // 0.0.
            get { return default(double); }
            set { }
        }

        /// <summary>内存容量GB</summary>
        public double MemoryCapacity
        {
            get { return default(double); }
            private set { }
        }

        /// <summary>网卡流量检测及相关方法</summary>
        private NM_Monitor NetworkMoinitor
        {
            get { return default(NM_Monitor); }
            set { }
        }

        /// <summary>网卡适配器集合</summary>
        private NM_Adapter[] ArrAdapters
        {
            get { return default(NM_Adapter[]); }
            set { }
        }

        /// <summary>当前计算机cpu最小Benchmarks等级</summary>
        public int CpuLevelMin
        {
            get { return default(int); }
            set { }
        }

        /// <summary>当前计算机cpu最大Benchmarks等级</summary>
        public int CpuLevelMax
        {
            get { return default(int); }
            set { }
        }
        #endregion

        #region 构造

        /// <summary>
        /// Does no setup: no adapters are loaded and no timer is created, so every field keeps its
        /// default.
        /// </summary>
        public ComputerInfo()
        {
        }
        #endregion

        #region 网络流量统计
        /// <summary>
        /// 初始化网络流量统计
        /// </summary>
        private void NetWorkMonitorInit()
        {
        }
        /// <summary>
        /// 开始统计网络流量
        /// </summary>
        public void NetWorkMonitorStart()
        {
        }
        /// <summary>
        /// 结束统计网络流量
        /// </summary>
        public void NetWorkMonitorEnd()
        {
        }
        /// <summary>
        /// 统计网络流量
        /// </summary>
        private void NetWorkMonitorTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
        }
        #endregion

        #region 获得当前计算机相关信息
        /// <summary>
        /// 计算机类型
        /// </summary>
        private ChassisTypes GetCurrentChassisType()
        {
            return default(ChassisTypes);
        }

        /// <summary>
        /// 内存容量
        /// </summary>
        private void GetMemoryCapacity()
        {
        }

        /// <summary>
        /// 获得CPU Level
        /// </summary>
        private void SetCpuLevel()
        {
        }

        /// <summary>
        /// 获得网卡适配器集合
        /// </summary>
        private void LoadAdapters()
        {
        }
        #endregion
    }
}
