/*
 * Declares three ole32 functions as static P/Invoke entry points; OleInitialize and
 * OleUninitialize are paired per thread, and CoTaskMemFree releases COM task-allocated memory.
 */
using System;
using System.Runtime.InteropServices;

namespace ClientCommon.Win32
{
public abstract class Ole
{
    /// <summary>
    /// Returns an HRESULT; the reserved argument must be IntPtr.Zero.
    /// </summary>
    [DllImport(@"ole32", SetLastError = false, ThrowOnUnmappableChar = false, BestFitMapping = false, EntryPoint = "OleInitialize")]
    public static extern int OleInitialize(IntPtr vbNullString);

    [DllImport(@"ole32", SetLastError = false, ThrowOnUnmappableChar = false, BestFitMapping = false, EntryPoint = "CoTaskMemFree")]
    public static extern void CoTaskMemFree(IntPtr hMem);

    [DllImport(@"ole32", SetLastError = false, ThrowOnUnmappableChar = false, BestFitMapping = false, EntryPoint = "OleUninitialize")]
    public static extern void OleUninitialize();
}
}
