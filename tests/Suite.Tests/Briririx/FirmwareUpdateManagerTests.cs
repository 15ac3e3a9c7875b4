/*
 * Runs the firmware update manager's sequences against a loopback device that records the name of
 * each request it serves. Tests can then check the exact request order as well as the results. The
 * constructor connects the manager's comm client and the device both ways and adds a module timer
 * on a shared ApplicationTimer. Run starts a sequence through the device and blocks until the
 * context reports it finished. LoadFirmware writes a firmware image with a valid header and CRCs
 * to a temp file and loads it through the manager. Dispose stops the timer and deletes the file.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using Briririx.Services.Implementation.Communication.AdmFirmwareUpdate;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Services.Implementation.Infrastructure.ModuleTimerService;
using PrireLin.Tools.FirmwareFileFramework.Crc;
using Xunit;

namespace Suite.Tests.Briririx
{
    /// <summary>
    /// The firmware update manager's jobs as the firmware update port joins it: the device's
    /// communication from the device application, a module timer on the application's timer, its
    /// sequences started as children of the session's (here on a context of their own).
    /// </summary>
    public class FirmwareUpdateManagerTests : IDisposable
    {
        /// <summary>
        /// This one name is used for every sequence context and for both names of the module timer
        /// server.
        /// </summary>
        private const string Domain = "FirmwareUpdateTests";

        /// <summary>The manager with the short waits of a derived manager.</summary>
        private sealed class QuickFirmwareUpdateManager : FirmwareUpdateManager
        {
            /// <summary>
            /// These assignments overwrite the base manager's wait fields after its constructor has
            /// run, so every sequence uses the short waits; only the frontend update wait stays at
            /// 1000.
            /// </summary>
            public QuickFirmwareUpdateManager()
            {
                _waitRebootDelay = 10;
                _waitRebootMs = 30;
                _waitBootMs = 30;
                _waitLeaveBootMs = 30;
                _waitFrontendFirmwareUpdateMs = 1000;
                _waitCheckRestartMs = 10;
            }
        }

        private readonly ApplicationTimer _timer = new ApplicationTimer();
        private readonly FirmwareUpdateManager _manager = new QuickFirmwareUpdateManager();
        private readonly LoopbackAdmDevice _device;
        /// <summary>
        /// A GUID in the name keeps each test's image apart, and Dispose deletes it.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), "fwupdate-" + Guid.NewGuid().ToString("N") + ".bin");

        public FirmwareUpdateManagerTests()
        {
            // The device is built around the manager's comm client first and then registered as
            // the manager's comm server, so requests and responses flow both ways.
            _device = new LoopbackAdmDevice(_manager.GetCommClient(), _timer);
            _manager.SetCommServer(_device);
            _manager.SetTimerServer(new ModuleTimerServer(Domain, Domain, new ModuleTimerClient(), _timer));
        }

        public void Dispose()
        {
            // xUnit creates a new instance for each test, so each test disposes its own timer and
            // deletes its own file here.
            _timer.Dispose();
            if (File.Exists(_file))
                File.Delete(_file);
        }

        /// <summary>Starts the sequence on the application's thread and waits for its result.</summary>
        private AsyncResult Run(Action<SequenceContext> sequence)
        {
            SequenceContext context = new SequenceContext(Domain);
            // The handler stores the result before it sets the event, so after WaitOne returns the
            // result is ready to read.
            AsyncResult result = null;
            ManualResetEvent finished = new ManualResetEvent(false);
            context.OnExecutionFinished += delegate(SequenceContext c)
            {
                result = c.ExecutionResult.Result;
                finished.Set();
            };
            // The sequence is started on the device's thread, not the test's thread.
            _device.Run(() => sequence(context));
            // On a timeout the message lists the requests served so far, which shows where the
            // sequence stopped.
            Assert.True(finished.WaitOne(20000), "sequence did not finish: " + string.Join(", ", _device.Requests));
            Assert.Null(_device.Failure);
            return result;
        }

        private static byte[] Crc(byte[] data, int start, int end)
        {
            // Computes a CRC-CCITT Kermit over the half-open range [start, end) and returns its
            // bytes in the order they are stored in the image.
            CrcCcittKermit crc = new CrcCcittKermit();
            crc.Write(data, start, end - start);
            return crc.CRC;
        }

        /// <summary>The device's firmware file: header revision 1 with type, version, size and CRCs.</summary>
        private AdmFirmwareFile LoadFirmware(string version, int payloadLength)
        {
            // The image is a 256-byte header followed by the payload, so a 1000-byte payload gives
            // 1256 bytes.
            byte[] image = new byte[256 + payloadLength];
            // The product string starts at byte 0 and the version at byte 32; byte 66 holds the
            // header revision 1.
            Encoding.ASCII.GetBytes("HD2-DM-A FIRMWARE").CopyTo(image, 0);
            Encoding.ASCII.GetBytes(version).CopyTo(image, 32);
            image[66] = 1;
            // The payload length goes at 250 in BitConverter's byte order.
            BitConverter.GetBytes(payloadLength).CopyTo(image, 250);
            // The payload bytes are their own index truncated to a byte, so it is not all zeros.
            for (int i = 256; i < image.Length; i++)
                image[i] = (byte)i;
            // The data CRC covers the payload only and is stored at bytes 254 and 255.
            byte[] dataCrc = Crc(image, 256, image.Length);
            image[254] = dataCrc[0];
            image[255] = dataCrc[1];
            // The header CRC covers bytes 0 to 247, so it does not include its own bytes at 248
            // and 249 or the length and data CRC that follow.
            byte[] headerCrc = Crc(image, 0, 248);
            image[248] = headerCrc[0];
            image[249] = headerCrc[1];
            File.WriteAllBytes(_file, image);
            // LoadFile must return non-null; the first firmware in the loaded file is the one
            // handed to the download.
            Assert.NotNull(_manager.LoadFile(_file));
            return _manager.FirmwareFile.FirmwareFiles[0].GetFirmwareFile();
        }

        [Fact]
        public void DeviceIdentificationIsRead()
        {
            AsyncResult result = Run(c => _manager.Sequence_ReadDeviceIdentification(c, 3, "COM4", true));

            Assert.True(result.IsSuccessful());
            DeviceIdentificationInfo device = _manager.CurrentDevice;
            Assert.Equal("Loopback", device.VendorName);
            Assert.Equal("HD2-DM-A", device.ProductCode);
            Assert.Equal("2.00", device.SwRevision);
            Assert.Equal("0815", device.SerialNumber);
            // The read opens the port and closes it again, so the manager is not left connected.
            Assert.False(_manager.Connected);
            Assert.Equal(new[] { "open", "identification", "close" }, _device.Requests);
        }

        [Fact]
        public void FirmwareIsDownloaded()
        {
            // A 1000-byte payload is sent as seven blocks and a last one, as the expected request
            // list below shows.
            AdmFirmwareFile firmware = LoadFirmware("2.10", 1000);
            uint lastPercent = 0;
            // Marquee updates carry no real percentage, so only determinate progress is kept, and
            // the last one must reach 100.
            _manager.UpdateProgress += delegate(BrinoLin.Infrastructure.Localization.LocalizedString message, uint percent, bool marquee)
            {
                if (!marquee)
                    lastPercent = percent;
            };

            AsyncResult result = Run(c => _manager.Sequence_FirmwareDownload(c, firmware, 3, "COM4"));

            Assert.True(result.IsSuccessful());
            Assert.Equal("2.10", _device.Firmware);
            Assert.False(_device.InBootloader);
            // reset into the bootloader, the seven blocks and the last one in one write, then the
            // new firmware's identity
            Assert.Equal(new[] { "open", "identification", "reset", "block 0", "block 1", "block 2", "block 3", "block 4", "block 5", "block 6", "last", "identification", "close" },
                _device.Requests);
            Assert.Equal("2.10", _manager.CurrentDevice.SwRevision);
            Assert.Equal(100u, lastPercent);
            Assert.Equal("Firmware update finished successfully.", _manager.CommErrorMessage.DefaultText);
            Assert.False(_manager.PreventRestart);
        }

        [Fact]
        public void UnreachableDeviceLeavesTheIdentityUnknown()
        {
            // The unreachable device fails at "open", so no identification request follows.
            _device.Reachable = false;

            AsyncResult result = Run(c => _manager.Sequence_ReadDeviceIdentification(c, 3, "COM4", true));

            Assert.False(result.IsSuccessful());
            DeviceIdentificationInfo device = _manager.CurrentDevice;
            // Every identity field falls back to "---" instead of keeping any earlier value.
            Assert.Equal(new[] { "---", "---", "---", "---" }, new[] { device.VendorName, device.ProductCode, device.SwRevision, device.SerialNumber });
            Assert.StartsWith("Connecting to the device failed.", _manager.CommErrorMessage.DefaultText);
            Assert.Equal(new[] { "open" }, _device.Requests);
        }

        [Fact]
        public void CancelledDownloadLeavesTheBootloader()
        {
            // 17 blocks and the last one: two writes, cancelled while the first is answered
            AdmFirmwareFile firmware = LoadFirmware("2.10", 3000);
            SequenceContext cancel = null;
            ManualResetEvent cancelled = new ManualResetEvent(false);
            // When block 0 is requested, the hook starts a cancel sequence on a separate context
            // through the device, so it runs while the download is still waiting for its answer.
            _device.OnRequest = delegate(string request)
            {
                if (request == "block 0")
                {
                    cancel = new SequenceContext(Domain);
                    cancel.OnExecutionFinished += delegate { cancelled.Set(); };
                    _device.Run(() => _manager.Sequence_CancelWaitFinished(cancel));
                }
            };

            AsyncResult result = Run(c => _manager.Sequence_FirmwareDownload(c, firmware, 3, "COM4"));

            // The download's result carries FirmwareUpdateCanceledException as its response code,
            // not a plain failure.
            Assert.IsType<FirmwareUpdateCanceledException>(result.ResponseCode);
            Assert.Equal("Firmware update canceled by the user.", _manager.CommErrorMessage.DefaultText);
            Assert.True(cancelled.WaitOne(5000), "cancel did not finish");
            // With 3000 bytes, block 10 would belong to the second write, so its absence shows
            // that the second write was never sent.
            Assert.DoesNotContain("block 10", _device.Requests);
            // the last block and leave-boot sent after the cancel start the old firmware again
            Assert.Equal(new[] { "last", "leave", "identification", "close" }, _device.Requests.GetRange(_device.Requests.Count - 4, 4));
            Assert.False(_device.InBootloader);
            // The device is running its old firmware again, so the identity read after the cancel
            // reports the old revision.
            Assert.Equal("2.00", _manager.CurrentDevice.SwRevision);
            Assert.False(_manager.PreventRestart);
            Assert.False(_manager.Connected);
        }

        [Fact]
        public void DeviceInTheBootloaderIsStartedOrUpdatedWithoutReset()
        {
            // The device starts in the bootloader, so the first identification must bring it out
            // before the real identity can be read.
            _device.InBootloader = true;

            // the identification read tells the bootloader to start the firmware and reads again
            Assert.True(Run(c => _manager.Sequence_ReadDeviceIdentification(c, 3, "COM4", true)).IsSuccessful());
            Assert.Equal(new[] { "open", "identification", "leave", "identification", "close" }, _device.Requests);
            Assert.Equal("2.00", _manager.CurrentDevice.SwRevision);

            // a download to a device still in the bootloader writes the blocks at once
            _device.InBootloader = true;
            _device.Requests.Clear();
            AdmFirmwareFile firmware = LoadFirmware("2.10", 100);
            Assert.True(Run(c => _manager.Sequence_FirmwareDownload(c, firmware, 3, "COM4")).IsSuccessful());
            // 100 bytes fit in blocks 0 and 1 and the last one.
            Assert.Equal(new[] { "open", "identification", "block 0", "block 1", "last", "identification", "close" }, _device.Requests);
            Assert.Equal("2.10", _device.Firmware);
        }
    }
}
