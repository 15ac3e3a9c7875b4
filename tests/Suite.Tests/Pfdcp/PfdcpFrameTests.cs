/*
 * Checks PfdcpFrame serialization in both directions through the Bytes helper, which writes a
 * frame with PfdcpWriter into a memory stream. One test round-trips a request holding each
 * variable type used and checks the defaults of fields it leaves unset. One feeds damaged byte
 * arrays to the parsing constructor. One converts a request into a proxy request and unwraps a
 * proxy's relayed answer from a MultipleResponses container into a regular response.
 */
using System.IO;
using System.Net;
using LORVINOR.FT.Communication.Pfdcp;
using LORVINOR.FT.Net;
using Xunit;
using FtIPAddress = LORVINOR.FT.Net.IPAddress;

namespace Suite.Tests.Pfdcp
{
    public class PfdcpFrameTests
    {
        /// <summary>
        /// Serializes through PfdcpWriter into a MemoryStream and returns all bytes written.
        /// </summary>
        private static byte[] Bytes(PfdcpFrame frame)
        {
            MemoryStream stream = new MemoryStream();
            frame.Serialize(new PfdcpWriter(stream));
            return stream.ToArray();
        }

        [Fact]
        public void WriteRequestKeepsEveryValueType()
        {
            PfdcpFrame frame = new PfdcpFrame();
            // Four distinct bytes, so a byte-order slip in the request id would change the parsed
            // value.
            frame.Header.RequestId = 0x01020304;
            frame.Header.DestinationAddress = new PfdcpAddressMac(new MacAddress("00:0d:81:aa:bb:cc"));
            frame.Variables.Add(new PfdcpVarString("Tag", "TT-101"));
            frame.Variables.Add(new PfdcpVarBoolean("Locate", true));
            frame.Variables.Add(new PfdcpVarUnsignedInteger("AddrChangeTime", 30000));
            frame.Variables.Add(new PfdcpVarIPAddress(PfdcpKeys.IP.AddrIpv4(0, 0), new FtIPAddress("192.168.1.20")));

            // Packet type and source address are never set, so the parsed values below are those
            // of a new frame: Request and BroadcastAddressAll.
            PfdcpFrame parsed = new PfdcpFrame(Bytes(frame));

            Assert.Equal(0x01020304u, parsed.Header.RequestId);
            Assert.Equal((uint)PfdcpPacketType.Request, parsed.Header.PacketType);
            Assert.Equal(new MacAddress("00:0d:81:aa:bb:cc"), ((PfdcpAddressMac)parsed.Header.DestinationAddress).MacAddress);
            Assert.Equal(PfdcpAddressType.BroadcastAddressAll, parsed.Header.SourceAddress.AddressType);
            Assert.Equal("TT-101", parsed.GetVariable<PfdcpVarString>("Tag").Value);
            Assert.True(parsed.GetVariable<PfdcpVarBoolean>("Locate").Value);
            Assert.Equal(30000u, parsed.GetVariable<PfdcpVarUnsignedInteger>("AddrChangeTime").Value);
            // Looked up by the same generated key, PfdcpKeys.IP.AddrIpv4(0, 0), the variable was
            // written with.
            Assert.Equal(new FtIPAddress("192.168.1.20"), parsed.GetVariable<PfdcpVarIPAddress>(PfdcpKeys.IP.AddrIpv4(0, 0)).Value);
            // a key of another type is not handed out as the asked type
            Assert.Null(parsed.GetVariable<PfdcpVarString>("Locate"));
        }

        [Fact]
        public void DamagedFramesAreRefused()
        {
            PfdcpFrame frame = new PfdcpFrame();
            frame.Variables.Add(new PfdcpVarUnsignedInteger("LogClear", 1));
            byte[] good = Bytes(frame);

            // One byte short: parsing runs out of data and throws EndOfStreamException.
            byte[] truncated = new byte[good.Length - 1];
            System.Array.Copy(good, truncated, truncated.Length);
            Assert.Throws<EndOfStreamException>(() => new PfdcpFrame(truncated));

            // One zero byte too many: the frame is complete but the data goes on, which is
            // InvalidDataException.
            byte[] trailing = new byte[good.Length + 1];
            good.CopyTo(trailing, 0);
            Assert.Throws<InvalidDataException>(() => new PfdcpFrame(trailing));

            byte[] badPacketType = (byte[])good.Clone();
            // The test treats byte 2 as the packet type; 0x7f is not accepted as one.
            badPacketType[2] = 0x7f;
            Assert.Throws<InvalidDataException>(() => new PfdcpFrame(badPacketType));
        }

