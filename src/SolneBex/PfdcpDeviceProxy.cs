using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using PfdctCore;
using LORVINOR.FT.Communication.Pfdcp;
using LORVINOR.FT.Net;
using LORVINOR.FT.Net.NetworkInterfaceManager;

namespace SolneBex
{
    internal class PfdcpDeviceProxy : IPfdcpDeviceProxy
    {
        private PfdcpClient pfdcpClient;
        private IPAddress ipAddress;
        private MacAddress macAddress;
        private GetAverageResponseDelayDelegate getAverageResponseDelayDelegate;
        private object lockGuard = new object();

        public PfdcpDeviceProxy(PfdcpClient pfdcpClient, IPAddress ipAddress, MacAddress macAddress,
            GetAverageResponseDelayDelegate getAverageResponseDelayDelegate)
        {
            this.pfdcpClient = pfdcpClient;
            this.ipAddress = ipAddress;
            this.macAddress = macAddress;
            this.getAverageResponseDelayDelegate = getAverageResponseDelayDelegate;
        }

        public IPAddress IPAddress
        {
            get { return ipAddress; }
        }

        public MacAddress MACAddress
        {
            get { return macAddress; }
        }

        private bool IsValid
        {
            // After ShutDown, the client is null and both addresses are empty, so Send answers
            // PfdcpNoAnswer without sending anything.
            get { return null != pfdcpClient && !ipAddress.IsEmpty && !macAddress.IsEmpty; }
        }

        public ErrorCode Send(ICommTask requester, PfdcpRequest request, out PfdcpResponse response)
        {
            response = null;
            ErrorCode errorCode;

            // The lock keeps ShutDown from clearing the client while a request is being converted
            // and sent.
            lock (lockGuard)
            {
                if (!IsValid)
                {
                    return ErrorCode.PfdcpNoAnswer;
                }

                // This rewrites the request in place so that it is addressed through the relay
                // device.
                request.ConvertToProxyRequest(IPAddress, new PfdcpAddressMac(macAddress));
                
                TimeSpan averageResponseDelay = getAverageResponseDelayDelegate != null ? 
                    getAverageResponseDelayDelegate() : TimeSpan.Zero;

                uint proxyCommRetryTimeMaxMs = 1000;

                // TimeSpan.MinValue means no average is known, and then the default of 1000 ms is
                // kept. A missing delegate gives Zero, which clamps to 300 ms.
                if (averageResponseDelay != TimeSpan.MinValue)
                {
                    // The extra wait is twice the average delay, clamped to 300–3000 ms. For
                    // example, 80 ms gives 160, raised to 300, and 2 s gives 4000, cut to 3000.
                    proxyCommRetryTimeMaxMs = Convert.ToUInt32(averageResponseDelay.TotalMilliseconds*2);
                    proxyCommRetryTimeMaxMs = Math.Max(proxyCommRetryTimeMaxMs, 300u);
                    proxyCommRetryTimeMaxMs = Math.Min(proxyCommRetryTimeMaxMs, 3000u);
                }

                // The extra wait is added to the request's own timeout, because the relay hop adds
                // delay. Sending the same request object twice adds it again.
                request.TimeoutMs += proxyCommRetryTimeMaxMs;

                WaitHandle waitHandle = pfdcpClient.Send(request);
                if (!requester.WaitForHandle(waitHandle))
                {
                    errorCode = ErrorCode.Canceled;
                }
                else
                {
                    response = pfdcpClient.GetResponse(request.Frame.Header.RequestId);

                    if (response != null)
                    {
                        // strip off responses from within the multiple responses container
                        for (int i = response.Responses.Count - 1; i >= 0; i--)
                        {
                            PfdcpResponseFrame responseFrame = response.Responses[i];
                            if (responseFrame.Frame.Header.PacketType == (uint)PfdcpPacketType.MultipleResponses)
                            {
                                // Wrapped answers are unwrapped in place. Only plain responses
                                // with status 0 are kept.
                                responseFrame.ConvertToRegularResponse();
                            }
                            else if ((responseFrame.Frame.Header.PacketType != (uint)PfdcpPacketType.Response) ||
                                     (responseFrame.Frame.Header.Status != 0))
                            {
                                Log.Info(requester.Owner, String.Format("Received invalid response to a proxy request (invalid packet type ({0}) or response code ({1}))!",
                                    responseFrame.Frame.Header.PacketType, responseFrame.Frame.Header.Status));
                                response.Responses.RemoveAt(i);
                            }
                        }
                    }

                    // A reply with no answers left, or no reply at all, is still reported as None,
                    // with a null or emptied response.
                    errorCode = ErrorCode.None;
                }
            }
            return errorCode;
        }

