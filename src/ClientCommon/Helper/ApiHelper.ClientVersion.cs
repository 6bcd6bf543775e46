using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ClientCommon.Helper
{
    public static partial class ApiHelper
    {
        /// <summary>
        /// 客户端版本号
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetClientVersion()
        {
            // Sent as clientVersion by the login, heartbeat, paper and live requests.
            return Application.ProductVersion;
        }
    }
}
