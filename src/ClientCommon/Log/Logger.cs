using System;
using System.IO;
using System.Text;

namespace ClientCommon.Log
{
    /// <summary>
    /// 日志：写入程序目录 Logs\client_yyyy-MM-dd.log，消息中的 {} 依次替换为参数
    /// </summary>
    public static class Logger
    {
        private static readonly object locker = new object();

        public static void Debug(string format, params object[] args) { Write("DEBUG", format, args); }

        public static void Info(string format, params object[] args) { Write("INFO", format, args); }

        public static void Error(string format, params object[] args) { Write("ERROR", format, args); }

        private static void Write(string level, string format, object[] args)
        {
            var text = new StringBuilder();
            int next = 0;
            for (int i = 0; i < format.Length; i++)
            {
                // Each {} takes the next argument. A {} with no argument left stays literal, so
                // ("a {} b {}", 1) gives "a 1 b {}". A null argument adds nothing.
                if (format[i] == '{' && i + 1 < format.Length && format[i + 1] == '}' && next < args.Length)
                {
                    text.Append(args[next++]);
                    i++;
                }
                else
                {
                    text.Append(format[i]);
                }
            }
            // An argument with no placeholder left (an exception, say) goes at the end.
            for (; next < args.Length; next++)
            {
                text.Append(' ').Append(args[next]);
            }
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
                Directory.CreateDirectory(dir);
                // The lock only serializes writers inside this process.
                lock (locker)
                {
                    // The log is split into one file per local calendar day.
                    File.AppendAllText(Path.Combine(dir, "client_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log"),
                        DateTime.Now.ToString("HH:mm:ss.fff") + " [" + level + "] " + text + Environment.NewLine);
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
            }
        }
    }
}
