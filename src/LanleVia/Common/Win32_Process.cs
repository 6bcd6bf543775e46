/*
 * Plain holder that pairs a process ID with the absolute path of its executable file. Both
 * properties pass values straight through to their fields.
 */
using System.Management;

/// <summary>
/// 调用WMIC查找进程
/// </summary>
namespace LanleVia.Common
{
    class Win32_Process
    {
        // 进程ID
        private int processId;// 执行文件的绝对路径
        private string executablePath;

        /// <summary>
        /// Reads 0 until a value is assigned.
        /// </summary>
        public int ProcessId
        {
            get
            {
                return this.processId;
            }
            set
            {
                this.processId = value;
            }
        }

        /// <summary>
        /// Reads null until a value is assigned.
        /// </summary>
        public string ExecutablePath
        {
            get
            {
                return this.executablePath;
            }
            set
            {
                this.executablePath = value;
            }
        }
    }
}
