/*
 * Treats two processes as equal when their names match, and hashes that same name, so equal
 * processes always share a hash code.
 */
using System.Diagnostics;
using System.Collections.Generic;

namespace LanleVia.Common
{
    class ProcessDisitctCompare : IEqualityComparer<Process>
    {
        public bool Equals(Process x, Process y)
        {
            // 如果进程名相同，即认为重复
            return string.Equals(x.ProcessName, y.ProcessName);
        }

        public int GetHashCode(Process obj)
        {
            // Calling this on a process with a null name would throw.
            return obj.ProcessName.GetHashCode();
        }
    }
}
