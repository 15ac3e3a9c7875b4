using BrinoLin.Infrastructure.AsynchronousExecution;

namespace PrireLin.Infrastructure.CoRoutineStatemachine
{
    /// <summary>
    /// A delegate method for actions while transition is taken.
    /// </summary>
    public delegate void ActionHandler(SequenceContext context, object[] args);
}
