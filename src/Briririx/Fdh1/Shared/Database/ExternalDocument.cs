/*
 * A document that stores an external file; callers can pass its type explicitly, so subclasses
 * reuse it with their own type.
 */
using System;

namespace Briririx.Fdh1.Shared.Database
{
    public class ExternalDocument : Document
    {
        /// <summary>
        /// The limit is in bytes: ten million.
        /// </summary>
        public const int MaxFileSizeBytes = 10000000;

        internal ExternalDocument(int id, string label, DateTime dateAdded, string tag, SqlDatabase database)
            : this(id, label, SqlDatabaseDef.Documents.Type_Values.External, dateAdded, tag, database)
        {
        }

        internal ExternalDocument(int id, string label, SqlDatabaseDef.Documents.Type_Values type, DateTime dateAdded, string tag, SqlDatabase database)
            : base(id, label, type, dateAdded, tag, database)
        {
        }

        /// <summary>
        /// Read from the database on every access, keyed by Id; not cached.
        /// </summary>
        public string FileName { get { return Database.GetDocumentFileName(Id); } }
    }
}
