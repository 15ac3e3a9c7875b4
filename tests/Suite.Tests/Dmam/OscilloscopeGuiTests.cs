using System;
using System.IO;
using Xunit;

namespace Suite.Tests.Dmam
{
    /// <summary>
    /// A scripted frame run opens the DM-AM's Oscilloscope (the ADM GUI 027 on 051's oscilloscope
    /// port) and closes it at once: the port's deactivation cancels the recording by writing
    /// C_OSZI_START, which fails offline (no parent channel) with a write response, and the port's
    /// deactivation ends (the data set is unlocked), so the release ends.
    /// </summary>
    public class OscilloscopeGuiTests
    {
        [Fact]
        public void TheOscilloscopeClosedOfflineCancelsTheRecordingAndTheReleaseEnds()
        {
            // the frame runs as its own process, as a user starts it
            string output;
            bool ended = global::Suite.Tests.FdtHost.FrameProcess.Run("DM_AMMain.GenericFDTMain Oscilloscope", 120000, out output);
            Assert.True(ended, "the frame's release hangs: " + output);
            string text = output;
            Assert.Contains("opened Oscilloscope" + Environment.NewLine + "FdtFrame_1: data set unlocked", text);
        }
    }
}
