/*
 * Counting semaphore contract: wait to take one unit, or add one.
 */
namespace BrinoLin.Infrastructure.Threading
{
    public interface ISemaphore
    {
        void WaitConsumeOne();
        bool WaitConsumeOne(int millisecondsTimeout);
        void ProduceOne();
    }
}
