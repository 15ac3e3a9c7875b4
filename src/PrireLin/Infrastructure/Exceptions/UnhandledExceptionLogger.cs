using System;
using System.Text;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Logging;

namespace PrireLin.Infrastructure.Exceptions
{
	/// <summary>
	/// Logs all unhandled exceptions.
	/// </summary>
	public class UnhandledExceptionLogger
	{
		#region Class attributes
		/// <summary>
		/// Stays null unless debug logging was on at the first call, so the handlers are never
		/// registered more than once.
		/// </summary>
		private static UnhandledExceptionLogger _instance;
		#endregion

		/// <summary>
		/// Initialize exceptionlogger. can be called multiple times, but will register to exception events only one time.
		/// </summary>
		public static void Initialize()
		{
			// log exceptions only in debug mode, because exceptions should be catched elsewhere
			if(_instance == null && Log.IsEnabledFor.Debug(typeof(UnhandledExceptionLogger)))
				_instance = new UnhandledExceptionLogger();
		}

		#region Constructors
		private UnhandledExceptionLogger()
		{
			Log.Info(this, "UnhandledExceptionLogger activated", null);
			// Catches exceptions raised on the Windows Forms thread; subscribing here can change
			// how Windows Forms handles such exceptions.
			Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
			// Catches exceptions from any thread; the process may still end after this handler
			// runs.
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
		}
		#endregion

		#region Event subscriber: Application_ThreadException
		/// <summary>
		/// Occurs when exception in WindowsForms thread.
		/// </summary>
		/// <param name="sender">Object, that raised the event.</param>
		/// <param name="e">ThreadExceptionEventArgs.</param>
		private void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			StringBuilder exceptionStringBuilder = new StringBuilder();
			// The thread exception is only logged here, not rethrown.
			ExceptionFormatter.FormatExceptionStack(exceptionStringBuilder, e.Exception, null);
			
			Log.Warn(this, "Unhandled Windows Forms thread exception: " + exceptionStringBuilder, null);
		}
		#endregion

		#region Event subscriber: CurrentDomain_UnhandledException
		/// <summary>
		/// Occurs when exception in any thread.
		/// </summary>
		/// <param name="sender">Object, that raised the event.</param>
		/// <param name="e">UnhandledExceptionEventArgs.</param>
		private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			StringBuilder exceptionStringBuilder = new StringBuilder();
			// ExceptionObject need not be an Exception, so the cast can yield null and the
			// formatter receives null.
			ExceptionFormatter.FormatExceptionStack(exceptionStringBuilder, (e.ExceptionObject as Exception), null);

			Log.Warn(this, "Unhandled exception in AppDomain: " + exceptionStringBuilder, null);
		}
		#endregion
    }
}
