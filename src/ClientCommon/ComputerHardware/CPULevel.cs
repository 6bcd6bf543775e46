/*
 * Pairs a minimum and maximum CPU level with a list of CPU names. Both bounds default to zero and
 * the name list starts empty.
 */
using SD.Common;
using System;
using System.Collections.Generic;

namespace ClientCommon.ComputerHardware
{
    internal class CPULevel
    {
        /// <summary>
        /// 如果CPUName与CpuLevelMin、CpuLevelMax中一个属性均为0则说明为模板
        /// </summary>
        public Int32 CpuLevelMin { get; set; } = 0;

        public Int32 CpuLevleMax { get; set; } = 0;
        public List<string> CpuName { get; set; } = new List<string>();
    }
}
