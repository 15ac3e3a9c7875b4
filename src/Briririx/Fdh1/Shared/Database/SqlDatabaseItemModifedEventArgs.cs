using System;

namespace Briririx.Fdh1.Shared.Database
{
    /// <summary>
    /// Event data that names the database item which changed and the name of the changed property.
    /// </summary>
    public class SqlDatabaseItemModifedEventArgs : EventArgs
    {
        public Fdh1DataBaseItem Item { get; private set; }
        public string Property { get; private set; }

        public SqlDatabaseItemModifedEventArgs(Fdh1DataBaseItem item, string property)
        {
            this.Item = item;
            this.Property = property;
        }
    }
}
