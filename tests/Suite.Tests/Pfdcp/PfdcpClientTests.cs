using System;
using LORVINOR.FT.Communication.Pfdcp;
using LORVINOR.FT.Net;
using Xunit;
using FtIPAddress = LORVINOR.FT.Net.IPAddress;

namespace Suite.Tests.Pfdcp
{
    /// <summary>
    /// PFDCP read requests over UDP on the loopback address: the test plays the device on
    /// port 25062 of its loopback address.
    /// </summary>
    [Collection("PfdcpUdp")]
    public class PfdcpClientTests
    {
        private static readonly FtIPAddress Loopback = LoopbackPfdcpDevice.Address;

        private static PfdcpFrame Answer(PfdcpFrame request, uint requestId)
        {
            PfdcpFrame reply = new PfdcpFrame();
            reply.Header.PacketType = (uint)PfdcpPacketType.Response;
            reply.Header.RequestId = requestId;
            reply.Variables.Add(new PfdcpVarString(PfdcpKeys.Serial, "40001234"));
            reply.Variables.Add(new PfdcpVarString(PfdcpKeys.ProductType, "HD2-GT-2AD.FF.IO"));
            reply.Variables.Add(new PfdcpVarMacAddress(PfdcpKeys.Ethernet.MacAddress(0), new MacAddress("00:0d:81:01:02:03")));
            reply.Variables.Add(new PfdcpVarIPAddress(PfdcpKeys.IP.AddrIpv4(0, 0), Loopback));
            return reply;
        }

        private static PfdcpResponse Read(PfdcpClient client, params string[] keys)
        {
            PfdcpFrame frame = new PfdcpFrame();
            frame.Header.RequestId = client.NextRequestId;
            frame.Variables.Add(new PfdcpVarGetConfigurationKeys(keys));
            PfdcpRequest request = new PfdcpRequest(Loopback, frame);
            request.Retries = 0;
            request.TimeoutMs = 500;
            Assert.True(client.Send(request).WaitOne(5000));
            return client.GetResponse(frame.Header.RequestId);
        }

        [Fact]
        public void DeviceIdentificationIsReadFromTheDevice()
        {
            using (LoopbackPfdcpDevice device = new LoopbackPfdcpDevice())
            {
                device.Answer = req => new[] { Answer(req, req.Header.RequestId) };
                PfdcpClient client = new PfdcpClient(false);
                try
                {
                    PfdcpResponse response = Read(client, PfdcpKeys.Serial, PfdcpKeys.ProductType, PfdcpKeys.Ethernet.MacAddress(0));

                    Assert.Equal(new[] { PfdcpKeys.Serial, PfdcpKeys.ProductType, PfdcpKeys.Ethernet.MacAddress(0) },
                        device.Requests[0].GetVariable<PfdcpVarGetConfigurationKeys>(PfdcpVarGetConfigurationKeys.GetConfigurationKeysKey).Keys);
                    Assert.Single(response.Responses);
                    PfdcpFrame frame = response.Response.Frame;
                    Assert.Equal("40001234", frame.GetVariable<PfdcpVarString>(PfdcpKeys.Serial).Value);
                    Assert.Equal("HD2-GT-2AD.FF.IO", frame.GetVariable<PfdcpVarString>(PfdcpKeys.ProductType).Value);
                    Assert.Equal(new MacAddress("00:0d:81:01:02:03"), frame.GetVariable<PfdcpVarMacAddress>(PfdcpKeys.Ethernet.MacAddress(0)).Value);
                    Assert.Equal(Loopback, frame.GetVariable<PfdcpVarIPAddress>(PfdcpKeys.IP.AddrIpv4(0, 0)).Value);
                    // each response is handed out once
                    Assert.Null(client.GetResponse(frame.Header.RequestId));
                }
                finally
                {
                    client.Close();
                }
            }
        }

        [Fact]
        public void AnswersToOtherRequestsAndNonAnswersAreIgnored()
        {
            using (LoopbackPfdcpDevice device = new LoopbackPfdcpDevice())
            {
                device.Answer = req =>
                {
                    PfdcpFrame echoed = Answer(req, req.Header.RequestId);
                    echoed.Header.PacketType = (uint)PfdcpPacketType.Request;
                    return new[] { Answer(req, req.Header.RequestId + 1000), echoed };
                };
                PfdcpClient client = new PfdcpClient(false);
                try
                {
                    PfdcpResponse response = Read(client, PfdcpKeys.Serial);
                    Assert.True(PfdcpResponse.IsEmpty(response));
                }
                finally
                {
                    client.Close();
                }
            }
        }
    }
}
