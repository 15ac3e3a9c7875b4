using System;
using System.IO;
using System.Reflection;
using System.Text;
using Briririx.Adm.DeviceModel.FirmwareUpdate;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using PrireLin.Tools.FirmwareFileFramework.Crc;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.Dmam
{
    /// <summary>
    /// Firmware Update (006) on the DM-AM below the ALVATEC (the USB stand-in's DM-AM on the
    /// ALVATEC's direct port): a firmware file picked and started is written to the DM-AM (reset
    /// into its bootloader, the file's blocks), which then runs it and reports its version.
    /// </summary>
    [Collection("Alvatec")]
    public class FirmwareUpdateTests
    {
        private static byte[] Crc(byte[] data, int start, int end)
        {
            CrcCcittKermit crc = new CrcCcittKermit();
            crc.Write(data, start, end - start);
            return crc.CRC;
        }

        /// <summary>A firmware file of the device (DM-AM, ADM) as 003's AdmFirmwareFile reads it (header revision 1).</summary>
        internal static string FirmwareFile(string folder, string device, string version)
        {
            byte[] image = new byte[256 + 450];
            Encoding.ASCII.GetBytes(device + " FIRMWARE").CopyTo(image, 0);
            Encoding.ASCII.GetBytes(version).CopyTo(image, 32);
            image[66] = 1;
            BitConverter.GetBytes(450).CopyTo(image, 250);
            Crc(image, 256, image.Length).CopyTo(image, 254);
            Crc(image, 0, 248).CopyTo(image, 248);
            string path = Path.Combine(folder, device + ".bin");
            File.WriteAllBytes(path, image);
            return path;
        }

        [Fact]
        public void TheFirmwareFileIsWrittenToTheDmam()
        {
            HistoryExportTests.WithDmamGui<DataAccessServerOfflinePortBase>("FirmwareUpdate", (gui, port, state) =>
            {
                FirmwareUpdateContainer firmware = ((SystemFirmwareUpdateSession)port.SessionDataObjectContainer).FirmwareUpdate;
                firmware.InternalOrFile.Value = 1;
                firmware.UpdateFile.FileName.Value = FirmwareFile(state, "DM-AM", "2.1.0.3");
                Assert.True(AlvatecTestSetup.WaitFor(() => firmware.Start.IsDAWritable, 20000), "Start stays disabled");
                ((Wizard)gui.GetType().GetField("fwupWizard", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gui)).PerformNext();
                Assert.True(AlvatecTestSetup.WaitFor(() => !string.IsNullOrEmpty(firmware.MessageFinishedSuccessOrError.Value), 120000), "the update does not end");
                Assert.Equal("Firmware update successfully finished!", firmware.MessageFinishedSuccessOrError.Value);
                Assert.Equal("2.1.0.3", ((SystemFirmwareUpdateSession)port.SessionDataObjectContainer).DeviceIdentification.SW_REVISION.Value);
            }, "FirmwareUpdateGui");
        }
    }
}
