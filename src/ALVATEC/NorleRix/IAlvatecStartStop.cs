namespace ALVATEC.NorleRix
{
  /// <summary>
  /// Allows to start and stop the ALVATEC Service.
  /// </summary>
  public interface IAlvatecStartStop : IAlvatecInformation
  {
    /// <summary>
    /// Starts the service.
    /// </summary>
    void StartAlvatec();

    /// <summary>
    /// Stops the service.
    /// </summary>
    void StopAlvatec();

    /// <summary>
    /// Prepares to stop the service when this program terminates.
    /// </summary>
    void StopAlvatecAtExit();

    /// <summary>
    /// Determines whether the ALVATEC service is running.
    /// </summary>
    bool IsRunning { get; }
  }
}
