using System.Collections.Generic;
using System.Xml;
using Briririx.Shared.FdtTopologyAdapter;
using Briririx.Services.Application.Topology;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.FdtHost
{
    /// <summary>
    /// The FDT single-device data access of a DTM (DTMTransparentProxyBase): the frame's item list
    /// and read requests are answered through its IDtmSingleDeviceDataAccessEvents, with the
    /// invokeId of each request; the FDT adapters' online access (093) serves the device status
    /// item to the PACTware frame only.
    /// </summary>
    public class DataAccessTests
    {
        private sealed class Frame : IFdtContainer, IDtmSingleDeviceDataAccessEvents
        {
            public readonly Dictionary<string, string> Answers = new Dictionary<string, string>();

            public void OnItemListResponse(string invokeId, string response) { Answers.Add(invokeId, response); }
            public void OnReadResponse(string invokeId, string response) { Answers.Add(invokeId, response); }
            public void OnWriteResponse(string invokeId, string response) { Answers.Add(invokeId, response); }
        }

        private sealed class OnlineAccess : OnlineAccessBase
        {
            public OnlineAccess() : base("Tests") { }

            protected override void GetFcdDtmParameters(out FcdPortParameters port, out FcdAdmParameters adm)
            {
                port = null;
                adm = null;
            }
        }

        [Fact]
        public void TheAlvatecDtmAnswersTheFramesItemListAndReadRequests()
        {
            global::Briririx.Alvatec.Dtm.Alvatec dtm = new global::Briririx.Alvatec.Dtm.Alvatec();
            Frame frame = new Frame();
            Assert.True(dtm.Environment("Tests_1", frame));
            Assert.True(dtm.InitNew("ALVATECCommMain.GenericFDTMain"));
            try
            {
                IDtmSingleDeviceDataAccess dataAccess = dtm;
                dataAccess.ItemListRequest("list-1");
                dataAccess.ReadRequest("read-1", "<FDT><ItemSelectionList><ItemSelection id=\"1\" /></ItemSelectionList></FDT>");
                // Its FDT adapter's online access (075) serves the device status item to the PACTware
                // frame only: to this one it lists no items and refuses the read (an empty answer).
                Assert.Contains("<DtmItemInfoList />", frame.Answers["list-1"]);
                Assert.Equal(string.Empty, frame.Answers["read-1"]);
                Assert.False(dataAccess.CancelRequest("list-1"));
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }

        [Fact]
        public void TheOnlineAccessListsTheDeviceStatusToPactwareOnly()
        {
            OnlineAccess access = new OnlineAccess();
            Assert.Equal(0, ItemList(access).SelectNodes("//*[local-name()='DtmItemInfo']").Count);
            access.SetFrame("Pactware");
            XmlElement status = (XmlElement)ItemList(access).SelectSingleNode("//*[local-name()='DtmItemInfo']");
            Assert.Equal("1", status.GetAttribute("id"));
            Assert.Equal("read", status.GetAttribute("access"));
        }

        private static XmlDocument ItemList(OnlineAccess access)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            XmlDocument list = null;
            context.OnExecutionFinished += delegate(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext finished)
            {
                list = (XmlDocument)finished.ExecutionResult.Result.ResponseParameters[0];
            };
            access.Sequence_IDtmSingleDeviceDataAccessItemListRequest(context);
            Assert.NotNull(list);
            return list;
        }
    }
}
