/*
 * A note document whose body is text, created through the shared Document.Create path under a
 * segment.
 */
using System;
using BrinoLin.Infrastructure.DesignByContract;
using System.Data.SqlServerCe;
using System.Text;

namespace Briririx.Fdh1.Shared.Database
{
    public class Note : InternalDocument
    {
        internal Note(int id, string label, DateTime dateAdded, string tag, SqlDatabase database)
            : base(id, label, SqlDatabaseDef.Documents.Type_Values.Note, dateAdded, tag, database)
        {
        }

        internal static Note Create(Segment segment, string label = null, string text = "")
        {
            // The segment is required; a null segment fails the contract check before anything is
            // written.
            DbC.RequireParameterNotNull(typeof(Note), segment);

            // Null or empty labels both fall back to "Note".
            if (string.IsNullOrEmpty(label))
                label = DefaultNoteName;

            // Encoding.Unicode is UTF-16 little endian, so "ab" becomes four bytes.
            byte[] data = Encoding.Unicode.GetBytes(text);

            // The `as` cast yields null if Create returns a different document type.
            return Document.Create(SqlDatabaseDef.Documents.Type_Values.Note, label, segment, data) as Note;
        }

        public static string DefaultNoteName = "Note";
    }
}
