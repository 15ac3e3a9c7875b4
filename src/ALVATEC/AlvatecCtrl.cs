using System.Diagnostics;
using System.Windows.Forms;
using System.ServiceProcess;
using Microsoft.Win32;
using BrinoLin.Infrastructure.Localization;

namespace ALVATEC
{
	/// <summary>
	/// Base class for controlling the ALVATEC process.
	/// </summary>
	public abstract class AlvatecCtrl : IAlvatecCtrl, IAlvatecInformation
	{
      /// <summary>
      /// Upper bound for polling a service or process until it reports running.
      /// </summary>
      protected const int ALVATEC_START_WAIT_TIME_MS = 15000;

      protected const string EXCEPTION_TEXT_ALVATEC_SERVICE_ERROR_START = "Unknown error starting ALVATEC service!";

		/// <summary>
		/// The ALVATEC service is not installed on this system
		/// </summary>
		protected const string EXCEPTION_TEXT_ALVATEC_SERVICE_NOT_INSTALLED = "ALVATEC service is not installed!";

		/// <summary>
		/// The ALVATEC service can't be stopped
		/// </summary>
		protected const string EXCEPTION_TEXT_ALVATEC_CANNOT_BE_STOPPED = "Error while stopping ALVATEC service!";

		/// <summary>
		/// Upper bound for waiting on a stop before the process is killed.
		/// </summary>
		protected const int ALVATEC_STOP_WAIT_TIME_MS = 30000;

		/// <summary>
		/// Get the help string for the start button (if any) 
		/// </summary>
		public abstract string StartBtnHelpString{get;}

		/// <summary>
		/// Get the help string for the stop button (if any) 
		/// </summary>
		public abstract string StopBtnHelpString{get;}

		#region IAlvatecCtrl Members

		/// <summary>
		/// Get the file name of the ALVATEC executable
		/// </summary>
		/// <returns>File name of the ALVATEC executable</returns>
		public abstract string GetExeName();

		/// <summary>
		/// Get the complete path of the ALVATEC executable
		/// </summary>
		/// <returns>Complete Path of the ALVATEC executable</returns>
		public abstract string GetExePath();

		/// <summary>
		/// Get the default path of the ALVATEC executable
		/// </summary>
		/// <returns>Default path of the ALVATEC executable</returns>
		public abstract string GetDefaultExePath();

		/// <summary>
		/// Inform a running ALVATEC application about a change in the settings.
		/// </summary>
		public abstract void SettingChanged();

		/// <summary>
		/// Get the execution status of the ALVATEC
		/// </summary>
		/// <returns>True, if the ALVATEC is running, false otherwise</returns>
		public abstract bool IsRunning();

		/// <summary>
		/// Restart the ALVATEC
		/// </summary>
		/// <returns>True, if the ALVATEC was running or could be restarted, false if no ALVATEC application is running and restarting has failed</returns>
		public abstract bool Restart();

		/// <summary>
		/// Starts the ALVATEC
		/// </summary>
		/// <returns>A process referring to the started ALVATEC.</returns>
		public abstract Process Start();

		/// <summary>
		/// Stops the ALVATEC
		/// </summary>
		public abstract void Stop();

		/// <summary>
		/// Stops the ALVATEC at the end of the Wizard process if the ALVATEC was started by the Wizard
		/// </summary>
		public abstract void StopAtExit();

		#endregion
	}
}
