namespace Briririx.Adm.Controls.Parameterization
{
	/// <summary>
	/// State/Config/Limit part of settings for alarm/warning-low/high.
	/// </summary>
	public enum SettingsPart
	{
		/// <summary>
		/// State part.
		/// </summary>
		State,
		
		/// <summary>
		/// Limit part.
		/// </summary>
		Limit,
		
		/// <summary>
		/// Config part.
		/// </summary>
		Config,

		/// <summary>The same as Config: the column of the limit's enable flag.</summary>
		Enabled = Config
	}

	/// <summary>
	/// Alarm/warning-low/high part.
	/// </summary>
	public enum SettingsType
	{
		/// <summary>
		/// Alarm low.
		/// </summary>
		AlarmLow,

		/// <summary>
		/// Warning low.
		/// </summary>
		WarningLow,

		/// <summary>
		/// Warning high.
		/// </summary>
		WarningHigh,
		
		/// <summary>
		/// Alarm high.
		/// </summary>
		AlarmHigh
	}
}
