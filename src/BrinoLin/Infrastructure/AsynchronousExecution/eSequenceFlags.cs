using System;

namespace BrinoLin.Infrastructure.AsynchronousExecution
{
    /// <summary>
    /// Options of a sequence given with its [Sequence] attribute.
    /// </summary>
    [Flags]
    public enum eSequenceFlags
    {
        None = 0,
        /// <summary>
        /// The sequence's caller does not wait to be resumed when it ends.
        /// </summary>
        NoNeedForResume = 1
    }
}
