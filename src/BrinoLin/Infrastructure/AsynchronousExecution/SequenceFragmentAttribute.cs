using System;

namespace BrinoLin.Infrastructure.AsynchronousExecution
{
    /// <summary>
    /// Marks the body of a sequence named, written as for SequenceFunction, that is a part of its
    /// caller's work (it starts sequences of its own and returns).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class SequenceFragmentAttribute : Attribute
    {
        public SequenceFragmentAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
