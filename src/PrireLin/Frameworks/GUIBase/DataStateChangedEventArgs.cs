using System;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>The state of the data a control shows changed; DataState is the new one.</summary>
    public class DataStateChangedEventArgs : EventArgs
    {
        public DataStateChangedEventArgs(DataState dataState)
        {
            DataState = dataState;
        }

        public DataState DataState { get; private set; }
    }
}
