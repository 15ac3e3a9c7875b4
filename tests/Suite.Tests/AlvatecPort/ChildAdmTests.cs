using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.AlvatecPort
{
    /// <summary>
    /// An ADM below the AlvatecPort DTM in the frame stand-in's project: the port's topology port
    /// (088) validates the ADM as its field child and asks its own parent, the ALVATEC, whether it
    /// may take it (a port at the top: FdtHost/FrameTopologyTests).
    /// </summary>
    public class ChildAdmTests
    {
        [Fact]
        public void TheFrameBuildsAlvatecPortAndAdm()
        {
            FdtFrame.Frame frame = new FdtFrame.Frame();
            IDtm alvatec = frame.CreateDtm("ALVATECCommMain.GenericFDTMain");
            Assert.True(frame.AddNode("FdtFrame_1", alvatec, null, "ALVATECCommMain.GenericFDTMain"));
            try
            {
                Assert.True(frame.AddChild("FdtFrame_1", "ALVATECPortMain.GenericFDTMain", "FdtFrame_2"));
                Assert.True(frame.AddChild("FdtFrame_2", "DMEMain.GenericFDTMain", "FdtFrame_3"));
                Assert.Contains("FdtFrame_3", frame.GetChildNodes("FdtFrame_2"));
            }
            finally
            {
                frame.ReleaseAll();
            }
        }
    }
}
