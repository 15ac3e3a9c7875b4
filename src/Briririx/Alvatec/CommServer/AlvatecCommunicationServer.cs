/*
 * Answers requests to check whether an Alvatec host can be reached. It also forwards
 * configuration, alarm and neighbour queries to a proxy object that is created on first use, and
 * sends every answer to the client given at construction. The check runs as nested coroutine
 * sequences: the outer request first tests TCP reachability of the host or of its HTTP proxy, and
 * only on Success calls GetRevision over SOAP and grades the protocol revision. Each sequence has
 * an _Impl body, a _Proxy method that unpacks positional parameters from the context, and a
 * starter that creates or validates the context and hands the body to CoRoutine. DNS results and
 * TCP connect completion arrive through callbacks and are brought back through the module timer
 * server, either by a synchronized continuation sequence or by polling an event every 100 ms.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;
using System.Net.Sockets;
using System.Globalization;
using Briririx.Services.Communication.AlvatecCommunicationService;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.AbstractService;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;
using System.Web.Services.Protocols;
using System.Threading;
using AlleLix;

namespace Briririx.Alvatec.CommServer
{
    /// <summary>
    /// Communication server implementation for the ALVATEC connection.
    /// </summary>
    public class AlvatecCommunicationServer : ServiceBase, Briririx.Services.Communication.AlvatecCommunicationService.IAlvatecCommServer, IAbstractServer
    {
        /// <summary>
        /// Created on first access and then reused, so the reachability check, the alarm request
        /// and the neighbour request all work on one proxy object. The SOAP check temporarily
        /// changes that object's Url, Timeout and Proxy.
        /// </summary>
        private AlvatecServerProxy Alvatec
        {
            get
            {
                if (alvatec == null)
                    alvatec = new AlvatecServerProxy(_sequenceDomain, _timerServer);

                return alvatec;
            }
        }

        /// <summary>
        /// Winsock inet_addr parses a dotted IPv4 string into an address in network byte order and
        /// returns INADDR_NONE when the string is not such an address.
        /// Sequence_TestIpPortReachable_Impl uses this to decide between a literal IP and DNS
        /// resolution.
        /// </summary>
        [DllImport("Ws2_32.dll", EntryPoint = "inet_addr", CharSet = CharSet.Ansi)]
        private static extern uint inet_addr (string address);
        /// <summary>
        /// All-ones value that inet_addr returns on a parse failure. The uint result is widened to
        /// Int64 at the call site and compares equal to this constant in that case.
        /// </summary>
        private const Int64 INADDR_NONE = 0xffffffff;

        /// <summary>
        /// Timeout in milliseconds (20 s) placed on the shared proxy only for the GetRevision call
        /// of the SOAP check; the previous timeout is restored afterwards.
        /// </summary>
        private const int _soapTimeoutStd = 20000;
        /// <summary>
        /// Domain passed to the proxy when it is created, and to the fresh SequenceContext objects
        /// made for incoming check requests and for DNS continuations.
        /// </summary>
        private readonly string  _sequenceDomain;
        /// <summary>
        /// Used to resume polling of the TCP connect through DelayRequest and to re-enter sequence
        /// execution after a DNS callback through SynchronizeRequest. It is also handed to the
        /// proxy and set to null on dispose.
        /// </summary>
        private IModuleTimerServer _timerServer;
        /// <summary>
        /// Receives every response this server produces; disposed here if it implements
        /// IDisposable.
        /// </summary>
        private Briririx.Services.Communication.AlvatecCommunicationService.IAlvatecCommClient _originalClient;
        /// <summary>
        /// Backing field read only through the Alvatec property; cleared on dispose so the property
        /// would build a new proxy on next access.
        /// </summary>
        private AlvatecServerProxy       alvatec;
        /// <summary>
        /// When true, a reachable host reporting a revision below the expected one is graded
        /// AlvatecReachedButInvalidVersion instead of AlvatecReachedButOutdatedVersion.
        /// </summary>
        private readonly bool _failOnOutdatedAlvatec;
        /// <summary>
        /// The poll loop ends once this much time has passed without the connect callback; with 100
        /// ms steps that is about 30 polls.
        /// </summary>
        private const int _tcpConnectTimeoutMs = 3000;    // 3 seconds maximum tolerate (pessimistic) timeout for the TCP connection check
        
        /// <summary>
        /// Constructs a new AlvatecCommunicationServer object.
        /// </summary>
        public AlvatecCommunicationServer (string sequenceDomain, IModuleTimerServer timerServer, IAlvatecCommClient client, bool failOnOutdatedAlvatec)
        {
            // sequenceDomain is not checked here and is stored as given.
            this.RequireParameterNotNull(timerServer);
            this.RequireParameterNotNull(client);

            _sequenceDomain = sequenceDomain;
            _timerServer  = timerServer;
            _originalClient = client;
            _failOnOutdatedAlvatec = failOnOutdatedAlvatec;
        }

        /// <summary>Dispose managed resources.</summary>
        protected override void Dispose (bool disposing)
        {
            // Only the managed references are released; the finalizer path does nothing here
            // beyond the base call.
            if (disposing)
            {
                // The client is disposed only when it implements IDisposable; the reference is
                // dropped in either case.
                if (_originalClient != null && _originalClient is IDisposable)
                    (_originalClient as IDisposable).Dispose();
                
                _originalClient = null;

                // Dropping the proxy reference means any later access through Alvatec creates a
                // new proxy object.
                alvatec = null;
                _timerServer = null;
            }

            // The base class gets the same disposing flag after the fields are cleared.
            base.Dispose (disposing);
        }

		/// <summary>
		/// Explicit interface entry point. It starts the outer check sequence in a new context of
		/// _sequenceDomain. The outcome is not returned here; it is sent later through
		/// _originalClient.CheckAlvatecResponse with the same requestId.
		/// </summary>
		void IAlvatecCommServer.CheckAlvatecRequest (int requestId, StringValue alvatecHostAddress, U16Value tcpPort, 
                                     StringValue proxyAddress, U16Value proxyPort, enumSoapProxy proxyType)
		{
            LogTrace.Method.Enter (this, "CheckAlvatecRequest", requestId, alvatecHostAddress, tcpPort, proxyAddress, proxyPort, proxyType);

            Sequence_CheckAlvatecRequest (new SequenceContext (_sequenceDomain), requestId, alvatecHostAddress, tcpPort, proxyAddress, proxyPort, proxyType);

            LogTrace.Method.TerminateNormally (this, "CheckAlvatecRequest");
        }

        #region Sequence_CheckAlvatecRequest (Easy Sequence Methods)

        /// <summary>
        /// Outer check. It runs the TCP reachability test first and tries the SOAP revision call
        /// only when TCP reports Success. Any other TCP result goes straight back to the client.
        /// The client always gets CoDIAException.Success as the response code; the outcome travels
        /// only in the enumCheckAlvatec value.
        /// </summary>
        private void Sequence_CheckAlvatecRequest_Impl
        (
            SequenceContext context,
            int requestId, StringValue alvatecHostAddress, U16Value tcpPort, StringValue proxyAddress, U16Value proxyPort, enumSoapProxy proxyType
        )
        {
            LogTrace.Method.Enter(this, "Sequence_CheckAlvatecRequest", requestId, alvatecHostAddress, tcpPort, proxyAddress, proxyPort, proxyType);

            // Child sequence with its own context; its result is read from this context after the
            // wait below.
            Sequence_CheckAlvatecTcpConnection(context.NewChild(), alvatecHostAddress, tcpPort, proxyAddress, proxyPort, proxyType);
            context.Yield();

            // Wait for response.
            if (context.WaitForResponse(1))
                CoRoutine.After(context);
            else context.BreakAfterYield = true;

            // The TCP sequence always ends with a Success response code, so this assertion holds
            // and its real outcome is the enum value read next.
            DbC.AssertResponseSuccess(this, context);

            var alvatecTcpCheckResult = (enumCheckAlvatec)context.ExecutionResult.Result.ToObject();

            // Only Success goes on to the SOAP step. Every failure, including the Proxy* values,
            // is sent to the client unchanged.
            if (alvatecTcpCheckResult == enumCheckAlvatec.Success)
            {
                // The SOAP result replaces the TCP Success, so the client sees the graded revision
                // or the SOAP failure.
                Sequence_CheckAlvatecSoapConnection(context.NewChild(), alvatecHostAddress, tcpPort, proxyAddress, proxyPort, proxyType);
                context.Yield();

                // Wait for response.
                if (context.WaitForResponse(2))
                    CoRoutine.After(context);
                else context.BreakAfterYield = true;

                DbC.AssertResponseSuccess(this, context);

                alvatecTcpCheckResult = (enumCheckAlvatec) context.ExecutionResult.Result.ToObject();
            }

            // The TCP check returns Unchecked only when proxyType is none of NoProxy, DefaultProxy
            // and ManualProxy. Every other path there, and every path of the SOAP check, sets a
            // concrete value.
            this.Assert(alvatecTcpCheckResult != enumCheckAlvatec.Unchecked, "HandleCheckAlvatec: invalid check result!");

            // The response code is always Success; the client reads the outcome from the enum
            // value.
            _originalClient.CheckAlvatecResponse(requestId, CoDIAException.Success, alvatecTcpCheckResult);

            LogTrace.Method.TerminateNormally(this, "Sequence_CheckAlvatecRequest", alvatecTcpCheckResult);
        }

        /// <see cref="Sequence_CheckAlvatecRequest_Impl"/>
        [SequenceImplementationFound(SequenceSynchronizationType.ConcurrentExecution)]
        private void Sequence_CheckAlvatecRequest_Proxy_AF4FAC2D (SequenceContext context)
        {
            // Parameters are read by position and cast, so their order must match the _Impl
            // signature: requestId, host, port, proxy address, proxy port, proxy type.
            var p = context.SequenceParameters;
            Sequence_CheckAlvatecRequest_Impl (context, (Int32) p[0], (StringValue) p[1], (U16Value) p[2], (StringValue) p[3], (U16Value) p[4], (enumSoapProxy) p[5]);
        }

        /// <see cref="Sequence_CheckAlvatecRequest_Impl"/>
        private void Sequence_CheckAlvatecRequest (SequenceContext context, Int32 requestId, StringValue alvatecHostAddress,  U16Value tcpPort, StringValue proxyAddress,  U16Value proxyPort, enumSoapProxy proxyType)
        {
            // Starter pattern shared by every sequence in this class: a null context is replaced
            // by a new one, a disposed one is rejected, and the _Impl body runs through CoRoutine
            // with the arguments captured in the delegate.
            var sequenceFunction = new SequenceFunction (Sequence_CheckAlvatecRequest_Proxy_AF4FAC2D);
                if (context == null) context = new SequenceContext();
                if (context.IsDisposed ()) throw new System.ObjectDisposedException ("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
                // Records the proxy method as this context's sequence function.
                context.ContextInformation.SequenceFunction = sequenceFunction;
                var sequenceParameters = new Object[] {requestId, alvatecHostAddress, tcpPort, proxyAddress, proxyPort, proxyType};
                CoRoutine.ExecuteSequenceFunction (context, delegate { Sequence_CheckAlvatecRequest_Impl (context, requestId, alvatecHostAddress, tcpPort, proxyAddress, proxyPort, proxyType); });
        }


        #endregion

        #region Sequence_CheckAlvatecSoapConnection (Easy Sequence Methods)

        /// <summary>
        /// Calls GetRevision on the shared Alvatec proxy with a temporary URL, timeout and proxy. The
        /// previous values are saved first and put back afterwards. The proxy object is shared with
        /// the alarm and neighbour requests, so skipping the restore would leave it pointing at the
        /// checked host.
        /// </summary>
        private void Sequence_CheckAlvatecSoapConnection_Impl
        (
            SequenceContext context,
            StringValue alvatecHostAddress, U16Value tcpPort, StringValue proxyAddress, U16Value proxyPort, enumSoapProxy proxyType
        )
        {
            enumCheckAlvatec alvatecCheckResult;

            System.Net.IWebProxy savedAlvatecSystemProxy = null;
            string savedAlvatecUrl = null;
            int    savedAlvatecTimeout = 0;

            LogTrace.Method.Enter(this, "Sequence_CheckAlvatecSoapConnection", alvatecHostAddress, tcpPort, proxyAddress, proxyPort, proxyType);

            string alvatecUrl;

            // ServiceFailure remains the result when GetRevision fails with an exception that is
            // not AlvatecGetRevisionException.
            alvatecCheckResult = enumCheckAlvatec.FailedConnectionRefused;   // enumCheckAlvatec.FailedConnectionRefused is the default error information

            // Saved before anything is changed so they can be put back after GetRevision, whatever
            // its outcome.
            savedAlvatecSystemProxy = Alvatec.Proxy;
            savedAlvatecUrl         = Alvatec.Url;
            savedAlvatecTimeout     = Alvatec.Timeout;

            alvatecUrl              = "http://" + alvatecHostAddress.Value + ":" + tcpPort.Value + "/";

            Alvatec.Url          = alvatecUrl;
            Alvatec.Timeout      = _soapTimeoutStd;

            // Applies the requested proxy to the shared object. A manual proxy that WebProxy
            // rejects falls back to a WebProxy with no address.
            SetProxy (Alvatec, proxyType, proxyAddress.Value, proxyPort.Value);

            // Yields here. The URL, timeout and proxy stay overridden on the shared Alvatec object
            // until this sequence resumes.
            Alvatec.Sequence_GetRevision(context.NewChild());
            context.Yield();

            // Wait for response.
            if (context.WaitForResponse(1))
                CoRoutine.After(context);
            else context.BreakAfterYield = true;

            // GetRevision reports failure through the response code of the child result, not by
            // throwing here.
            CoDIAException executionException = context.ExecutionResult.Result.ResponseCode;

            if (executionException.IsSuccess())
            {
                // On success the result object is the revision reported by the host. A revision
                // equal to or above AlvatecCommMasterServer.ExpectedProtocolRevision gives
                // Success.
                AlvatecProtocolRevision protocolRevison = (AlvatecProtocolRevision)context.ExecutionResult.Result.ToObject();

                // Undefined, and any number that is not a member of EnumAlvatecProtocolRevision, count
                // as a protocol failure. A revision below
                // AlvatecCommMasterServer.ExpectedProtocolRevision is compared by its integer value.
                // It becomes ProtocolFailure or OutdatedAlvatecAllowed depending on
                // _failOnOutdatedAlvatec.
                if (protocolRevison.LogicalRevision == EnumAlvatecProtocolRevision.Undefined || !Enum.IsDefined (typeof (EnumAlvatecProtocolRevision), protocolRevison.LogicalRevision))
                    alvatecCheckResult = enumCheckAlvatec.AlvatecReachedButInvalidVersion;
                else if ((Int32)(protocolRevison.LogicalRevision) < (Int32)(AlvatecCommMasterServer.ExpectedProtocolRevision))
                    if (_failOnOutdatedAlvatec)
                        alvatecCheckResult = enumCheckAlvatec.AlvatecReachedButInvalidVersion;
                    else
                        alvatecCheckResult = enumCheckAlvatec.AlvatecReachedButOutdatedVersion;
                else
                    alvatecCheckResult = enumCheckAlvatec.Success;
            }
            else if (executionException is AlvatecGetRevisionException)
            {
                // Only this exception type is examined further; any other failure keeps the
                // FailedConnectionRefused default set above.
                AlvatecGetRevisionException     alvatecGetRevisionException = executionException as AlvatecGetRevisionException;
                System.Exception            innerException = alvatecGetRevisionException.InnerException;

                // The inner exception selects the mapping: a WebException by its status, a
                // SoapException and anything else as FailedConnectionRefused.
                if (innerException is System.Net.WebException)
                {
                    System.Net.WebException webException = innerException as System.Net.WebException;
                    Log.Warn (this, "Warning: WebException received on GetRevision: " + webException.Message);

                    // Baseline for every WebException. With NoProxy this is the final result
                    // whatever the status.
                    alvatecCheckResult = enumCheckAlvatec.UnknownError;

                    if (proxyType != enumSoapProxy.NoProxy)
                    {
                        // Through a proxy, ConnectFailure becomes FailedConnectionRefused and
                        // NameResolutionFailure becomes InvalidAddress; every other status stays
                        // UnknownError.
                        switch (webException.Status)
                        {
                            case WebExceptionStatus.ConnectFailure:
                                alvatecCheckResult = enumCheckAlvatec.FailedConnectionRefused;
                                break;
                            case WebExceptionStatus.NameResolutionFailure:
                                alvatecCheckResult = enumCheckAlvatec.InvalidAddress;
                                break;
                            default:
                                break;
                        }
                    }
                }
                else if (innerException is SoapException)
                {
                    SoapException soapException = innerException as SoapException;
                    Log.Warn (this, "Warning: SoapException received on GetRevision: " + soapException.Message);

                    // A SOAP fault is reported the same way as a refused connection.
                    alvatecCheckResult = enumCheckAlvatec.FailedConnectionRefused;
                }
                else
                {
                    Log.Warn (this, "Warning: unknown exception received on CheckAlvatec: " + innerException.Message);

                    alvatecCheckResult = enumCheckAlvatec.FailedConnectionRefused;
                }
            }

            // Restores the values saved before the call. This is reached on every path that gets
            // past the wait.
            Alvatec.Url     = savedAlvatecUrl;
            Alvatec.Timeout = savedAlvatecTimeout;
            // The proxy is restored along with the URL and timeout, so the alarm and neighbour
            // requests see the shared object as it was before the check.
            Alvatec.Proxy   = savedAlvatecSystemProxy;

            LogTrace.Method.TerminateNormally (this, "Sequence_CheckAlvatecSoapConnection", alvatecCheckResult);

            // The response code is always Success; the outer sequence reads the graded result from
            // the value.
            context.SetSequenceResult (CoDIAException.Success, alvatecCheckResult);    // indicate end of sequence and set result.
        }

        /// <see cref="Sequence_CheckAlvatecSoapConnection_Impl"/>
        [SequenceImplementationFound(SequenceSynchronizationType.ConcurrentExecution)]
        private void Sequence_CheckAlvatecSoapConnection_Proxy_34296E0E (SequenceContext context)
        {
            var p = context.SequenceParameters;
            // Positional order must match the _Impl signature: host, port, proxy address, proxy
            // port, proxy type.
            Sequence_CheckAlvatecSoapConnection_Impl (context, (StringValue) p[0], (U16Value) p[1], (StringValue) p[2], (U16Value) p[3], (enumSoapProxy) p[4]);
        }

        /// <see cref="Sequence_CheckAlvatecSoapConnection_Impl"/>
        private void Sequence_CheckAlvatecSoapConnection (SequenceContext context, StringValue alvatecHostAddress,  U16Value tcpPort, StringValue proxyAddress,  U16Value proxyPort, enumSoapProxy proxyType)
        {
            // Same starter pattern as Sequence_CheckAlvatecRequest, running the SOAP check body.
            var sequenceFunction = new SequenceFunction (Sequence_CheckAlvatecSoapConnection_Proxy_34296E0E);
                if (context == null) context = new SequenceContext();
                if (context.IsDisposed ()) throw new System.ObjectDisposedException ("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
                context.ContextInformation.SequenceFunction = sequenceFunction;
                var sequenceParameters = new Object[] {alvatecHostAddress, tcpPort, proxyAddress, proxyPort, proxyType};
                CoRoutine.ExecuteSequenceFunction (context, delegate { Sequence_CheckAlvatecSoapConnection_Impl (context, alvatecHostAddress, tcpPort, proxyAddress, proxyPort, proxyType); });
        }


        #endregion

        #region Sequence_CheckAlvatecTcpConnection (Easy Sequence Methods)

        /// <summary>
        /// Tests whether the host, or the HTTP proxy in front of it, accepts a TCP connection, and
        /// ends with an enumCheckAlvatec value under a Success response code. NoProxy tests the
        /// host directly. DefaultProxy consults the system proxy settings and tests the host
        /// directly if it is bypassed, otherwise the proxy they name. ManualProxy tests the given
        /// proxy. Failures of a proxy test are renamed to their Proxy* counterparts.
        /// </summary>
        private void Sequence_CheckAlvatecTcpConnection_Impl
        (
            SequenceContext context,
            StringValue alvatecHostAddress, U16Value tcpPort, StringValue inProxyAddress, U16Value proxyPort, enumSoapProxy proxyType
        )
        {
            // Stays Unchecked only if proxyType matches none of the branches below.
            var  result = enumCheckAlvatec.Unchecked;
            Uri  proxyUrl = null;

            LogTrace.Method.Enter (this, "Sequence_CheckAlvatecTcpConnection", alvatecHostAddress, tcpPort, inProxyAddress, proxyPort, proxyType);

            if (proxyType == enumSoapProxy.NoProxy)
            {
                // Direct connection: the Alvatec host and port themselves are tested.
                Sequence_TestIpPortReachable(context.NewChild(), alvatecHostAddress.Value, tcpPort.Value);
                context.Yield();

                // Wait for response.
                if (context.WaitForResponse(1))
                    CoRoutine.After(context);
                else context.BreakAfterYield = true;

                DbC.AssertResponseSuccess(this, context);

                result = (enumCheckAlvatec)context.ExecutionResult.Result.ToObject();
            }
            else if (proxyType == enumSoapProxy.DefaultProxy ||
                     proxyType == enumSoapProxy.ManualProxy)
            {
                proxyUrl = null;

                if (proxyType == enumSoapProxy.DefaultProxy)
                {
                    // Proxy settings of the machine; used only to decide whether and where a proxy
                    // is in the path.
                    System.Net.IWebProxy systemWebProxy = System.Net.WebRequest.GetSystemWebProxy();
                    bool urlInBypassList = false;

                    try
                    {
                        // Built in the same form as the SOAP URL, so the bypass decision is made
                        // for the address GetRevision later calls. A host string that cannot form
                        // a Uri throws UriFormatException.
                        Uri                  resolveUrl    = new Uri ("http://" + alvatecHostAddress.Value + ":" + tcpPort.Value.ToString (CultureInfo.InvariantCulture) + "/");

                        // A bypassed URL is reached directly, so the host itself is tested;
                        // otherwise GetProxy names the proxy whose endpoint is tested below.
                        if (systemWebProxy.IsBypassed (resolveUrl))
                            urlInBypassList = true;
                        else
                            proxyUrl = systemWebProxy.GetProxy (resolveUrl);
                    }
                    catch (UriFormatException)  // parse error means: no proxy
                    {
                        proxyUrl = null;
                    }

                    // In the bypass case proxyUrl stays null, so the proxy test further down is
                    // skipped and this direct result is final.
                    if (urlInBypassList)
                    {
                        // Direct test of the Alvatec host for a bypassed URL.
                        Sequence_TestIpPortReachable(context.NewChild(), alvatecHostAddress.Value, tcpPort.Value);
                        context.Yield();

                        // Wait for response.
                        if (context.WaitForResponse(2))
                            CoRoutine.After(context);
                        else context.BreakAfterYield = true;

                        DbC.AssertResponseSuccess(this, context);

                        result = (enumCheckAlvatec)context.ExecutionResult.Result.ToObject();
                    }
                    else if (proxyUrl == null)
                        result = enumCheckAlvatec.ProxyInvalidAddress;
                }
                else
                {
                    // A missing or empty manual address leaves proxyUrl null and leads to
                    // ProxyInvalidAddress.
                    if (inProxyAddress != null && !String.IsNullOrEmpty (inProxyAddress.Value))
                    {
                        System.Net.WebProxy manualWebProxy = null;

                        try
                        {
                            // WebProxy turns "host:port" into its Address Uri, for example
                            // "proxy1" and 3128 into "proxy1:3128". A string it cannot parse
                            // throws; that is only logged and proxyUrl stays null.
                            manualWebProxy = new System.Net.WebProxy(inProxyAddress.Value + ":" + proxyPort.Value.ToString (CultureInfo.InvariantCulture));
                            proxyUrl = manualWebProxy.Address;
                        }
                        catch (Exception ex)
                        {
                            Log.Warn (this, "System.Net.WebProxy constructor had exception: " + ex.Message, ex);
                        }
                    }

                    if (proxyUrl == null)
                        result = enumCheckAlvatec.ProxyInvalidAddress;
                }

                // Reached for a DefaultProxy that is not bypassed and for a valid ManualProxy. The
                // proxy's own host and port are tested instead of the Alvatec host.
                if (proxyUrl != null)
                {
                    string hostname   = proxyUrl.Host;
                    int    port       = proxyUrl.Port;

                    // A Uri with an empty host or port 0 cannot be tested and counts as an invalid
                    // proxy address.
                    if (!String.IsNullOrEmpty (hostname) && port != 0)
                    {
                        Sequence_TestIpPortReachable(context.NewChild(), hostname, port);
                        context.Yield();

                        // Wait for response.
                        if (context.WaitForResponse(3))
                            CoRoutine.After(context);
                        else context.BreakAfterYield = true;

                        DbC.AssertResponseSuccess(this, context);

                        var proxyTestResult = (enumCheckAlvatec)context.ExecutionResult.Result.ToObject();

                        // Renames failures of the proxy test to their Proxy* counterparts, so
                        // FailedIpTimeout becomes ProxyFailedIpTimeout. Success and any other
                        // value pass through unchanged.
                        switch (proxyTestResult)
                        {
                            case enumCheckAlvatec.InvalidAddress:
                                result = enumCheckAlvatec.ProxyInvalidAddress;
                                break;
                            case enumCheckAlvatec.FailedConnectionRefused:
                                result = enumCheckAlvatec.ProxyFailedConnectionRefused;
                                break;
                            case enumCheckAlvatec.FailedIpTimeout:
                                result = enumCheckAlvatec.ProxyFailedIpTimeout;
                                break;
                            case enumCheckAlvatec.FailedIpUnreachable:
                                result = enumCheckAlvatec.ProxyFailedIpUnreachable;
                                break;
                            case enumCheckAlvatec.UnknownError:
                                result = enumCheckAlvatec.ProxyUnknownError;
                                break;
                            default:
                                result = proxyTestResult;
                                break;
                        }
                    }
                    else
                        result = enumCheckAlvatec.ProxyInvalidAddress;
                }
            }

            LogTrace.Method.TerminateNormally (this, "Sequence_CheckAlvatecTcpConnection", result);

            // The response code is always Success; the check result travels only in the value.
            context.SetSequenceResult (CoDIAException.Success, result);    // indicate end of sequence and set result.
        }

        /// <see cref="Sequence_CheckAlvatecTcpConnection_Impl"/>
        [SequenceImplementationFound(SequenceSynchronizationType.ConcurrentExecution)]
        private void Sequence_CheckAlvatecTcpConnection_Proxy_2A785F74 (SequenceContext context)
        {
            var p = context.SequenceParameters;
            // Positional order must match the _Impl signature: host, port, proxy address, proxy
            // port, proxy type.
            Sequence_CheckAlvatecTcpConnection_Impl (context, (StringValue) p[0], (U16Value) p[1], (StringValue) p[2], (U16Value) p[3], (enumSoapProxy) p[4]);
        }

        /// <see cref="Sequence_CheckAlvatecTcpConnection_Impl"/>
        private void Sequence_CheckAlvatecTcpConnection (SequenceContext context, StringValue alvatecHostAddress,  U16Value tcpPort, StringValue inProxyAddress,  U16Value proxyPort, enumSoapProxy proxyType)
        {
            // Same starter pattern as Sequence_CheckAlvatecRequest, running the TCP check body.
            var sequenceFunction = new SequenceFunction (Sequence_CheckAlvatecTcpConnection_Proxy_2A785F74);
                if (context == null) context = new SequenceContext();
                if (context.IsDisposed ()) throw new System.ObjectDisposedException ("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
                context.ContextInformation.SequenceFunction = sequenceFunction;
                var sequenceParameters = new Object[] {alvatecHostAddress, tcpPort, inProxyAddress, proxyPort, proxyType};
                CoRoutine.ExecuteSequenceFunction (context, delegate { Sequence_CheckAlvatecTcpConnection_Impl (context, alvatecHostAddress, tcpPort, inProxyAddress, proxyPort, proxyType); });
        }

        #endregion

        /// <summary>
        /// Completion callback of Socket.BeginConnect, run whether the connect succeeded or failed.
        /// It only signals the AutoResetEvent passed as state; the poll loop in
        /// Sequence_TestIpPortReachable_Impl then inspects socket.Connected.
        /// </summary>
        private void TcpConnectedCallback (IAsyncResult asyncRes)
        {
            LogTrace.Method.Enter (this, "TcpConnectedCallback", asyncRes);

            if (asyncRes != null && asyncRes.AsyncState != null)
            {
                var finishedEvent = (AutoResetEvent) asyncRes.AsyncState;

                // we use the AutoResetEvent instead of the IAsyncResult.IsCompleted:
                //   - this way, the main program thread (ModuleTimerService) can poll for event-set AND OTHER CONDITIONS AT ONCE
                //   - whereas the IsCompleted cannot be polled in combination with further conditions

                try
                {
                    // If the poll loop already timed out and closed the event, Set throws
                    // ObjectDisposedException, and the catch turns that into a warning.
                    finishedEvent.Set();
                }
                catch (Exception ex)
                {
                    Log.Warn (this, "TcpConnectedCallback: Setting the finishedEvent failed", ex);
                }
            }

            LogTrace.Method.TerminateNormally (this, "TcpConnectedCallback");
        }

        #region Sequence_TestIpPortReachable (Easy Sequence Methods)

        /// <summary>
        /// Completion callback of Dns.BeginResolve. AsyncState is the context of the waiting
        /// Sequence_TestIpPortReachable_Impl. The result is handed to that sequence through
        /// Sequence_ContinueSequenceSynchronized rather than resumed from here.
        /// </summary>
        private void ResolvedCallback (IAsyncResult asyncRes)
        {
            LogTrace.Method.Enter (this, "ResolvedCallback", asyncRes);

            if (asyncRes != null && asyncRes.AsyncState != null)
            {
                var      context = asyncRes.AsyncState as SequenceContext;
                this.Assert (context != null, "Invalid argument to ResolvedCallback");

                IPHostEntry ipHost = null;
                CoDIAException resultValue = CoDIAException.Success;
                
                try
                {
                    // EndResolve throws for a name that cannot be resolved. The exception becomes
                    // a non-success response code and ipHost stays null.
                    ipHost = Dns.EndResolve (asyncRes);
                }
                catch (Exception ex)
                {
                    resultValue = new CoDIAException ("Warning: invalid IP address or host name.", ex);
                }

                // Runs in a new context; context.RequestIdentifier names the waiting sequence that
                // receives resultValue and ipHost.
                Sequence_ContinueSequenceSynchronized (new SequenceContext (_sequenceDomain), context.RequestIdentifier, resultValue, ipHost);
            }

            LogTrace.Method.TerminateNormally (this, "ResolvedCallback");
        }

        /// <summary>
        /// Tests one TCP endpoint and ends with an enumCheckAlvatec value under a Success response
        /// code. A dotted IPv4 string is used directly; anything else is resolved by DNS and the
        /// first address is taken. An asynchronous connect is then polled every 100 ms for up to
        /// _tcpConnectTimeoutMs.
        /// </summary>
        [SynchronousExecutionAllowed]
        private void Sequence_TestIpPortReachable_Impl (SequenceContext context, string hostnameOrIp, int port)
        {
            LogTrace.Method.Enter (this, "Sequence_TestIpPortReachable", hostnameOrIp, port);

            // Both inet_addr and DNS need a host string, so null is rejected before either is
            // called.
            this.RequireParameterNotNull (hostnameOrIp);

            enumCheckAlvatec ipCheckResult = enumCheckAlvatec.Unchecked;
            IPAddress ipAddress = null;
            Int64 resolvedIPAddress = inet_addr (hostnameOrIp);
            
            if (resolvedIPAddress != INADDR_NONE)
                ipAddress = new IPAddress (resolvedIPAddress);

            if (ipAddress == null)    // proceed with name resolution
            {
                // The context travels as AsyncState so that ResolvedCallback can name this request
                // when it delivers the result.
                IAsyncResult asyncContinue = Dns.BeginResolve (hostnameOrIp, new AsyncCallback (ResolvedCallback), context);
                
                context.Yield();
                if (context.WaitForResponse(1))
                    CoRoutine.After(context);
                else context.BreakAfterYield = true;

                // Not successful when EndResolve threw in ResolvedCallback; the logged message
                // then comes from that wrapped exception.
                if (context.ExecutionResult.IsSuccessful ())
                {
                    IPHostEntry ipHost = (IPHostEntry) context.ExecutionResult.Result.ToObject();

                    // An empty address list counts as an invalid address, like a failed lookup;
                    // otherwise only the first address is tried.
                    if (ipHost == null || ipHost.AddressList.Length == 0)
                        ipCheckResult = enumCheckAlvatec.InvalidAddress;
                    else
                        ipAddress = ipHost.AddressList[0];
                }
                else
                {
                    Log.Info (this, "Warning: invalid IP address or host name: \"" + hostnameOrIp + "\": " + context.ExecutionResult.Result.ResponseCode.Message);
                    ipCheckResult = enumCheckAlvatec.InvalidAddress;
                }
            }

            // Reached both with a literal IP and with a resolved name; a failed lookup skips the
            // connect and keeps InvalidAddress.
            if (ipAddress != null) // beyond resolve -- no need for an else branch, exiting the if block is sufficient
            {
                // Signalled by TcpConnectedCallback when the connect completes; it starts unset.
                var finishedEvent = new AutoResetEvent(false);

                Socket socket = null;
                IPEndPoint tcpServerEndpoint = null;
                try
                {
                    tcpServerEndpoint   = new IPEndPoint (ipAddress, port);
                    // IPv4 stream socket used only for the connect test.
                    socket              = new Socket (AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                    // Returns at once; completion is seen only through finishedEvent.
                    socket.BeginConnect (tcpServerEndpoint, new AsyncCallback (TcpConnectedCallback), finishedEvent);
                }
                catch (SocketException se)
                {
                    // Synchronous socket errors are mapped by their Winsock code. Setting socket
                    // to null skips the polling below.
                    ipCheckResult = SocketException2enumCheckAlvatec(se);
                    socket        = null;
                }
                catch (Exception ex) 
                {
                    Log.Warn (this, "Warning: unknown exception received on CheckAlvatec: " + ex.Message);

                    // Any other exception while starting the connect is reported as a refused
                    // connection.
                    ipCheckResult = enumCheckAlvatec.FailedConnectionRefused;
                    socket        = null;
                }

                // Non-null only when BeginConnect started without throwing.
                if (socket != null)
                {
                    // we use an AutoResetEvent instead of the IAsyncResult.IsCompleted:
                    //   - this way, the main program thread (ModuleTimerService) can poll for event-set AND OTHER CONDITIONS AT ONCE
                    //   - whereas the IsCompleted cannot be polled in combination with further conditions

                    DateTime       acceptTimeoutStart   = DateTime.Now;
                    // Each poll waits 100 ms. With the 3000 ms limit, the loop runs about 30 times
                    // before giving up.
                    TimeSpan       acceptedTimeDelta    = TimeSpan.FromMilliseconds(100);
                    TimeSpan       acceptTimeDelta      = new TimeSpan(0);
                    bool           accepted;

                    do
                    {
                        // Asks the timer server to resume this request after 100 ms and then
                        // yields, so the sequence does not block while waiting.
                        _timerServer.DelayRequest (context.RequestIdentifier, acceptedTimeDelta);
                        
                        context.Yield();
                        if (context.WaitForResponse(2))
                            CoRoutine.After(context);
                        else context.BreakAfterYield = true;

                        // Elapsed time is measured after the wait, so at least one 100 ms poll
                        // always happens before the first test of the event.
                        acceptTimeDelta = DateTime.Now - acceptTimeoutStart;

                        // A zero timeout makes this a non-blocking test, and a successful wait
                        // resets the AutoResetEvent. If the connect completes at 250 ms, the third
                        // poll, near 300 ms, sees the event.
                        accepted = finishedEvent.WaitOne (0, false);
                    }
                    while (!accepted && acceptTimeDelta.TotalMilliseconds < _tcpConnectTimeoutMs);

                    // No callback within the limit means a timeout. A callback with an unconnected
                    // socket means the connect failed, which is reported as refused.
                    if (!accepted)
                        ipCheckResult = enumCheckAlvatec.FailedIpTimeout;
                    else if (!socket.Connected)
                        ipCheckResult = enumCheckAlvatec.FailedConnectionRefused;
                    else
                    {
                        // Only reachability is needed, so the connected socket is closed at once.
                        socket.Close();
                        
                        ipCheckResult = enumCheckAlvatec.Success;
                    }
                }

                // Closed on every path that created it. A callback arriving later hits the catch
                // in TcpConnectedCallback.
                finishedEvent.Close();
            }

            LogTrace.Method.TerminateNormally (this, "Sequence_TestIpPortReachable", ipCheckResult);
            // The response code is always Success; the reachability result travels only in the
            // value.
            context.SetSequenceResult (CoDIAException.Success, ipCheckResult);    // indicate end of sequence and set result.
        }

        /// <see cref="Sequence_TestIpPortReachable_Impl"/>
        [SequenceImplementationFound(SequenceSynchronizationType.ConcurrentExecution)]
        [SynchronousExecutionAllowed]
        private void Sequence_TestIpPortReachable_Proxy_CB0BEF85 (SequenceContext context)
        {
            var p = context.SequenceParameters;
            // Positional order must match the _Impl signature: host string, then port.
            Sequence_TestIpPortReachable_Impl (context, (string) p[0], (int) p[1]);
        }

        /// <see cref="Sequence_TestIpPortReachable_Impl"/>
        private void Sequence_TestIpPortReachable (SequenceContext context, string hostnameOrIp, int port)
        {
            // Same starter pattern as the other sequences, running the endpoint test body.
            var sequenceFunction = new SequenceFunction (Sequence_TestIpPortReachable_Proxy_CB0BEF85);
                if (context == null) context = new SequenceContext();
                if (context.IsDisposed ()) throw new System.ObjectDisposedException ("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
                context.ContextInformation.SequenceFunction = sequenceFunction;
                var sequenceParameters = new Object[] {hostnameOrIp, port};
                CoRoutine.ExecuteSequenceFunction (context, delegate { Sequence_TestIpPortReachable_Impl (context, hostnameOrIp, port); });
        }

        #endregion

        #region Sequence_ContinueSequenceSynchronized (Easy Sequence Methods)

        private void Sequence_ContinueSequenceSynchronized_Impl
        (
            SequenceContext context,
            int requestId, CoDIAException resultValue, object resultData
        )
        {
            // Runs in the fresh context created by ResolvedCallback, outside the waiting sequence.
            this.RequireMemberNotNull (_timerServer);
            // Asks the timer server to resume this sequence from its own execution; only after
            // that resumption is the waiting request continued.
            _timerServer.SynchronizeRequest (context.RequestIdentifier);
            context.Yield();

            // Wait for response.
            if (context.WaitForResponse(1))
                CoRoutine.After(context);
            else context.BreakAfterYield = true;

            DbC.AssertResponseSuccess(this, context);

            // requestId belongs to the waiting sequence, not to this context. That sequence reads
            // resultValue as its response code and resultData, an IPHostEntry or null, as its
            // result object.
            CoRoutine.ContinueSequence (requestId, resultValue, resultData);
        }

        [SequenceImplementationFound(SequenceSynchronizationType.ConcurrentExecution)]
        private void Sequence_ContinueSequenceSynchronized_Proxy_7762DB2C (SequenceContext context)
        {
            var p = context.SequenceParameters;
            // Positional order must match the _Impl signature: request id, result code, result
            // data.
            Sequence_ContinueSequenceSynchronized_Impl(context, (Int32)p[0], (CoDIAException)p[1], (Object)p[2]);
        }

        private void Sequence_ContinueSequenceSynchronized(SequenceContext context, Int32 requestId, CoDIAException resultValue, Object resultData)
        {
            // Same starter pattern as the other sequences, running the continuation body.
            var sequenceFunction = new SequenceFunction(Sequence_ContinueSequenceSynchronized_Proxy_7762DB2C);
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            var sequenceParameters = new Object[] { requestId, resultValue, resultData };
            CoRoutine.ExecuteSequenceFunction (context, delegate { Sequence_ContinueSequenceSynchronized_Impl (context, requestId, resultValue, resultData); });
        }

        #endregion


        /// <summary>
        /// Maps Winsock codes of a synchronous connect failure: WSAETIMEDOUT, WSAECONNREFUSED and
        /// WSAEHOSTUNREACH. Any other code is logged and becomes UnknownError.
        /// </summary>
        private enumCheckAlvatec SocketException2enumCheckAlvatec (SocketException se)
        {
            switch (se.ErrorCode)
            {
                case 10060:     //connect timeout // also: Microsoft.Win32.Win32Exception = could not connect to unreachable subnet
                        return enumCheckAlvatec.FailedIpTimeout;

                case 10061:     //connect refused
                        return enumCheckAlvatec.FailedConnectionRefused;

                case 10065:     //host unreachable
                        return enumCheckAlvatec.FailedIpUnreachable;
            }

            Log.Warn (this, "Warning: unknown failure message received on CheckAlvatec: " + se.ErrorCode, se);
            return enumCheckAlvatec.UnknownError;
        }

        /// <summary>
        /// Sets the Proxy of a SOAP server object from the request's settings. NoProxy gives a
        /// WebProxy with no address. DefaultProxy gives the system proxy. ManualProxy gives a
        /// WebProxy for "address:port", or no address if that throws. Any other type is reported
        /// through DbC.Fail.
        /// </summary>
        private void SetProxy (Briririx.Services.Implementation.Communication.AlvatecCommunicationService.IAlvatecServer alvatec, enumSoapProxy alvatecProxyType, string alvatecProxyAddress, ushort alvatecProxyPort)
        {
            LogTrace.Method.Enter (this, "SetProxy", alvatec, alvatecProxyType, alvatecProxyAddress, alvatecProxyPort);

            switch (alvatecProxyType)
            {
                case enumSoapProxy.NoProxy:
                    alvatec.Proxy = new System.Net.WebProxy();
                    break;
                case enumSoapProxy.DefaultProxy:
                    alvatec.Proxy = System.Net.WebRequest.GetSystemWebProxy();
                    break;
                case enumSoapProxy.ManualProxy:
                    string proxyAddress = alvatecProxyAddress + ":" + alvatecProxyPort.ToString(CultureInfo.InvariantCulture);
                    try
                    {
                        alvatec.Proxy = new System.Net.WebProxy(proxyAddress);
                    }
                    catch (Exception ex)
                    {
                        Log.Warn (this, "invalid manual proxy address: " + proxyAddress, ex);
                        alvatec.Proxy = new System.Net.WebProxy();
                    }

                    break;
                default:
                    DbC.Fail (this, "Proxy type: unknown enum member: " + alvatecProxyType);
                    break;
            }

            LogTrace.Method.TerminateNormally (this, "SetProxy");
        }

        #region IAlvatecCommServer Members

        /// <summary>
        /// Synchronous calls on the shared Alvatec proxy. The alarms are fetched only if reading the
        /// configuration succeeded. When it fails, alarms stays null and the configuration error is
        /// reported. If the alarm call fails, its error replaces the earlier success.
        /// </summary>
        void IAlvatecCommServer.GetAlarmsAndDiagnosisRequest(int requestId)
        {
            CoDIAException  resultValue;
            Alarm[]          alarms = null;

            // Same proxy object as the revision check uses.
            IAlvatecServer alvatec = this.Alvatec;
            // config is passed to the client even when this call fails.
            ALVATECConfig config = alvatec.GetConfiguration (out resultValue);

            if (resultValue.IsSuccess())
                alarms = (Alarm[]) alvatec.GetAlarmsAndWarnings (out resultValue);

            // The response goes out before this method returns; there is no sequence or yield in
            // this request.
            _originalClient.GetAlarmsAndDiagnosisResponse(requestId, resultValue, config, alarms);
        }

        /// <summary>
        /// Public and synchronous: one FindNeighbours call on the shared proxy, whose status and
        /// result code go to the client unchanged.
        /// </summary>
        public void FindNeighboursRequest(int requestId, string[] remoteSubnets)
        {
            CoDIAException  resultValue;

            IAlvatecServer alvatec = this.Alvatec;
            // remoteSubnets is passed through as given.
            FindNeighboursStatus findNeighboursStatus = alvatec.FindNeighbours (out resultValue, remoteSubnets);
            _originalClient.FindNeighboursResponse(requestId, resultValue, findNeighboursStatus);
        }

        #endregion
    }
}
