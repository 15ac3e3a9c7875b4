namespace ALVATEC.NorleRix
{
  /// <summary>
  /// This enum determines the ALVATEC service startup behavior.
  /// </summary>
  public enum EnumAlvatecStartupType: int
	{
		/// <summary>
		/// Manually
		/// </summary>
		Manually = 0,
		/// <summary>
		/// With Windows;
		/// </summary>
		WithWindows = 1,
		/// <summary>
		/// With NorleRix
		/// </summary>
		WithControlCenter = 2
	}
}
