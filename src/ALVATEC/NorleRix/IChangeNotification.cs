using System.Collections.Generic;

namespace ALVATEC.NorleRix
{
  /// <summary>
  /// This interface allows to notify the user interface to update its displayed elements.
  /// This is used if a change happens elsewhere, e.g. if the Events List contains new
  /// elements.
  /// </summary>
  public interface IChangeNotification
  {
    /// <summary>
    /// Notifies that a change happened.
    /// </summary>
    void ChangeNotification();
  }
}
