using System;

namespace BrinoLin.Infrastructure.AsynchronousExecution
{
    /// <summary>
    /// Marks a sequence of a data object container written in the step form that runs inside the
    /// sequence of its caller (the context handed in is the caller's child): like
    /// SequenceImplementationAttribute, the body runs as it stands.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class InterpoleSequenceAttribute : Attribute
    {
    }
}
