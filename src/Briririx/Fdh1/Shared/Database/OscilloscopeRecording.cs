/*
 * An internal document fixed to the oscilloscope type, with default label format strings.
 */
using System;

namespace Briririx.Fdh1.Shared.Database
{
    public class OscilloscopeRecording : InternalDocument
    {
        internal OscilloscopeRecording(int id, string label, DateTime dateAdded, string tag, SqlDatabase database)
            : base(id, label, SqlDatabaseDef.Documents.Type_Values.Oscilloscope, dateAdded, tag, database)
        {
        }

        public static string DefaultOscilloscopeRecordingName = "Oscilloscope Recording {0:g}";
        /// <summary>
        /// {1} inserts argument one with no '#' in front, and {0:g} formats argument zero with "g".
        /// </summary>
        public static string DefaultOscilloscopeRecordingUploadName = "Oscilloscope Recording {1} {0:g}";
    }
}
