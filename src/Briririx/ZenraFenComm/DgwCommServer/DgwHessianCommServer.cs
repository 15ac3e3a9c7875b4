/*
 * Tunnels fieldbus read, write and identify requests over Hessian remote calls to a gateway
 * device, which is reached by IP address or found by PFDCP broadcast discovery. An open request
 * builds one shared proxy through CreateProxy, which probes the device with Read(0, 0). Later
 * transactions go through that proxy, and close, abort or thread stop release it. Each transaction
 * path first waits until the configured delay since the previous transaction has passed. Device
 * replies start with a status byte where 0 means success, and failures become FFErrorResponse
 * objects with localized messages.
 */
using System.Threading;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService;
using ALVATEC.Tools.Hessiancsharp.Client;
using ALVATEC.Tools.Hessiancsharp;
using BrinoLin.Infrastructure.DesignByContract;
using System;
using ALVATEC.Tools.HessianDiagGateway;
using PrireLin.Services.ProtocolSpecific.FF;
using System.Diagnostics;
using PrireLin.Services.ProtocolSpecific.Ethernet;
using PrireLin.Infrastructure.Exceptions;
using PrireLin.Frameworks.Communication.CommServer;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using System.Net.Sockets;
using LORVINOR.FT.Communication.Pfdcp;
using LORVINOR.FT.Net;

namespace Briririx.ZenraFenComm.DgwCommServer
{
    /// <summary>
    /// Connection handle that also records the Ethernet address given in the open request; this
    /// address is empty when autodetection chose the device.
    /// </summary>
    internal class CommHandle : ConnectionHandle
    {
        public readonly string DGW;
        public CommHandle(string connectionName, int clientReference, string dgw)
            : base(connectionName, clientReference)
        {
            DGW = dgw;
        }
    }

    /// <summary>
    /// Simple port-based Hessian protocol implementation.
    /// </summary>
    public class DgwHessianCommServer : ThreadedCommServerBase
    {
        /// <summary>
        /// Creates and closes the Hessian socket proxies; CommThreadStopped closes every proxy it
        /// created.
        /// </summary>
        private readonly CHessianProxyFactory _proxyFactory;
        /// <summary>
        /// Minimum spacing between two transactions, shared by the connection-based and the
        /// connectionless paths.
        /// </summary>
        private readonly TimeSpan _transactionDelay;
        private readonly TimeSpan _receiveTimeout;
        private readonly uint _retries;

        /// <summary>
        /// Starts at construction time, so a transaction issued right after construction also waits
        /// out the delay.
        /// </summary>
        private DateTime _lastTransactionTime = DateTime.Now;
        /// <summary>
        /// The single proxy to the device, null while no connection is open; open, close, abort and
        /// the connectionless identify path set or clear it.
        /// </summary>
        private IZenraFenServer _zenraFenServer;

        public DgwHessianCommServer(string sequenceDomain, ICommunicationManagementServer dummyParent, ITransactionManagementClient client, uint transactionDelayMs, uint receiveTimeoutMs, uint retries)
            : base(sequenceDomain, dummyParent, client)
        {
            _proxyFactory = new CHessianProxyFactory();
            _transactionDelay = TimeSpan.FromMilliseconds(transactionDelayMs);
            _receiveTimeout = TimeSpan.FromMilliseconds(receiveTimeoutMs);
            _retries = retries;
        }

