using System;
using System.Collections.Concurrent;
using System.IO;
using AlleLix;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using Briririx.Shared.FdtAdmModbusAdapter;
using Jigfdt.Fdt100;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using Xunit;

namespace Suite.Tests.Dmam
{
    /// <summary>
    /// The ALVATEC DTM's channel for its DM-AM child (a direct child of it): the DM-AM's FDT MODBUS
    /// documents, as its host sends them, go through the ALVATEC's FdtToModbus port, the device
    /// model's passthrough (071), its communication (072) and the comm server's direct port (009)
    /// to the DM-AM on the USB port the DM-AM names (the DM-AM of the USB stand-in).
    /// </summary>
    [Collection("Alvatec")]
    public class AlvatecChannelTests : IFdtCommunicationEvents
    {
        private readonly BlockingCollection<string> _answers = new BlockingCollection<string>();

        public void OnConnectResponse(string invokeId, string response) { _answers.Add(response); }
        public void OnTransactionResponse(string invokeId, string response) { _answers.Add(response); }
        public void OnDisconnectResponse(string invokeId, string response) { _answers.Add(response); }

        private string Answer()
        {
            string answer;
            Assert.True(_answers.TryTake(out answer, 30000), "no answer");
            return answer;
        }

        [Fact]
        public void TheAlvatecsChannelConnectsTheDmamAndReadsItsIdentification()
        {
            string state = Path.Combine(Path.GetTempPath(), "dmam-usb-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(state);
            File.WriteAllText(Path.Combine(state, "fdh1-usb"), "DMAM0001\tDM-AM-1\t1.00\tDM-AM\n");
            Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", state);
            FdtFrame.Frame frame = new FdtFrame.Frame();
            try
            {
                Assert.True(frame.AddNode("FdtFrame_1", frame.CreateDtm("ALVATECCommMain.GenericFDTMain"), null, "ALVATECCommMain.GenericFDTMain"));
                Assert.True(frame.AddChild("FdtFrame_1", "DM_AMMain.GenericFDTMain", "FdtFrame_2"));
                IFdtCommunication channel = (IFdtCommunication)frame.GetDtmForSystemTag("FdtFrame_1");
                // the DM-AM's connect (its port and MODBUS address, as 051's online model names them)
                Assert.True(channel.ConnectRequest(this, "1", "Modbus", new ModbusXmlDoc(null,
                    new ModbusOpenRequestParameters("USB_VID=10C4_PID=0000_DEVNR=0", 1, 0)).OuterXml));
                string connected = Answer();
                string reference = System.Text.RegularExpressions.Regex.Match(connected, "communicationReference=\"([^\"]+)\"").Groups[1].Value;
                Assert.True(reference.Length > 0, connected);
                // Read Device Identification (MEI type 14), basic objects: the product code "DM-AM"
                Assert.True(channel.TransactionRequest(reference, "2", new ModbusXmlDoc(null, new TransactionRequestBase[]
                    { new ModbusTransactionRequest("", new MBReadEncapsulatedReq(1, 0, 1, 14, new byte[] { 1, 0 }), false) }, reference).OuterXml));
                string identification = Answer();
                Assert.Contains("EncapsulatedInterfaceTransportResponse", identification);
                Assert.True(channel.DisconnectRequest(reference, "3", new ModbusXmlDoc(null, new ModbusCloseRequestParameters("USB_VID=10C4_PID=0000_DEVNR=0", 1), reference).OuterXml));
                Assert.Contains("DisconnectResponse", Answer());
                // (object 1, the product code: 5 bytes "DM-AM")
                Assert.Contains("0105444D2D414D", identification);
            }
            finally
            {
                frame.ReleaseAll();
                Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", null);
                Directory.Delete(state, true);
            }
        }
    }
}
