using System.Threading;
using Briririx.Services.Application.Topology;
using BrinoLin.Infrastructure.Exceptions;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.FdtHost
{
    /// <summary>
    /// A port DTM placed below the ALVATEC DTM in the frame stand-in, asked for its children as the
    /// ALVATEC asks it while validating it (its FDT adapter's FcdParent, 088 on 093): it locks its
    /// own data set while the ALVATEC holds its one, takes its channel from its DTM's channels
    /// (IDtmChannel) through the frame, and names the ADM the frame placed on that channel.
    /// </summary>
    public class FrameChannelsTests
    {
        private sealed class ParentClient : IFcdParentClient
        {
            public readonly AutoResetEvent Answered = new AutoResetEvent(false);
            public CoDIAException Result;
            public EnumFcdChildDescription[] Children;
            public void GetChildrenResponse(int requestId, CoDIAException result, EnumFcdChildDescription[] children) { Result = result; Children = children; Answered.Set(); }
            public void GetChildPrivateParametersResponse(int requestId, CoDIAException result, FcdDtmParameters[] childParameters) { }
            public void SetChildPrivateParametersResponse(int requestId, CoDIAException result) { }
            public void AddChildResponse(int requestId, CoDIAException result) { }
            public void RemoveChildResponse(int requestId, CoDIAException result) { }
            public void ChangeParametersResponse(int requestId, CoDIAException result) { }
            public void ExecuteFunctionResponse(int requestId, CoDIAException result) { }
        }

        [Fact]
        public void APortDtmBelowTheAlvatecNamesTheChildrenOfItsChannelUnderItsOwnLock()
        {
            FdtFrame.Frame frame = new FdtFrame.Frame();
            Assert.True(frame.AddNode("FdtFrame_1", frame.CreateDtm("ALVATECCommMain.GenericFDTMain"), null, "ALVATECCommMain.GenericFDTMain"));
            IDtm port = frame.CreateDtm("ALVATECPortMain.GenericFDTMain");
            Assert.True(frame.AddNode("FdtFrame_2", port, "FdtFrame_1", "ALVATECPortMain.GenericFDTMain"));
            Assert.True(frame.AddNode("FdtFrame_3", frame.CreateDtm("DMEMain.GenericFDTMain"), "FdtFrame_2", "DMEMain.GenericFDTMain"));
            try
            {
                // the ALVATEC validating its new child holds its data set
                Assert.True(frame.LockDataSet("FdtFrame_1"));
                ParentClient client = new ParentClient();
                IFcdParentServer parent = (IFcdParentServer)((DTMTransparentProxyBase)port).GetDirectServer(typeof(IFcdParentServer), client, null);
                parent.GetChildrenRequest(1);
                // (the frame's GUI thread serves the DTMs' hosts meanwhile)
                System.DateTime end = System.DateTime.Now.AddSeconds(20);
                while (!client.Answered.WaitOne(20))
                {
                    Assert.True(System.DateTime.Now < end, "no answer");
                    System.Windows.Forms.Application.DoEvents();
                }
                Assert.True(client.Result.IsSuccess(), client.Result.ToString());
                Assert.Equal(new[] { EnumFcdChildDescription.Adm }, client.Children);
                Assert.True(frame.UnlockDataSet("FdtFrame_1"));
                Assert.False(frame.UnlockDataSet("FdtFrame_2"));
            }
            finally
            {
                frame.ReleaseAll();
            }
        }
    }
}
