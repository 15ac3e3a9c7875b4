using BrinoLin.Infrastructure.AsynchronousExecution;

namespace PrireLin.Infrastructure.CoRoutineStatemachine
{
    /// <summary>
    /// A delegate method for a guard condition for a statemachine.
    /// </summary>
    public delegate void GuardHandler(SequenceContext context, object[] args);
}
