using System;
using System.IO;
using System.Threading;
using Xunit;

namespace Suite.Tests.FdtHost
{
    /// <summary>
    /// The developers' Crash DTM of a function manager (034's, bound to the host's function
    /// execution) run from the frame: the FDT host fails the DTM, as the stand-alone host does.
    /// </summary>
    public class CrashDtmTests
    {
        [Fact]
        public void CrashDtmFailsTheDtm()
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            int result = 0;
            Thread gui = new Thread(() => result = FdtFrame.Frame.Main(new[] { "DTM_ZENRAFEN.DTMMain", "CrashDTM" })) { IsBackground = true };
            gui.SetApartmentState(ApartmentState.STA);
            bool ended;
            try
            {
                Console.SetOut(output);
                gui.Start();
                ended = gui.Join(60000);
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.True(ended, "the frame hangs: " + output);
            Assert.Contains("DTM crashed by host function \"Crash DTM\"", output.ToString());
            Assert.Equal(1, result);
        }
    }
}
