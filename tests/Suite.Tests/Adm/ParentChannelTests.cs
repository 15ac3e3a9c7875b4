using System;
using System.IO;
using System.Linq;
using Jigfdt.Fdt100;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.Adm
{
    /// <summary>
    /// The ADM DTM's own communication (017): its device model goes online through the device model
    /// communication (007), the FDT adapter's MODBUS-to-FDT port (012) and the DTM's host, which
    /// hands the FDT documents to the parent DTM's channel in the frame's topology.
    /// </summary>
    public class ParentChannelTests
    {
        /// <summary>
        /// The frame's upload of an ADM that is alone in the project: going online finds no parent
        /// channel, which the frame is told, and the upload fails.
        /// </summary>
        [Fact]
        public void AnAdmWithoutParentCannotGoOnline()
        {
            FdtFrame.Frame frame = new FdtFrame.Frame();
            IDtm adm = frame.CreateDtm("DMEMain.GenericFDTMain");
            Assert.True(frame.AddNode("FdtFrame_1", adm, null, "DMEMain.GenericFDTMain"));
            TextWriter console = Console.Out, consoleErrors = Console.Error;
            StringWriter output = new StringWriter(), errors = new StringWriter();
            try
            {
                Console.SetOut(output);
                Console.SetError(errors);
                Assert.True(frame.Upload(adm));
                Assert.True(AlvatecTestSetup.WaitFor(() => output.ToString().Contains("upload upload"), 30000), output.ToString());
            }
            finally
            {
                Console.SetOut(console);
                Console.SetError(consoleErrors);
                frame.ReleaseAll();
            }
            Assert.Equal("FdtFrame_1: The DTM has no parent DTM with a communication channel", errors.ToString().Trim());
            Assert.Equal(new[] { "FdtFrame_1: upload upload failed" }, output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