        /// <summary>
        /// Returns true when a proxy was set up and answered a probe read, and false when
        /// autodetection does not find exactly one device. It rethrows any exception from the probe
        /// after closing the proxy. An empty address triggers PFDCP discovery first.
        /// </summary>
        private bool CreateProxy(string ethernetAddress)
        {
            if (ethernetAddress.Length == 0)
            {
                //use DGW IP auto-detect
                Log.Info(this, "Using DGW IP address autodetection.");

                PfdcpClient pfdcpClient = new PfdcpClient(false); //disable debug logging, since we send individual PFDCP requests

                try
                {
                    // One frame asks every device for its serial, product type, MAC address, and
                    // configured and active IPv4 addresses of interface 0.
                    PfdcpFrame requestFrame = new PfdcpFrame();
                    requestFrame.Header.RequestId = pfdcpClient.NextRequestId;
                    requestFrame.Variables.Add(new PfdcpVarGetConfigurationKeys(new string[]
                    {
                        PfdcpKeys.Serial, PfdcpKeys.ProductType,
                        PfdcpKeys.Ethernet.MacAddress(0),
                        PfdcpKeys.IP.AddrIpv4(0, 0),
                        PfdcpKeys.IP.AddrActIpv4(0, 0)
                    }));

                    // Sent to the IPv4 broadcast address with no retries and a one-second timeout,
                    // accepting many replies; the caller blocks on the wait handle from Send and
                    // then fetches the replies by request id.
                    PfdcpRequest request = new PfdcpRequest(IPAddress.BroadcastIPv4Address, requestFrame);
                    request.MultipleResponsesExpected = true;
                    request.Retries = 0;
                    request.TimeoutMs = 1000;

                    System.Threading.WaitHandle requestWaitHandle = pfdcpClient.Send(request);
                    requestWaitHandle.WaitOne();
                    PfdcpResponse response = pfdcpClient.GetResponse(requestFrame.Header.RequestId);

                    int resultCount = 0;
                    string foundAddress = string.Empty;
                    if (response != null && response.Responses.Count > 0)
                    {
                        foreach (PfdcpResponseFrame responseFrame in response.Responses)
                        {
                            PfdcpVarString serial = responseFrame.Frame.GetVariable<PfdcpVarString>(PfdcpKeys.Serial);
                            PfdcpVarString productType = responseFrame.Frame.GetVariable<PfdcpVarString>(PfdcpKeys.ProductType);
                            // The active address is preferred; the configured address is the
                            // fallback when a reply lacks the active one.
                            PfdcpVarIPAddress ipaddress = responseFrame.Frame.GetVariable<PfdcpVarIPAddress>(PfdcpKeys.IP.AddrActIpv4(0, 0));
                            if (ipaddress == null)
                            {
                                ipaddress = responseFrame.Frame.GetVariable<PfdcpVarIPAddress>(PfdcpKeys.IP.AddrIpv4(0, 0));
                            }
                            // Replies missing any of the three values are skipped and not counted.
                            if(serial != null && productType != null && ipaddress != null)
                            {
                                // Only this one product type counts, and foundAddress keeps the
                                // address of the last match. Example: two matching replies give
                                // resultCount 2, so the method returns false.
                                if (productType.Value == "HD2-GT-2AD.FF.IO")
                                {
                                    resultCount++;
                                    foundAddress = ipaddress.Value.ToString();
                                    Log.Debug(this, "Found HD2-GT-2AD.FF.IO device with serial " + serial.Value + " at address " + foundAddress);
                                }
                                else
                                {
                                    Log.Debug(this, "Found PFDCP device " + productType.Value + " with serial number " + serial.Value + ". Ignored.");
                                }
                            }
                        }
                    }

                    //only work when exactly one device is found
                    if (resultCount == 1)
                    {
                        Log.Info(this, "DGW IP address autodetection successful: " + foundAddress);
                        ethernetAddress = foundAddress;
                    }
                    else
                    {
                        Log.Warn(this, "DGW IP address autodetection failed. Found " + resultCount + " devices (works only when exactly one device is found).");
                        //DGW autodetection failed
                        return false;
                    }
                }
                finally
                {
                    // Closing in finally releases the discovery client on success, on the false
                    // return and on exceptions.
                    pfdcpClient.Close();
                }
            }

            if (ethernetAddress.Length != 0)
            {
                // The proxy targets a fixed port on the device address.
                _zenraFenServer = (IZenraFenServer)_proxyFactory.CreateSocketProxy(typeof(IZenraFenServer), ethernetAddress, 25063);
                //try a transaction that should work and fill one run into the opportunity
                _proxyFactory.SetReceiveTimeout(_zenraFenServer, _receiveTimeout);
                // Retry count and receive timeout apply to calls made on this proxy; the uint
                // retry count is narrowed to int.
                _proxyFactory.SetRetryCount(_zenraFenServer, (int)_retries);

                try
                {
                    // The probe read must succeed before the proxy is kept; its result is
                    // discarded.
                    _zenraFenServer.Read(0, 0);
                    return true;
                }
                catch (Exception ex)
                {
                    // On probe failure the proxy is closed and the field cleared, then the
                    // exception propagates after PreserveFullStackTrace is called on it.
                    _proxyFactory.CloseProxy(_zenraFenServer);
                    _zenraFenServer = null;

                    ex.PreserveFullStackTrace();
                    throw;
                }
            }
            else
            {
                // Reached when the address is still empty after the discovery branch.
                return false;
            }
        }

