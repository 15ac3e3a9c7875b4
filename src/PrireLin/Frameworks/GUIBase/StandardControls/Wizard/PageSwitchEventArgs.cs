using System;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Wizard
{
    /// <summary>
    /// The wizard switches from the page at OldIndex to the page at NewIndex; a handler may set
    /// NewIndex to send the wizard to another page.
    /// </summary>
    public class PageSwitchEventArgs : EventArgs
    {
        public PageSwitchEventArgs(int oldIndex, int newIndex)
        {
            OldIndex = oldIndex;
            NewIndex = newIndex;
        }

        public int OldIndex { get; private set; }

        public int NewIndex { get; set; }
    }
}
