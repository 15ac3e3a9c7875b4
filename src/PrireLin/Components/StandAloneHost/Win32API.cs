using System;
using System.Runtime.InteropServices;

namespace PrireLin.Components.StandAloneHost
{
    /// <summary>
    /// The User32 calls of the host's forms: the window that has the keyboard focus and the style of
    /// a window; the Shell32 calls of the document manager: a file type's icon and name, opening a
    /// file with its program.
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

        public const uint FILE_ATTRIBUTE_NORMAL = 0x80;
        public const uint SHGFI_ICON = 0x100;
        public const uint SHGFI_TYPENAME = 0x400;
        public const uint SHGFI_USEFILEATTRIBUTES = 0x10;
        public const uint SHGFI_SMALLICON = 0x1;

        /// <summary>ShellExecute's answer when no program is associated with the file type.</summary>
        public const int SE_ERR_NOASSOC = 31;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

        [DllImport("user32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);
    }
}
