using System;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>The data source of a control changed; DataSource is the new one.</summary>
    public class DataSourceChangedEventArgs : EventArgs
    {
        public DataSourceChangedEventArgs(DataSource dataSource)
        {
            DataSource = dataSource;
        }

        public DataSource DataSource { get; private set; }
    }
}
