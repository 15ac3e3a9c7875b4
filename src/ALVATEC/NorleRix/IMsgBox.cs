using System.Windows.Forms;

namespace ALVATEC.NorleRix
{
  /// <summary>
  /// Allows to show a parented message box.
  /// </summary>
  public interface IMsgBox
  {
    /// <summary>
    /// Shows a message box.
    /// </summary>
    /// <param name="text">The message text.</param>
    /// <param name="title">The message title.</param>
    /// <param name="buttons">The visible message box buttons.</param>
    /// <param name="icon">The icon displayed in the message box.</param>
    void ShowMessageBox(string text, 
                        string title,
                        MessageBoxButtons buttons,
                        MessageBoxIcon icon);
  }
}
