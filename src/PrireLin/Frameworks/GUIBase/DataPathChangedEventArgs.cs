using System;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// A full data path changed: the new path and whether it is valid.
    /// </summary>
    public class DataPathChangedEventArgs : EventArgs
    {
        public DataPathChangedEventArgs(DataPath dataPath, bool dataPathValid)
        {
            DataPath = dataPath;
            DataPathValid = dataPathValid;
        }

        public DataPath DataPath { get; private set; }

        public bool DataPathValid { get; private set; }
    }
}
