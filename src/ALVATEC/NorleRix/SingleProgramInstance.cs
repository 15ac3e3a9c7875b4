/*
 * Detects whether another copy of the entry program already runs by creating a named mutex that
 * the constructor tries to own at once; IsSingleInstance reports whether this process got
 * ownership. A later copy can call RaiseOtherProcess, which finds another process with the entry
 * assembly's name, asks MainWindowFinder to walk the top-level windows for one of that process
 * titled "NorleRix", then restores it and brings it forward. Dispose releases the mutex when
 * owned; User32 holds the native declarations.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using System.Text;
using System.Threading;

namespace ALVATEC.NorleRix
{
    public class SingleProgramInstance : IDisposable
    {
        private readonly Mutex _processSync;
        private bool _owned;

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern int SetForegroundWindow(IntPtr hwnd);

        public SingleProgramInstance()
        {
            // Every process started from the same entry assembly uses the same name, so _owned is
            // true only for the one whose call was granted initial ownership.
            _processSync = new Mutex(true, Assembly.GetEntryAssembly().GetName().Name, out _owned);
        }

        public SingleProgramInstance(string identifier)
        {
            try
            {
                // Appending the identifier gives each identifier its own mutex, e.g. assembly
                // "App" with "-A" uses the name "App-A".
                _processSync = new Mutex(
                    true,
                    Assembly.GetEntryAssembly().GetName().Name + identifier,
                    out _owned
                );
            }
            catch(Exception)
            {
                // After a failure _owned stays false, so IsSingleInstance reads false and Release
                // does nothing.
                _processSync = null;
            }
        }

        /// <summary>
        /// The finalizer attempts to release ownership if Dispose was never called; failures are ignored.
        /// </summary>
        ~SingleProgramInstance()
        {
            try
            {
                Release();
            }
            catch(Exception)
            {
                // The finalizer thread does not own the mutex; the system releases it when the owner exits.
            }
        }

        public bool IsSingleInstance
        {
            get { return _owned; }
        }

        private IntPtr GetMainWindowHandle(int processId)
        {
            MainWindowFinder finder = new MainWindowFinder();
            return finder.FindMainWindow(processId);
        }

        public bool RaiseOtherProcess()
        {
            try
            {
                var current = System.Diagnostics.Process.GetCurrentProcess();
                var assemblyName = Assembly.GetEntryAssembly().GetName().Name;
                // The current process is skipped by id, and only the first other match is acted
                // on.
                foreach(Process process in Process.GetProcessesByName(assemblyName))
                {
                    if(current.Id != process.Id)
                    {
                        // If no window matches, this is IntPtr.Zero, yet the method still goes on
                        // to return true.
                        var mainWindowProcessId = GetMainWindowHandle(process.Id);
                        User32.ShowWindowAsync(mainWindowProcessId, User32.SW_RESTORE);
                        SetForegroundWindow(mainWindowProcessId);
                        return true;
                    }
                }

                return false;
            }
            catch(Exception)
            {
                return false;
            }
        }

        private void Release()
        {
            if(_owned)
            {
                // ReleaseMutex has to run on the owning thread; clearing _owned afterwards makes
                // any further Release call a no-op.
                _processSync.ReleaseMutex();
                _owned = false;
            }
        }

        public void Dispose()
        {
            Release();
            // The mutex is already handled here, so the finalizer is not needed.
            GC.SuppressFinalize(this);
        }
    }

    internal class MainWindowFinder
    {
        IntPtr bestHandle;
        int processId;

        /// <summary>
        /// Returning false stops EnumWindows, so the search ends at the first window of the target
        /// process whose title matches; every other window continues the walk.
        /// </summary>
        bool EnumWindowsCallback(IntPtr handle, IntPtr extraParameter)
        {
            int ownerProcessId;
            User32.GetWindowThreadProcessId(new HandleRef(this, handle), out ownerProcessId);
            if(ownerProcessId == processId)
            {
                if(IsMainWindow(handle))
                {
                    bestHandle = handle;
                    return false;
                }
                return true;
            }
            return true;
        }

        public IntPtr FindMainWindow(int windowProcessId)
        {
            bestHandle = IntPtr.Zero;
            processId = windowProcessId;

            User32.EnumThreadWindowsCallback callback = new User32.EnumThreadWindowsCallback(EnumWindowsCallback);
            User32.EnumWindows(callback, IntPtr.Zero);
            // Keeps the delegate from being collected while native code may still call it during
            // EnumWindows.
            GC.KeepAlive(callback);
            return bestHandle;
        }

        private bool IsMainWindow(IntPtr handle)
        {
            HandleRef hRef = new HandleRef(this, handle);
            // Titles longer than the 256-character buffer are cut off, and the comparison below is
            // an exact, case-sensitive match.
            StringBuilder sb = new StringBuilder(256);
            User32.GetWindowText(hRef, sb, sb.Capacity);
            var res = sb.ToString();

            if(res == "NorleRix")
            {
                return true;
            }

            return false;
        }
    }

    internal class User32
    {
        public const int SW_RESTORE = 9;
        public const int SW_SHOW = 5;
        public const int GW_OWNER = 4;

        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern IntPtr GetWindow(HandleRef hWnd, int uCmd);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool EnumWindows(EnumThreadWindowsCallback callback, IntPtr extraData);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern int GetWindowThreadProcessId(HandleRef handle, out int processId);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern int GetWindowText(HandleRef handle, StringBuilder buf, int nMaxCount);

        [DllImport("user32.dll")]
        public static extern int ShowScrollBar(IntPtr hwnd, int wBar, int bShow);
        [DllImport("user32.dll")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Signature of the per-window callback EnumWindows calls: the window handle plus the extra
        /// data passed in, here IntPtr.Zero.
        /// </summary>
        public delegate bool EnumThreadWindowsCallback(IntPtr hWnd, IntPtr lParam);
    }
}