        public void Initialize()
        {
            // not applicable here
        }

        public void Restart()
        {
            // not applicable here
        }

        public void ShutDown()
        {
            lock (lockGuard)
            {
                pfdcpClient = null;
                ipAddress = IPAddress.EmptyIPv4Address;
                macAddress = MacAddress.EmptyMACAddress;
            }
        }
    }

    internal class DGWProxy : IPfdcpDeviceProxy
    {
        private static ALVATEC.Tools.Hessiancsharp.Client.CHessianProxyFactory _ProxyFactory = new ALVATEC.Tools.Hessiancsharp.Client.CHessianProxyFactory();
        private IPAddress proxyIpAddress;
        private MacAddress proxyMacAddress;
        private Dictionary<object, ALVATEC.Tools.HessianDiagGateway.IDgwGeneric> proxies =
            new Dictionary<object, ALVATEC.Tools.HessianDiagGateway.IDgwGeneric>();
        private bool tunnelSupportsMultipleResponses;
        private const UInt32 _RetryMultipleResponsesExpected = 0xFFFFFF00u;

        private enum DGWError : uint
        {
            OK = 0,	
            INVALID_CLIENT_ID = 1,
            UNEXPECTED_REQ = 2,
            REQ_QUEUE_FULL = 3,
            NO_RESPONSE_AVAILABLE = 4,
            ADDRESS_CONFLICT = 5,
            INVALID_REQUEST_ID = 6,
            NO_MORE_POLL_REQ_PROVIDED = 7,
            RESPONSE_CORRUPTED = 8,
            DEVICE_NOT_AVAILABLE = 9,
            NOT_READY = 10,
            TOO_MANY_ADDRESSES = 11,
            INVALID_VALUE = 12,
            RESOURCE_BLOCKED = 13,	
            NOT_SUPPORTED = 14,
            UNDEFINED = 15
        }

        private enum HessianPFDCPVarType : ushort
        {
            EMPTY = 0,
            MAC = 1,
            SERIAL = 2,
            IPADDR = 3,
            TAG = 128,
            NETMASK = 129,
            GATEWAY = 130,
            LOCKEDBY = 131
        };


        public DGWProxy(IPAddress proxyIpAddress, MacAddress proxyMacAddress, bool tunnelSupportsMultipleResponses)
        {
            this.proxyIpAddress = proxyIpAddress;
            this.proxyMacAddress = proxyMacAddress;
            this.tunnelSupportsMultipleResponses = tunnelSupportsMultipleResponses;
        }

        public IPAddress IPAddress
        {
            get { return proxyIpAddress; }
        }

        public MacAddress MACAddress
        {
            get { return proxyMacAddress; }
        }

        public void Initialize()
        {
            // not applicable here
        }

        public ErrorCode Scan(ICommTask commThread, PfdcpRequest request, out PfdcpResponse response)
        {
            // Retries are spent in steps of three. For example, Retries 7 gives waitRetries 2, a
            // gateway timeout of (2+1)*3000 = 9000 ms and a socket timeout of 12000 ms.
            uint waitRetries = request.Retries / 3;
            uint gatewayTimeoutMs = (waitRetries + 1) * 3000;
            // The socket waits 3000 ms longer than the gateway, so the gateway's own timeout
            // answer can still arrive before the socket gives up.
            uint socketTimeoutMs = gatewayTimeoutMs + 3000;
            
            ALVATEC.Tools.HessianDiagGateway.IDgwGeneric proxy = GetHessianProxy(commThread);

            _ProxyFactory.SetReceiveTimeout(proxy, socketTimeoutMs);
            try
            {
                byte[] hessianData = proxy.FindNeighbours(gatewayTimeoutMs, waitRetries);
                response = ConvertHessianFindNeighboursToPfdcpResponse(commThread.Owner, request, hessianData);
            }
            catch
            {
                response = null;

                return ErrorCode.PfdcpNoAnswer;
            }
                
            return ErrorCode.None;
        }

