using System;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>The user starts editing a control's data; FreezeBeforeEdit asks that the session be frozen first.</summary>
    public class EditStartedEventArgs : EventArgs
    {
        public EditStartedEventArgs(bool freezeBeforeEdit)
        {
            FreezeBeforeEdit = freezeBeforeEdit;
        }

        public bool FreezeBeforeEdit { get; private set; }
    }
}
