using BrinoLin.Infrastructure.AsynchronousExecution;

namespace PrireLin.Infrastructure.CoRoutineStatemachine
{
    /// <summary>
    /// A delegate method, which is called, when the state is left.
    /// </summary>
    public delegate void ExitHandler(SequenceContext context);
}
