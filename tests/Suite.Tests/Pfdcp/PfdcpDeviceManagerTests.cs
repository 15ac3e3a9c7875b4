/*
 * Checks discovery of one device address through PfdcpDeviceManager and PfdcpProtocol against a
 * gateway answering on the loopback address. The Discover helper builds a manager and waits for
 * its discovery callback. On success it also waits for the DeviceAdded event, then shuts the
 * manager down on the UI invoke thread. The tests compare the result, the published device and its
 * state at publication; without a running gateway the result is FailedNoDevice. The class shares
 * the "PfdcpUdp" xunit collection with PfdcpDeviceTests, so the two never run in parallel.
 */
using System.Threading;
using LORVINOR.FT.Communication.Pfdcp;
using PfdctCore;
using SolneBex;
using Xunit;
using FtIPAddress = LORVINOR.FT.Net.IPAddress;

namespace Suite.Tests.Pfdcp
{
    /// <summary>
    /// Discovery of a device at a given address (the protocol's Discover), with the device on
    /// a loopback address.
    /// </summary>
    [Collection("PfdcpUdp")]
    public class PfdcpDeviceManagerTests
    {
        private static readonly FtIPAddress Loopback = LoopbackAddress.Address;

        /// <summary>
        /// Returns the discovery result and hands out the published device and its state, or null
        /// and Down when nothing was published.
        /// </summary>
        private static PfdctDiscoverResult Discover(PfdcpClient client, InvokeThread ui, out IPfdctDevice added, out PfdctDeviceState stateWhenAdded)
        {
            // Null until the manager's callback runs; the callback stores it before setting
            // discovered, so it has a value once that wait succeeds.
            PfdctDiscoverResult? result = null;
            IPfdctDevice published = null;
            PfdctDeviceState publishedState = PfdctDeviceState.Down;
            ManualResetEvent discovered = new ManualResetEvent(false);
            ManualResetEvent deviceAdded = new ManualResetEvent(false);
            PfdcpDeviceManager manager = new PfdcpDeviceManager(client, ui, null, true, Loopback,
                (sender, r) => { result = r; discovered.Set(); });
            // Answers each identification with a new PfdcpDevice on the same client and UI thread,
            // which is the device DeviceAdded then carries.
            manager.DeviceIdentification += (s, e) => e.PfdcpDeviceInstance = new PfdcpDevice(client, ui, null);
            // The state is read inside the handler because the device can change state afterwards;
            // the tests assert the state at the moment of publication.
            manager.DeviceAdded += (s, e) => { published = e.PfdcpDevice; publishedState = e.PfdcpDevice.State; deviceAdded.Set(); };
            try
            {
                Assert.True(discovered.WaitOne(15000), "discovery not completed");
                // A device is waited for only after a successful discovery; for FailedNoDevice
                // this wait would only run into its timeout.
                if (result == PfdctDiscoverResult.Success)
                    Assert.True(deviceAdded.WaitOne(15000), "device not published");
            }
            finally
            {
                // In finally, so a failed wait still stops the manager, and through the UI invoke
                // thread the manager was given.
                ui.Invoke(new System.Action(manager.ShutDown), null);
            }
            added = published;
            stateWhenAdded = publishedState;
            return result.Value;
        }

        [Fact]
        public void DeviceAtTheAddressIsDiscoveredAndPublishedWhenConfigured()
        {
            using (InvokeThread ui = new InvokeThread())
            using (LoopbackAddress.StartGateway("GW-1", "40001234"))
            {
                PfdcpClient client = new PfdcpClient(false);
                try
                {
                    IPfdctDevice added;
                    PfdctDeviceState state;
                    Assert.Equal(PfdctDiscoverResult.Success, Discover(client, ui, out added, out state));
                    Assert.Equal("40001234", added.Data.SerialNo);
                    // only configured devices are published
                    Assert.Equal(PfdctDeviceState.Configured, state);
                }
                finally
                {
                    client.Close();
                }
            }
        }

        [Fact]
        public void ProtocolWithoutIdentificationSubscriberReportsTheDevice()
        {
            using (InvokeThread ui = new InvokeThread())
            using (LoopbackAddress.StartGateway("GW-1", "40001234"))
            {
                PfdcpProtocol protocol = new PfdcpProtocol();
                ManualResetEvent found = new ManualResetEvent(false);
                protocol.DeviceFound += (s, e) => found.Set();
                // No DeviceIdentification handler is attached here, unlike in Discover, yet
                // DeviceFound is still expected; Start and Discover run on the UI thread the
                // protocol is started with.
                ui.Invoke(new System.Action(() => { protocol.Start(ui); protocol.Discover(Loopback, null); }), null);
                try
                {
                    // found once configured
                    Assert.True(found.WaitOne(15000), "device not found");
                }
                finally
                {
                    ui.Invoke(new System.Action(protocol.ShutDown), null);
                }
            }
        }

        [Fact]
        public void AddressWithoutDeviceIsReportedAsNoDevice()
        {
            using (InvokeThread ui = new InvokeThread())
            {
                PfdcpClient client = new PfdcpClient(false);
                try
                {
                    IPfdctDevice added;
                    PfdctDeviceState state;
                    // No gateway is started in this test, so nothing answers at the loopback
                    // address.
                    Assert.Equal(PfdctDiscoverResult.FailedNoDevice, Discover(client, ui, out added, out state));
                    Assert.Null(added);
                }
                finally
                {
                    client.Close();
                }
            }
        }
    }
}
