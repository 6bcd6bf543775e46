using System;
using System.Runtime.InteropServices;

namespace LanleVia.Common.Helpers
{
    /// <summary>
    /// 系统 DPI 接口；不是 Windows 时 DPI 按屏幕的 GDI 读数，DPI 感知返回失败
    /// </summary>
    public static class NativeMethods
    {
        private const int E_FAIL = unchecked((int)0x80004005);

        private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        public static bool FAILED(int hresult)
        {
            return hresult < 0;
        }

        public static decimal GetDpi()
        {
            if (!IsWindows)
            {
                using (var graphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
                    return (decimal)graphics.DpiY / 96;
            }
            return (decimal)GetDpiForSystem() / 96;
        }

        public static int IsDpiAware()
        {
            if (!IsWindows)
                return E_FAIL;
            int awareness;
            return GetProcessDpiAwareness(IntPtr.Zero, out awareness);
        }

        [DllImport("user32.dll")]
        private static extern uint GetDpiForSystem();

        [DllImport("shcore.dll")]
        private static extern int GetProcessDpiAwareness(IntPtr hprocess, out int value);
    }
}
