using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Suite.Tests.FdtHost
{
    /// <summary>
    /// The developers' Crash DTM of a function manager (034's, bound to the host's function
    /// execution) run from the frame: the FDT host fails the DTM, as the stand-alone host does.
    /// The frame runs as its own process, as a user starts it: the crashed DTM is never released.
    /// </summary>
    public class CrashDtmTests
    {
        [Fact]
        public void CrashDtmFailsTheDtm()
        {
            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FdtFrame.exe"), "DTM_ZENRAFEN.DTMMain CrashDTM");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process frame = Process.Start(start))
            {
                string output = frame.StandardOutput.ReadToEnd();
                Assert.True(frame.WaitForExit(60000), "the frame hangs: " + output);
                Assert.Contains("DTM crashed by host function \"Crash DTM\"", output);
                Assert.Equal(1, frame.ExitCode);
            }
        }
    }
}
