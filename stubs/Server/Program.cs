// Stand-in for the program's servers (API, sign-in, video SDK, live upload, notices): the server program that
// listens on 127.0.0.1 at the port given and answers from the data folder (see StubServer.cs).
using System;
using System.IO;
using System.Threading;

namespace LanleVia.Server
{
    public static class Program
    {
        /// <summary>
        /// Server.exe PORT [DATA_DIR [PARENT_PID]]: with PARENT_PID it ends when that process ends.
        /// </summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8800;
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            var server = new StubServer(port, data);
            server.Start();
            Console.WriteLine("listening on " + server.BaseUrl + " with data " + data);
            while (args.Length <= 2 || IsRunning(int.Parse(args[2])))
            {
                Thread.Sleep(1000);
            }
        }

        private static bool IsRunning(int pid)
        {
            try
            {
                return !System.Diagnostics.Process.GetProcessById(pid).HasExited;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
