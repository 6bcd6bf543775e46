/*
 * Holds three strings that describe a process to look for: the executable process name, a software
 * name and a description of the process. Each property reads or writes its backing field directly,
 * with no checks.
 */
using System.Management;

/// <summary>
/// 截图时查找的进程的类
/// </summary>
namespace LanleVia.Common
{
    class ScreenCapProcess
    {
        //执行的进程名
        string
            processName,
        //软件名
            softName,
        //软件进程描述
            softProcessDescribe;

        /// <summary>
        /// Stores whatever is assigned unchanged, null included, and stays null until set.
        /// </summary>
        public string ProcessName
        {
            get
            {
                return this.processName;
            }
            set
            {
                this.processName = value;
            }
        }

        public string SoftName
        {
            get
            {
                return this.softName;
            }
            set
            {
                this.softName = value;
            }
        }

        public string SoftProcessDescribe
        {
            get
            {
                return this.softProcessDescribe;
            }
            set
            {
                this.softProcessDescribe = value;
            }
        }
    }
}
