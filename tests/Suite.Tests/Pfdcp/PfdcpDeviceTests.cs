using System;
using System.ComponentModel;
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
        private static readonly FtIPAddress Loopback = LoopbackPfdcpDevice.Address;
        private static readonly MacAddress Mac = new MacAddress("00:0d:81:11:22:33");

        internal static LoopbackPfdcpDevice Gateway()
        {
            LoopbackPfdcpDevice device = new LoopbackPfdcpDevice();
            device.Set(new PfdcpVarString("Manufacturer", "Dordevel+Quadalio"));
            device.Set(new PfdcpVarString("ProductGroup", "GATEWAY"));
            device.Set(new PfdcpVarString("ProductType", "HD2-GT-2AD.FF.IO"));
            device.Set(new PfdcpVarString("ProductSoftwareNr", "123-45"));
            device.Set(new PfdcpVarString("SoftwareRevision", "1.2.0"));
            device.Set(new PfdcpVarString("Serial", "40001234"));
            device.Set(new PfdcpVarMacAddress(PfdcpKeys.Ethernet.MacAddress(0), Mac));
            device.Set(new PfdcpVarUnsignedInteger("GenCapabilities", (uint)PfdcpGenericCapabilities.ConfigurableTag));
            device.Set(new PfdcpVarUnsignedInteger("IpCapabilities", 0));
            device.Set(new PfdcpVarUnsignedInteger("LogCapabilities", 0));
            device.Set(new PfdcpVarUnsignedInteger("FwCapabilities", 0));
            device.Set(new PfdcpVarString("TagRegex", ".*"));
            device.Set(new PfdcpVarUnsignedInteger("HwIfCount", 1));
            device.Set(new PfdcpVarUnsignedInteger(PfdcpKeys.Ethernet.Capabilities(0), 0));
            device.Set(new PfdcpVarString(PfdcpKeys.Ethernet.Description(0), "Port 1"));
            device.Set(new PfdcpVarUnsignedInteger(PfdcpKeys.IP.ConfigCount(0), 1));
            device.Set(new PfdcpVarUnsignedInteger(PfdcpKeys.IP.ConfigCapabilities(0, 0), 0));
            device.Set(new PfdcpVarString("Tag", "GW-1"));
            device.Set(new PfdcpVarBoolean("GenConfigChangePending", false));
            device.Set(new PfdcpVarBoolean(PfdcpKeys.Ethernet.InterfaceUp(0), true));
            device.Set(new PfdcpVarBoolean(PfdcpKeys.Ethernet.LinkUp(0), true));
            device.Set(new PfdcpVarUnsignedInteger(PfdcpKeys.IP.AddrSource(0, 0), (uint)PfdcpIpAddressSource.Static));
            device.Set(new PfdcpVarIPAddress(PfdcpKeys.IP.AddrActIpv4(0, 0), Loopback));
            device.Set(new PfdcpVarIPAddress(PfdcpKeys.IP.NetmaskActIpv4(0, 0), new FtIPAddress("255.0.0.0")));
            device.Set(new PfdcpVarIPAddress(PfdcpKeys.IP.GatewayActIpv4(0, 0), FtIPAddress.EmptyIPv4Address));
            return device;
        }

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
            PfdcpDevice device = new PfdcpDevice(client, new InvokeThread(), null);
            ManualResetEvent configured = new ManualResetEvent(false);
            device.DataChanged += (s, e) => { if (device.State == PfdctDeviceState.Configured) configured.Set(); };
            device.Initialize(Identification(), "Local");
            device.Start(Loopback, null, PfdcpCommunicationMode.Default);
            Assert.True(configured.WaitOne(15000), "device not configured");
            return device;
        }

        [Fact]
        public void DeviceDataIsReadFromTheDevice()
        {
            using (LoopbackPfdcpDevice gateway = Gateway())
            {
                PfdcpClient client = new PfdcpClient(false);
                PfdcpDevice device = StartConfigured(client);
                try
                {
                    Assert.Equal("40001234", device.Data.SerialNo);
                    Assert.Equal("123-45", device.Data.ProductSoftwareNo);
                    Assert.Equal("GW-1", device.Data.Tag);
                    Assert.Equal(PfdctGenericCapabilities.TagWritable, device.Data.GenericCapabilities & PfdctGenericCapabilities.TagWritable);
                    Assert.Single(device.Data.EthernetInterfaces);
                    Assert.Equal(Mac, device.Data.EthernetInterfaces[0].MacAddress);
                    Assert.Equal(Loopback, device.Data.EthernetInterfaces[0].IpConfigurations[0].AddressAct);
                    Assert.Equal(PfdctIpAddressSource.ManualStable, device.Data.EthernetInterfaces[0].IpConfigurations[0].AddressSource);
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
        public void NewTagIsWrittenToTheDevice()
        {
            using (LoopbackPfdcpDevice gateway = Gateway())
            {
                PfdcpClient client = new PfdcpClient(false);
                PfdcpDevice device = StartConfigured(client);
                try
                {
                    PfdctConfigData config = new PfdctConfigData();
                    config.TagApplicable = true;
                    config.Tag = "GW-2";
                    PfdctWriteResult? result = null;
                    ManualResetEvent written = new ManualResetEvent(false);
                    bool restart;
                    Assert.True(device.Write(config, out restart, (s, r) => { result = r; written.Set(); }));

                    Assert.True(written.WaitOne(15000), "write not completed");
                    Assert.Equal(PfdctWriteResult.Successful, result);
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
            using (LoopbackPfdcpDevice gateway = Gateway())
            {
                PfdcpClient client = new PfdcpClient(false);
                PfdcpDevice device = StartConfigured(client);
                try
                {
                    // the device answers writes with an error status and keeps its tag
                    Func<PfdcpFrame, PfdcpFrame[]> normal = gateway.Answer;
                    gateway.Answer = req =>
                    {
                        if (req.GetVariable<PfdcpVarString>("Tag") == null)
                            return normal(req);
                        PfdcpFrame refusal = new PfdcpFrame();
                        refusal.Header.PacketType = (uint)PfdcpPacketType.Response;
                        refusal.Header.RequestId = req.Header.RequestId;
                        refusal.Header.Status = 0x12;
                        return new[] { refusal };
                    };
                    PfdctConfigData config = new PfdctConfigData();
                    config.TagApplicable = true;
                    config.Tag = "GW-2";
                    PfdctWriteResult? result = null;
                    ManualResetEvent written = new ManualResetEvent(false);
                    bool restart;
                    device.Write(config, out restart, (s, r) => { result = r; written.Set(); });

                    Assert.True(written.WaitOne(15000), "write not completed");
                    Assert.Equal(PfdctWriteResult.Failed, result);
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
