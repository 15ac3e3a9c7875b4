using System;

namespace BrinoLin.Infrastructure.AsynchronousExecution
{
    /// <summary>
    /// Marks a sequence method whose body is already written in the step form (or needs no step
    /// at all), so that it runs as it stands: the CoRoutine Compiler leaves it untouched.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class SequenceImplementationMethodAttribute : Attribute
    {
    }
}
