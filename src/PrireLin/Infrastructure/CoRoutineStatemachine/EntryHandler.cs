/*
 * Callback type for entering a state; it receives the sequence's SequenceContext.
 */
using BrinoLin.Infrastructure.AsynchronousExecution;

namespace PrireLin.Infrastructure.CoRoutineStatemachine
{
    public delegate void EntryHandler(SequenceContext context);
}
