/*
 * Runs a PfdcpDevice against a gateway started on the loopback address. The tests check the data
 * it reads, how its device proxy ends pending sends on shutdown, and how tag writes succeed or are
 * refused by the gateway. They also check that a firmware file whose software number the handler
 * cannot match is invalid. StartConfigured initializes a device with the data built in
 * Identification and waits for DataChanged to report the Configured state. Each test then shuts
 * the device down and waits for it to stop, and only then closes the client it uses.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;
using LORVINOR.FT.Communication.Pfdcp;
using LORVINOR.FT.Net;
using PfdctCore;
using SolneBex;
using Xunit;
using FtIPAddress = LORVINOR.FT.Net.IPAddress;

namespace Suite.Tests.Pfdcp
{
    /// <summary>
    /// A PFDCP device handler reading and configuring the loopback device by unicast.
    /// </summary>
    [Collection("PfdcpUdp")]
    public class PfdcpDeviceTests
    {
        private static readonly FtIPAddress Loopback = LoopbackAddress.Address;
        /// <summary>
        /// Taken from a gateway object built for the loopback address with empty strings, so the
        /// identification below carries the same MAC the gateway reports and the data test can
        /// compare them.
        /// </summary>
        private static readonly MacAddress Mac = new ZenraFenGateway.Gateway(Loopback.DotNetIpAddress, "", "").MacAddress;

        /// <summary>
        /// Builds the identification a device answer would carry: protocol version 1.1, product
        /// strings, serial 40001234 and the MAC of Ethernet interface 0, wrapped as
        /// PfdcpDeviceIdentificationData.
        /// </summary>
        private static PfdcpDeviceIdentificationData Identification()
        {
            PfdcpFrame frame = new PfdcpFrame();
            frame.Header.ProtocolVersion = new Version(1, 1);
            frame.Variables.Add(new PfdcpVarString("Manufacturer", "Dordevel+Quadalio"));
            frame.Variables.Add(new PfdcpVarString("ProductGroup", "GATEWAY"));
            frame.Variables.Add(new PfdcpVarString("ProductType", "HD2-GT-2AD.FF.IO"));
            frame.Variables.Add(new PfdcpVarString("Serial", "40001234"));
            frame.Variables.Add(new PfdcpVarMacAddress(PfdcpKeys.Ethernet.MacAddress(0), Mac));
            return new PfdcpDeviceIdentificationData(frame);
        }

        /// <summary>
        /// Starts a device handler on the loopback device and waits until it is configured.
        /// </summary>
        private static PfdcpDevice StartConfigured(PfdcpClient client)
        {
            // Each device gets its own new InvokeThread here.
            PfdcpDevice device = new PfdcpDevice(client, new InvokeThread(), null);
            ManualResetEvent configured = new ManualResetEvent(false);
            // DataChanged fires on each data change; the event is set only once the state is
            // Configured, so earlier changes do not end the wait.
            device.DataChanged += (s, e) => { if (device.State == PfdctDeviceState.Configured) configured.Set(); };
            // Initialize comes before Start, which then addresses the loopback device by unicast
            // in the default communication mode.
            device.Initialize(Identification(), "Local");
            device.Start(Loopback, null, PfdcpCommunicationMode.Default);
            Assert.True(configured.WaitOne(15000), "device not configured");
            return device;
        }

        [Fact]
        public void DeviceDataIsReadFromTheDevice()
        {
            using (ZenraFenGateway.Gateway gateway = LoopbackAddress.StartGateway("GW-1", "40001234"))
            {
                PfdcpClient client = new PfdcpClient(false);
                PfdcpDevice device = StartConfigured(client);
                try
                {
                    Assert.Equal("40001234", device.Data.SerialNo);
                    // 123-45 is not set by the test; it comes from the gateway, as does the tag
                    // GW-1 given to StartGateway.
                    Assert.Equal("123-45", device.Data.ProductSoftwareNo);
                    Assert.Equal("GW-1", device.Data.Tag);
                    // The mask keeps only the TagWritable bit, so other capability bits do not
                    // affect the check.
                    Assert.Equal(PfdctGenericCapabilities.TagWritable, device.Data.GenericCapabilities & PfdctGenericCapabilities.TagWritable);
                    Assert.Single(device.Data.EthernetInterfaces);
                    Assert.Equal(Mac, device.Data.EthernetInterfaces[0].MacAddress);
                    // The single interface's first IP configuration must hold the loopback address
                    // with a manual, stable source.
                    Assert.Equal(Loopback, device.Data.EthernetInterfaces[0].IpConfigurations[0].AddressAct);
                    Assert.Equal(PfdctIpAddressSource.ManualStable, device.Data.EthernetInterfaces[0].IpConfigurations[0].AddressSource);
                }
                finally
                {
                    // ShutDown, then WaitDown, then Close: the client is closed only after the
                    // device has stopped using it.
                    device.ShutDown();
                    device.WaitDown();
                    client.Close();
                }
            }
        }

        /// <summary>A comm task whose wait for an answer runs the given action, then is cancelled.</summary>
        private class WaitingTask : ICommTask
        {
            private readonly Action wait;
            public WaitingTask(Action wait) { this.wait = wait; }
            public object Owner { get { return this; } }
            public bool Canceled { get { return false; } }
            public bool Sleep(TimeSpan sleepTime) { return true; }
            /// <summary>
            /// Returns false after running the action; the first Send below then ends with
            /// Canceled, as asserted.
            /// </summary>
            public bool WaitForHandle(WaitHandle waitHandle) { if (wait != null) wait(); return false; }
        }

        [Fact]
        public void SendToADeviceProxyShutDownMeanwhileGetsNoAnswer()
        {
            using (ZenraFenGateway.Gateway gateway = LoopbackAddress.StartGateway("GW-1", "40001234"))
            {
                // Set before StartConfigured, so the device reads these two capability flags while
                // it configures.
                gateway.Set(new PfdcpVarUnsignedInteger("GenCapabilities", (uint)(PfdcpGenericCapabilities.ConfigurableTag | PfdcpGenericCapabilities.IndependentCommunication)));
                PfdcpClient client = new PfdcpClient(false);
                PfdcpDevice device = StartConfigured(client);
                try
                {
                    IPfdcpDeviceProxy proxy = device.GetDeviceProxy();
                    PfdcpResponse response;
                    // Typed object so it can hold either the ErrorCode Send returns or an
                    // exception it throws; an exception makes the assertion below fail and shows
                    // it.
                    object second = null;
                    Thread sender = new Thread(() =>
                    {
                        PfdcpResponse answer;
                        // This task has no action, so its wait returns false at once.
                        try { second = proxy.Send(new WaitingTask(null), new PfdcpRequest(Loopback, new PfdcpFrame()), out answer); }
                        catch (Exception e) { second = e; }
                    });
                    // while the first send waits, a second one waits for it, and the proxy is shut down
                    WaitingTask first = new WaitingTask(() =>
                    {
                        sender.Start();
                        while ((sender.ThreadState & ThreadState.WaitSleepJoin) == 0) Thread.Sleep(10);
                        // Shutting the proxy down while both sends are pending is the case under
                        // test.
                        proxy.ShutDown();
                    });
                    // The first task's wait starts the sender, shuts the proxy down and reports no
                    // answer, so this call returns Canceled.
                    Assert.Equal(ErrorCode.Canceled, proxy.Send(first, new PfdcpRequest(Loopback, new PfdcpFrame()), out response));
                    Assert.True(sender.Join(5000));
                    // The second send, released by the shutdown, gets PfdcpNoAnswer.
                    Assert.Equal(ErrorCode.PfdcpNoAnswer, second);
                }
                finally
                {
                    device.ShutDown();
                    device.WaitDown();
                    client.Close();
                }
            }
        }

        [Fact]
        public void FirmwareFileForGatewayWithoutSoftwareNumberIsAMismatch()
        {
            // header: signature, software number, image length, CRC-16 of its first 248 bytes
            byte[] file = new byte[257];
            // The layout as the test writes it: the signature at offset 0, the software number
            // 123-45 at 0x36 (54), the CRC at 248 and the image length 1 at 250. The rest of the
            // 257 bytes stay zero.
            Encoding.ASCII.GetBytes("HD2-GT FIRMWARE").CopyTo(file, 0);
            Encoding.ASCII.GetBytes("123-45").CopyTo(file, 0x36);
            BitConverter.GetBytes(1).CopyTo(file, 250);
            // CRC-16 over bytes 0 to 247, taken one bit at a time with the low bit of each byte
            // first, starting from 0 with the reflected polynomial 0x8408. It must run after the
            // signature and the software number are written, since both lie in that range; the
            // length at 250 lies outside it.
            ushort crc = 0;
            for (int i = 0; i < 248 * 8; i++)
                crc = (((file[i / 8] >> (i % 8)) ^ crc) & 1) != 0 ? (ushort)((crc >> 1) ^ 0x8408) : (ushort)(crc >> 1);
            // Stored at 248 in BitConverter's byte order, just ahead of the image length.
            BitConverter.GetBytes(crc).CopyTo(file, 248);
            // The validator takes a path, so the bytes go through a temporary file, deleted in
            // finally.
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, file);
            try
            {
                // the gateway has not reported its software number
                IPfdctFirmwareFileInfo info = new DGW(null, null, null).ValidateFirmwareFile(path);
                // The handler is built from null arguments only, so the file's 123-45 has nothing
                // to match; the exact error text is checked next.
                Assert.False(info.IsValid);
                Assert.Equal("Invalid firmware file (software number mismatch)!", info.ValidationError);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void NewTagIsWrittenToTheDevice()
        {
            using (ZenraFenGateway.Gateway gateway = LoopbackAddress.StartGateway("GW-1", "40001234"))
            {
                PfdcpClient client = new PfdcpClient(false);
                PfdcpDevice device = StartConfigured(client);
                try
                {
                    PfdctConfigData config = new PfdctConfigData();
                    // Only these two values of an otherwise new PfdctConfigData are set for the
                    // write.
                    config.TagApplicable = true;
                    config.Tag = "GW-2";
                    PfdctWriteResult? result = null;
                    ManualResetEvent written = new ManualResetEvent(false);
                    bool restart;
                    // Write's return is asserted, and the outcome arrives later through the
                    // callback, which stores it before setting written; restart is not checked.
                    Assert.True(device.Write(config, out restart, (s, r) => { result = r; written.Set(); }));

                    Assert.True(written.WaitOne(15000), "write not completed");
                    Assert.Equal(PfdctWriteResult.Successful, result);
                    // The tag is read back from the gateway itself, not from the device's data.
                    Assert.Equal("GW-2", ((PfdcpVarString)gateway.Get("Tag")).Value);
                }
                finally
                {
                    device.ShutDown();
                    device.WaitDown();
                    client.Close();
                }
            }
        }

        [Fact]
        public void WriteRefusedByTheDeviceIsReportedAsFailed()
        {
            using (ZenraFenGateway.Gateway gateway = LoopbackAddress.StartGateway("GW-1", "40001234"))
            {
                PfdcpClient client = new PfdcpClient(false);
                PfdcpDevice device = StartConfigured(client);
                try
                {
                    // the device takes tags of its tag pattern only
                    gateway.Set(new PfdcpVarString("TagRegex", "GW-1|TAG-[0-9]+"));
                    // The pattern is set after the device is configured; GW-2 matches neither GW-1
                    // nor TAG-[0-9]+, so the gateway refuses it.
                    PfdctConfigData config = new PfdctConfigData();
                    config.TagApplicable = true;
                    config.Tag = "GW-2";
                    PfdctWriteResult? result = null;
                    ManualResetEvent written = new ManualResetEvent(false);
                    bool restart;
                    // Write's return value is not checked here; only the reported result and the
                    // gateway's tag are.
                    device.Write(config, out restart, (s, r) => { result = r; written.Set(); });

                    Assert.True(written.WaitOne(15000), "write not completed");
                    Assert.Equal(PfdctWriteResult.Failed, result);
                    // The refused write leaves the gateway's tag at GW-1.
                    Assert.Equal("GW-1", ((PfdcpVarString)gateway.Get("Tag")).Value);
                }
                finally
                {
                    device.ShutDown();
                    device.WaitDown();
                    client.Close();
                }
            }
        }
    }
}
