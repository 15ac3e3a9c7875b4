using System.ComponentModel;

namespace PrireLin.Components.GUI.NativeControls.AdvancedTabControl
{
    /// <summary>
    /// Arguments of a tab page that is about to close; setting <see cref="CancelEventArgs.Cancel"/> keeps it open.
    /// </summary>
    public class TabPageCancelEventArgs : CancelEventArgs
    {
        public TabPageCancelEventArgs(AdvancedTabPageBase tabPage)
        {
            TabPage = tabPage;
        }

        /// <summary>
        /// The page that is closing.
        /// </summary>
        public AdvancedTabPageBase TabPage { get; private set; }
    }
}
