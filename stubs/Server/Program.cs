using System;
using System.IO;
using System.Threading;

namespace LanleVia.Server
{
    public static class Program
    {
        /// <summary>
        /// Server.exe PORT [DATA_DIR]
        /// </summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8800;
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            var server = new StubServer(port, data);
            server.Start();
            Console.WriteLine("listening on " + server.BaseUrl + " with data " + data);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
