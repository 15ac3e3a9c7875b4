/*
 * Tests a PfdcpClient against a gateway on the run's loopback address. Read sends one frame asking
 * for configuration keys, with no retries and a 500 ms timeout, waits for completion and fetches
 * the response by request id. The second test binds a UdpClient to the PFDCP port itself and
 * answers with a wrong request id and with a request frame, expecting the client to drop both. The
 * "PfdcpUdp" collection keeps these tests from running in parallel on the shared address and port.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using LORVINOR.FT.Communication.Pfdcp;
using LORVINOR.FT.Net;
using Xunit;
using FtIPAddress = LORVINOR.FT.Net.IPAddress;

namespace Suite.Tests.Pfdcp
{
    /// <summary>
    /// PFDCP read requests over UDP to the gateway stand-in on the test run's loopback address.
    /// </summary>
    [Collection("PfdcpUdp")]
    public class PfdcpClientTests
    {
        /// <summary>
        /// The same per-process address is used by both tests.
        /// </summary>
        private static readonly FtIPAddress Loopback = LoopbackAddress.Address;

        private static PfdcpResponse Read(PfdcpClient client, params string[] keys)
        {
            PfdcpFrame frame = new PfdcpFrame();
            // The id taken from the client is the key GetResponse uses to look the answer up
            // afterwards.
            frame.Header.RequestId = client.NextRequestId;
            frame.Variables.Add(new PfdcpVarGetConfigurationKeys(keys));
            PfdcpRequest request = new PfdcpRequest(Loopback, frame);
            // With no retries, an unanswered or dropped request ends after one 500 ms wait, well
            // inside the 5000 ms bound below.
            request.Retries = 0;
            request.TimeoutMs = 500;
            Assert.True(client.Send(request).WaitOne(5000));
            // A response is handed out only once, so a second call for the same id returns null.
            return client.GetResponse(frame.Header.RequestId);
        }

        [Fact]
        public void DeviceIdentificationIsReadFromTheDevice()
        {
            using (ZenraFenGateway.Gateway gateway = LoopbackAddress.StartGateway("GW-1", "40001234"))
            {
                PfdcpClient client = new PfdcpClient(false);
                try
                {
                    PfdcpResponse response = Read(client, PfdcpKeys.Serial, PfdcpKeys.ProductType, PfdcpKeys.Ethernet.MacAddress(0), PfdcpKeys.IP.AddrIpv4(0, 0));

                    Assert.Single(response.Responses);
                    PfdcpFrame frame = response.Response.Frame;
                    Assert.Equal("40001234", frame.GetVariable<PfdcpVarString>(PfdcpKeys.Serial).Value);
                    Assert.Equal("HD2-GT-2AD.FF.IO", frame.GetVariable<PfdcpVarString>(PfdcpKeys.ProductType).Value);
                    // The MAC address must be the gateway's own, and the IPv4 address the loopback
                    // address it was bound to.
                    Assert.Equal(gateway.MacAddress, frame.GetVariable<PfdcpVarMacAddress>(PfdcpKeys.Ethernet.MacAddress(0)).Value);
                    Assert.Equal(Loopback, frame.GetVariable<PfdcpVarIPAddress>(PfdcpKeys.IP.AddrIpv4(0, 0)).Value);
                    // each response is handed out once
                    Assert.Null(client.GetResponse(frame.Header.RequestId));
                }
                finally
                {
                    // Closing in finally releases the client's socket even when an assertion
                    // fails.
                    client.Close();
                }
            }
        }

        [Fact]
        public void AnswersToOtherRequestsAndNonAnswersAreIgnored()
        {
            // the gateway's answer to another request id, and a request frame, come back instead
            using (ZenraFenGateway.Gateway gateway = new ZenraFenGateway.Gateway(Loopback.DotNetIpAddress, "GW-1", "40001234"))
            using (UdpClient device = new UdpClient(new IPEndPoint(Loopback.DotNetIpAddress, PfdcpClient.PfdcpPort)))
            {
                // The gateway here is never started; it only builds answer frames, while the
                // UdpClient receives on the port instead.
                PfdcpClient client = new PfdcpClient(false);
                try
                {
                    // Read runs on another task because this thread has to play the device side.
                    System.Threading.Tasks.Task<PfdcpResponse> read = System.Threading.Tasks.Task.Run(() => Read(client, PfdcpKeys.Serial));
                    IPEndPoint from = new IPEndPoint(System.Net.IPAddress.Any, 0);
                    // Receive blocks until the client's request arrives, and from then holds the
                    // client's endpoint, which the replies are sent to.
                    PfdcpFrame request = new PfdcpFrame(device.Receive(ref from));
                    PfdcpFrame other = gateway.Answer(request);
                    // Shifting the request id by 1000 makes this answer match no outstanding
                    // request.
                    other.Header.RequestId += 1000;
                    PfdcpFrame echoed = gateway.Answer(request);
                    // This frame keeps the right id but is marked as a request, so it is not an
                    // answer.
                    echoed.Header.PacketType = (uint)PfdcpPacketType.Request;
                    foreach (PfdcpFrame frame in new[] { other, echoed })
                    {
                        MemoryStream stream = new MemoryStream();
                        frame.Serialize(new PfdcpWriter(stream));
                        device.Send(stream.ToArray(), (int)stream.Length, from);
                    }
                    // read.Result waits for Read. With both frames ignored and no retries, the
                    // request times out after 500 ms and yields an empty response.
                    Assert.True(PfdcpResponse.IsEmpty(read.Result));
                }
                finally
                {
                    client.Close();
                }
            }
        }
    }
}
