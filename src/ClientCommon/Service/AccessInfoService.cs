using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace ClientCommon.Service
{
    /// <summary>
    /// 本机访问信息
    /// </summary>
    public static class AccessInfoService
    {
        private static string publicIp;

        /// <summary>
        /// 本机对外的 IPv4 地址（第一个非回环地址，没有则为 127.0.0.1）
        /// </summary>
        public static string GetPublicIp()
        {
            if (publicIp == null)
            {
                try
                {
                    publicIp = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a))?.ToString();
                }
                catch (SocketException)
                {
                }
                publicIp = publicIp ?? "127.0.0.1";
            }
            return publicIp;
        }
    }
}
