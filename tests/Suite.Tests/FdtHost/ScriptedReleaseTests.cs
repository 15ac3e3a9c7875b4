using System;
using System.IO;
using System.Threading;
using Xunit;

namespace Suite.Tests.FdtHost
{
    /// <summary>
    /// A scripted frame run that opens a GUI function and closes it at once: the comm server's
    /// message (no ALVATEC server here) comes while the DTM is released, so the release serves the
    /// host's requests on the GUI thread while it waits for the modules to stop, and the frame
    /// closes the message there.
    /// </summary>
    public class ScriptedReleaseTests
    {
        [Fact]
        public void TheReleaseAfterAClosedGuiShowsTheCommServersMessageAndEnds()
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            string close = Environment.GetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN");
            Thread gui = new Thread(() => FdtFrame.Frame.Main(new[] { "ALVATECCommMain.GenericFDTMain", "Diagnostics" })) { IsBackground = true };
            gui.SetApartmentState(ApartmentState.STA);
            bool ended;
            try
            {
                Console.SetOut(output);
                Environment.SetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN", "1");
                gui.Start();
                ended = gui.Join(60000);
            }
            finally
            {
                Console.SetOut(console);
                Environment.SetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN", close);
            }
            Assert.True(ended, "the frame's release hangs: " + output);
            string text = output.ToString();
            Assert.Contains("window ", text.Substring(text.IndexOf("opened Diagnostics", StringComparison.Ordinal)));
        }
    }
}