        public ErrorCode Send(ICommTask commThread, PfdcpRequest request, out PfdcpResponse response)
        {
            // The tunnel cannot return several answers to one request here, so the request is
            // answered with a gateway neighbour scan instead.
            if (request.MultipleResponsesExpected && (!this.tunnelSupportsMultipleResponses)) 
            { 
                return Scan(commThread, request, out response);
            }

            request.Frame.Header.SourceAddress = new PfdcpAddressMac(MACAddress);

            System.IO.MemoryStream memStream = new System.IO.MemoryStream();
            PfdcpWriter writer = new PfdcpWriter(memStream);
            request.Frame.Serialize(writer);
            byte[] requestBuf = memStream.ToArray();
            memStream.Close();

            uint gatewayTimeoutMs = request.TimeoutMs;
            // Same 3000 ms margin as in Scan: the gateway is given the request timeout, and the
            // socket waits longer than that.
            uint socketTimeoutMs = gatewayTimeoutMs + 3000;

            uint writes = 1 + request.Retries;
            response = new PfdcpResponse(request);

            ALVATEC.Tools.HessianDiagGateway.IDgwGeneric proxy = GetHessianProxy(commThread);
            _ProxyFactory.SetReceiveTimeout(proxy, socketTimeoutMs);
            try
            {
                // Loops until one write has yielded at least one response frame, the writes (1 +
                // Retries) run out, or the task is cancelled. When multiple responses are expected
                // it uses every write and collects answers from all of them.
                while (writes > 0 && !commThread.Canceled && (PfdcpResponse.IsEmpty(response) || request.MultipleResponsesExpected))
                {
                    // The fourth argument is 0 for a single answer. When multiple responses are
                    // expected it is the marker _RetryMultipleResponsesExpected instead.
                    byte[] hessianData = proxy.TunnelPFDCP(request.TargetAddress.AddressBytes, gatewayTimeoutMs, (uint)(request.MultipleResponsesExpected ? _RetryMultipleResponsesExpected : 0), requestBuf);
                    response.AddResponses(ConvertHessianTunnelResponseToPfdcpResponse(commThread.Owner, hessianData));
                    writes--;
                }
            }
            catch
            {
            }

            if (!commThread.Canceled)
            {
                return ErrorCode.None;
            }
            return ErrorCode.Canceled;
        }

        public void Restart()
        {
            // CloseAll acts on the static factory, so it is shared by every DGWProxy instance.
            _ProxyFactory.CloseAll();
            proxies.Clear();
        }

        public void ShutDown()
        {
            _ProxyFactory.CloseAll();
            this.proxies.Clear();

            this.proxyIpAddress = IPAddress.EmptyIPv4Address;
            this.proxyMacAddress = MacAddress.EmptyMACAddress;
        }

        private ALVATEC.Tools.HessianDiagGateway.IDgwGeneric GetHessianProxy(object requester)
        {
            ALVATEC.Tools.HessianDiagGateway.IDgwGeneric proxy;
            // One Hessian proxy is created per requester and kept until Restart or ShutDown. The
            // lock covers concurrent callers.
            lock (this.proxies)
            {
                if (!this.proxies.TryGetValue(requester, out proxy))
                {
                    proxy = (ALVATEC.Tools.HessianDiagGateway.IDgwGeneric)_ProxyFactory.CreateSocketProxy(typeof(ALVATEC.Tools.HessianDiagGateway.IDgwGeneric),
                        this.proxyIpAddress.ToString(), 25064); // standard port for DGW HTTP interface
                    this.proxies.Add(requester, proxy);
                }
            }

            return proxy;

        }

