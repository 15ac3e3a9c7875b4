using System;

namespace BrinoLin.Infrastructure.AsynchronousExecution
{
    /// <summary>
    /// Marks the body of the sequence named (the method the callers start it by) written in the
    /// CoRoutine Compiler's input form, each wait a context.WaitForResponse(): a void body runs in
    /// one piece (CoRoutine.ExecuteSequenceFunction with the body), an IEnumerable body, which
    /// yields at each wait, is stepped (CoRoutine.ExecuteSequenceFunction with its steps).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class SequenceFunctionAttribute : Attribute
    {
        public SequenceFunctionAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
