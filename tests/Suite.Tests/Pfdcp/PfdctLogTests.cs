/*
 * Logs an error to a file in the temp directory, dumps the log and logs the same error again; the
 * text must then be in the log.
 */
using System.IO;
using PfdctCore;
using Xunit;

namespace Suite.Tests.Pfdcp
{
    public class PfdctLogTests
    {
        [Fact]
        public void TheSameErrorAfterDumpLogIsLoggedAgain()
        {
            Log.SetLogFile(Path.Combine(Path.GetTempPath(), "PfdctLogTests.log"));
            Log.Error(this, "Gateway {0} lost", 1);
            Log.DumpLog();
            Log.Error(this, "Gateway {0} lost", 1);
            Assert.Contains("Gateway 1 lost", Log.GetLog());
        }
    }
}