        [Fact]
        public void ProxyRequestCarriesTheFrameAndTheRelayedAnswerIsUnwrapped()
        {
            PfdcpFrame frame = new PfdcpFrame();
            frame.Header.RequestId = 77;
            frame.Variables.Add(new PfdcpVarBoolean("Reboot", true));
            // Before conversion the request targets the IPv4 broadcast address.
            PfdcpRequest request = new PfdcpRequest(FtIPAddress.BroadcastIPv4Address, frame);

            // Conversion retargets the request to the proxy's address and rewrites its packet type
            // to ProxyRequest, keeping request id 77, as the serialized frame below shows.
            request.ConvertToProxyRequest(new FtIPAddress("127.0.0.1"), new PfdcpAddressMac(new MacAddress("00:0d:81:00:00:01")));

            Assert.Equal(new FtIPAddress("127.0.0.1"), request.TargetAddress);
            PfdcpFrame sent = new PfdcpFrame(Bytes(request.Frame));
            Assert.Equal((uint)PfdcpPacketType.ProxyRequest, sent.Header.PacketType);
            Assert.Equal(77u, sent.Header.RequestId);

            // the proxy relays the answer of the device behind it in a MultipleResponses container
            PfdcpFrame deviceAnswer = new PfdcpFrame();
            deviceAnswer.Header.PacketType = (uint)PfdcpPacketType.Response;
            deviceAnswer.Header.RequestId = 77;
            deviceAnswer.Variables.Add(new PfdcpVarString("Tag", "behind-proxy"));
            MemoryStream stream = new MemoryStream();
            // The writer wraps the same stream the container is built in, so WriteBlock appends
            // right after the bytes written to it.
            PfdcpWriter writer = new PfdcpWriter(stream);
            PfdcpFrame container = new PfdcpFrame();
            container.Header.PacketType = (uint)PfdcpPacketType.MultipleResponses;
            container.Header.RequestId = 77;
            container.Variables.Add(new PfdcpVarIPAddress("ProxySourceIpv4", new FtIPAddress("10.0.0.9")));
            byte[] inner = Bytes(deviceAnswer);
            // Serialized separately only to copy its bytes; they end with the two-byte empty
            // block.
            byte[] outer = Bytes(container);
            // replace the empty relayed-frame block at the end by the device's answer
            stream.Write(outer, 0, outer.Length - 2);
            // Writes the device answer as a block in place of the two dropped bytes, so the
            // container carries it as its relayed frame.
            writer.WriteBlock(inner);

            // The response is bound to the converted request; container and inner answer both
            // carry its request id 77.
            PfdcpResponse response = new PfdcpResponse(request);
            IPEndPoint proxy = new IPEndPoint(System.Net.IPAddress.Loopback, PfdcpClient.PfdcpPort);
            response.AddResponse(new PfdcpResponseFrame(proxy, proxy, new PfdcpFrame(stream.ToArray())));
            response.AddResponse(new PfdcpResponseFrame(proxy, proxy, new PfdcpFrame(stream.ToArray())));
            // containers from the one proxy endpoint are all kept
            Assert.Equal(2, response.Responses.Count);

            PfdcpResponseFrame answer = response.Responses[0];
            answer.ConvertToRegularResponse();
            Assert.Equal((uint)PfdcpPacketType.Response, answer.Frame.Header.PacketType);
            Assert.Equal("behind-proxy", answer.Frame.GetVariable<PfdcpVarString>("Tag").Value);
            Assert.Equal(System.Net.IPAddress.Parse("10.0.0.9"), answer.RemoteEndPoint.Address);
        }
    }
}
