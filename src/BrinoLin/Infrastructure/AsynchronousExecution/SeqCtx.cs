namespace BrinoLin.Infrastructure.AsynchronousExecution
{
    /// <summary>
    /// The execution context a sequence may run in (SequenceAttribute.ExecutionContext).
    /// </summary>
    public enum SeqCtx
    {
        /// <summary>Any context: the sequence makes no demand on it.</summary>
        Any
    }
}
