using System;

namespace BrinoLin.Infrastructure.AsynchronousExecution
{
    /// <summary>
    /// Marks a co-routine written in the CoRoutine Compiler's input form ([CoRoutine] on a method whose
    /// first parameter is the SequenceContext). Such a body only runs once written out in the step
    /// form; the attribute itself does nothing.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CoRoutineAttribute : Attribute
    {
    }
}
