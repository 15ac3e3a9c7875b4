/*
 * Checks that a consumer thread blocks on DoEventsSafeSemaphore until the producer has made one
 * unit available for each WaitConsumeOne call.
 */
using System.Threading;
using PrireLin.Infrastructure.Threading;
using Xunit;

namespace Suite.Tests.Infrastructure
{
    public class ThreadingTests
    {
        [Fact]
        public void SemaphoreConsumerWaitsForTheProducer()
        {
            using (DoEventsSafeSemaphore semaphore = new DoEventsSafeSemaphore())
            {
                int consumed = 0;
                Thread consumer = new Thread(() => { semaphore.WaitConsumeOne(); semaphore.WaitConsumeOne(); consumed = 2; });
                consumer.Start();

                // The 300 ms join has to time out, which shows the consumer blocks while nothing
                // has been produced. Two ProduceOne calls then release both of its waits.
                Assert.False(consumer.Join(300));
                semaphore.ProduceOne();
                semaphore.ProduceOne();
                Assert.True(consumer.Join(5000));
                Assert.Equal(2, consumed);
            }
        }
    }
}
