using System;

namespace PrireLin.Components.GUI.NativeControls.AdvancedTabControl
{
    /// <summary>Arguments of an event about a tab page (selected, removed).</summary>
    public class TabPageEventArgs : EventArgs
    {
        public TabPageEventArgs(AdvancedTabPageBase tabPage)
        {
            TabPage = tabPage;
        }

        /// <summary>The page the event is about.</summary>
        public AdvancedTabPageBase TabPage { get; private set; }
    }
}
