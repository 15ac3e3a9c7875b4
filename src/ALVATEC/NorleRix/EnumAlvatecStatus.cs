namespace ALVATEC.NorleRix
{
  /// <summary>
  /// This enum determines the service status in the main dialog.
  /// </summary>
  public enum EnumAlvatecStatus: int
	{
    /// <summary>
    /// The ALVATEC service is stopped.
    /// </summary>
    ServiceNotRunning = 0,

    /// <summary>
    /// The service is idle.
    /// </summary>
    Idle = 1,

    /// <summary>
    /// The service is running.
    /// </summary>
    Running = 2,

    /// <summary>
    /// There are errors in the ALVATEC program.
    /// </summary>
    Error = 3,

    /// <summary>
    /// There was a failure when communicating with the webservice.
    /// </summary>
    SoapFailure = 4,

    /// <summary>
    /// Transition between Idle and Running.
    /// </summary>
    InTransition = 5
	}
}
