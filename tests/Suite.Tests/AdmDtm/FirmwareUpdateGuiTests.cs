using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AdmDtm
{
    /// <summary>
    /// The frame opens the Firmware Update function (the GUI 006 on the device model's firmware
    /// update port) of the ADM and of the DM-AM: an external firmware file is read and checked
    /// (its device type, revision); a file of another device type is refused with the code's message.
    /// </summary>
    public class FirmwareUpdateGuiTests
    {
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            public void OnErrorMessage(string systemTag, string errorMessage) { }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { }
        }

        /// <summary>
        /// A firmware file of the old format (header revision 0): type text, whole length, CRC of the
        /// data; the data names the device type, then the firmware and the protocol revision.
        /// </summary>
        private static string FirmwareFile(string deviceType)
        {
            byte[] data = Encoding.ASCII.GetBytes(deviceType + "\0" + "1.05\0" + "0006\0" + new string('x', 64));
            byte[] file = new byte[256 + data.Length];
            Encoding.ASCII.GetBytes(deviceType + " FIRMWARE").CopyTo(file, 0);
            data.CopyTo(file, 256);
            BitConverter.GetBytes(file.Length).CopyTo(file, 250);
            ushort crc = 0;
            foreach (byte b in data)
                for (int i = 0, v = b; i < 8; i++, v >>= 1)
                    crc = (ushort)(((crc ^ v) & 1) != 0 ? (crc >> 1) ^ 0x8408 : crc >> 1);
            file[254] = (byte)crc;
            file[255] = (byte)(crc >> 8);
            string path = Path.Combine(Path.GetTempPath(), deviceType + "_firmware.bin");
            File.WriteAllBytes(path, file);
            return path;
        }

        /// <summary>
        /// Opens Firmware Update on the DTM, selects the file as external firmware and gives the
        /// session's file container once the file is read.
        /// </summary>
        private static void WithFirmwareFile(DTMTransparentProxyBase dtm, GUITransparentProxy gui, string progId, string file, Action<global::Briririx.Adm.DeviceModel.FirmwareUpdate.FirmwareUpdateContainer> check)
        {
            Assert.True(((IDtm)dtm).Environment("Tests_FW", new Frame()));
            Assert.True(((IDtm)dtm).InitNew(progId));
            try
            {
                Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"FirmwareUpdate\" /></FDT>"));
                Assert.Single(gui.Controls.OfType<global::Briririx.Adm.Gui.FirmwareUpdate.FirmwareUpdateGui>());
                DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
                var session = (global::Briririx.Adm.DeviceModel.FirmwareUpdate.SystemFirmwareUpdateSession)((global::Briririx.Adm.DeviceModel.FirmwareUpdateGuiPort)application.GetModule("DeviceModel").GetPort("FirmwareUpdateGui")).SessionDataObjectContainer;
                session.FirmwareUpdate.InternalOrFile.Value = 1;
                session.FirmwareUpdate.UpdateFile.FileName.Value = file;
                Assert.True(AlvatecTestSetup.WaitFor(() => session.FirmwareUpdate.UpdateFile.FileFirmwareVersion.Value == "1.05", 20000), "the file is not read");
                check(session.FirmwareUpdate);
                Assert.True(gui.PrepareToRelease());
            }
            finally
            {
                gui.Dispose();
                Assert.True(((IDtm)dtm).ReleaseDtm());
            }
        }

        [Fact]
        public void TheAdmTakesItsFirmwareFileAndTheDmamRefusesIt()
        {
            string file = FirmwareFile("HD2-DM-A");
            WithFirmwareFile(new global::Briririx.Adm.Dtm.Adm(), new global::Briririx.Adm.Dtm.AdmGui(), "DMEMain.GenericFDTMain", file, firmware =>
            {
                Assert.Equal("HD2-DM-A", firmware.UpdateFile.FileDeviceType.Value);
                Assert.Equal("0006", firmware.UpdateFile.FileProtocolRevision.Value);
                Assert.True(firmware.UpdateFile.FileDeviceType.AreConstraintsSatisfied);
                Assert.True(firmware.Start.IsDAWritable);
            });
            WithFirmwareFile(new global::Briririx.Dmam.Dtm.Dmam(), new global::Briririx.Dmam.Dtm.DmamGui(), "DM_AMMain.GenericFDTMain", file, firmware =>
            {
                Assert.False(firmware.UpdateFile.FileDeviceType.AreConstraintsSatisfied);
                Assert.Equal("The selected firmware file cannot be downloaded into the current device.", firmware.UpdateFile.FileDeviceType.ErrorHelp.DefaultText);
                Assert.False(firmware.Start.IsDAWritable);
            });
        }
    }
}
