namespace ALVATEC.NorleRix
{
  /// <summary>
  /// This interface provides access to the current settings of ALVATEC.
  /// </summary>
  public interface ISettingsProvider
  {
    /// <summary>
    /// Gets the current settings of ALVATEC 
    /// </summary>
    Settings Settings { get;}

    /// <summary>
    /// Allows to listen to messages and events emitted
    /// by the alvatec firewall administration tool. Starts a 
    /// background thread which waits for new Windows firewall
    /// messages.
    /// </summary>
    void AddFwListener();

    /// <summary>
    /// Stops waiting for new Windows firewall messages.
    /// </summary>
    void RemoveFwListener();

    /// <summary>
    /// Waits until the firewall setting is completely configured.
    /// </summary>
    void WaitForFirewallSettings();
  }
}
