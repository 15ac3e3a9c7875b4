using System;
using System.Runtime.InteropServices;

namespace PrireLin.Infrastructure.Win32
{
    /// <summary>
    /// Loads a native DLL ahead of the DllImport calls into it, so that they find the DLL from the
    /// given path (Kernel32 LoadLibrary; under Mono the Win32 stand-in, see README).
    /// </summary>
    public static class LibraryLoader
    {
        [DllImport("Kernel32", SetLastError = true)]
        private static extern IntPtr LoadLibrary(string name);

        /// <summary>
        /// Loads the DLL. With reportFailure set, a failed load returns false; without it the load
        /// is only tried (the calls then look the DLL up as usual) and true is returned.
        /// </summary>
        public static bool LoadDll(string dllPath, bool reportFailure)
        {
            return LoadLibrary(dllPath) != IntPtr.Zero || !reportFailure;
        }
    }
}