        /// <summary>
        /// Maps the three outcomes of CreateProxy to an open response: a handle with Success, a
        /// localized autodetection failure, or a CannotOpenConnectionException built from the
        /// thrown exception.
        /// </summary>
        protected override CoDIAException HandleOpenRequest(int requestId, int clientReference, string connectionName, OpenRequestParameters openRequestParameters, out ConnectionHandle handle, out OpenResponseParameters openResponseParameters)
        {
            EthernetTunnelOpenRequestParameters ethernetOpenRequestParameters = openRequestParameters as EthernetTunnelOpenRequestParameters;
            // Only Ethernet tunnel open parameters are accepted.
            DbC.Require(this, ethernetOpenRequestParameters != null, "Invalid OpenRequestParameters");

            String ethAddress = ethernetOpenRequestParameters.EthernetAddress;
            bool result;

            try
            {
                result = CreateProxy(ethAddress);
            }
            catch (Exception ex)
            {
                // Clears the shared proxy field for every exception, including discovery failures
                // thrown before a new proxy existed.
                _proxyFactory.CloseProxy(_zenraFenServer);
                _zenraFenServer = null;

                handle = null;

                //error handling out of the ordinary manager
                Log.Warn(this, "Connect to DGW failed", ex);

                // A SocketException with ErrorCode 1460 is reported as a timeout naming the
                // address; any other exception gets the generic message with formatted exception
                // details.
                if (ex is SocketException)
                {
                    SocketException soex = ex as SocketException;
                    if (soex.ErrorCode == 1460) // timeout
                    {
                        //category ErrorMessages (ID = 000003) in Automation Builder
                        openResponseParameters = new FFOpenResponseParameters(new LocalizedString(
                            "ZenraFenComm.CommServer.Strings", "DgwConnectTimeout", "00000000-0003-0000-0028-000000000003",
                            "Timeout while trying to open a connection on device at IP address {0}. Is the address correct?",
                            "Open connection to DGW failed because of timeout",
                            ethAddress));
                        return new CannotOpenConnectionException("DGW connect failed: Timeout", ex);
                    }
                }

                    //category ErrorMessages (ID = 000003) in Automation Builder
                openResponseParameters = new FFOpenResponseParameters(new LocalizedString(
                    "ZenraFenComm.CommServer.Strings", "DGWConnectFailed", "00000000-0003-0000-0028-000000000001",
                    "Connection to DGW failed with exception: {0}",
                    "Error message shown when connect to DGW yields an exception",
                    ExceptionFormatter.FormatExceptionInformationSimple(ex)));
                return new CannotOpenConnectionException("DGW connect failed with exception", ex);
            }
            if (result)
            {
                // The handle stores the address from the request, not the autodetected one.
                handle = new CommHandle(connectionName, clientReference, ethernetOpenRequestParameters.EthernetAddress);
                openResponseParameters = new FFOpenResponseParameters(new UnlocalizedString());
                return CoDIAException.Success;
            }
            else
            {
                handle = null;
                //category ErrorMessages (ID = 000003) in Automation Builder
                LocalizedString errorMessage = new LocalizedString("ZenraFenComm.CommServer.Strings", "DgwConnectFailedAutoIP", "00000000-0003-0000-0028-000000000002", "IP autodetect failed (either no device or more than one device found)", "Error message shown when DGW IP autodetect failed");
                Log.Warn(this, errorMessage.DefaultText);
                openResponseParameters = new FFOpenResponseParameters(errorMessage);
                // An autodetection failure has no inner exception; the same default text is logged
                // and returned.
                return new CannotOpenConnectionException(errorMessage.DefaultText);
            }
        }

