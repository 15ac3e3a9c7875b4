using System;

namespace BrinoLin.Infrastructure.AsynchronousExecution
{
    /// <summary>
    /// Marks a sequence written in the CoRoutine Compiler's input form (YieldEnd(n) at each wait).
    /// Such a body only runs once written out in the step form; the attribute itself does nothing.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CoSequenceAttribute : Attribute
    {
    }
}
