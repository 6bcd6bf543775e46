using System;
using System.Runtime.InteropServices;

namespace LanleVia.Common.Helpers
{
    /// <summary>
    /// 系统 DPI 接口；不是 Windows 时返回 0 和失败，调用方改用 GDI 读取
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
                return 0;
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