        /// <summary>
        /// The handle is not inspected: closing any connection closes the one shared proxy.
        /// </summary>
        protected override CoDIAException HandleCloseRequest(int requestId, ConnectionHandle handle, CloseRequestParameters closeRequestParameters, out CloseResponseParameters closeResponseParameters)
        {
            closeResponseParameters = new FFCloseResponseParameters();
            if (_zenraFenServer != null)
            {
                _proxyFactory.CloseProxy(_zenraFenServer);
                _zenraFenServer = null;
            }
            return CoDIAException.Success;
        }

        /// <summary>
        /// Dispatches on the tunneled request type. Read and write call the device through the open
        /// proxy, and identify is handed to the connectionless path. Any other type fails the
        /// contract check and returns null with isError set.
        /// </summary>
        protected override TransactionResponseBase HandleSingleTransaction(TransactionRequestBase request, ConnectionHandle handle, out bool isError)
        {
            EthernetTunnelTransactionRequest fieldbusTransactionRequest = request as EthernetTunnelTransactionRequest;
            DbC.Require(this, fieldbusTransactionRequest != null, "Invalid TransactionRequest");

            // Time between hessian transactions.
            TimeSpan timeSpan = DateTime.Now - _lastTransactionTime;
            // Example: with a 50 ms delay and 20 ms since the last transaction, the thread sleeps
            // 30 ms before the timestamp is reset.
            if (timeSpan < _transactionDelay)
            {
                System.Threading.Thread.Sleep((int)(_transactionDelay - timeSpan).TotalMilliseconds);
            }
            _lastTransactionTime = DateTime.Now;

            if (fieldbusTransactionRequest.TunneledTransaction is FFFmsReadRequest)
            {
                FFFmsReadRequest readRequest = fieldbusTransactionRequest.TunneledTransaction as FFFmsReadRequest;

                Exception exception = null;
                byte[] readResult;
                try
                {
                    // Index and sub-index are cast to uint for the Hessian call.
                    readResult = _zenraFenServer.Read((uint)readRequest.Index, (uint)readRequest.SubIndex);
                }
                catch (Exception ex)
                {
                    Log.Warn(this, "Exception during Hessian call: " + fieldbusTransactionRequest.TunneledTransaction, ex);
                    // A thrown call is turned into status byte 1 so that the shared error path
                    // below handles it.
                    readResult = new byte[] { 1 };
                    exception = ex;
                }

                // Byte 0 is the device status, and on 0 the rest is the payload. Example: a reply
                // {0, 0x12, 0x34} yields data {0x12, 0x34}, and a reply {0} yields an empty array.
                if ((exception == null) && (readResult[0] == 0))
                {
                    byte[] data = new byte[readResult.Length - 1];
                    System.Array.Copy(readResult, 1, data, 0, data.Length);
                    FFFmsReadResponse readResponse = new FFFmsReadResponse(readRequest.Reference, readRequest.Index, readRequest.SubIndex, data);
                    isError = false;
                    return readResponse;
                }
                else
                {
                    // A failure counts as an error only when the request is not marked MayFail; an
                    // error response is returned either way.
                    isError = !readRequest.MayFail;
                    return HandleTransactionError(readRequest.Reference, exception, readResult[0]);
                }
            }
            else if (fieldbusTransactionRequest.TunneledTransaction is FFFmsWriteRequest)
            {
                FFFmsWriteRequest writeRequest = fieldbusTransactionRequest.TunneledTransaction as FFFmsWriteRequest;

                Exception exception = null;
                uint writeResult;
                try
                {
                    writeResult = _zenraFenServer.Write((uint)writeRequest.Index, (uint)writeRequest.SubIndex, writeRequest.Data);
                }
                catch (Exception ex)
                {
                    Log.Warn(this, "Exception during Hessian call: " + fieldbusTransactionRequest.TunneledTransaction, ex);
                    exception = ex;
                    // As with reads, an exception is mapped to result 1 for the error path.
                    writeResult = 1;
                }

                if ((exception == null) && (writeResult == 0))
                {
                    isError = false;
                    return new FFFmsStandardResponse(writeRequest.Reference);
                }
                else
                {
                    isError = !writeRequest.MayFail;
                    // The uint result is cast to a byte for the error code, keeping its low 8
                    // bits.
                    return HandleTransactionError(writeRequest.Reference, exception, (byte)writeResult);
                }
            }
            else if (fieldbusTransactionRequest.TunneledTransaction is FFSmIdentifyRequest)
            {
                // Identify is reported as non-error here, whatever response comes back.
                isError = false;
                //undo packaging into the PrireLin Ethernet Tunnel Communication Service Request
                return HandleConnectionlessSingleTransaction(request);
            }
            else
            {
                DbC.Fail(this, "Unknown request type: " + fieldbusTransactionRequest.TunneledTransaction, null);
                isError = true;
                return null;
            }
        }