        private static PfdcpResponse ConvertHessianFindNeighboursToPfdcpResponse(object requester, PfdcpRequest request, byte[] hessianData)
        {
            PfdcpResponse response = null;
            // Data shorter than the 4-byte return code gives a null response. Any non-OK code
            // gives an empty response.
            if (hessianData.Length >= 4)
            {
                response = new PfdcpResponse(request);
                PfdcpReader reader = new PfdcpReader(hessianData);
                uint returnValue = reader.ReadUInt32();
                if (returnValue == (uint)DGWError.OK)
                {
                    uint devices = reader.ReadUInt32();
                    for (int device = 0; device < devices; device++)
                    {
                        PfdcpFrame frame = new PfdcpFrame();
                        ushort type;
                        ushort length;
                        // Each device record is a list of type/length/value entries that ends with
                        // an entry of type 0 (EMPTY). The EMPTY case reads no payload.
                        do
                        {
                            type = reader.ReadUInt16();
                            length = reader.ReadUInt16();

                            switch ((HessianPFDCPVarType)type)
                            {
                                case HessianPFDCPVarType.SERIAL:
                                    frame.Variables.Add(new PfdcpVarString("Serial", ASCIIEncoding.ASCII.GetString(reader.ReadBytes(length))));
                                    break;
                                case HessianPFDCPVarType.TAG:
                                    frame.Variables.Add(new PfdcpVarString("Tag", ASCIIEncoding.ASCII.GetString(reader.ReadBytes(length))));
                                    break;
                                case HessianPFDCPVarType.MAC:
                                    // Fields with an unexpected length are still read past. This
                                    // keeps the reader aligned with the next entry.
                                    if (length == 6)
                                        frame.Variables.Add(new PfdcpVarMacAddress(PfdcpKeys.Ethernet.MacAddress(0), new MacAddress(reader.ReadBytes(length))));
                                    else
                                        reader.ReadBytes(length);
                                    break;
                                case HessianPFDCPVarType.IPADDR:
                                    if (length == 4)
                                        frame.Variables.Add(new PfdcpVarIPAddress(PfdcpKeys.IP.AddrIpv4(0, 0), new IPAddress(reader.ReadUInt32(false), false)));
                                    else
                                        reader.ReadBytes(length);
                                    break;
                                case HessianPFDCPVarType.NETMASK:
                                    if (length == 4)
                                        frame.Variables.Add(new PfdcpVarIPAddress(PfdcpKeys.IP.NetmaskIpv4(0, 0), new IPAddress(reader.ReadUInt32(false), false)));
                                    else
                                        reader.ReadBytes(length);
                                    break;
                                case HessianPFDCPVarType.GATEWAY:
                                    if (length == 4)
                                        frame.Variables.Add(new PfdcpVarIPAddress(PfdcpKeys.IP.GatewayIpv4(0, 0), new IPAddress(reader.ReadUInt32(false), false)));
                                    else
                                        reader.ReadBytes(length);
                                    break;
                                case HessianPFDCPVarType.EMPTY:
                                    // skip
                                    break;
                                default:
                                    reader.ReadBytes(length);
                                    break;
                            }
                        } while (type != 0);

                        // The gateway result is built into a regular successful response frame.
                        // That way callers handle it like a direct answer.
                        frame.Header.ProtocolVersion = new Version(0, 0);
                        frame.Header.PacketType = (uint)PfdcpPacketType.Response;
                        frame.Header.Status = 0;

                        PfdcpVarIPAddress varIPAddress = frame.GetVariable<PfdcpVarIPAddress>(PfdcpKeys.IP.AddrIpv4(0, 0));
                        // Without an IPv4 address variable, the source falls back to
                        // IPAddress.None. Port 25062 is used for all of these source endpoints.
                        System.Net.IPAddress src = varIPAddress != null ? varIPAddress.Value.DotNetIpAddress : System.Net.IPAddress.None;

                        response.AddResponse(new System.Net.IPEndPoint(System.Net.IPAddress.None, 0), new System.Net.IPEndPoint(src, PfdcpClient.PfdcpPort), frame);
                    }
                }
                else if (returnValue != (uint)DGWError.NO_RESPONSE_AVAILABLE)
                {
                    Log.Error(requester, "Received unexpected response code in Hessian FindNeighbours response!" + returnValue.ToString());
                }
            }

            return response;
        }

        private static IEnumerable<PfdcpResponseFrame> ConvertHessianTunnelResponseToPfdcpResponse(object requester, byte[] hessianData)
        {
            List<PfdcpResponseFrame> response = new List<PfdcpResponseFrame>();
            // Data shorter than 4 bytes, or a non-OK return code, gives an empty list.
            if (hessianData.Length >= 4)
            {
                PfdcpReader reader = new PfdcpReader(hessianData);
                uint returnValue = reader.ReadUInt32();
                if (returnValue == (uint)DGWError.OK)
                {
                    uint nrOfResponses = reader.ReadUInt32();
                    while (nrOfResponses > 0)
                    {
                        uint sourceLength = reader.ReadUInt32();
                        uint src;
                        // The source field has a byte-count prefix. Only a 4-byte value is taken
                        // as an IPv4 source. Any other length is skipped, and the source is set to
                        // 0.
                        if (sourceLength != 4)
                        {
                            src = 0;
                            reader.ReadBytes((int)sourceLength);
                        }
                        else
                        {
                            src = reader.ReadUInt32(false);
                        }

                        uint dataLength = reader.ReadUInt32();

                        // A frame that fails to parse is logged and dropped, and the remaining
                        // responses are still read. A failure while reading the header fields is
                        // not caught here.
                        try
                        {
                            response.Add(new PfdcpResponseFrame(
                                new System.Net.IPEndPoint(System.Net.IPAddress.None, 0),
                                new System.Net.IPEndPoint(new IPAddress(src, false).DotNetIpAddress, PfdcpClient.PfdcpPort),
                                new PfdcpFrame(reader.ReadBytes((int)dataLength))));
                        }
                        catch
                        {
                            Log.Error(requester, "Received invalid PfdcpData in Hessian TunnelRequest response!" + BitConverter.ToString(hessianData));
                        }
                        nrOfResponses--;
                    }
                }
                else if (returnValue != (uint)DGWError.NO_RESPONSE_AVAILABLE)
                {
                    Log.Error(requester, "Received unexpected response code in Hessian TunnelRequest response!" + returnValue.ToString());
                }
            }
            return response;
        }
    }
}
