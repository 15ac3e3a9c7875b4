using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;

namespace PrireLin.Infrastructure.Win32
{
    /// <summary>
    /// The window and wait calls that the threading helpers make. Written with managed calls so
    /// that they work where no Windows API is at hand (Mono).
    /// </summary>
    public static class Win32Api
    {
        /// <summary>WaitForSingleObject result: the object was signalled.</summary>
        public const int WAIT_OBJECT_0 = 0;

        /// <summary>WaitForSingleObject result: the time ran out.</summary>
        public const int WAIT_TIMEOUT = 0x102;

        /// <summary>
        /// A wait handle over a handle owned by another WaitHandle; it never closes it.
        /// </summary>
        private sealed class BorrowedWaitHandle : WaitHandle
        {
            public BorrowedWaitHandle(IntPtr handle)
            {
                SafeWaitHandle = new SafeWaitHandle(handle, false);
            }
        }

        /// <summary>
        /// Waits on the handle without pumping window messages. A negative time waits forever.
        /// Returns WAIT_OBJECT_0 when the handle was signalled, WAIT_TIMEOUT when the time ran out.
        /// </summary>
        public static int WaitForSingleObject(IntPtr handle, int milliseconds)
        {
            using (BorrowedWaitHandle waitHandle = new BorrowedWaitHandle(handle))
            {
                return waitHandle.WaitOne(milliseconds < 0 ? Timeout.Infinite : milliseconds, false)
                    ? WAIT_OBJECT_0
                    : WAIT_TIMEOUT;
            }
        }

        /// <summary>
        /// Hands the message to the window procedure of the control that owns the window and
        /// waits until it has run, on the control's own thread. Returns the message result.
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            Control control = Control.FromHandle(hWnd);
            if (control == null)
            {
                return IntPtr.Zero;
            }
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            Message message = Message.Create(hWnd, msg, new IntPtr(wParam), new IntPtr(lParam));
            object[] args = new object[] { message };
            MethodInvoker call = delegate
            {
                try
                {
                    wndProc.Invoke(control, args);
                }
                catch (TargetInvocationException ex)
                {
                    throw ex.InnerException;
                }
            };
            if (control.InvokeRequired)
            {
                control.Invoke(call);
            }
            else
            {
                call();
            }
            return ((Message)args[0]).Result;
        }
    }
}
