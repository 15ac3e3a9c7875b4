/*
 * Event data carrying a Document given at construction; handlers can read it but not replace it.
 */
using System;

namespace Briririx.Fdh1.Shared.Database
{
    public class SqlDatabaseDocumentEventArgs : EventArgs
    {
        #region Properties

        public Document Document { get; private set; }

        #endregion


        public SqlDatabaseDocumentEventArgs(Document document)
        {
            Document = document;
        }
    }
}
