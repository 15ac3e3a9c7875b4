using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.AlvatecForPrm
{
    /// <summary>
    /// The AlvatecForPrm DTM's topology port (082) as the FDT frame stand-in drives it: the frame
    /// places an ADM below the DTM, which validates it (one child, an ADM by its parameter
    /// document) and takes it.
    /// </summary>
    public class TopologyAdapterTests
    {
        [Fact]
        public void TheFrameAddsAnAdmBelowTheDtm()
        {
            FdtFrame.Frame frame = new FdtFrame.Frame();
            IDtm prm = frame.CreateDtm("ZalraTix.AlvatecForPrm");
            Assert.True(frame.AddNode("FdtFrame_1", prm, null, "ZalraTix.AlvatecForPrm"));
            try
            {
                Assert.True(frame.AddChild("FdtFrame_1", "DMEMain.GenericFDTMain", "FdtFrame_2"));
                Assert.Contains("FdtFrame_2", frame.GetChildNodes("FdtFrame_1"));
            }
            finally
            {
                frame.ReleaseAll();
            }
        }
    }
}
