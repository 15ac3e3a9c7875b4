using System;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>An item of a button group was checked or unchecked.</summary>
    public class CheckedChangedEventArgs : EventArgs
    {
        public CheckedChangedEventArgs(int changedItemIndex)
        {
            ChangedItemIndex = changedItemIndex;
        }

        /// <summary>The index of the item in the group's Items.</summary>
        public int ChangedItemIndex { get; private set; }
    }
}
