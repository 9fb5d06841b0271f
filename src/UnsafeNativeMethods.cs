/*
 * Declares user32 calls to check whether a window handle names an existing window and to destroy
 * one; DestroyWindow keeps the Win32 error code for reading on failure.
 */
using System;
using System.Runtime.InteropServices;

namespace RhinoWindows.Interop
{
    internal static class UnsafeNativeMethods
    {
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool IsWindow(IntPtr hWnd);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DestroyWindow(IntPtr hWnd);
    }
}
