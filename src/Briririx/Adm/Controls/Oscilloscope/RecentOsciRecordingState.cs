namespace Briririx.Adm.Controls.Oscilloscope
{
	/// <summary>
	/// Displayed state for osci recording.
	/// </summary>
	public enum RecentOsciRecordingState
	{
		/// <summary>
		/// Nothing to show.
		/// </summary>
		None,
		
		/// <summary>
		/// Recording still in progress.
		/// </summary>
		Recording,

		/// <summary>
		/// The recording has finished, but a setting was modified in the meantime to display the snapshot of the recording.
		/// </summary>
		Modified
	}
}
