using System;
using System.IO;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.FdtHost
{
    /// <summary>
    /// A DTM's FDT adapter asks the frame (the FDT frame stand-in) through its host: the AlvatecPort
    /// DTM (087, its adapter 088) validates a child the frame places below it under its data set
    /// lock, reading the child's parameters through the frame's topology; at the top of the project
    /// it has no parent to ask whether it may take the ADM, and refuses it.
    /// </summary>
    public class FrameTopologyTests
    {
        [Fact]
        public void ThePortDtmValidatesAChildUnderItsDataSetLockAndRefusesAnAdm()
        {
            FdtFrame.Frame frame = new FdtFrame.Frame();
            IDtm port = frame.CreateDtm("ALVATECPortMain.GenericFDTMain");
            Assert.True(frame.AddNode("FdtFrame_1", port, null, "ALVATECPortMain.GenericFDTMain"));
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            string close = Environment.GetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN");
            try
            {
                Console.SetOut(output);
                // (a message box shown is closed by the frame)
                Environment.SetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN", "1");
                Assert.False(frame.AddChild("FdtFrame_1", "DMEMain.GenericFDTMain", "FdtFrame_2"));
            }
            finally
            {
                Console.SetOut(console);
                Environment.SetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN", close);
                frame.ReleaseAll();
            }
            string[] lines = output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(new[] { "FdtFrame_1: data set locked", "FdtFrame_1: data set unlocked", "FdtFrame_1: child FdtFrame_2 refused" }, lines);
            // the child's DTM object was given back, and the refused child left the project
            Assert.Equal(0, frame.HandedOut("FdtFrame_2"));
            Assert.Equal("<DtmSystemTagList></DtmSystemTagList>", frame.GetChildNodes("FdtFrame_1"));
        }
    }
}