        /// <summary>
        /// Handles identify without an open connection. When no proxy exists, one is built from the
        /// request's own address and closed again afterwards; an existing proxy is used and left
        /// open.
        /// </summary>
        protected override TransactionResponseBase HandleConnectionlessSingleTransaction(TransactionRequestBase request)
        {
            EthernetTunnelTransactionRequest fieldbusTransactionRequest = request as EthernetTunnelTransactionRequest;
            DbC.Require(this, fieldbusTransactionRequest != null, "Invalid TransactionRequest");

            // Time between hessian transactions.
            TimeSpan timeSpan = DateTime.Now - _lastTransactionTime;
            if (timeSpan < _transactionDelay)
            {
                System.Threading.Thread.Sleep((int)(_transactionDelay - timeSpan).TotalMilliseconds);
            }
            _lastTransactionTime = DateTime.Now;

            if (fieldbusTransactionRequest.TunneledTransaction is FFSmIdentifyRequest)
            {
                FFSmIdentifyRequest identifyRequest = fieldbusTransactionRequest.TunneledTransaction as FFSmIdentifyRequest;

                // Preset to failure status, so that a missing proxy or a thrown call falls through
                // to the error path.
                byte[] identifyResult = new byte[] { 1 };

                Exception exception = null;
                bool proxyCreated = false;
                try
                {
                    if (_zenraFenServer == null)
                    {
                        // The boolean result is ignored: when CreateProxy returns false the field
                        // stays null and the preset status is used.
                        CreateProxy(fieldbusTransactionRequest.EthernetAddress);
                        proxyCreated = true;
                    }
                    if (_zenraFenServer != null)
                    {
                        identifyResult = _zenraFenServer.Identify();
                    }
                }
                catch (Exception ex)
                {
                    Log.Warn(this, "Exception during Hessian call: " + fieldbusTransactionRequest.TunneledTransaction, ex);
                    exception = ex;
                }
                finally
                {
                    // ConnectionAbort runs in finally, so a proxy created here is closed even
                    // after an exception.
                    if (proxyCreated)
                        ConnectionAbort();
                }

                if ((exception == null) && (identifyResult[0] == 0))
                {
                    // On success the reply holds the status byte, then a 32-byte UTF-8 vendor name
                    // at offset 1 and a 32-byte device name at offset 33, 65 bytes in all.
                    string vendorName = System.Text.Encoding.UTF8.GetString(identifyResult, 1, 32);
                    string deviceName = System.Text.Encoding.UTF8.GetString(identifyResult, 33, 32);
                    return new FFSmIdentifyResponse(identifyRequest.Reference, vendorName, deviceName);
                }
                else
                {
                    return HandleTransactionError(identifyRequest.Reference, exception, identifyResult[0]);
                }
            }
            else
            {
                DbC.Fail(this, "Unknown request type: " + fieldbusTransactionRequest.TunneledTransaction, null);
                return null;
            }
        }

