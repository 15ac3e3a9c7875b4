/*
 * Signature of a sequence step, which receives its SequenceContext.
 */
namespace BrinoLin.Infrastructure.AsynchronousExecution.Implementation
{
    public delegate void SequenceFunction(SequenceContext context);
}
