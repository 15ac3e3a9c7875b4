using System;
using PrireLin.Infrastructure.Win32;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Infrastructure.Exceptions;
using PrireLin.Infrastructure.Helper;
using BrinoLin.Infrastructure.Logging;
using System.Text;
using System.Collections;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Windows.Forms;


namespace PrireLin.Infrastructure.Threading
{
	#region Class ModalDialogSafeInvokableControl
	/// <summary>
	/// A control, that overrides WndProc, and can be used from non-GUI thread to execute code on GUI thread without using BeginInvoke/Invoke.
	/// </summary>
	public class ModalDialogSafeInvokableControl : UserControl
	{
		#region Attributes
		/// <summary>
		/// Holds one queued call: the delegate and the arguments it is later invoked with on the
		/// window's thread.
		/// </summary>
		private class CustomBeginInvokeData
		{
			public readonly Delegate ADelegate;
			public readonly object[] Args;

			public CustomBeginInvokeData(Delegate aDelegate, object[] args)
			{
				ADelegate = aDelegate;
				Args = args;
			}
		}

		/// <summary>
		/// Message id.
		/// </summary>
		private const int MyMessageId = 0xC39;

		/// <summary>
		/// queue of delegates.
		/// </summary>
		private readonly Queue _todolist = Queue.Synchronized(new Queue());
		#endregion
		#region Methods
		/// <summary>
		/// Executes the specified delegate with the specified arguments on the thread that owns the control's underlying window handle.
		/// </summary>
		/// <param name="aDelegate">Delegate to execute.</param>
		/// <param name="args">Delegate arguments.</param>
		public virtual void CustomBeginInvoke(Delegate aDelegate, object[] args)
		{
			CustomBeginInvokeData data = new CustomBeginInvokeData(aDelegate, args);
			// The call is queued before the message is posted, so the window procedure always
			// finds it; one message may run several queued calls.
			_todolist.Enqueue(data);
			// Sending from a pool thread keeps the caller from blocking while the user-interface
			// thread is busy.
			ThreadPool.QueueUserWorkItem(new WaitCallback(CustomBeginInvokeInternal));
		}

		/// <summary>
		/// Actually sends a message. BY CALLING THE WIN32 API DIRECTLY A POSSIBLE DEADLOCK IS AVOIDED.
		/// A DEADLOCK CAN HAPEN IF SendMessage IS CALLED FROM A BACKGROUND THREAD AND DIRECTLY AFTER THAT THE MAIN THREAD WANTS TO RUN AN INVOKE TO ANOTHER MODELESS DIALOG.
		/// PLEASE RESEND MESSAGE: IT TRIGGERS THE MODAL MESSAGE LOOP TO PROCESS THE QUEUED MESSAGE!
		/// </summary>
		/// <param name="state">Ignored.</param>
		private void CustomBeginInvokeInternal(object state)
		{
			// SendMessage blocks this pool thread until the window procedure has run, and it is
			// also handled while a modal dialog's message loop runs. Reading Handle requires the
			// control's window to exist.
			Win32Api.SendMessage(Handle, MyMessageId, 0, 0);
		}

		/// <summary>
		/// WndProc.
		/// </summary>
		/// <param name="m">Windows message arguments.</param>
		protected override void WndProc(ref Message m)
		{
			// Only this private message id drains the queue; every other message goes to the base
			// window procedure.
			if (m.Msg == MyMessageId)
			{
				// process delegates on queue
				while (_todolist.Count > 0)
				{
					// Runs until the queue is empty, so calls queued by earlier messages are also
					// run here and later messages may find nothing to do.
					CustomBeginInvokeData data = _todolist.Dequeue() as CustomBeginInvokeData;
					try
					{
						// DynamicInvoke checks the argument count and types at run time; a
						// mismatch throws here instead of at the caller.
						data.ADelegate.DynamicInvoke(data.Args);
					}
					catch(Exception ex)
					{
						// log exceptions only in debug mode, because exceptions should be catched elsewhere
						if(Log.IsEnabledFor.Debug(typeof(UnhandledExceptionLogger)))
						{
							StringBuilder exceptionStringBuilder = new StringBuilder();
							ExceptionFormatter.FormatExceptionStack(exceptionStringBuilder, ex, null);
							
							Log.Warn(this, "Exception while executing call " + data.ADelegate.Method.Name + " on object " + data.ADelegate.Target + " with args " + StringUtils.ArrayToStringBuilder(data.Args) + ": " + exceptionStringBuilder, ex);
						}

						// The exception is rethrown, so the remaining queued calls stay queued
						// until the next message arrives.
						ExceptionHelper.PreserveFullStackTrace(ex);
						throw;
					}
				}
			}
			else
			{
				// let Form build-in WndProc do the rest, call it in a try-catch block, for logging exceptions
				try
				{
					// Wrapped only to log in debug mode; the exception is always rethrown to the
					// caller.
					base.WndProc(ref m);
				}
				catch(Exception ex)
				{
					// log exceptions only in debug mode, because exceptions should be catched elsewhere
					if(Log.IsEnabledFor.Debug(typeof(UnhandledExceptionLogger)))
					{
						StringBuilder exceptionStringBuilder = new StringBuilder();
						ExceptionFormatter.FormatExceptionStack(exceptionStringBuilder, ex, null);

						Log.Warn(this, "Exception in WndProc: " + exceptionStringBuilder, null);
					}

					ExceptionHelper.PreserveFullStackTrace(ex);
					throw;
				}
			}
		}
		#endregion
    }
	#endregion
}