        /// <summary>
        /// Builds the error text from the exception when there is one, and otherwise from the
        /// device status byte; the callers pass status 1 together with an exception.
        /// </summary>
        private FFErrorResponse HandleTransactionError(uint reference, Exception ex, byte dgwRes)
        {
            LocalizedString errorMessage;

            if (ex != null)
            {
                // Unwrap core exception, no outer wrapper needed in this case
                ex = ex.GetInnermostException();

                #region Check for special exceptions - with localized error handling
                // The innermost exception is checked, so a socket timeout wrapped in other
                // exceptions still gets the timeout message.
                SocketException soex = ex as SocketException;
                if (soex != null && soex.ErrorCode == 1460) //timeout
                {
                    //category ErrorMessages (ID = 000003) in Automation Builder
                    errorMessage = new LocalizedString("ZenraFenComm.CommServer.Strings", "DgwTransactionFailedTimeout", "00000000-0003-0000-0028-000000000004", "Transaction failed because of network timeout. Device is not reachable via Ethernet.", "DGW transaction failed because of timeout");
                }
                else
                #endregion
                {
                    //category ErrorMessages (ID = 000003) in Automation Builder
                    errorMessage = new LocalizedString("ZenraFenComm.CommServer.Strings", "DgwTransactionFailedException", "00000000-0003-0000-0028-000000000005", "Transaction failed. Exception: {0}", "DGW transaction failed with exception", ExceptionFormatter.FormatExceptionInformationSimple(ex));
                }
            }
            else
            {
                //category ErrorMessages (ID = 000003) in Automation Builder
                errorMessage = new LocalizedString("ZenraFenComm.CommServer.Strings", "DgwTransactionFailedErrorCode", "00000000-0003-0000-0028-000000000006", "Transaction failed: Error code {0}", "Transaction failed with error code from DGW", FFErrorCodes.PFErrorCodeToString(FFErrorCodes.ToSByte(dgwRes)));
            }

            Log.Warn(this, errorMessage.DefaultText);
            // The status byte goes into the response as an sbyte via FFErrorCodes.ToSByte,
            // alongside the fixed value 8; the log gets the default text.
            return new FFErrorResponse(reference, errorMessage, (sbyte)8, FFErrorCodes.ToSByte(dgwRes));
        }

        protected override TransactionResponseBase CreateErrorResponseInvalidHandle(TransactionRequestBase request, ConnectionHandle wrongHandle)
        {
            // An invalid handle produces an unlocalized message naming that handle, with the fixed
            // values 21 and 0.
            return new FFErrorResponse(request.Reference, new UnlocalizedString("Unknown/invalid handle: " + wrongHandle), (sbyte)21, (sbyte)0);
        }

        protected override void ConnectionAbort()
        {
            // Does nothing when no proxy exists, which the identify path relies on when
            // CreateProxy left the field null.
            if (_zenraFenServer != null)
            {
                _proxyFactory.CloseProxy(_zenraFenServer);
                _zenraFenServer = null;
            }
        }

        protected override void CommThreadStarted()
        {
            //nothing to do here
        }

        protected override void CommThreadStopped()
        {
            // Closes every proxy the factory created when the worker thread stops, including any
            // still open.
            _proxyFactory.CloseAll();
        }
    }
}
