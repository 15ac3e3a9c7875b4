using System;

namespace BrinoLin.Infrastructure.AsynchronousExecution
{
    /// <summary>
    /// Marks a sequence whose body is already written in the step form (ExecutionPosition,
    /// Yield/WaitForResponse, the locals pushed and popped around each wait), so that it runs as it
    /// stands: the CoRoutine Compiler leaves it untouched.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class SequenceImplementationAttribute : Attribute
    {
    }
}
