using System;
using System.Runtime.InteropServices;

namespace PrireLin.Components.StandAloneHost
{
    /// <summary>
    /// The User32 calls of the host's forms: the window that has the keyboard focus and the style of
    /// a window.
    /// </summary>
    internal static class Win32API
    {
        public const int GWL_STYLE = -16;

        [DllImport("user32.dll")]
        public static extern IntPtr GetFocus();

        [DllImport("user32.dll")]
        public static extern IntPtr SetFocus(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowLong(IntPtr hWnd, int nIndex);
    }
}
