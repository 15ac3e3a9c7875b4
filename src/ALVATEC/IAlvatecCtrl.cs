using System.Diagnostics;

namespace ALVATEC
{
	/// <summary>
	/// Controls the ALVATEC process: start, stop, restart and its running state.
	/// </summary>
	public interface IAlvatecCtrl : IAlvatecInformation
	{
		/// <summary>
		/// Inform a running ALVATEC application about a change in the settings.
		/// </summary>
		void SettingChanged();

		/// <summary>
		/// True, if the ALVATEC is running
		/// </summary>
		bool IsRunning();

		/// <summary>
		/// Restart the ALVATEC
		/// </summary>
		bool Restart();

		/// <summary>
		/// Starts the ALVATEC
		/// </summary>
		Process Start();

		/// <summary>
		/// Stops the ALVATEC
		/// </summary>
		void Stop();

		/// <summary>
		/// Stops the ALVATEC at the end of the Wizard process if the ALVATEC was started by the Wizard
		/// </summary>
		void StopAtExit();
	}
}
