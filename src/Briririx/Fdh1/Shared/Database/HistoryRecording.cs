/*
 * An internal document fixed to the history recording type, with default label format strings.
 */
using System;

namespace Briririx.Fdh1.Shared.Database
{
    public class HistoryRecording : InternalDocument
    {
        internal HistoryRecording(int id, string label, DateTime dateAdded, string tag, SqlDatabase database)
            : base(id, label, SqlDatabaseDef.Documents.Type_Values.HistoryRecording, dateAdded, tag, database)
        {            
        }

        public static string DefaultHistoryRecordingName = "History Recording {0:g}";
        /// <summary>
        /// {0:g} formats argument zero with the "g" specifier, and {1} inserts argument one after
        /// '#'.
        /// </summary>
        public static string DefaultHistoryRecordingUploadName = "History Recording #{1} {0:g}";
    }
}
