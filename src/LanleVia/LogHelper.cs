using System;
using ClientCommon.Log;

namespace LanleVia
{
    /// <summary>
    /// 日志，写入 Logger
    /// </summary>
    public static partial class LogHelper
    {
        public static void Info(string msg, params object[] args)
        {
            Logger.Info(msg, args);
        }

        public static void Error(string msg, Exception ex, string logSymbols = null)
        {
            // logSymbols fills the bracketed slot before msg, and ex is passed as a trailing
            // argument.
            Logger.Error("[{}] {}", logSymbols, msg, ex);
        }
    }
}
