namespace ALVATEC.NorleRix
{
	/// <summary>
	/// This interface allows to access the ALVATEC and ALVATEC Control.Center data model.
  /// </summary>
	public interface IDataProvider
	{
    /// <summary>
    /// Loads a new version of the data from the service. This may be
    /// a long running operation if the service is busy.
    /// </summary>
    void LoadNow();

    /// <summary>
    /// Informations about the ALVATEC service.
    /// </summary>
    Information Information {get;}

    /// <summary>
    /// Gets the current settings of the NorleRix software.
    /// </summary>
    ControlCenterSettings ControlCenterSettings {get;}

    /// <summary>
    /// Determines whether elevation is required to access the ALVATEC service.
    /// </summary>
    bool IsElevationRequired { get; }
  }
}
