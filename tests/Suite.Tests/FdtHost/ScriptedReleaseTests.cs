using System;
using System.IO;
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
            // the frame runs as its own process, as a user starts it
            string output;
            bool ended = global::Suite.Tests.FdtHost.FrameProcess.Run("ALVATECCommMain.GenericFDTMain Diagnostics", 60000, out output);
            Assert.True(ended, "the frame's release hangs: " + output);
            string text = output;
            Assert.Contains("window ", text.Substring(text.IndexOf("opened Diagnostics", StringComparison.Ordinal)));
        }
    }
}
