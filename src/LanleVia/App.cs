namespace LanleVia
{
    /// <summary>
    /// 程序运行状态
    /// </summary>
    internal static class App
    {
        /// <summary>
        /// 硬件检测时运行：扫码绑定不弹出提示，继续查询扫码状态
        /// </summary>
        public static bool isHardwareTest;
    }
}
