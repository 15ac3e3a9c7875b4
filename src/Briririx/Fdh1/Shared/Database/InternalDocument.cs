/*
 * An abstract base for documents held inside the database. It only forwards its constructor
 * arguments.
 */
using System;

namespace Briririx.Fdh1.Shared.Database
{
    public abstract class InternalDocument : Document
    {
        internal InternalDocument(int id, string label, SqlDatabaseDef.Documents.Type_Values type, DateTime dateAdded, string tag, SqlDatabase database)
            : base(id, label, type, dateAdded, tag, database)
        {
        }
    }
}
