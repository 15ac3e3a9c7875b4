using System;

namespace BrinoLin.Infrastructure.AsynchronousExecution
{
    /// <summary>
    /// Names a parameter of a sequence and its type (for the CoRoutine Compiler, which keeps it in the
    /// sequence's context); a sequence run as it stands takes its parameters as written.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class SequenceParameterAttribute : Attribute
    {
        public SequenceParameterAttribute(string name, Type type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; private set; }

        public Type Type { get; private set; }
    }
}
