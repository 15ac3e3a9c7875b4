using System;
using System.IO;
using System.Threading;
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
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            string close = Environment.GetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN");
            Thread gui = new Thread(() => FdtFrame.Frame.Main(new[] { "DM_AMMain.GenericFDTMain", "Oscilloscope" })) { IsBackground = true };
            gui.SetApartmentState(ApartmentState.STA);
            bool ended;
            try
            {
                Console.SetOut(output);
                Environment.SetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN", "1");
                gui.Start();
                ended = gui.Join(120000);
            }
            finally
            {
                Console.SetOut(console);
                Environment.SetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN", close);
            }
            Assert.True(ended, "the frame's release hangs: " + output);
            string text = output.ToString();
            Assert.Contains("opened Oscilloscope" + Environment.NewLine + "FdtFrame_1: data set unlocked", text);
        }
    }
}
