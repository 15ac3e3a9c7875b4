/*
 * Runs one background worker thread that owns a SOAP proxy (_alvatec) to a remote server and
 * handles every connect, disconnect and transaction request for it in turn. Callers queue
 * RequestItem objects with AddRequest. The first request starts the worker, which drains the
 * queue, steps the base state machine through ExecuteStatemachine, and keeps the server lock alive
 * with periodic RefreshLock calls. The state machine's entry and exit overrides lock and unlock
 * the server, answer the parked first open and last close, and post online/offline notifications
 * as coroutine sequences. MODBUS transactions queued for the same port are packed into one
 * DoModbus call, and port transactions are sent as Hessian calls. StopThread ends the worker,
 * which then posts a sequence that joins it and disposes the proxy on the sequence thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Globalization;

using Microsoft.Win32;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Infrastructure.Base.SystemFailureService;
using PrireLin.Infrastructure.Threading;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Implementation.Application.Communication.CommunicationManagementService;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using PrireLin.Services.ProtocolSpecific.FF;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService.Schema;
using CoDIA.Schemas.OutputTables;
using AlleLix;
using Briririx.Services;


namespace Briririx.Alvatec.CommServer {
  /// <summary>
  /// Implementation of a CommMasterServer for our CommPlus drivers.
  /// </summary>
  public partial class AlvatecCommMasterServer
      : CommDriverStateMachineBase, IInstanceInfo, IDisposable, IModuleWorkerThread {
    /// <summary>
    /// The SOAP call timeout for every ALVATEC request: 20000 ms.
    /// </summary>
    private const int _SoapTimeoutStd = 2000*10;   // ms
    /// <summary>
    /// Lock timeout used by the two-argument constructor. A third of it, 10000 ms, also becomes the
    /// worker's wait and lock-refresh interval through _refreshLockTimeout.
    /// </summary>
    private const uint _DefaultLockTimeout = 30000u; // ms

    /// <summary>
    /// Transaction count at which CollectOtherModbusRequests stops adding queued items to a batch.
    /// CheckIfModbusRequestHandleIsValid asserts that no single item carries more than this.
    /// </summary>
    private const int _MaxModbusPacking = 10;

    /// <summary>
    /// Domain for the notification, configuration-check and failure sequences that the worker
    /// thread posts.
    /// </summary>
    private readonly string _sequenceDomain;
    /// <summary>
    /// Domain used only for the final ThreadStopped sequence. StopThread sets it before raising
    /// _exit. It is volatile because the worker reads it after it sees _exit.
    /// </summary>
    private volatile string _sequenceDomainShutdown;
    /// <summary>
    /// Optional. When it is set, an exception that escapes the worker loop is reported to it as a
    /// fatal error instead of being rethrown on the sequence thread.
    /// </summary>
    private ISystemFailureClient _systemFailureClient;

    /// <summary>
    /// this is accessed from other threads to retrieve the exception thrown in AlvatecServerWorkerThread
    /// </summary>
    protected Exception _exceptionCaughtInOwnThread = null; 

    /// <summary>
    /// Filled by AlvatecServerWorkerThreadCatcher when the worker loop throws. Nothing in this
    /// class sets it back to null.
    /// </summary>
    public Exception ExceptionCaughtInOwnThread {
      [DebuggerStepThrough]
      get { return _exceptionCaughtInOwnThread; }
    }

    protected Thread WorkerThread {
      get { return _workerThread; }
    }

    internal ModbusUserInteraction Ui {
      get { return _ui; }
    }

    /// <summary>
    /// Derived interval: the uint timeout is cast to int and divided by 3. With the default 30000
    /// ms this gives 10000 ms, so the lock is refreshed about three times within one timeout
    /// period.
    /// </summary>
    private int _refreshLockTimeout {
      get { return (int) _lockTimeout / 3; }
    }

    private Thread _workerThread;
    /// <summary>
    /// Raised by StopThread or StopThreadAndJoin to end both worker loops. It is volatile because
    /// the worker polls it without a lock.
    /// </summary>
    private volatile bool _exit;
    /// <summary>
    /// Ends only the inner loop, so the outer loop applies the URL, SOAP timeout and proxy again.
    /// The worker clears it at the top of each outer pass.
    /// </summary>
    private volatile bool _restart;
    /// <summary>
    /// True once Thread.Start has been called. StartThread only creates the Thread object and
    /// WakeupOrStartThread starts it, so this flag tells a created thread from a running one.
    /// </summary>
    private bool _threadStarted = false;
    private bool _disposed = false;

    private readonly IResourceManager _resourceManager;
    /// <summary>
    /// Locked on itself in AddTransactionClient and RemoveTransactionClient, because clients are
    /// added and removed from a thread other than the worker.
    /// </summary>
    private readonly List<ITransactionManagementClient> _alvatecTransactionClients
        = new List<ITransactionManagementClient>();
    private readonly ModbusUserInteraction _ui;

    private IAlvatecConfigEvaluationServer _configEvalServer;
    private ITransactionManagementServer _onlineTransactionManagementServer;
    private IModuleTimerServer _timerServer;
    /// <summary>
    /// Hand-off between Sequence_CheckConfiguration, which writes the answer on the sequence
    /// thread, and HandleCheckConfiguration, which polls for it on the worker. Both sides touch the
    /// slot only under this lock.
    /// </summary>
    private readonly object _checkConfigurationLock = new object();
    private AlvatecConfigEvaluationClientData.CheckConfigurationResponse _checkConfigurationResponse;

    /// <summary>
    /// Pending caller requests. Each access locks the current queue object. RemoveConnections and
    /// CollectOtherModbusRequests replace the object with a rebuilt queue while they hold the lock
    /// on the old one.
    /// </summary>
    private Queue<RequestItem> _queue = new Queue<RequestItem>();
    /// <summary>
    /// Wakes the worker. It is set through WakeupThread by AddRequest and StopThread, and by the
    /// configuration-check sequence once its answer is stored. It is auto-reset, so each Set
    /// releases one WaitOne.
    /// </summary>
    private readonly AutoResetEvent _trigger = new AutoResetEvent(false);
    /// <summary>
    /// Request id of the pending StopThread call, or -1 when there is none. The worker posts
    /// Sequence_ThreadStopped only when it is not -1, and that sequence resets it.
    /// </summary>
    private volatile int _stopThreadRequestId = -1;
    /// <summary>
    /// _commAllowed follows the CommAllowed/CommNotAllowed entries of the state machine.
    /// _connectionEstablished follows the ConnectionEstablished entry and exit. IsOnline needs both
    /// to be true.
    /// </summary>
    private bool _commAllowed = false;
    private bool _connectionEstablished = false;
    /// <summary>
    /// Open client connections. A handle is added after a successful ConnectDma, or with no
    /// ConnectDma for a plain connection. It is removed by a close, by a comm error, or when a
    /// request carries an invalid handle.
    /// </summary>
    private readonly ConnectionList _connections = new ConnectionList();
    /// <summary>
    /// The open request parked by HandleConnectRequest while offline. TryOpenConnection serves it,
    /// and OpenCommResponsePositive or OpenCommResponseNegative answers it and clears the field.
    /// </summary>
    private OpenRequestItem _firstOpenRequestItem = null;
    /// <summary>
    /// Close request for the last open connection. CloseCommunicationResponse answers it after the
    /// state machine has gone through its disconnect states.
    /// </summary>
    private CloseRequestItem _lastCloseRequestItem = null;
    private readonly EnumAlvatecProtocolRevision _expectedProtocolRevision
        = ExpectedProtocolRevision;
    /// <summary>
    /// When true, a revision mismatch stops AlvatecGetRevisionAndLock from locking. When false, the
    /// mismatch only shows a message.
    /// </summary>
    private bool _failOnOutdatedAlvatec = true;

    /// <summary>
    /// SOAP proxy to the server. The worker thread creates it when it starts.
    /// Sequence_ThreadStopped, StopThreadAndJoin or AbortWorkerThread dispose it, so it is null
    /// whenever no worker thread has been started.
    /// </summary>
    private IAlvatecServer _alvatec;
    /// <summary>
    /// Not readonly, because LoadOverrideLockTimeout may replace it after construction.
    /// </summary>
    private uint _lockTimeout;
    /// <summary>
    /// Endpoint settings. The constructor sets defaults and SetAlvatecIpSettings replaces them. The
    /// worker applies them on every pass of its outer loop, and SetAlvatecIpSettings also applies
    /// them directly when the proxy exists.
    /// </summary>
    protected string _alvatecIpAddress;
    protected ushort _alvatecTcpPort;
    protected string _alvatecProxyAddress;
    protected ushort _alvatecProxyPort;
    protected enumSoapProxy _alvatecProxyType;

    private readonly bool _initialized;

    #region Standard Ctor w/ Default Settings

    /// <summary>
    /// CommMaster Server Ctor
    /// </summary>
    public AlvatecCommMasterServer(IResourceManager resourceManager, string sequenceDomain) :
        this(resourceManager, sequenceDomain, _DefaultLockTimeout) {  
    }
    #endregion

    #region Custom TimeOut Ctor

    /// <summary>
    /// Communication Master Server Ctor for Testing.
    /// </summary>
    /// <param name="lockTimeout">Lock Timeout use wisely</param>
    public AlvatecCommMasterServer(IResourceManager resourceManager, string sequenceDomain, uint lockTimeout) {
      // Defaults point at the loopback address with no proxy. The proxy address and port are only
      // used once the proxy type becomes ManualProxy.
      _resourceManager = resourceManager;
      _lockTimeout = lockTimeout;
      _alvatecIpAddress = "127.0.0.1";
      _alvatecTcpPort = 25061;
      _alvatecProxyAddress = "";
      _alvatecProxyPort = 80;
      _alvatecProxyType = enumSoapProxy.NoProxy;
      _initialized = true;

      _sequenceDomain = sequenceDomain;
      // The UI helper shares the sequence domain and resource manager. It gets its messaging and
      // timer servers later, through SetServers and SetTimerServer.
      _ui = new ModbusUserInteraction(sequenceDomain, resourceManager, ModbusUserInteraction.ModbusCommunicationLayer.Alvatec, DmaConst.EProduct.eProductChangeOver);
    }
    #endregion

    /// <summary>
    /// Because of [Conditional("DEBUG")], calls to this method are compiled only into DEBUG builds.
    /// </summary>
    [Conditional("DEBUG")]
    private void LoadOverrideLockTimeout() {
      try {
          RegistryKey name = Registry.CurrentUser.OpenSubKey("SOFTWARE\\ObneRel\\Alvatec DTM\\Settings");
          if (name != null) {
            // If the key exists but the value does not, GetValue returns the current timeout as
            // text, so parsing it leaves the timeout unchanged. A non-numeric value throws inside
            // the try before the assignment, and the catch below swallows it, so the old timeout
            // is kept.
            _lockTimeout = uint.Parse((string) name.GetValue("AlvatecLockTimeoutOverride", _lockTimeout.ToString(CultureInfo.InvariantCulture)));

            name.Close();
          }
      } catch (Exception) {
      }
    }

    public void SetSystemFailureClient(ISystemFailureClient systemFailureClient) {
      _systemFailureClient = systemFailureClient;
    }

    /// <summary>
    /// This method is called after an error occured in the ALVATEC comm thread.
    /// In this case we cannot restart a new thread since this one is corrupted.
    /// So we want to make sure it's gone.
    /// </summary>
    /// <remarks>
    /// Called from CoDIA thread.
    /// </remarks>
    public void AbortWorkerThread() {
      // Thread.Abort raises ThreadAbortException in the worker. A failure here is only logged, and
      // the thread field is cleared either way.
      try {
        if (_workerThread != null)
          _workerThread.Abort();
      } catch (Exception ex) {
        Log.Warn(this, "Hard-abort of ALVATEC worker thread on error failed.", ex);
      }
      _workerThread = null;

      // The lock is released before the proxy is disposed, so the server is not left reserved.
      // Errors are logged and not rethrown. _threadStarted is not changed by this method.
      try {
        if (_alvatec != null) {
          if (_alvatec.IsLocked()) {
            CoDIAException unlockResult;
            _alvatec.Unlock(out unlockResult);
          }
          _alvatec.Dispose();
          _alvatec = null;
        }
      } catch (Exception ex) {
        Log.Warn(this, "Unlocking ALVATEC on error failed.", ex);
      }
    }

    /// <summary>
    /// Creates a thread running the catcher wrapper but does not start it. It does nothing while a
    /// thread object already exists.
    /// </summary>
    public virtual void StartThread() {
      if (_workerThread == null)
        StartThread(new ThreadStart(AlvatecServerWorkerThreadCatcher));
    }

    protected void StartThread(ThreadStart threadStart) {
      if (_workerThread == null) {
        // _exit is cleared so that a thread created after an earlier StopThreadAndJoin runs its
        // loop. The thread is a background thread, so it does not keep the process alive.
        _exit = false;
        _workerThread = new Thread(threadStart);
        _workerThread.Name = "AlvatecWorkerThread";
        _workerThread.IsBackground = true;
        _threadStarted = false; // thread will be started by SendRequest
      }
    }

    public bool StopThread(int requestId, string sequenceDomainShutdown) {   // "StopThread()" returns true means worker thread will not execute shut down procedures; it is already finished and can be joined without waiting for services to respond
      // Both asserts reject a second stop while one is pending, since _exit and
      // _stopThreadRequestId are only reset in Sequence_ThreadStopped.
      DbC.Assert(this, !_exit, "StopThread may not be called twice!");
      DbC.Assert(this, _stopThreadRequestId == -1, "StopThread may not be called twice!");

      // An unstarted thread never created _alvatec, so returning here leaves nothing to release.
      if (!_threadStarted) {
        DbC.Assert(this, _alvatec == null, "ALVATEC is created although thread hasn't been started");
        return true; // thread will not execute shut down procedures
      }

      // The domain and request id are stored before _exit is raised. The worker reads them as soon
      // as it sees _exit and leaves its loops.
      _sequenceDomainShutdown = sequenceDomainShutdown;
      _stopThreadRequestId = requestId;
      _exit = true;
      // The thread is already running here, so this only sets the trigger and the worker leaves
      // WaitOne without waiting out the refresh interval.
      WakeupOrStartThread();

      return false; // thread will execute shut down procedures
    }

    #region Sequences
    /// <summary>
    /// Coroutine wrapper. A null context is replaced by a new one and a disposed context is
    /// rejected. The proxy method becomes the function the runtime calls. The worker thread posts
    /// it as its last act.
    /// </summary>
    private void Sequence_ThreadStopped(SequenceContext context) {
      var sequenceContextCoRoutine = new SequenceFunction(Sequence_ThreadStopped_Proxy_9F91B872);

      if (context == null)
        context = new SequenceContext();

      if (context.IsDisposed())
        throw (new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again."));

      context.ContextInformation.SequenceFunction = sequenceContextCoRoutine;

      var parameters = new object[]{};
      CoRoutine.ExecuteSequence(context, parameters);
    }

    /// <summary>
    /// Proxy layer: it takes the parameters from the context (none are used here) and calls the
    /// step implementation.
    /// </summary>
    [SequenceImplementationFound(SequenceSynchronizationType.Request)]
    private void Sequence_ThreadStopped_Proxy_9F91B872(SequenceContext context) {
      var parameters = context.SequenceParameters;
      Sequence_ThreadStopped_Impl_9F91B872(context);
    }

    /// <summary>
    /// Runs in two steps. At position 0 it checks the shutdown preconditions, sends
    /// SynchronizeRequest to the timer server and yields. If WaitForResponse(1) is true, it pushes
    /// the request id and returns, to be re-entered at position 1. Otherwise it sets
    /// BreakAfterYield and goes straight on to the join part.
    /// </summary>
    void Sequence_ThreadStopped_Impl_9F91B872(SequenceContext context) {
      int requestId = default(int);
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      // On re-entry the request id pushed before the yield is popped, because locals do not
      // survive across the yield.
      if (context.ExecutionPosition != 0) { requestId = (int) context.PopObject(); }
      if (context.ExecutionPosition != 1) {
        if (context.ExecutionPosition>1) { throw new ExecutionFinishedException(); }

        if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) { Debugger.Break(); }

        DbC.RequireMemberNotNull(this, _timerServer);
      DbC.Assert(this, _exit, "exit flag not set correctly");
      DbC.Assert(this, _stopThreadRequestId != -1, "_stopThreadRequestId not set");
      DbC.Assert(this, _alvatec != null, "ALVATEC hasn't been created although thread has been started");
      DbC.Assert(this, _workerThread != null, "Worker thread is null");

      // waiting for service response code block start
      requestId = _stopThreadRequestId;	// "requestId" is "_stopThreadRequestId" after potential "StopThread()::!_exit"
      _timerServer.SynchronizeRequest(context.RequestIdentifier);
      context.Yield();
      if (!context.WaitForResponse(1)) {
        context.BreakAfterYield = true;
      } else {
        context.PushObject(requestId);

        return;
      }

    }

      if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) { Debugger.Break(); }

      // The join runs here, on the CoDIA thread, because the worker thread posted this sequence as
      // its last act and cannot join itself. Only after the join are _alvatec and the thread fields
      // reset, so the worker can no longer touch them.
      _workerThread.Join();
      // Every shutdown field is reset after the join, so a StartThread issued from the resumed
      // sequence finds _workerThread null and creates a new thread.
      _exit = false;
      _sequenceDomainShutdown = null;
      _stopThreadRequestId = -1;
      _threadStarted = false;
      _workerThread = null;
      _alvatec.Dispose();
      _alvatec = null;
      // Resumes the sequence that waits on the original StopThread request id, and only after all
      // state above has been reset.
      CoRoutine.ContinueSequence(requestId);
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }
    #endregion

    /// <summary>
    /// Blocking shutdown. It raises _exit, wakes the thread, joins it and clears _exit, then
    /// disposes the proxy. It does not set _stopThreadRequestId, so the worker posts no
    /// ThreadStopped sequence. If the thread never started, only the fields are cleared.
    /// </summary>
    protected void StopThreadAndJoin() {
      if (_threadStarted) {
        _exit = true;
        WakeupOrStartThread();
        _workerThread.Join();
        _exit = false;
      }
      _workerThread = null;

      if (_alvatec != null) {
        _alvatec.Dispose();
        _alvatec = null;
      }
      _threadStarted = false;
    }

    /// <summary>
    /// Starts the thread on first use, so the thread and the proxy it creates exist only once a
    /// request or a stop arrives. The trigger is set in both cases, so a running thread wakes from
    /// WaitOne.
    /// </summary>
    private void WakeupOrStartThread() {
      if (!_threadStarted) {
        _threadStarted = true;
        _workerThread.Start();
      }
      WakeupThread();
    }

    private void WakeupThread() {
      _trigger.Set();
    }

    #region IDisposable Members

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Requires the worker to be stopped first, through StopThread and ThreadStopped or through
    /// StopThreadAndJoin, because the worker waits on _trigger and this closes it. _disposed is set
    /// even when disposing is false.
    /// </summary>
    private void Dispose(bool disposing) {
      if (!_disposed) {
        if (disposing) {
          DbC.Assert(this, _workerThread == null || !_workerThread.IsAlive,
              "worker thread still running!");
          DbC.Assert(this, !_threadStarted, "worker thread still running!");
          _trigger.Close();
        }
      }
      _disposed = true;
    }

    #endregion

    #region Implementation of ICommServer

    #region Direct Public Interface

    public void AddRequest(RequestItem ri) {
      LogTrace.Method.Enter(this, "AddRequest", ri);
      // May be called from any thread. The assert accepts a thread that was created but not yet
      // started, which this call then starts. Requests made after StopThread fail the _exit check.
      // The answer comes later through the item's Response or Failed.
      DbC.Assert(this, _workerThread != null && (_workerThread.IsAlive || !_threadStarted),
          "ALVATEC comm workerThread is not running!");
      DbC.Assert(this, !_exit, "ALVATEC comm workerThread is exiting!");

      lock (_queue) {
        _queue.Enqueue(ri);
      }
      WakeupOrStartThread();

      LogTrace.Method.TerminateNormally(this, "AddRequest");
    }

    /// <summary>
    /// Sets ALVATEC connection setting to connect to
    /// </summary>
    /// <param name="ip">IP Address</param>
    /// <param name="port">TCP Port Address</param>
    /// <param name="proxy">Proxy Address Name</param>
    /// <param name="proxyPort">Proxy TCP Port Address</param>
    /// <param name="proxyType">Proxy Type Value</param>
    public void SetAlvatecIpSettings(string ip, ushort port, string proxy, ushort proxyPort, enumSoapProxy proxyType) {
      // Called by the owner and, on the worker thread, by HandleConnectRequest while offline. The
      // fields always change; the proxy is updated only if it already exists.
      _alvatecIpAddress = ip;
      _alvatecTcpPort = port;
      _alvatecProxyAddress = proxy;
      _alvatecProxyPort = proxyPort;
      _alvatecProxyType = proxyType;

      // if we're already online then resetup network connection:
      if (_alvatec != null) {
        string url = "http://" + _alvatecIpAddress + ":" + _alvatecTcpPort + "/";
        LogTrace.Trace(this, "AlvatecServerWorkerThread: ALVATEC address: " + url);
        _alvatec.Url = url;

        SetProxy(_alvatec, _alvatecProxyType, _alvatecProxyAddress, _alvatecProxyPort);
      }
    }

    public bool FailOnOutdatedAlvatec {
      get { return _failOnOutdatedAlvatec; }
      set { _failOnOutdatedAlvatec = value; }
    }

    #region Sequences
    /// <summary>
    /// Started by OnlineNotification on the state machine's ConnectionEstablished entry. It tells
    /// the online transaction management server that the connection is up.
    /// </summary>
    private void Sequence_OnlineTransactionManagementServerOpenConnection(SequenceContext context) {
      var sequenceContextCoRoutine = new SequenceFunction(Sequence_OnlineTransactionManagementServerOpenConnection_Proxy_3DF9BD1D);

      if (context == null)
        context = new SequenceContext();

      if (context.IsDisposed())
        throw (new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again."));

      context.ContextInformation.SequenceFunction = sequenceContextCoRoutine;

      var parameters = new object[]{};
      CoRoutine.ExecuteSequence(context, parameters);
    }

    [SequenceImplementationFound(SequenceSynchronizationType.Request)]
    private void Sequence_OnlineTransactionManagementServerOpenConnection_Proxy_3DF9BD1D(SequenceContext context) {
      var parameters = context.SequenceParameters;
      Sequence_OnlineTransactionManagementServerOpenConnection_Impl_3DF9BD1D(context);
    }

    /// <summary>
    /// At position 0, with no online server, the sequence just finishes. Otherwise it sends
    /// OpenConnectionRequest and yields. At position 1, or on a fall-through when
    /// WaitForResponse(1) is false, it asserts that the answer is a successful
    /// OpenConnectionResponse. A failure shows up only through these DbC checks.
    /// </summary>
    void Sequence_OnlineTransactionManagementServerOpenConnection_Impl_3DF9BD1D(SequenceContext context) {
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      if (context.ExecutionPosition != 1) {
        if (context.ExecutionPosition > 1) { throw new ExecutionFinishedException(); }

        if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) { Debugger.Break(); }

        if (_onlineTransactionManagementServer == null) {
          context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
          return;
        }

        // waiting for service response code block start
        _onlineTransactionManagementServer.OpenConnectionRequest(context.RequestIdentifier, 1, "OnlineNotification", new AlvatecOpenRequestParameters());
        context.Yield();
        if (!context.WaitForResponse(1)) {
          context.BreakAfterYield = true;
        } else {
          return;
        }
      }

      if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) { Debugger.Break(); }

      DbC.AssertResponseType(this, context, typeof( BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService.CommunicationManagementClientData.OpenConnectionResponse));
      DbC.AssertResponseSuccess(this, context, "OpenConnectionRequest failed");
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
      }
    #endregion

    #region Sequences
    /// <summary>
    /// Started by OfflineNotification on the exit from ConnectionEstablished. It is the counterpart
    /// of the open-connection sequence.
    /// </summary>
    private void Sequence_OnlineTransactionManagementServerCloseConnection(SequenceContext context) {
      var sequenceContextCoRoutine = new SequenceFunction(Sequence_OnlineTransactionManagementServerCloseConnection_Proxy_88088713);

      if (context == null)
        context = new SequenceContext();

      if (context.IsDisposed())
        throw (new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again."));

      context.ContextInformation.SequenceFunction = sequenceContextCoRoutine;

      var parameters = new object[]{};
      CoRoutine.ExecuteSequence(context, parameters);
    }

    [SequenceImplementationFound(SequenceSynchronizationType.Request)]
    private void Sequence_OnlineTransactionManagementServerCloseConnection_Proxy_88088713(SequenceContext context) {
      var parameters = context.SequenceParameters;
      Sequence_OnlineTransactionManagementServerCloseConnection_Impl_88088713(context);
    }

    /// <summary>
    /// Same two steps as the open sequence: it skips when there is no server, sends
    /// CloseConnectionRequest with a null handle and yields, then asserts a successful
    /// CloseConnectionResponse.
    /// </summary>
    void Sequence_OnlineTransactionManagementServerCloseConnection_Impl_88088713(SequenceContext context) {
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      if (context.ExecutionPosition != 1) {
        if (context.ExecutionPosition > 1) { throw new ExecutionFinishedException(); }

        if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) { Debugger.Break(); }

        if (_onlineTransactionManagementServer == null) {
          context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
          return;
        }

        // waiting for service response code block start
        _onlineTransactionManagementServer.CloseConnectionRequest(context.RequestIdentifier, null, new AlvatecCloseRequestParameters());
        context.Yield();
        if (!context.WaitForResponse(1)) {
          context.BreakAfterYield = true;
        } else {
          return;
        }
      }

      if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) { Debugger.Break(); }

      DbC.AssertResponseType(this, context, typeof( BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService.CommunicationManagementClientData.CloseConnectionResponse));
      DbC.AssertResponseSuccess(this, context, "CloseConnectionRequest failed");
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
      }
    #endregion

    #region Sequences
    /// <summary>
    /// Step form of the configuration check: hands the ALVATEC's configuration to the config
    /// evaluation service (the CoDIA side decides whether it is kept or replaced) and puts its
    /// answer where HandleCheckConfiguration waits for it. Without a config evaluation service
    /// the configuration is kept.
    /// </summary>
    private void Sequence_CheckConfiguration_Impl_DF2D3642(SequenceContext context, AlleLix.ALVATECConfig config) {
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
      if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
      // The request goes out only at position 0. On re-entry at position 1, the evaluation
      // server's answer is read from ExecutionResult below.
      if (context.ExecutionPosition == 0 && _configEvalServer != null) {
        _configEvalServer.CheckConfigurationRequest(context.RequestIdentifier, config);
        context.Yield();
        if (context.WaitForResponse(1))
          return;
        context.BreakAfterYield = true;
      }

      AlvatecConfigEvaluationClientData.CheckConfigurationResponse response;
      // With no evaluation server, the answer is built here as GoOnWithOldConfiguration with the
      // same config. The worker then goes on as if the current configuration had been accepted.
      if (_configEvalServer == null)
        response = new AlvatecConfigEvaluationClientData.CheckConfigurationResponse(context.RequestIdentifier, CoDIAException.Success,
          enumCheckConfigAction.GoOnWithOldConfiguration, config);
      else
        response = (AlvatecConfigEvaluationClientData.CheckConfigurationResponse) context.ExecutionResult.Result;
      // The answer is stored under the lock before the trigger is set. The worker, woken from
      // WaitOne in HandleCheckConfiguration, then finds it on its next look at the slot.
      lock (_checkConfigurationLock) {
        _checkConfigurationResponse = response;
      }
      _trigger.Set();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    [SequenceImplementationFound(SequenceSynchronizationType.Request)]
    [SynchronousExecutionAllowed]
    private void Sequence_CheckConfiguration_Proxy_DF2D3642(SequenceContext context) {
      var parameters = context.SequenceParameters;
      Sequence_CheckConfiguration_Impl_DF2D3642(context, (AlleLix.ALVATECConfig) parameters[0]);
    }

    /// <summary>
    /// Started from the worker thread by HandleCheckConfiguration. The configuration is the single
    /// sequence parameter, which the proxy unpacks.
    /// </summary>
    private void Sequence_CheckConfiguration(SequenceContext context, AlleLix.ALVATECConfig config) {
      var sequenceContextCoRoutine = new SequenceFunction(Sequence_CheckConfiguration_Proxy_DF2D3642);

      if (context == null)
        context = new SequenceContext();

      if (context.IsDisposed())
        throw (new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again."));

      context.ContextInformation.SequenceFunction = sequenceContextCoRoutine;

      var parameters = new object[1];
      parameters[0] = config;
      CoRoutine.ExecuteSequence(context, parameters);
    }

    #endregion

    #region Other Methods
    /// <summary>Adds the transaction client.</summary>
    /// <remarks>
    /// Called from CoDIA thread.
    /// </remarks>
    public void AddTransactionClient(ITransactionManagementClient client) {
      lock (_alvatecTransactionClients) {
        // A duplicate client is rejected by assertion. The list is locked because clients are
        // added and removed from the sequence thread.
        DbC.Assert(this, !_alvatecTransactionClients.Contains(client), "client already added!");
        _alvatecTransactionClients.Add(client);
      }
    }

    /// <summary>Removes the transaction client.</summary>
    /// <remarks>
    /// Called from CoDIA thread.
    /// </remarks>
    public void RemoveTransactionClient(ITransactionManagementClient client) {
      lock (_alvatecTransactionClients) {
        DbC.Assert(this, _alvatecTransactionClients.Contains(client), "client not added!");
        _alvatecTransactionClients.Remove(client);
      }
    }
    
    public void SetServers(IAlvatecConfigEvaluationServer configEvalServer, ITransactionManagementServer onlineTransactionManagementServer, IMessagingServer messagingServer) {
      // Either server may be null. The open/close sequences and the configuration check then skip
      // the call. The messaging server is passed on only when it is not null.
      _configEvalServer = configEvalServer;
      _onlineTransactionManagementServer = onlineTransactionManagementServer;
      if (messagingServer != null)
          _ui.SetMessagingServer(messagingServer);
    }

    public void SetTimerServer(IModuleTimerServer timerServer) {
      // Needed by the proxy that InstantiateAlvatecServerProxy creates and by the ThreadStopped
      // and ThrowIntoCodiaThread sequences. It must therefore be set before the first request
      // starts the worker.
      _timerServer = timerServer;
      _ui.SetTimerServer(timerServer);
    }

    public bool Execute() {
      // One step of the base state machine for an outside caller. The worker thread reaches the
      // same step through ExecuteStatemachine.
      bool executed = ExecuteStatemachine();

      return executed;
    }
    #endregion

    #endregion

    #endregion

    #region AlvatecCommDriverStateMachine

    private bool ExecuteStatemachine() {
      bool executed;

      // base.Execute returns false on a state error. That is only logged, and the worker loop
      // ignores the returned value.
      executed = base.Execute();
      if(!executed)
        Log.Warn(this, "state error in state machine");
      return executed;
    }

    #endregion

    #region User interface

    /// <summary>
    /// manages open comm errors in GUI
    /// uses ShowMessage function of Interaction object.
    /// </summary>
    /// <param name="failedOpenReq">ADM that we want to connect to</param>
    /// <param name="err">communication level error</param>
    /// <param name="comPort">the COM port we are trying to connect to</param>
    /// <param name="modbusAddress">the ADM we are trying to connect to</param>
    private void UiShowAlvatecOpenError(ModbusOpenRequestParameters failedOpenReq, MBError err, string comPort, byte modbusAddress) {
      _ui.ShowOpenErrorMessage(failedOpenReq, err, comPort, modbusAddress, _alvatecIpAddress, _alvatecTcpPort, _alvatecProxyAddress, _alvatecProxyPort, _alvatecProxyType);
    }

    private void UiShowAlvatecCommError(object errorCause, ModbusUserInteraction.Message msg, CoDIAException exception)
    {
      // Codes shown to the user. With no AlvatecCommunicationException they stay UnknownError and
      // 0. An unknown transmit error code is replaced by the server error code. Any other code
      // passes through together with its exception code.
      ushort errorCode = MBProtocol.UnknownError;
      uint exceptionCode = 0;

      var alvatecException = exception as AlvatecCommunicationException;
      if (alvatecException != null)
      {
        if (alvatecException.ErrorCode == Transmit.ErrorUnknownVal)
          errorCode = (ushort)AlvatecErrorCode.AlvatecSvr;
        else
          errorCode = alvatecException.ErrorCode;

        exceptionCode = alvatecException.ExceptionCode;
      }

      _ui.ShowAlvatecCommError(errorCause, msg, _alvatecIpAddress, _alvatecTcpPort, _alvatecProxyAddress, _alvatecProxyPort, _alvatecProxyType, errorCode, exceptionCode);
    }

    private void UiShowAlvatecTransactionError(object errorCause, CoDIAException exception)
    {
      // The port name is added only for an AlvatecScanPortException, so the message can name the
      // scanned port. Otherwise the port is null.
      string comPortName = null;
      var ex = exception as AlvatecScanPortException;
      if (ex != null)
        comPortName = ex.PortName;

      UiShowAlvatecTransactionError(errorCause, exception, comPortName);
    }

    private void UiShowAlvatecTransactionError(object errorCause, CoDIAException exception, string comPort)
    {
      _ui.ShowAlvatecCommError(errorCause, exception, _alvatecIpAddress, _alvatecTcpPort, _alvatecProxyAddress, _alvatecProxyPort, _alvatecProxyType, comPort);
    }

    #endregion

    #region Driver Logic

    /// <summary>Handles communication errors.
    /// Shows the error, signals the lost connection and releases the lock
    /// on ALVATEC.
    /// </summary>
    /// <param name="errorCause">cause of communication error</param>
    private void ConnectionLost(CoDIAException errorCause) {
      // The error is shown and ConnectionLost is sent before the lock is released, so clients see
      // the failure while the ALVATEC is still reserved.
      LogTrace.Method.Enter(this, "ConnectionLost", errorCause);

      // The same exception is passed both as the cause and as the source of the shown codes.
      UiShowAlvatecCommError(errorCause,ModbusUserInteraction.Message.AlvatecServerConnectionLost, errorCause);
      Send(EventID.CommError);

      // Always try to free the lock
      CoDIAException unlockResult;
      // Unlock is tried only while IsLocked is true. A failed unlock is logged and not retried.
      if (_alvatec.IsLocked()) {
        _alvatec.Unlock(out unlockResult);
        if (!unlockResult.IsSuccess())
          Log.Warn(this, "IAlvatecServer.Unlock failed", unlockResult);
      }

      LogTrace.Method.TerminateNormally(this, "ConnectionLost");
    }

    private bool IsOnline() {
      // Connect, disconnect and transaction requests that arrive while this is false fail with
      // AlvatecCommNotAllowedException.
      if (_commAllowed && _connectionEstablished)
        return true;
      return false;
    }

    private void CancelPendingTransactions() {
      LogTrace.Method.Enter(this, "CancelPendingTransactions");

      // The flag is cleared first so that handlers of the failed requests below see the driver as
      // offline.
      _connectionEstablished = false;

      int count;
      // Fails the queued items one at a time. The lock is held only for the dequeue, so each
      // Failed callback runs without it. The loop ends once a dequeue leaves the count at 0, and
      // with an empty queue it makes one pass with no item. An item queued by a callback after the
      // last dequeue stays queued.
      do {
        RequestItem ri = null;
        lock (_queue) {
          if (_queue.Count > 0)
            ri = _queue.Dequeue();
          count = _queue.Count;
        }

        if (ri != null)
          ri.Failed(new AlvatecCommNotAllowedException());
      } while (count > 0);

      LogTrace.Method.TerminateNormally(this, "CancelPendingTransactions");
    }

    #region Client notification methods

    private void OnlineNotification() {
      LogTrace.Method.Enter(this, "OnlineNotification");

      // Starts the open-connection sequence in _sequenceDomain and does not wait for it to finish.
      var sequenceContextCoRoutine = new SequenceContext(_sequenceDomain);
      Sequence_OnlineTransactionManagementServerOpenConnection(sequenceContextCoRoutine);
    }

    private void OfflineNotification() {
      LogTrace.Method.Enter(this, "OfflineNotification");

      var sequenceContextCoRoutine = new SequenceContext(_sequenceDomain);
      Sequence_OnlineTransactionManagementServerCloseConnection(sequenceContextCoRoutine);
    }

    #endregion

    /// <summary>
    /// (Low-Level) Connects to ALVATEC - locks ALVATEC if necessary and handles the
    /// first pending connect request.
    /// </summary>
    private void TryOpenConnection() {
      LogTrace.Method.Enter(this, "TryOpenConnection");

      // Default error for the open failure. It stays NotConnected with exception code 0 unless a
      // refused open supplies its own codes.
      var err = new MBError(MBProtocol.NotConnected, 0, 0);

      // The first open locks the ALVATEC after the revision check. If that fails, IsLocked stays false
      // and the open is refused with TXCom.
      if (!_alvatec.IsLocked())
        AlvatecGetRevisionAndLock();
      CoDIAException result;
      if (_alvatec.IsLocked()) {
        DbC.Assert(this, _connections.Count == 0, "no client should be in the opened list when OpenCommResponsePositive!");
        DbC.Assert(this, _firstOpenRequestItem != null, "no client to respond to");

        AlvatecConnectionHandle handle = null;
        // With the lock held, the parked request takes the same path as a connect while online. On
        // success its handle is stored on the item and ConnectSuccess is sent;
        // OpenCommResponsePositive answers the client later.
        GoOnHandlingConnectRequest(out result, ref handle, _firstOpenRequestItem);
        if (result.IsSuccess()) {
          _firstOpenRequestItem.SetConnectionHandle(handle);
          Send(CommDriverStateMachineBase.EventID.ConnectSuccess);

          LogTrace.Method.TerminateNormally(this, "TryOpenConnection");
          return;
        }

        // A refused open brings its own protocol and exception codes into the error shown and
        // sent.
        if (result is AlvatecCannotOpenCommunicationException) {
          var ex = result as AlvatecCannotOpenCommunicationException;
          err = new MBError(ex.ErrorCode, ex.ExceptionCode, 0);
        }

        // Always release lock
        CoDIAException unlockError;
        if (_alvatec.IsLocked()) {
          LogTrace.Method.Call(this, "IAlvatecServer.Unlock");
          _alvatec.Unlock(out unlockError);
          if (!unlockError.IsSuccess())
              Log.Warn(this, "IAlvatecServer.Unlock failed");
        }

        // The user sees the open failure with the requested port and MODBUS address.
        var p = (ModbusOpenRequestParameters) _firstOpenRequestItem.Parameters;
        UiShowAlvatecOpenError(p, err, p.ComPortName, p.ModbusAddress);
      } else {
        // Reached when locking failed. The cause is NotConnected with TXCom, but err keeps
        // exception code 0.
        result = new AlvatecCannotOpenCommunicationException(MBProtocol.NotConnected, (uint) AlvatecErrorCodes.TXCom);
      }

      // ConnectFail carries the cause and the exception code. They match the two arguments that
      // OpenCommResponseNegative reads as args[0] and args[1].
      Send(CommDriverStateMachineBase.EventID.ConnectFail, result, err.ExceptionCode);

      LogTrace.Method.TerminateAbnormal(this, "TryOpenConnection", result);
    }

    protected override void OpenCommResponseNegative(object[] args) {
      LogTrace.Method.Enter(this, "OpenCommResponseNegative", args);

      // No connection exists at this point, because TryOpenConnection adds one only on success.
      DbC.Assert(this, _connections.Count == 0, "no client should be in the opened list when OpenCommResponseNegative!");
      DbC.Assert(this, _firstOpenRequestItem != null, "no client to respond to");
      DbC.Assert(this, args != null && args.Length == 2, "wrong arguments!");

      var reason = args[0] as CoDIAException;
      var error = (uint) args[1];

      OpenRequestItem ori = _firstOpenRequestItem;
      _firstOpenRequestItem = null;
      var p = (AlvatecOpenRequestParameters) ori.Parameters;

      // Answers and clears the parked open request with the failure reason, echoing port, address
      // and connect type together with the exception code.
      var ret = new AlvatecOpenResponseParameters(p.ComPortName, p.ModbusAddress, p.ConnectType, error);
      ori.Response(reason, ret);

      LogTrace.Method.TerminateNormally(this, "OpenCommResponseNegative");
    }

    protected override void OpenCommResponsePositive(object[] args) {
      LogTrace.Method.Enter(this, "OpenCommResponsePositive", args);

      // Runs after TryOpenConnection has succeeded. Exactly one connection exists, the one just
      // added for the parked request, which is answered with success and exception code 0.
      DbC.Assert(this, _connections.Count == 1, "only 1 client should be in the opened list when OpenCommResponsePositive!");
      DbC.Assert(this, _firstOpenRequestItem != null, "no client to respond to");

      var p = (AlvatecOpenRequestParameters) _firstOpenRequestItem.Parameters;
      DbC.Assert(this, p!=null, "no OpenRequestParameters!");

      OpenRequestItem ori = _firstOpenRequestItem;
      _firstOpenRequestItem = null;
      DbC.Assert(this, ori.ConnectionHandle != null, "OpenCommResponsePositive: No connection handle for new connection");

      var ret = new AlvatecOpenResponseParameters(p.ComPortName, p.ModbusAddress, p.ConnectType, 0);
      ori.Response(CoDIAException.Success, ret);

      LogTrace.Method.TerminateNormally(this, "OpenCommResponsePositive");
    }

    protected override void CancelPendingTransactions(object[] args) {
      LogTrace.Method.Enter(this, "CancelPendingTransactions", args);
      CancelPendingTransactions();
      LogTrace.Method.TerminateNormally(this, "CancelPendingTransactions");
    }

    protected override void CommErrorCancelPendingTransactions(object[] args) {
      LogTrace.Method.Enter(this, "CommErrorCancelPendingTransactions", args);

      CancelPendingTransactions();
      // A null request makes HandleCommError remove every listed handle. Each client gets
      // ConnectionAbortedNotification, and the queued requests for those handles fail.
      HandleCommError(null, null);  // this will generate a ConnectionAbortedNotification for all (i.e. for 0 or 1) clients still connected
      DbC.Assert(this, _connections.Count == 0, "SendConnectionAbortedNotification: HandleCommError did not remove all clients");

      LogTrace.Method.TerminateNormally(this, "CommErrorCancelPendingTransactions");
    }

    protected override void CloseCommunicationResponse(object[] args) {
      LogTrace.Method.Enter(this, "CloseCommunicationResponse", args);

      DbC.Assert(this, _connections.Count == 1, "must have 1 open client when closing per request!");
      DbC.Assert(this, _lastCloseRequestItem != null, "_lastCloseRequestItem not set");

      // Answers the deferred last close with parameters from the single remaining handle, then
      // empties the list.
      CloseResponseParameters ret = GetCloseResponseParameters(_connections[0]);
      _lastCloseRequestItem.Response(CoDIAException.Success, ret);

      _connections.Clear();

      LogTrace.Method.TerminateNormally(this, "CloseCommunicationResponse");
    }

    private CloseResponseParameters GetCloseResponseParameters(AlvatecConnectionHandle handle) {
      // The parameters depend on the handle type. MODBUS handles report port and address, port
      // handles report the port with address 0, and any other handle gets empty parameters.
      if (handle is AlvatecModbusConnectionHandle) {
        var h = handle as AlvatecModbusConnectionHandle;
        return new AlvatecCloseResponseParameters(h.PortName, h.ModbusAddress, 0);
      }
      if (handle is AlvatecPortConnectionHandle) {
        var h = handle as AlvatecPortConnectionHandle;
        return new AlvatecCloseResponseParameters(h.PortName, 0, 0);
      }
      return new AlvatecCloseResponseParameters();
    }

    private AbortResponseParameters GetAbortResponseParameters(AlvatecConnectionHandle handle)
    {
      // Same type dispatch for aborts. MODBUS and port handles get ModbusAbortResponseParameters,
      // and other handles fall back to AlvatecAbortResponseParameters.
      if (handle is AlvatecModbusConnectionHandle)
      {
        var h = handle as AlvatecModbusConnectionHandle;
        return new ModbusAbortResponseParameters(h.PortName, h.ModbusAddress, 0);
      }
      if (handle is AlvatecPortConnectionHandle)
      {
        var h = handle as AlvatecPortConnectionHandle;
        return new ModbusAbortResponseParameters(h.PortName, 0, 0);
      }
      return new AlvatecAbortResponseParameters();
    }

    protected override void EntryConnectionEstablished()
    {
      LogTrace.Method.Enter(this, "EntryConnectionEstablished");
      // Marks the driver online and posts the open notification. ExitConnectionEstablished below
      // clears the flag and posts the close notification.
      _connectionEstablished = true;

      OnlineNotification();

      LogTrace.Method.TerminateNormally(this, "EntryConnectionEstablished");
    }

    protected override void ExitConnectionEstablished()
    {
      LogTrace.Method.Enter(this, "ExitConnectionEstablished");
      _connectionEstablished = false;

      OfflineNotification();

      LogTrace.Method.TerminateNormally(this, "ExitConnectionEstablished");
    }

    protected override void EntryNoConnection_EstablishConnection() {
      LogTrace.Method.Enter(this, "EntryNoConnection_EstablishConnection");
      
      // Entering EstablishConnection immediately tries to lock and open. The outcome reaches the
      // state machine as ConnectSuccess or ConnectFail.
      TryOpenConnection();

      LogTrace.Method.TerminateNormally(this, "EntryNoConnection_EstablishConnection");
    }

    protected override void EntryConnectionEstablished_Disconnecting_CommAllowed() {
      LogTrace.Method.Enter(this, "EntryConnectionEstablished_Disconnecting_CommAllowed");

      // The unlock happens before Disconnected is sent, so the ALVATEC is free before the state
      // machine leaves this state.
      if (_alvatec.IsLocked()) {
        LogTrace.Method.Call(this, "IAlvatecServer.Unlock");
          CoDIAException result;
        _alvatec.Unlock(out result);
        if (!result.IsSuccess())
          Log.Warn(this, "IAlvatecServer.Unlock failed", result);
      }
      Send(EventID.DisconnectSuccess);

      LogTrace.Method.TerminateNormally(this, "EntryConnectionEstablished_Disconnecting_CommAllowed");
    }

    protected override void EntryConnectionEstablished_Disconnecting_CommNotAllowed() {
      LogTrace.Method.Enter(this, "EntryConnectionEstablished_Disconnecting_CommNotAllowed");

      // Runs when comm has been withdrawn while connected. If the server is not locked, nothing is
      // sent from here.
      if (_alvatec.IsLocked()) {
        LogTrace.Method.Call(this, "IAlvatecServer.Unlock");
        CoDIAException result;
        _alvatec.Unlock(out result);
        if (!result.IsSuccess())
          Log.Warn(this, "IAlvatecServer.Unlock failed", result);

        // Disconnected is sent only when the ALVATEC was locked, unlike in the CommAllowed variant.
        Send(EventID.DisconnectSuccess);
      }

      LogTrace.Method.TerminateNormally(this, "EntryConnectionEstablished_Disconnecting_CommNotAllowed");
    }

    protected override void EntryConnectionEstablished_WaitPendingTransactions() {
        LogTrace.Method.Enter(this, "EntryConnectionEstablished_WaitPendingTransactions");

        // LastTransaction is sent only when the queue is empty. A non-empty queue is treated as a
        // contract failure, and no event is sent.
        if (_queue.Count == 0) {
            Send(EventID.LastTransaction);
        } else {
            DbC.Fail(this, "_queue not empty when disconnecting!");
        }

        LogTrace.Method.TerminateNormally(this, "EntryConnectionEstablished_WaitPendingTransactions");
    }

    protected override void EntryNoConnection_CommNotDesired_CommAllowed() {
      LogTrace.Method.Enter(this, "EntryNoConnection_CommNotDesired_CommAllowed");
      // _commAllowed records which CommNotDesired substate the machine entered.
      // HandleConnectRequest refuses opens while it is false.
      _commAllowed = true;
      LogTrace.Method.TerminateNormally(this, "EntryNoConnection_CommNotDesired_CommAllowed");
    }

    protected override void EntryNoConnection_CommNotDesired_CommNotAllowed() {
      LogTrace.Method.Enter(this, "EntryNoConnection_CommNotDesired_CommNotAllowed");
      _commAllowed = false;
      LogTrace.Method.TerminateNormally(this, "EntryNoConnection_CommNotDesired_CommNotAllowed");
    }


    /// <summary>
    /// The revision is read before locking. A revision other than the expected one blocks the lock
    /// only while FailOnOutdatedAlvatec is true; otherwise the user is just informed. Success is
    /// visible to callers only through _alvatec.IsLocked().
    /// </summary>
    private void AlvatecGetRevisionAndLock() {
      LogTrace.Method.Enter(this, "AlvatecGetRevisionAndLock");
      bool ret = false;

      // Check and Update ALVATEC protocol revision
      LogTrace.Method.Call(this, "IAlvatecServer.GetRevision", _lockTimeout);
      CoDIAException result;
      AlvatecProtocolRevision revision = _alvatec.GetRevision(out result);

      // A failed revision read shows the server as unavailable, and no lock is attempted.
      if (!result.IsSuccess())
      {
        UiShowAlvatecCommError(result, ModbusUserInteraction.Message.AlvatecServerNotAvailable, result);
      }
      else
      {
        bool alvatecRevisionOk = true;
        if (revision.LogicalRevision != _expectedProtocolRevision)
        {
            // Both branches show the outdated message. Only the flag decides whether locking goes
            // on.
            if (_failOnOutdatedAlvatec)
            {
                alvatecRevisionOk = false;
                UiShowAlvatecCommError(revision, ModbusUserInteraction.Message.AlvatecServerOutdated, null);
            }
            else
            {
                UiShowAlvatecCommError(revision, ModbusUserInteraction.Message.AlvatecServerOutdated, null);
            }
        }

        if (alvatecRevisionOk)
        {
          LogTrace.Method.Call(this, "IAlvatecServer.Lock", _lockTimeout);
          _alvatec.Lock(out result, _lockTimeout);
          // Locking counts as failed if the call reports an error or if IsLocked is still false
          // afterwards.
          if (!result.IsSuccess() || !_alvatec.IsLocked())
          {
            // Logical revisions up to 2 get a separate message for a failed lock.
            if ((int) revision.LogicalRevision <= 2)
            {
              UiShowAlvatecCommError(result, ModbusUserInteraction.Message.AlvatecServerLockingFailedOldAlvatec, result);
            }
            else
            {
              UiShowAlvatecCommError(result, ModbusUserInteraction.Message.AlvatecServerLockingFailed, result);
            }
          }
          else
            ret = true;
        }
      }
      // ret only feeds the trace. Callers learn the outcome from IsLocked.
      LogTrace.Method.TerminateNormally(this, "AlvatecGetRevisionAndLock", ret);
    }

    /// <summary>
    /// Sets the proxy property of the alvatec object according to the settings.
    /// </summary>
    /// <param name="alvatec">The alvatec object to change.</param>
    /// <param name="alvatecProxyType">The type of the proxy setting.</param>
    /// <param name="alvatecProxyAddress">The proxy address.</param>
    /// <param name="alvatecProxyPort">The proxy port.</param>
    private void SetProxy(IAlvatecServer alvatec, enumSoapProxy alvatecProxyType, string alvatecProxyAddress, ushort alvatecProxyPort) {
      LogTrace.Method.Enter(this, "SetProxy", alvatec, alvatecProxyType, alvatecProxyAddress, alvatecProxyPort);
      // NoProxy sets an empty WebProxy so the system proxy is bypassed, and DefaultProxy takes the
      // system settings. ManualProxy builds "address:port", for example "proxyhost" and 8080 give
      // "proxyhost:8080". If WebProxy rejects that string, it falls back to no proxy.
      switch (alvatecProxyType)
      {
        case enumSoapProxy.NoProxy:
          alvatec.Proxy = new System.Net.WebProxy(); //will NOT attempt to use the system proxy parameters
          break;
        case enumSoapProxy.DefaultProxy:
          alvatec.Proxy = System.Net.WebRequest.GetSystemWebProxy();
          break;
        case enumSoapProxy.ManualProxy:
          string adr = alvatecProxyAddress + ':' + alvatecProxyPort.ToString(CultureInfo.InvariantCulture);
          try
          {
            alvatec.Proxy = new System.Net.WebProxy(adr);
          }
          catch (Exception ex)
          {
            Log.Warn(this, "invalid manual proxy address: " + adr, ex);
            alvatec.Proxy = new System.Net.WebProxy();
          }
          break;

        default:
          DbC.Fail(this, "Proxy type: unknown enum member: " + alvatecProxyType);
          break;
      }
      LogTrace.Method.TerminateNormally(this, "SetProxy");
    }

    #endregion

    /// <summary>
    /// Moves the worker's exception to the sequence thread as the single sequence parameter.
    /// </summary>
    private void Sequence_ThrowIntoCodiaThread(SequenceContext context, Exception exceptionCaughtInOwnThread) {
      var sequenceContextCoRoutine = new SequenceFunction(Sequence_ThrowIntoCodiaThread_Proxy_C7A18190);

      if (context == null)
        context = new SequenceContext();

      if (context.IsDisposed())
        throw (new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again."));

      context.ContextInformation.SequenceFunction = sequenceContextCoRoutine;

      var parameters = new object[1];
      parameters[0] = exceptionCaughtInOwnThread;
      CoRoutine.ExecuteSequence(context, parameters);
    }

    [SequenceImplementationFound(SequenceSynchronizationType.Request)]
    private void Sequence_ThrowIntoCodiaThread_Proxy_C7A18190(SequenceContext context) {
      var parameters = context.SequenceParameters;
      Sequence_ThrowIntoCodiaThread_Impl_C7A18190(context, (Exception) parameters[0]);
    }

    void Sequence_ThrowIntoCodiaThread_Impl_C7A18190(SequenceContext context, Exception exceptionCaughtInOwnThread) {
      CoDIAException ex = default(CoDIAException);
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      // On re-entry the wrapper exception pushed before the yield is popped.
      if (context.ExecutionPosition != 0) { ex = (CoDIAException) context.PopObject(); }
      if (context.ExecutionPosition != 1) {
        if (context.ExecutionPosition>1) { throw new ExecutionFinishedException(); }

        if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) { Debugger.Break(); }

        // Wraps the worker exception. With a system failure client, it is reported as fatal and
        // the sequence ends there. Otherwise it round-trips through the timer server and then
        // rethrows the wrapper on the sequence thread.
        ex = new CoDIAException("Exception caught in ALVATEC worker thread", exceptionCaughtInOwnThread);
      if (_systemFailureClient != null) {
        _systemFailureClient.FatalErrorNotification(_sequenceDomain, ex);
        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        return;
      } else {
      // waiting for service response code block start
      _timerServer.SynchronizeRequest(context.RequestIdentifier);
      context.Yield();
      if (!context.WaitForResponse(1)) {
        context.BreakAfterYield = true;
      } else {
        context.PushObject(ex);

        ((object[]) context.SequenceParameters)[0] = exceptionCaughtInOwnThread;	// "ExceptionCaughtInOwnThread" is used in the call so that the TimeoutNotification can be used in an "<Indirect_Call>"
        return;
      }
      }
    }

      if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) { Debugger.Break(); }

      throw ex;
    }

    protected void AlvatecServerWorkerThreadCatcher() {
      // Every exception from the worker loop is caught, so the thread itself ends normally. The
      // exception is kept for ExceptionCaughtInOwnThread and forwarded to the sequence thread.
      // When the loop throws before its end, Sequence_ThreadStopped is not posted.
      try {
        AlvatecServerWorkerThread();
      } catch (Exception ex) {
        _exceptionCaughtInOwnThread = ex;
      }

      if (_exceptionCaughtInOwnThread != null)
        Sequence_ThrowIntoCodiaThread(new SequenceContext(_sequenceDomain), _exceptionCaughtInOwnThread);
    }

    protected virtual IAlvatecServer InstantiateAlvatecServerProxy() {
        // Virtual, so a derived class can supply another IAlvatecServer. It is called once each
        // time a worker thread starts.
        return new AlvatecServerProxy(_sequenceDomain, _timerServer);
    }

    /// <summary>
    /// Main loop of the worker thread. The outer loop rebuilds the SOAP endpoint after a restart.
    /// The inner loop sleeps until it is woken or the lock-refresh interval passes, then drives the
    /// state machine and drains the queue. Both loops assume every connection is closed and the ALVATEC
    /// is unlocked before they leave.
    /// </summary>
    protected void AlvatecServerWorkerThread() {
      LogTrace.Method.Enter(this, "AlvatecServerWorkerThread");
      
      // The proxy is created on the worker thread, so _alvatec stays null until the first request
      // starts the thread. StopThread asserts exactly this for an unstarted thread.
      _alvatec = InstantiateAlvatecServerProxy();

      do {
        _restart = false;
        // The refresh clock restarts with every outer pass, right after the endpoint is applied
        // again.
        var timeLastRefreshLock = DateTime.Now;

        string url = "http://" + _alvatecIpAddress + ":" + _alvatecTcpPort + "/";
        LogTrace.Trace(this, "AlvatecServerWorkerThread: ALVATEC address: " + url);
        _alvatec.Url = url;
        _alvatec.Timeout = _SoapTimeoutStd;
        SetProxy(_alvatec, _alvatecProxyType, _alvatecProxyAddress, _alvatecProxyPort);

        while (!_exit && !_restart) {
          int count;
          lock (_queue) {
            count = _queue.Count;
          }
          // The thread waits only when the queue is empty, so queued work is not delayed. The wait
          // ends on the trigger or after the refresh interval.
          if (count < 1)
            _trigger.WaitOne(_refreshLockTimeout, false);
          ExecuteStatemachine();

          // Handle Refresh Stuff. NOTE: sometime we get EventEstablishConnection AND
          // OpenCommRequest. Establishing the connection establishes the lock.
          // We wake up through the trigger, re-establish the lock and have an open request pending
          if (_alvatec.IsLocked() && !_exit && !_restart) {
            // Example with the default timeout: the interval is 10000 ms, and if 12000 ms have
            // passed the lock is refreshed and the clock reset. A failed refresh is only logged,
            // and the clock is reset anyway.
            TimeSpan diff = DateTime.Now - timeLastRefreshLock;
            if (diff.TotalMilliseconds > _refreshLockTimeout) {
              LogTrace.Method.Call(this, "IAlvatecServer.RefreshLock because of timeout after trigger");
              CoDIAException refreshLockError;
              _alvatec.RefreshLock(out refreshLockError);
              if (!refreshLockError.IsSuccess())
                Log.Warn(this, "IAlvatecServer.RefreshLock failed", refreshLockError);
              timeLastRefreshLock = DateTime.Now;
            }
          }

          // Handle requests
          if (!_restart) {
            // Drains the queue one item at a time and steps the state machine before each item, so
            // events sent by the previous item take effect first. The lock is held only for the
            // dequeue. The count is read again afterwards because a handler may take items out or
            // replace the queue.
            do {
              ExecuteStatemachine();
            
              RequestItem ri = null;

              lock (_queue) {
                if (_queue.Count > 0)
                  ri = _queue.Dequeue();
                count = _queue.Count;
              }

              if (ri != null) {
                HandleRequestItem(ri);
                lock (_queue) {
                  count = _queue.Count;
                }
              }
            } while (count > 0);
          }
          ExecuteStatemachine();
        } //inner: while (!_exit && !_restart)

        // The loop is expected to end only after every connection is closed and the server is
        // unlocked. The unlock below still runs if that did not happen.
        DbC.Assert(this, _connections.Count == 0, "Not all ADMs were disconnected before restarting or shutting down!");
        DbC.Assert(this, !_alvatec.IsLocked(), "ALVATEC was not unlocked before restarting or shutting down!");

        // Always release lock
        if (_alvatec.IsLocked()) {
          LogTrace.Method.Call(this, "IAlvatecServer.AlvatecUnlock");
            CoDIAException result;
          _alvatec.Unlock(out result);
          if (!result.IsSuccess())
            Log.Warn(this, "IAlvatecServer.AlvatecUnlock failed", result);
          DbC.Assert(this, !_alvatec.IsLocked(), "ALVATEC unlock failed!");
        }

      } while (!_exit);

      DbC.Assert(this, _queue.Count == 0, "exiting thread but queue is not empty!");

      // With no pending StopThread id, as in StopThreadAndJoin, no sequence is posted and the
      // caller joins the thread directly.
      if (_stopThreadRequestId != -1) {
        // _workerThread.Join() will be called in Sequence_ThreadStopped()
        // _workerThread = null; by Sequence_ThreadStopped

        Sequence_ThreadStopped(new SequenceContext(_sequenceDomainShutdown));
      }

      LogTrace.Method.TerminateNormally(this, "AlvatecServerWorkerThread");
    }


    private void HandleRequestItem(RequestItem ri) {
      LogTrace.Method.Enter(this, "HandleRequestItem", ri);

      // Dispatches on the runtime type. Any other RequestItem is a contract failure.
      if (ri is TransactionRequestItem)
        HandleTransactionRequest((TransactionRequestItem) ri);
      else if (ri is OpenRequestItem)
        HandleConnectRequest((OpenRequestItem) ri);
      else if (ri is CloseRequestItem)
        HandleDisconnectRequest((CloseRequestItem) ri);
      else
        DbC.Fail(this, "Invalid RequestItem: " + ri);

      LogTrace.Method.TerminateNormally(this, "HandleRequestItem");
    }

    private void CheckCommunicationSettings(OpenRequestItem ri) {
      // A request without an IP address names no endpoint and is accepted. Otherwise every
      // endpoint field must equal the active settings, because only one server connection exists
      // while online.
      var p = (AlvatecOpenRequestParameters) ri.Parameters;
      if (p.IpAddress == null)
        return;

      DbC.Assert(this, p.IpAddress == _alvatecIpAddress, "Invalid IP address while already online");
      DbC.Assert(this, p.TcpPort == _alvatecTcpPort, "Invalid TCP port while already online");
      DbC.Assert(this, p.ProxyType == _alvatecProxyType, "Invalid proxy type while already online");
      DbC.Assert(this, p.ProxyAddress == _alvatecProxyAddress, "Invalid proxy address while already online");
      DbC.Assert(this, p.ProxyPort == _alvatecProxyPort, "Invalid proxy port while already online");
    }

    /// <summary>
    /// Handles all driver connect requests.
    /// </summary>
    /// <param name="ri">The request item in question.</param>
    private void HandleConnectRequest(OpenRequestItem ri) {
      LogTrace.Method.Enter(this, "HandleConnectRequest", ri);

      // Refused at once while the state machine is in a CommNotAllowed state.
      if (!_commAllowed) {
        ri.Failed(new AlvatecCommNotAllowedException());
        return;
      }

      // While online, the request is handled in place. It must target the same ALVATEC endpoint that
      // is already open.
      if (IsOnline()) {
        uint exceptionCode = 0;
        AlvatecConnectionHandle handle = null;
        // Handled synchronously while online. The endpoint must match, and the request is answered
        // right here.
        CheckCommunicationSettings(ri);
        CoDIAException result;
        GoOnHandlingConnectRequest(out result, ref handle, ri);
        // Only a refused open brings an exception code into the response. Any other result leaves
        // it at 0.
        if (result is AlvatecCannotOpenCommunicationException)
          exceptionCode = ((AlvatecCannotOpenCommunicationException) result as AlvatecCannotOpenCommunicationException).ExceptionCode;
        var p = (AlvatecOpenRequestParameters) ri.Parameters;
        var ret = new AlvatecOpenResponseParameters(p.ComPortName, p.ModbusAddress, p.ConnectType, exceptionCode);
        // The handle stays null on every failure path, because GoOnHandlingConnectRequest sets it
        // only after a connection is recorded.
        ri.Response(result, ret, handle);
        if (result.IsSuccess()) {
          LogTrace.Method.TerminateNormally(this, "HandleConnectRequest", result);
        }
        else {
          LogTrace.Method.TerminateAbnormal(this, "HandleConnectRequest", result);
        }
      } else {
        // While offline, the request's endpoint settings become the active ones (a request that
        // names no ALVATEC, a port's MODBUS open, keeps the default ALVATEC) and the request is
        // parked until the state machine has locked the ALVATEC.
        var p = (AlvatecOpenRequestParameters) ri.Parameters;
        // While offline, a request that names an endpoint switches the active settings before it
        // is parked.
        if (p.IpAddress != null)
          SetAlvatecIpSettings(p.IpAddress, p.TcpPort, p.ProxyAddress, p.ProxyPort, p.ProxyType);

        // Only one open may wait for the connection at a time. The next one is accepted only after
        // the state machine has answered it.
        DbC.Assert(this, _firstOpenRequestItem == null, "_firstOpenRequestItem already set!");
        _firstOpenRequestItem = ri;
        Send(CommDriverStateMachineBase.EventID.CommDesired);

        LogTrace.Method.TerminateNormally(this, "HandleConnectRequest", "deferred: have to go online first");
      }
    }

    /// <summary>
    /// Handles a connect request when IsOnline() == true.
    /// </summary>
    private void GoOnHandlingConnectRequest(out CoDIAException result, ref AlvatecConnectionHandle handle, OpenRequestItem ri) {
      LogTrace.Method.Enter(this, "GoOnHandlingConnectRequest", ri);
      result = CoDIAException.Success;

      var p = (AlvatecOpenRequestParameters) ri.Parameters;

      // Classifies the request. The PORT connect type opens a port. Otherwise a COM port name or a
      // non-broadcast address opens a MODBUS device. Anything else registers a plain connection
      // without ConnectDma. Example: connect type not PORT, ComPortName null and ModbusAddress
      // equal to BroadCastAddress give a plain connection.
      bool openModbus = false;
      bool openPort = (p.ConnectType == (int) OutputTableInterface.EAlvatecConnectType.PORT);
      if (!openPort)
        if (p.ComPortName != null || p.ModbusAddress != MBProtocol.BroadCastAddress)
          openModbus = true;
      
      DbC.Assert(this, _commAllowed, "comm not allowed here? this can't be!");
      DbC.Assert(this, _connectionEstablished || _connections.Count == 0,
          "no connection established here? then there should be no clients connected!!");

      // A duplicate open for the same address and port (MODBUS) or the same port (PORT) fails with
      // AlreadyInUse before the server is asked.
      if (openModbus) {
        if (_connections.Find(p.ModbusAddress, p.ComPortName) != null)
          result = new AlvatecCannotOpenCommunicationException(MBProtocol.NotConnected, (uint) AlvatecErrorCodes.AlreadyInUse);
      }
      else if (openPort && _connections.Find(p.ComPortName) != null)
        result = new AlvatecCannotOpenCommunicationException(MBProtocol.NotConnected, (uint) AlvatecErrorCodes.AlreadyInUse);

      if (result.IsSuccess()) {
        DbC.Assert(this, _alvatec.IsLocked(), "not connected to ALVATEC!");
        // The first connection runs the full configuration check, which may replace the server's
        // configuration. Later connections only check that their port exists in it.
        if (_connections.Count == 0)
          HandleCheckConfiguration(out result, ((ModbusOpenRequestParameters) ri.Parameters).ComPortName);
        else
          CheckConfigOkForPort(out result, ((ModbusOpenRequestParameters) ri.Parameters).ComPortName, null);
      }

      if (result.IsSuccess()) {
        if (openModbus || openPort) {
          var portHandle = new PortHandle(((ModbusOpenRequestParameters) ri.Parameters).ComPortName);
          var dmaHandle = new DmaHandle(((ModbusOpenRequestParameters) ri.Parameters).ModbusAddress);
          // The connection is recorded in _connections only after ConnectDma succeeds.
          _alvatec.ConnectDma(out result, portHandle, dmaHandle, ((ModbusOpenRequestParameters) ri.Parameters).ConnectType);
          if (result.IsSuccess()) {
            if (openPort)
              handle = _connections.Add(ri.Client, ri.ConnectionName, ri.ClientRef, p.IpAddress, p.TcpPort, p.ProxyAddress, p.ProxyPort, p.ProxyType, p.ComPortName);
            else
              handle = _connections.Add(ri.Client, ri.ConnectionName, ri.ClientRef, p.IpAddress, p.TcpPort, p.ProxyAddress, p.ProxyPort, p.ProxyType, p.ModbusAddress, p.ComPortName, p.ConnectType);
          }
          else {
            // A failed ConnectDma is rewrapped as AlvatecCannotOpenCommunicationException. It
            // keeps the server's codes when it has them, or NotConnected/GeneralFail otherwise. A
            // lost connection also runs ConnectionLost.
            ushort errorCode = MBProtocol.NotConnected;
            uint exceptionCode = (uint) AlvatecErrorCodes.GeneralFail;
            if (result is AlvatecCommunicationException) {
              errorCode = (result as AlvatecCommunicationException).ErrorCode;
              exceptionCode = (result as AlvatecCommunicationException).ExceptionCode;

              if (result is AlvatecCommunicationLostException)
                ConnectionLost(result);
            }
              result = new AlvatecCannotOpenCommunicationException(errorCode, exceptionCode, result);
          }
        }
        else
          handle = _connections.Add(ri.Client, ri.ConnectionName, ri.ClientRef, p.IpAddress, p.TcpPort, p.ProxyAddress, p.ProxyPort, p.ProxyType);
      }
      else {
        // Every failure from the checks above, except a ProtocolMismatch refusal, becomes
        // ConfigurationError. Its exception code is TxComFailed unless the inner error is an
        // AlvatecCommunicationException with PortConfigConflict.
        if (!(result is AlvatecCannotOpenCommunicationException)
            || (result as AlvatecCannotOpenCommunicationException).ExceptionCode != (uint) CommunicationAdmMod.ProtocolMismatch) {
          uint exceptionCode = (uint) AlvatecErrorCodes.TxComFailed;
          if (result is AlvatecCommunicationException) {
            var e = result as AlvatecCommunicationException;
            if (e.ExceptionCode == (uint) AlvatecErrorCodes.PortConfigConflict)
              exceptionCode = e.ExceptionCode;
          }

          result = new AlvatecCannotOpenCommunicationException(MBProtocol.ConfigurationError, exceptionCode, result);
        }
      }

      if (result.IsSuccess()) {
        LogTrace.Method.TerminateNormally(this, "GoOnHandlingConnectRequest");
      }
      else {
        LogTrace.Method.TerminateAbnormal(this, "GoOnHandlingConnectRequest", result);
      }
    }

    /// <summary>
    /// Runs on the worker thread but needs an answer from the sequence thread. It reads the server
    /// configuration, clears the slot, starts Sequence_CheckConfiguration, and then blocks while it
    /// polls the slot. Each wait that times out refreshes the lock, so the lock does not expire
    /// while the answer is pending.
    /// </summary>
    private void HandleCheckConfiguration(out CoDIAException result, string comPortName) {
      LogTrace.Method.Enter(this, "HandleCheckConfiguration");

      // Calls subroutine ControlConfiguration in interaction. The subroutine takes care about forwarding the call to
      // CheckConfigurationRequest and calling the alvatecManager.CheckConfiguration function afterwards. (for consistency reasons).
      ALVATECConfig config = _alvatec.GetConfiguration(out result);
      // When the configuration is null, this method only reports the result of GetConfiguration.
      if (config != null) {
        DbC.Assert(this, result.IsSuccess(), "config != null but result != Success");

        var f = new SequenceContext(_sequenceDomain);

        lock (_checkConfigurationLock) {
          _checkConfigurationResponse = null;
        }

        Sequence_CheckConfiguration(f, config);

        bool gotConfigResdponse = false;
        bool connectionToAlvatecLost = false;
        AlvatecConfigEvaluationClientData.CheckConfigurationResponse response = null;

        // The trigger is shared with AddRequest, so a wake-up may come from a new request and not
        // from the answer. The slot is checked after every wake or timeout, and the loop goes on
        // until it is filled. Queued requests are not handled during this wait.
        while (!gotConfigResdponse) {
          if (!_trigger.WaitOne(_refreshLockTimeout, false)) {
            if (_alvatec.IsLocked()) {
              _alvatec.RefreshLock(out result);
              // A failed refresh is treated as a lost connection, but the loop still waits for the
              // answer.
              if (!result.IsSuccess()) {
                connectionToAlvatecLost = true;
                ConnectionLost(result);
                Log.Warn(this, "IAlvatecServer.RefreshLock failed", result);
              }
            }
          }

          lock (_checkConfigurationLock) {
            response = _checkConfigurationResponse;
            _checkConfigurationResponse = null;
          }
          if (response != null)
            gotConfigResdponse = true;
        }

        DbC.Assert(this, response.CheckConfigAction != enumCheckConfigAction.Invalid, "invalid enumCheckConfigAction!");

        // After a lost connection the refresh error stays the result, and the answer is ignored.
        if (connectionToAlvatecLost)
          DbC.Assert(this, !result.IsSuccess(), "Connection lost but result is success");
        else {
          // Abort refuses the open with NoConfiguration. GoOnWithOldConfiguration checks the port
          // against the current configuration. SetNewConfiguration checks it against the new one
          // before writing that one to the server. A write failure becomes ConfigurationError,
          // keeping the server's exception code unless that code is uint.MaxValue.
          switch (response.CheckConfigAction) {
            case enumCheckConfigAction.Abort:
              result = new AlvatecCannotOpenCommunicationException(MBProtocol.NotConnected, (uint) AlvatecErrorCodes.NoConfiguration);
              break;
            case enumCheckConfigAction.GoOnWithOldConfiguration:
              CheckConfigOkForPort(out result, comPortName, config);
              break;
            case enumCheckConfigAction.SetNewConfiguration:
              CheckConfigOkForPort(out result, comPortName, response.CheckConfigNewConfig);
              if (result.IsSuccess()) {
                _alvatec.SetConfiguration(out result, response.CheckConfigNewConfig);
                if (!result.IsSuccess()) {
                  uint exceptionCode = (uint) AlvatecErrorCodes.TxComFailed;
                  if (result is AlvatecCommunicationException) {
                    AlvatecCommunicationException ex = result as AlvatecCommunicationException;
                    if (ex.ExceptionCode != uint.MaxValue)
                      exceptionCode = ex.ExceptionCode;
                  }
                  result = new AlvatecCannotOpenCommunicationException(MBProtocol.ConfigurationError, exceptionCode, result);
                }
              }
              break;
          }
        }
      }

      if (result.IsSuccess()) {
        DbC.RequireParameterNotNull(this, config);
        LogTrace.Method.TerminateNormally(this, "HandleCheckConfiguration");
      }
      else {
        LogTrace.Method.TerminateAbnormal(this, "HandleCheckConfiguration", result);
      }
    }

    private void CheckConfigOkForPort(out CoDIAException result, string comPortName, ALVATECConfig config) {
      // Only logical revisions below REV_2_3_0 are checked. A newer revision, or a failed revision
      // read, returns the revision result unchanged. The port must appear by exact name in
      // config.Config; otherwise ProtocolMismatch is returned. With a null config, the current
      // configuration is fetched first.
      AlvatecProtocolRevision revision = _alvatec.GetRevision(out result);
      if (result.IsSuccess() && (int) revision.LogicalRevision < (int) EnumAlvatecProtocolRevision.REV_2_3_0) {
        // did not care... but if the port does not exist in the configuration the ADM is not reachable!
        if (config == null) {
          config = _alvatec.GetConfiguration(out result);
          if (!result.IsSuccess()) return;
          DbC.RequireParameterNotNull(this, config);
        }

        bool portExists = false;
        if (config.Config != null) {
          foreach (ConfigPort cp in config.Config) {
            if (cp.Port != null && (cp.Port.Name.Equals(comPortName))) {
              portExists = true;
              break;
            }
          }
        }
        if (!portExists)
          result = new AlvatecCannotOpenCommunicationException(MBProtocol.ConfigurationError, (uint) CommunicationAdmMod.ProtocolMismatch, result);
      }
    }

    private void HandleDisconnectRequest(CloseRequestItem ri) {
      LogTrace.Method.Enter(this, "HandleDisconnectRequest", ri);

      // A close fails at once when the driver is offline or the server is not locked.
      if (!IsOnline()) {
        ri.Failed(new AlvatecCommNotAllowedException());
        LogTrace.Method.TerminateAbnormal(this, "HandleDisconnectRequest", "comm not allowed");
        return;
      }
      
      if (!_alvatec.IsLocked()) {
        ri.Failed(new AlvatecCommNotAllowedException((uint) AlvatecErrorCodes.NoConnection, "ALVATEC is not locked"));
        LogTrace.Method.TerminateAbnormal(this, "HandleDisconnectRequest", "ALVATEC is not locked");
        return;
      }

      var p = (AlvatecCloseRequestParameters) ri.Parameters;

      // Only MODBUS and port handles have a device to disconnect on the server; plain connections
      // skip DisconnectDma. A failed disconnect is logged, and a lost connection runs
      // ConnectionLost, but the close still goes on.
      bool closeModbus = (ri.ConnectionHandle is AlvatecModbusConnectionHandle);
      bool closePort = (ri.ConnectionHandle is AlvatecPortConnectionHandle);

      if (closeModbus || closePort) {
        DbC.Assert(this, _connections.Find(ri.ConnectionHandle) != null ,"can't disconnect ADM that wasn't connected before!");

        var portHandle = new PortHandle(((ModbusCloseRequestParameters) ri.Parameters).ComPortName);
        var dmaHandle = new DmaHandle(((ModbusCloseRequestParameters) ri.Parameters).ModbusAddress);
        CoDIAException result;
        _alvatec.DisconnectDma(out result, portHandle, dmaHandle);
        if (!result.IsSuccess()) {
          Log.Warn(this, "IAlvatecServer.DisconnectDma failed", result);
          if (result is AlvatecCommunicationLostException)
            ConnectionLost(result);
        }
      }

      // When several connections are open, only this handle is removed and the client is answered
      // right away. Closing the last one goes through the state machine, which unlocks the ALVATEC and
      // goes offline.
      if (_connections.Count > 1) {
        AlvatecConnectionHandle handle = _connections.Find(ri.ConnectionHandle);
        if (handle != null)
          _connections.Remove(handle);

        DbC.Assert(this, !closeModbus || _connections.Find(p.ModbusAddress, p.ComPortName) == null,
            "The ADM should not be in the _connections list any more!");

        var ret = new AlvatecCloseResponseParameters(p.ComPortName, p.ModbusAddress, 0);
        ri.Response(CoDIAException.Success, ret);

        LogTrace.Method.TerminateNormally(this, "HandleDisconnectRequest");
      }
      else {
        // The last connection's close is parked, and CommNotDesired hands it to the state machine.
        // CloseCommunicationResponse answers it later.
        _lastCloseRequestItem = ri;
        Send(EventID.CommNotDesired);

        LogTrace.Method.TerminateNormally(this, "HandleDisconnectRequest", "deferred: going offline");
      }
    }



    /// <summary>
    /// Flattens the transactions of all packed items, in order, into one request array.
    /// HandleModbusTransactionRequest maps the DoModbus responses back in the same order. Example:
    /// items with 2 and 3 transactions give 5 requests, at indices 0–1 and then 2–4.
    /// </summary>
    private ModbusRequest[] ConvertMultipleMBRequestsToSingleMBRequest(TransactionRequestItem[] modbusRequests, string comPortName) {
      // find out how many requests there are in total for the given port
      int requestCount = 0;
      foreach (TransactionRequestItem ti in modbusRequests) {
        foreach (TransactionRequestBase transaction in ti.Transactions) {
          var mt = transaction as ModbusTransactionRequest;
          DbC.Assert(this, mt != null, "TransactionRequestBase has invalid type");
          DbC.Assert(this, mt.ComPortName == comPortName, "MODBUS requests can only be packed for the same port!");
          requestCount++;
        }
      }
      DbC.Assert(this, requestCount <= 20, "Max MODBUS packing exceeded!");
      
      // get protocol item for each single MODBUS transaction request
      var mbr = new ModbusRequest[requestCount];
      int mbrIndex = 0;
      foreach (TransactionRequestItem ti in modbusRequests) {
        foreach (TransactionRequestBase transaction in ti.Transactions) {
          // extract single MODBUS request
          var mt = (ModbusTransactionRequest) transaction;
          ModbusRequest mbRequest = mt.ModbusProtocolItem;
          mbr[mbrIndex++] = mbRequest;
        }
      }
      DbC.Assert(this, mbrIndex == requestCount, "Not all requests were converted!");
      return mbr;
    }

    /// <summary>
    /// Checks whether the ADM is connected.
    /// This is checked before any request is passed to ALVATEC.
    /// </summary>
    /// <param name="ri">The TransactionRequestItem in question.</param>
    /// <returns>true if requested client is connected</returns>
    private bool CheckIfTransactionRequestHandleIsValid(TransactionRequestItem ri) {
      LogTrace.Method.Enter(this, "CheckIfTransactionRequestHandleIsValid", ri);
      // Valid only if the list returns a handle for it and that handle equals the request's. A
      // request whose connection was closed or removed fails this check.
      AlvatecConnectionHandle handle = _connections.Find(ri.ConnectionHandle);
      if (handle == null || !handle.Equals(ri.ConnectionHandle)) {
        LogTrace.Method.TerminateNormally(this, "CheckIfTransactionRequestHandleIsValid", false);
        return false;
      }
      LogTrace.Method.TerminateNormally(this, "CheckIfTransactionRequestHandleIsValid", true);
      return true;
    }

    /// <summary>
    /// Checks whether the Modbus ADM is connected.
    /// This is checked before any MODBUS request is passed to ALVATEC.
    /// </summary>
    /// <param name="ri">The TransactionRequestItem in question.</param>
    /// <returns>true if requested modbus ADM is connected</returns>
    private bool CheckIfModbusRequestHandleIsValid(TransactionRequestItem ri) {
      LogTrace.Method.Enter(this, "CheckIfModbusRequestClientIsValid", ri);
      if (!CheckIfTransactionRequestHandleIsValid(ri)) {
        LogTrace.Method.TerminateNormally(this, "CheckIfModbusRequestClientIsValid", false);
        return false;
      }

      // check that handle is modbus handle
      if (!(ri.ConnectionHandle is AlvatecModbusConnectionHandle)) {
        LogTrace.Method.TerminateNormally(this, "CheckIfModbusRequestClientIsValid", false);
        return false;
      }
      // Each transaction must target exactly this handle's MODBUS address and port. One mismatch
      // rejects the whole item.
      var handle = ri.ConnectionHandle as AlvatecModbusConnectionHandle;

      // check modbus addresses and port name of all requests
      foreach (TransactionRequestBase t in ri.Transactions) {
        var mt = (ModbusTransactionRequest) t;
        ModbusRequest mbRequest = mt.ModbusProtocolItem;
        if (mbRequest.ModbusAddress != handle.ModbusAddress || mt.ComPortName != handle.PortName) {
          LogTrace.Method.TerminateNormally(this, "CheckIfModbusRequestClientIsValid", false);
          return false;
        }
      }

      // check max request count
      DbC.Assert(this, ri.Transactions.Length <= _MaxModbusPacking,
          "Only " + _MaxModbusPacking + " MODBUS requests are supported in one call!");

      LogTrace.Method.TerminateNormally(this, "CheckIfModbusRequestClientIsValid", true);
      return true;
    }

    #region TransactionRequestItem(s) handling
    /// <summary>
    /// Handles a TransactionRequestItem.
    /// </summary>
    /// <param name="ri">The TransactionRequestItem in question.</param>
    ///<remarks>
    /// Called from ALVATEC comm thread.
    ///</remarks>
    private void HandleTransactionRequest(TransactionRequestItem ri) {
      LogTrace.Method.Enter(this, "HandleTransactionRequest", ri);

      DbC.Require(this, ri != null, "no TransactionRequestItem given");
      DbC.Require(this, ri.Transactions != null && ri.Transactions.Length > 0, "no Transactions given");

      if (!IsOnline()) {
        ri.Failed(new AlvatecCommNotAllowedException());
        LogTrace.Method.TerminateAbnormal(this, "HandleTransactionRequest", "Communication not allowed");
        return;
      }

      DbC.Assert(this, _commAllowed, "comm not allowed here? this can't be!");
      DbC.Assert(this, _connectionEstablished, "no connection established here? this can't be!");

      // check if handle is valid
      if (!CheckIfTransactionRequestHandleIsValid(ri)) {
        // An unknown handle fails the request. RemoveConnections then notifies the client if the
        // handle was still listed, and fails its other queued requests.
        ri.Failed(new AlvatecDeviceNotLockedException());
        RemoveConnections(ri.ConnectionHandle);
        LogTrace.Method.TerminateAbnormal(this, "HandleTransactionRequest", "device not locked");
        return;
      }

      // Routed by handle type: MODBUS handles, port handles, and all others. The others are plain
      // connections that carry server-level requests.
      if (ri.ConnectionHandle is AlvatecModbusConnectionHandle)
        HandleModbusTransactionRequest(ri);
      else if (ri.ConnectionHandle is AlvatecPortConnectionHandle)
        HandleAlvatecPortTransactionRequest(ri);
      else
        HandleAlvatecTransactionRequest(ri);

      LogTrace.Method.TerminateNormally(this, "HandleTransactionRequest");
    }

    ///<remarks>
    /// Called from ALVATEC comm thread.
    ///</remarks>
    private void HandleAlvatecPortTransactionRequest(TransactionRequestItem ri) {
      LogTrace.Method.Enter(this, "HandleAlvatecPortTransactionRequest", ri);
      
      DbC.Require(this, ri != null, "No request item given");
      DbC.Require(this, ri.Transactions[0] is FFRequest, "Invalid transaction request");

      var handle = ri.ConnectionHandle as AlvatecPortConnectionHandle;
      DbC.Require(this, handle != null, "Invalid handle type");

      // The FF reads and writes run one by one and stop at the first failure, which leaves the
      // later responses null. On failure HandleCommError drops this connection, and others on the
      // same port for a port error. If none remain, CommError goes to the state machine.
      CoDIAException ex = CoDIAException.Success;
      TransactionResponseBase[] res = new TransactionResponseBase[ri.Transactions.Length];
      for (int j = 0; j < ri.Transactions.Length; j++) {
        TransactionRequestBase request = ri.Transactions[j];
        if (request is FFFmsReadRequest) {
          HandleAlvatecPortFFReadRequest(handle, request as FFFmsReadRequest, out res[j], out ex);
          if (ex.IsSuccess())
            continue;
          break;
        }
        if (request is FFFmsWriteRequest) {
          HandleAlvatecPortFFWriteRequest(handle, request as FFFmsWriteRequest, out res[j], out ex);
          if (ex.IsSuccess())
            continue;
          break;
        }
        DbC.Fail(this, "Unknown transaction type: " + request.GetType());
      }
      if (ex.IsSuccess())
        _ui.ResetMessage();
      else {
        HandleCommError(ri, ex);
        if (_connections.Count == 0)
          Send(EventID.CommError);
      }
      // (answered once the connection is dropped: the client hears of the abort first)
      ri.Response(ex, res);
    }

    ///<remarks>
    /// Called from ALVATEC comm thread.
    ///</remarks>
    private void HandleAlvatecPortFFReadRequest(AlvatecPortConnectionHandle handle, FFFmsReadRequest request, out TransactionResponseBase response, out CoDIAException ex) {
      LogTrace.Method.Enter(this, "HandleAlvatecPortFFReadRequest");

      // Sends a Hessian "Read" call with index and subindex. The first reply byte is a status, and
      // on NoError the rest is the data. Example: a 5-byte reply whose first byte equals NoError
      // yields 4 data bytes.
      var portHandle = new PortHandle(handle.PortName);
      const string methodName = "Read";
      var requestCall = new HessianCallData(methodName, new HessianObject[] { HessianDataTypeConverter.Object2Hessian((uint) request.Index), HessianDataTypeConverter.Object2Hessian((uint) request.SubIndex)});

      HessianCallResponseData[] responses = _alvatec.HessianCalls(out ex, portHandle, new HessianCallData[] { requestCall });

      // well... this is convoluted and cumbersome and just plain ugly :-)
      BrinoLin.Infrastructure.Localization.LocalizedString errMsg = null;
      // Defaults for when no status byte is obtained: class ResourceUnavailable and payload -1 as
      // a byte. Any transport failure therefore ends in the error branch below.
      sbyte errorCode = (sbyte) FFErrorClass.ResourceUnavailable;
      byte additionalPayload = FFErrorCodes.ToByte((sbyte) -1);
      byte[] responseData = null;
      if (ex.IsSuccess() && responses != null && responses[0] != null) {
        HessianCallResponseData callResponse = responses[0];
        if (callResponse.Result != 0) {
          ex = new AlvatecPortCommunicationException("HessianCalls() failed", callResponse.Result);
          // NoHessianSupport gets its own message, error class Others and payload -2.
          if (callResponse.Result == (uint) AlvatecErrorCodes.NoHessianSupport) {
            errMsg = new UnlocalizedString("Hessian function is not supported by the device (e.g. old DGW)");
            errorCode = FFErrorCodes.Others;
            additionalPayload = FFErrorCodes.ToByte((sbyte) -2);
          }
        }
        else {
          if (callResponse.ResponseObject == null)
            ex = new AlvatecPortCommunicationException("HessianCalls() failed", uint.MaxValue);
          else {
            var responseBytes = callResponse.ResponseObject.GetObject() as byte[];
            if (responseBytes != null) {
              additionalPayload = responseBytes[0];
              if (additionalPayload == (byte) FFErrorCodes.NoError) { // success
                responseData = new byte[responseBytes.Length - 1];
                Array.Copy(responseBytes, 1, responseData, 0, responseData.Length);
              }
            }
            else
              ex = new AlvatecPortCommunicationException("HessianCalls() failed", uint.MaxValue);
          }
        }
      }

      // With MayFail set, the error response is returned but the request counts as successful, so
      // the batch continues. Otherwise a bad status with no transport error becomes an exception
      // that carries the status byte.
      if (additionalPayload == (byte) FFErrorCodes.NoError)
        response = new FFFmsReadResponse(request.Reference, request.Index, request.SubIndex, responseData);
      else {
        if (request.MayFail)
          ex = CoDIAException.Success;
        else if (ex.IsSuccess()) 
          ex = new AlvatecPortCommunicationException("HessianCalls() failed", (uint) additionalPayload);

        if (errMsg == null)
          errMsg = new LocalizedString("Alvatec.CommServer.Strings", "FFReadTransactionFailedErrorCode", "00000000-0003-0000-002F-000000000001", "FF read transaction failed: Error code {0}", "FF read transaction failed with error code from ALVATEC",
                                       AlvatecFFErrorCodes.AlvatecPFErrorCodeToString(FFErrorCodes.ToSByte(additionalPayload)));
        Log.Warn(this, _resourceManager.GetString(errMsg));
        response = new FFErrorResponse(request.Reference, errMsg, errorCode, FFErrorCodes.ToSByte(additionalPayload));
      }

      LogTrace.Method.TerminateNormally(this, "HandleAlvatecPortFFReadRequest");
    }

    ///<remarks>
    /// Called from ALVATEC comm thread.
    ///</remarks>
    private void HandleAlvatecPortFFWriteRequest(AlvatecPortConnectionHandle handle, FFFmsWriteRequest request, out TransactionResponseBase response, out CoDIAException ex) {
      LogTrace.Method.Enter(this, "HandleAlvatecPortFFWriteRequest");

      // Same pattern with "Write" and the data. The reply must be an Int32 status, whose byte
      // value is compared with NoError. Any other reply object is a failure.
      var portHandle = new PortHandle(handle.PortName);
      const string methodName = "Write";
      var requestCall = new HessianCallData(methodName, new HessianObject[] { HessianDataTypeConverter.Object2Hessian((uint) request.Index), HessianDataTypeConverter.Object2Hessian((uint) request.SubIndex), HessianDataTypeConverter.Object2Hessian(request.Data) });

      HessianCallResponseData[] responses = _alvatec.HessianCalls(out ex, portHandle, new HessianCallData[] { requestCall });

      byte additionalPayload = FFErrorCodes.ToByte((sbyte) -1);
      if (ex.IsSuccess() && responses != null && responses[0] != null) {
        HessianCallResponseData callResponse = responses[0];
        if (callResponse.Result != 0)
          ex = new AlvatecPortCommunicationException("HessianCalls() failed", callResponse.Result);
        else {
          if (callResponse.ResponseObject == null)
            ex = new AlvatecPortCommunicationException("HessianCalls() failed", uint.MaxValue);
          else {
            object responseObject = callResponse.ResponseObject.GetObject();
            if (responseObject != null && responseObject is Int32)
              additionalPayload = Convert.ToByte(responseObject);
            else
              ex = new AlvatecPortCommunicationException("HessianCalls() failed", uint.MaxValue);
          }
        }
      }

      if (additionalPayload == (byte) FFErrorCodes.NoError)
        response = new FFFmsStandardResponse(request.Reference);
      else {
        if (request.MayFail)
          ex = CoDIAException.Success;
        else if (ex.IsSuccess()) 
          ex = new AlvatecPortCommunicationException("HessianCalls() failed", (uint) additionalPayload);
        LocalizedString msg = new LocalizedString("Alvatec.CommServer.Strings", "FFWriteTransactionFailedErrorCode", "00000000-0003-0000-002F-000000000002", "FF write transaction failed: Error code {0}", "FF write transaction failed with error code from ALVATEC",
                                                               AlvatecFFErrorCodes.AlvatecPFErrorCodeToString(FFErrorCodes.ToSByte(additionalPayload)));
        Log.Warn(this, _resourceManager.GetString(msg));
        response = new FFErrorResponse(request.Reference, msg, (sbyte) FFErrorClass.ResourceUnavailable, FFErrorCodes.ToSByte(additionalPayload));
      }

      LogTrace.Method.TerminateNormally(this, "HandleAlvatecPortFFWriteRequest");
    }

    /// <summary>
    /// Handles a TransactionRequestItem containing 1..n MODBUS request(s) for the same
    /// MODBUS-DMA on the same port. 
    /// </summary>
    /// <param name="ri">The TransactionRequestItem in question.</param>
    ///<remarks>
    /// Called from ALVATEC comm thread.
    ///</remarks>
    private void HandleModbusTransactionRequest(TransactionRequestItem ri) {
      LogTrace.Method.Enter(this, "HandleModbusTransactionRequest", ri);

      if (!CheckIfModbusRequestHandleIsValid(ri)) {
        ri.Failed(new AlvatecDeviceNotLockedException());
        RemoveConnections(ri.ConnectionHandle);
        LogTrace.Method.TerminateAbnormal(this, "HandleModbusTransactionRequest", "device not locked");
        return;
      }

      var handle = ri.ConnectionHandle as AlvatecModbusConnectionHandle;
      DbC.Require(this, handle != null, "Invalid handle type");

      // send all requests (original transaction plus packed transactions)
      var portName = handle.PortName;
      // The original item plus any same-port items taken from the queue go out in one DoModbus
      // call.
      var portHandle = new PortHandle(portName);

      TransactionRequestItem[] copyOfModbusRequests = CollectOtherModbusRequests(ri);  // collects all requests that have the same port name and are connected
      ModbusRequest[] req = ConvertMultipleMBRequestsToSingleMBRequest(copyOfModbusRequests, portName);
      CoDIAException result;
      ModbusResponse[] response = _alvatec.DoModbus(out result, portHandle, req);
      DbC.Assert(this, result.IsSuccess(), "DoModbus failed");
      DbC.Assert(this, response.Length == req.Length, "request/response length don't match!");

      // handle responses
      int j = 0;
      // j walks the flat response array across all packed items, while k restarts for each item,
      // so each item gets back exactly its own number of responses. Example: items of 2 and 3
      // transactions take responses 0–1 and 2–4.
      MBError mbe = null;
      ModbusRequest mbRequest = null;
      CoDIAException ex = CoDIAException.Success;
      foreach (TransactionRequestItem ti in copyOfModbusRequests) {   // hopefully the order of the copy is the same as the order of modbusRequests... :-)
        int resCount = ti.Transactions.Length;
        var ret = new TransactionResponseBase[resCount];
        int k;
        for (k = 0; k < resCount; k++) {
          DbC.Assert(this, response.Length != 0, "no responses received!");
          ModbusResponse res = response[j++];
          // Function code 0x80 marks an exception response from the ALVATEC.
          if (res.FunctionCode == MBFuncCode.ModbusException) {   // 0x80 is MBException, this should better be represented by an enum... sigh...
            var request = ti.Transactions[k] as ModbusTransactionRequest;
            DbC.Assert(this, request != null, "TransactionRequestBase has invalid type");
            mbRequest = request.ModbusProtocolItem;
            // ex and mbe carry over from item to item within this call. HandleModbusException only
            // ever replaces them with an error.
            HandleModbusException(ref ex, ref mbe, request, res as MBExceptionRes);
          }
          var t = new ModbusTransactionResponse(portName, res);
          ret[k] = t;
        }
        DbC.Assert(this, k == resCount, "not all responses were generated!");

        // check that transactions and responses match!
        var connectionHandle = ti.ConnectionHandle as AlvatecModbusConnectionHandle;
        DbC.Assert(this, connectionHandle != null, "invalid handle type");
        string message;
        // If the responses do not match the requests, the user is told and a success becomes
        // AlvatecCommunicationLostException. Every response is then replaced by a generated
        // exception response.
        if (!AlvatecTransactionChecker.CheckTransactionRequestResponseMatch(ti.Transactions, ret, ex, out message)) {
          UiShowAlvatecCommError(message, ModbusUserInteraction.Message.AlvatecTransactionError, ex);
          if (ex.IsSuccess())
            ex = new AlvatecCommunicationLostException(message);
          ret = GenerateErrorResponsesReqResMismatch(ti.Transactions);
        }

        // Each packed item is answered on its own. An item with an error also loses its
        // connection, and if the list becomes empty, CommError goes to the state machine.
        ti.Response(ex, ret);
        if (!ex.IsSuccess()) {
          HandleCommError(ti, ex);
          if (_connections.Count == 0)
            Send(EventID.CommError);
        }
      }

      // Only the last MODBUS error is shown, for the last failing request, after all items have
      // been answered.
      if (mbe != null) {
        DbC.Assert(this, !ex.IsSuccess(), "Showing error but no exception received!");
        _ui.ShowCommErrorMessage(mbRequest, mbe, portName);
      }

      if (ex.IsSuccess())
        _ui.ResetMessage();

      LogTrace.Method.TerminateNormally(this, "HandleModbusTransactionRequest");
    }

    private TransactionResponseBase[] GenerateErrorResponsesReqResMismatch(TransactionRequestBase[] requests)
    {
      // Builds one exception response per request, NotConnected with a fixed exception code,
      // keeping address, reference and function code. Encapsulated reads also keep their MEI type.
      TransactionResponseBase[] ret = new TransactionResponseBase[requests.Length];
      for (int k = 0; k < requests.Length; k++)
      {
        var r = requests[k] as ModbusTransactionRequest;
        DbC.Assert(this, r != null, "Found a transaction that is not a modbus request");

        //response handing in ModbusUserInteraction 
        if (r.ModbusProtocolItem is MBReadEncapsulatedReq)
        {
          var req = r.ModbusProtocolItem as MBReadEncapsulatedReq;
          ret[k] = new ModbusTransactionResponse(r.ComPortName,
            new MBExceptionRes(r.ModbusProtocolItem.ModbusAddress,
              r.ModbusProtocolItem.Reference,
              MBProtocol.NotConnected,
              0x20000008,
              req.MeiType,
              r.ModbusProtocolItem.FunctionCode)
            );
        }
        else 
        {
          ret[k] = new ModbusTransactionResponse(r.ComPortName,
            new MBExceptionRes(r.ModbusProtocolItem.ModbusAddress,
              r.ModbusProtocolItem.Reference,
              MBProtocol.NotConnected,
              0x20000008,
              0,
              r.ModbusProtocolItem.FunctionCode)
            );
        }
      }
      return ret;
    }

    /// <summary>
    /// Handles CommodbusModeException.
    /// </summary>
    /// <remarks>
    /// Called from ALVATEC comm thread.
    /// </remarks>
    private void HandleModbusException(ref CoDIAException ex, ref MBError mbError,
        ModbusTransactionRequest req, MBExceptionRes exRes) {
      DbC.RequireParameterNotNull(this, ex);
      DbC.RequireParameterNotNull(this, exRes);

      // An exception response counts as an error when its error code is above 0x100, or when the
      // request may not fail. A lower code on a MayFail request leaves ex and mbError unchanged,
      // so the response passes on as data only.
      bool error = false;
      if (exRes.Error.ErrorCode > 0x100)
        error = true;
      else if (!req.MayFail)
        error = true;
      if (error) {
        ex = new AlvatecModbusCommunicationException(exRes.Error.ErrorCode, exRes.Error.ExceptionCode, exRes.Error.MeiType);
        DbC.Assert(this, exRes.Error != null, "ShowErrorForModbusException: no MBError in MBExceptionResponse");
        mbError = exRes.Error;
      }
    }

    /// <summary>
    /// Handles communication errors.
    /// This will send the associated transaction the given error and
    /// remove the associated client from the _connections list.
    /// because of the modbus protocol we can only determine the associated
    /// COM port because we can't set the modbus addressess from ALVATEC
    /// in an error condition. therefore we might remove more than just one
    /// modbus client.
    /// </summary>
    private void HandleCommError(TransactionRequestItem r, CoDIAException ex) {
      LogTrace.Method.Enter(this, "HandleCommError", r, ex);

      bool flushPort = false;
      string portName = null;
      // Only the port error code flushes the whole port. The port name comes from the request's
      // handle when the handle type matches the exception type.
      if (ex is AlvatecModbusCommunicationException) {
        AlvatecModbusCommunicationException modbusException = ex as AlvatecModbusCommunicationException;
        if (modbusException.ErrorCode == (ushort)AlvatecErrorCode.Port) {
          flushPort = true;
          if (r.ConnectionHandle is AlvatecModbusConnectionHandle)
            portName = (r.ConnectionHandle as AlvatecModbusConnectionHandle).PortName;
        }
      }
      else if (ex is AlvatecPortCommunicationException) {
        AlvatecPortCommunicationException portException = ex as AlvatecPortCommunicationException;
        if (portException.ErrorCode == (ushort)AlvatecErrorCode.Port) {
          flushPort = true;
          if (r.ConnectionHandle is AlvatecPortConnectionHandle)
            portName = (r.ConnectionHandle as AlvatecPortConnectionHandle).PortName;
        }
      }

      var removeHandleList = new List<AlvatecConnectionHandle>();
      if (r != null)
        removeHandleList.Add(r.ConnectionHandle);

      foreach (AlvatecConnectionHandle allHandles in _connections) {
        // With a null request every handle is removed. Otherwise the request's own handle goes,
        // plus every MODBUS or port handle on the same port when the port is flushed. Example: a
        // port error on COM1, with three COM1 devices and one COM2 device, removes the three COM1
        // handles.
        bool removeHandle = (r == null);
        if (flushPort) {
          if (allHandles is AlvatecModbusConnectionHandle) {
            AlvatecModbusConnectionHandle modbusHandle = allHandles as AlvatecModbusConnectionHandle;
            if (modbusHandle.PortName == portName)
              removeHandle = true;
          }
          else if (allHandles is AlvatecPortConnectionHandle) {
            AlvatecPortConnectionHandle alvatecPortHandle = allHandles as AlvatecPortConnectionHandle;
            if (alvatecPortHandle.PortName == portName)
              removeHandle = true;
          }
        }

        // The list is kept free of duplicates, so RemoveConnections sees each handle once.
        if (removeHandle && !removeHandleList.Contains(allHandles))
          removeHandleList.Add(allHandles);
      }
      RemoveConnections(removeHandleList.ToArray());
      LogTrace.Method.TerminateNormally(this, "HandleCommError");
    }

    private void RemoveConnections(params AlvatecConnectionHandle[] connectionHandles) {
      LogTrace.Method.Enter(this, "RemoveConnections", connectionHandles);

      List<AlvatecConnectionHandle> removeHandleList = new List<AlvatecConnectionHandle>(connectionHandles);

      int removedRequestItems = 0;
      var newRequestQueue = new Queue<RequestItem>();
      // send message and remove from list (first: a client hears of the abort before its
      // requests fail, so what it starts on their failure opens a new connection; outside the
      // queue lock, as a client's handler may wait for a thread that is queuing a request)
      foreach (AlvatecConnectionHandle handle in connectionHandles) {
        // Handles that are no longer listed are skipped, so a client is notified at most once for
        // a handle.
        if (_connections.Find(handle) != null) {
          _connections.Remove(handle);
          handle.Client.ConnectionAbortedNotification(handle, GetAbortResponseParameters(handle));
        }
      }
      // The queue lock is held while the requests of the removed handles fail and devices are
      // disconnected. Only this thread runs requests, and one queued later fails its handle check,
      // so no request for a removed handle can be run.
      lock (_queue) {
        // get non-hanging RequestItems
        int count;
        do {
          RequestItem ri = null;
          if (_queue.Count > 0)
            ri = _queue.Dequeue();
          count = _queue.Count;
          if (ri != null) {
            var communicationItem = ri as CommunicationRequestItem;
            if (communicationItem != null && removeHandleList.Contains(communicationItem.ConnectionHandle)) {
              communicationItem.Failed(new AlvatecCommNotAllowedException());
              removedRequestItems++;
            }
            else
              newRequestQueue.Enqueue(ri); // remove it from the _queue and execute it later
          }
        } while (count > 0);
        _queue = newRequestQueue; // _queue = all not removed RequestItems

        // While other connections stay open, the removed MODBUS devices are disconnected on the
        // server. The loop stops at the first failed DisconnectDma.
        if (_connections.Count > 0) {
          // flush the ports to ensure no "open" remains in ALVATEC for e.g. only Modbus devices
          foreach (AlvatecConnectionHandle handle in connectionHandles) {
            var modbusHandle = handle as AlvatecModbusConnectionHandle;
            if (modbusHandle != null) {
              PortHandle portHandle = new PortHandle(modbusHandle.PortName);
              DmaHandle dmaHandle = new DmaHandle(modbusHandle.ModbusAddress);
              CoDIAException ex;
              _alvatec.DisconnectDma(out ex, portHandle, dmaHandle);
              if (!ex.IsSuccess())
                break;
            }
          }
        }
      }
        
      LogTrace.Method.TerminateNormally(this, "RemoveConnections", "removed " + removedRequestItems + " requests");
    }


    /// <summary>
    /// Moves queued MODBUS items for the same port out of the queue, to be sent behind the original
    /// in queue order. An item is taken when fewer than _MaxModbusPacking transactions have been
    /// collected, it passes CheckIfModbusRequestHandleIsValid, and no CloseRequestItem came before
    /// it. Everything else stays queued in order.
    /// </summary>
    private TransactionRequestItem[] CollectOtherModbusRequests(TransactionRequestItem orignialTransaction) {
      LogTrace.Method.Enter(this, "CollectOtherModbusRequests", orignialTransaction);

      // get number of original transactions... these must not be dequeued
      int productive = orignialTransaction.Transactions.Length;
      
      // get com port of original transacitons... same port should be dequeued
      var handle = orignialTransaction.ConnectionHandle as AlvatecModbusConnectionHandle;
      DbC.Require(this, handle != null, "invlaid ConnectionHandle");
      var portName = handle.PortName;

      // Example: the original has 3 transactions and the queue is [A(4) same port, Close, B(2)
      // same port]. A is taken (count 7), the close ends packing, and B stays. The limit is
      // checked before adding, so 9 collected plus an item of 4 gives 13.
      var requests = new List<TransactionRequestItem>();
      requests.Add(orignialTransaction);

      var newRequestQueue = new Queue<RequestItem>();
      bool dontLetGoOverCommClose = true;

      lock (_queue) {
        try {
          int removedRequestItems = 0;
          IEnumerator<RequestItem> e = _queue.GetEnumerator();
          // The enumerator moves in step with a counter over the queue length. The queue is not
          // changed during the loop; it is replaced only afterwards.
          for (int i = 0; i < _queue.Count; i++) {
            e.MoveNext();       // move to next queue member
            bool stayInQueue = false;   // assume we wanna keep this RequestItem, will be set to true below if we don't
            // A flag that is set (stayInQueue) means the item was taken into the batch and is left
            // out of the rebuilt queue.
            if (productive < _MaxModbusPacking) {   // only evaluate if we have less then 10 requests in total
              if (e.Current is TransactionRequestItem && dontLetGoOverCommClose) {  // the queue member is a MODBUS-request and there was no request to close communication in between
                var req = e.Current as TransactionRequestItem;
                if (CheckIfModbusRequestHandleIsValid(req)) {
                  var modbusHandle = req.ConnectionHandle as AlvatecModbusConnectionHandle;
                  DbC.Require(this, modbusHandle != null, "Invalid ConnectionHandle");

                  if (modbusHandle.PortName == portName) {　　　　　//the queue member is for the same port as the "mother of all requests"
                    requests.Add(req);
                    stayInQueue = true;
                    removedRequestItems++;
                    productive += req.Transactions.Length;
                  }
                }
              }
              else if (e.Current is CloseRequestItem)
                dontLetGoOverCommClose = false; // next TA needs to wait until connection opened again
            }
            if (!stayInQueue)
              newRequestQueue.Enqueue(e.Current); // remove it from the _queue and execute it later
          }
          DbC.Assert(this, newRequestQueue.Count + removedRequestItems == _queue.Count,
              "count before / count after mismatch");
          _queue = newRequestQueue; // _queue = all not removed RequestItems
        }
        catch (Exception ex) {
          DbC.Fail(this, "error enumerating queue!", ex);
        }
      }
      LogTrace.Method.TerminateNormally(this, "CollectOtherModbusRequests", "collected " + requests.Count + " requests; " + _queue.Count + " requests left in queue");
      return requests.ToArray();
    }

    /// <summary>
    /// Handles a request for an unsupported ALVATEC functionality
    /// emulates taking the lock, performing the service and dropping the lock
    /// </summary>
    /// <ua>this function uses the lock and drops it when finished</ua>
    ///<remarks>
    /// Called from ALVATEC comm thread.
    ///</remarks>
    private void HandleAlvatecTransactionRequest(TransactionRequestItem ri) {
      LogTrace.Method.Enter(this, "HandleAlvatecTransactionRequest", ri);

      // Server-level requests travel on a plain connection. Exactly one AlvatecTransactionRequest
      // is allowed, and the type of its inner request picks the handler.
      DbC.Require(this, ri != null, "No request item given");
      DbC.Require(this, ri.Transactions != null && ri.Transactions.Length == 1,
          "only one transcation at a time supported for ALVATEC requests");
      DbC.Require(this, ri.Transactions[0] is AlvatecTransactionRequest,
          "Invalid transaction request");

      var request = ri.Transactions[0] as AlvatecTransactionRequest;
      DbC.Assert(this, request != null, "Invalid TransctionRequest");
      AlvatecRequestBase alvatecRequest = request.Request;


      if (alvatecRequest is SetConfigurationRequestItem)
        HandleAlvatecSetConfiguration(ri, alvatecRequest as SetConfigurationRequestItem);
      else if (alvatecRequest is GetConfigurationRequestItem)
        HandleAlvatecGetConfiguration(ri, alvatecRequest as GetConfigurationRequestItem);
      else if (alvatecRequest is GetRevisionRequestItem)
        HandleAlvatecGetRevision(ri, alvatecRequest as GetRevisionRequestItem);
      else if (alvatecRequest is GetPortsRequestItem)
        HandleAlvatecGetPorts(ri, alvatecRequest as GetPortsRequestItem);
      else if (alvatecRequest is GetAlarmsAndWarningsRequestItem)
        HandleAlvatecGetAlarmsAndWarnings(ri, alvatecRequest as GetAlarmsAndWarningsRequestItem);
      else if (alvatecRequest is ScanPortRequestItem)
        HandleAlvatecScanPort(ri, alvatecRequest as ScanPortRequestItem);
      else if (alvatecRequest is GetMaxRequestTimeoutRequestItem)
        HandleAlvatecGetMaxRequestTimeout(ri, alvatecRequest as GetMaxRequestTimeoutRequestItem);
      else if (alvatecRequest is FindNeighboursRequestItem)
        HandleFindNeighbours(ri, alvatecRequest as FindNeighboursRequestItem);
      else if (alvatecRequest is LocateDiagGatewaysRequestItem)
        HandleLocateDiagGateways(ri, alvatecRequest as LocateDiagGatewaysRequestItem);
      else if (alvatecRequest is AlvatecModbusReadRequest)
        HandleAlvatecModbusReadRequest(ri, alvatecRequest as AlvatecModbusReadRequest);
      else
        DbC.Fail(this, "Unhandled AlvatecRequestBase: " + alvatecRequest);

      LogTrace.Method.TerminateNormally(this, "HandleAlvatecTransactionRequest");
    } // HandleAlvatecTransactionRequest

    /// <summary>
    /// Handles ALVATEC Request: SetALVATECConfiguration
    /// </summary>
    ///<remarks>
    /// Called from ALVATEC comm thread.
    ///</remarks>
    private void HandleAlvatecSetConfiguration(TransactionRequestItem ri, SetConfigurationRequestItem request) {
      LogTrace.Method.Enter(this, "HandleAlvatecSetConfiguration", ri);

      // Send SetConfiguration Request to ALVATEC
      DbC.Require(this, _alvatec.IsLocked(), "ALVATEC is not locked");
      CoDIAException result;
      _alvatec.SetConfiguration(out result, request.Configuration);
      // The response index is 0 on success, the exception code for a communication exception, or
      // uint.MaxValue for any other failure. Only a lost connection runs ConnectionLost.
      uint index = 0;
      if (result.IsSuccess()) {
        index = 0;
        _ui.ResetMessage();
      }
      else {
        // Show the problem to the user...
        ModbusUserInteraction.Message msg = ModbusUserInteraction.Message.SetAlvatecConfigurationFailed;
        if (result is AlvatecCommunicationException) {
          index = (result as AlvatecCommunicationException).ExceptionCode;
          if (index == Transmit.ErrorConfigChanged)
            msg = ModbusUserInteraction.Message.SetAlvatecConfigurationFailed;
        }
        else
          index = uint.MaxValue;

        UiShowAlvatecCommError(ri, msg, result);

        // Exit online mode if comm fails
        if (result is AlvatecCommunicationLostException)
          ConnectionLost(result);
      }

      // build response:
      ri.Response(result, new AlvatecTransactionResponse(new SetConfigurationResponseItem(index)));

      LogTrace.Method.TerminateNormally(this, "HandleAlvatecSetConfiguration", result);
    }

    ///<remarks>
    /// Called from ALVATEC comm thread.
    ///</remarks>
    private void HandleAlvatecGetConfiguration(TransactionRequestItem ri, GetConfigurationRequestItem request) {
      LogTrace.Method.Enter(this, "HandleAlvatecGetConfiguration", ri);

      CoDIAException result;
      DbC.Require(this, _alvatec.IsLocked(), "ALVATEC is not locked");

      DbC.RequireParameterNotNull(this, request);
      // Any failure here, not only a lost connection, shows a message and runs ConnectionLost. The
      // request is still answered with whatever configuration the call returned.
      ALVATECConfig conf = _alvatec.GetConfiguration(out result);
      if (result.IsSuccess()) {
        _ui.ResetMessage();
      } else {
        UiShowAlvatecCommError(ri, ModbusUserInteraction.Message.GetAlvatecConfigurationFailed, result);
        ConnectionLost(result);
      }

      // Fill in response service parameters
      ri.Response(result, new AlvatecTransactionResponse(new GetConfigurationResponseItem(conf)));

      LogTrace.Method.TerminateNormally(this, "HandleAlvatecGetConfiguration", result);
    }

    ///<remarks>
    /// Called from ALVATEC comm thread.
    ///</remarks>
    private void HandleAlvatecGetRevision(TransactionRequestItem ri, GetRevisionRequestItem request) {
      LogTrace.Method.Enter(this, "HandleAlvatecGetRevision", ri);

      CoDIAException result;
      DbC.Require(this, _alvatec.IsLocked(), "ALVATEC is not locked");

      DbC.RequireParameterNotNull(this, request);
      // Like GetConfiguration, every failure runs ConnectionLost. The response carries the
      // revision's AlvatecRevision value.
      AlvatecProtocolRevision revision = _alvatec.GetRevision(out result);
      if (result.IsSuccess()) {
        _ui.ResetMessage();
      } else {
        UiShowAlvatecTransactionError(ri, result);
        ConnectionLost(result);
      }

      // Fill in response service parameters
      ri.Response(result, new AlvatecTransactionResponse(new GetRevisionResponseItem(revision.AlvatecRevision)));
      LogTrace.Method.TerminateNormally(this, "HandleAlvatecGetRevision", result);
    }

    ///<remarks>
    /// Called from ALVATEC comm thread.
    ///</remarks>
    private void HandleAlvatecGetPorts(TransactionRequestItem ri, GetPortsRequestItem request) {
      LogTrace.Method.Enter(this, "HandleAlvatecGetPorts", ri);

      CoDIAException result;
      DbC.Require(this, _alvatec.IsLocked(), "ALVATEC is not locked");

      DbC.RequireParameterNotNull(this, request);
      // Every failure shows the transaction error and runs ConnectionLost before the port list is
      // returned.
      PortHandle[] ports = _alvatec.GetPorts(out result);
      if (result.IsSuccess())
        _ui.ResetMessage();
      else {
        UiShowAlvatecTransactionError(ri, result);
        ConnectionLost(result);
      }

      // Fill in response service parameters
      ri.Response(result, new AlvatecTransactionResponse(new GetPortsResponseItem(ports)));

      LogTrace.Method.TerminateNormally(this, "HandleAlvatecGetPorts", result);
    }

    ///<remarks>
    /// Called from ALVATEC comm thread.
    ///</remarks>
    private void HandleAlvatecGetAlarmsAndWarnings(TransactionRequestItem ri, GetAlarmsAndWarningsRequestItem request) {
      LogTrace.Method.Enter(this, "HandleAlvatecGetAlarmsAndWarnings", ri);

      CoDIAException result;
      DbC.Require(this, _alvatec.IsLocked(), "ALVATEC is not locked");

      DbC.RequireParameterNotNull(this, request);
      // Same handling as GetPorts: every failure runs ConnectionLost.
      Alarm[] alarms = _alvatec.GetAlarmsAndWarnings(out result);
      if (result.IsSuccess()) {
        _ui.ResetMessage();
      } else {
        UiShowAlvatecTransactionError(ri, result);
        ConnectionLost(result);
      }

      // Fill in response service parameters
      ri.Response(result, new AlvatecTransactionResponse(new GetAlarmsAndWarningsResponseItem(alarms)));

      LogTrace.Method.TerminateNormally(this, "HandleAlvatecGetAlarmsAndWarnings", result);
    }

    ///<remarks>
    /// Called from ALVATEC comm thread.
    ///</remarks>
    private void HandleAlvatecScanPort(TransactionRequestItem ri, ScanPortRequestItem request) {
      LogTrace.Method.Enter(this, "HandleAlvatecScanPort", ri);

      CoDIAException result;
      DbC.Require(this, _alvatec.IsLocked(), "ALVATEC is not locked");

      DbC.RequireParameterNotNull(this, request);
      // With ReadTags set, tags are read for every scanned port that reported devices before the
      // response is sent. ReadTags uses its own result, so tag failures do not change this one.
      // Only a lost connection runs ConnectionLost.
      ScanPortResult[] results = _alvatec.ScanPort(out result, request.Settings);
      if (result.IsSuccess()) {
        if (request.ReadTags) {
          foreach (ScanPortResult r in results) {
            if (r.ScannedPort.Dmas.Length > 0)
              ReadTags(r.ScannedPort.Port, r.ScannedPort.Dmas);
          }
        }
        _ui.ResetMessage();
      } else {
        UiShowAlvatecTransactionError(ri, result);
        if (result is AlvatecCommunicationLostException)
          ConnectionLost(result);
      }

      // Fill in response service parameters
      ri.Response(result, new AlvatecTransactionResponse(new ScanPortResponseItem(results)));

      LogTrace.Method.TerminateNormally(this, "HandleAlvatecScanPort", result);
    }

    ///<remarks>
    /// Called from ALVATEC comm thread.
    ///</remarks>
    private void HandleAlvatecGetMaxRequestTimeout(TransactionRequestItem ri, GetMaxRequestTimeoutRequestItem request) {
      LogTrace.Method.Enter(this, "HandleAlvatecGetMaxRequestTimeout", ri);

      CoDIAException result;
      DbC.Require(this, _alvatec.IsLocked(), "ALVATEC is not locked");

      DbC.RequireParameterNotNull(this, request);
      // Failures are shown to the user but do not end the connection.
      uint[] timeouts = _alvatec.GetMaxRequestTimeout(request.ComPorts, out result);
      if (result.IsSuccess()) {
        _ui.ResetMessage();
      } else {
        UiShowAlvatecTransactionError(ri, result);
      }

      // Fill in response service parameters
      ri.Response(result, new AlvatecTransactionResponse(new GetMaxRequestTimeoutResponseItem(timeouts)));

      LogTrace.Method.TerminateNormally(this, "HandleAlvatecGetMaxRequestTimeout", result);
    }

    ///<remarks>
    /// Called from ALVATEC comm thread.
    ///</remarks>
    private void HandleFindNeighbours(TransactionRequestItem ri, FindNeighboursRequestItem request) {
      LogTrace.Method.Enter(this, "HandleFindNeighbours", ri);

      CoDIAException result;
      DbC.Require(this, _alvatec.IsLocked(), "ALVATEC is not locked");

      DbC.RequireParameterNotNull(this, request);
      // Failures are shown but, unlike configuration or revision reads, do not run ConnectionLost.
      FindNeighboursStatus status = _alvatec.FindNeighbours(out result, request.DiagGateways);
      if (result.IsSuccess()) {
        _ui.ResetMessage();
      } else {
        UiShowAlvatecTransactionError(ri, result);
      }

      // Fill in response service parameters
      ri.Response(result, new AlvatecTransactionResponse(new FindNeighboursResponseItem(status)));

      LogTrace.Method.TerminateNormally(this, "HandleFindNeighbours", result);
    }

    ///<remarks>
    /// Called from ALVATEC comm thread.
    ///</remarks>
    private void HandleLocateDiagGateways(TransactionRequestItem ri, LocateDiagGatewaysRequestItem request) {
      LogTrace.Method.Enter(this, "HandleLocateDiagGateways", ri);

      CoDIAException result;
      DbC.Require(this, _alvatec.IsLocked(), "ALVATEC is not locked");

      DbC.RequireParameterNotNull(this, request);
      // Same as FindNeighbours: failures are shown, and the connection stays up.
      uint[] errors = _alvatec.LocateDiagGateways(out result, request.Enable, request.DiagGateways);
      if (result.IsSuccess()) {
        _ui.ResetMessage();
      } else {
        UiShowAlvatecTransactionError(ri, result);
      }

      // Fill in response service parameters
      var r = new LocateDiagGatewaysResponseItem(errors);
      ri.Response(result, new AlvatecTransactionResponse(r));
      LogTrace.Method.TerminateNormally(this, "HandleLocateDiagGateways", result);
    }

    ///<remarks>
    /// Called from ALVATEC comm thread.
    ///</remarks>
    private void HandleAlvatecModbusReadRequest(TransactionRequestItem ri, AlvatecModbusReadRequest req) {
      LogTrace.Method.Enter(this, "HandleAlvatecModbusReadRequest");

      // check modbus request types
      if (!CheckModbusReadRequests(req))
      {
        ri.Failed(new AlvatecDeviceNotLockedException());
        LogTrace.Method.TerminateAbnormal(this, "HandleAlvatecModbusReadRequest", "only modbus read request can be executed this way");
        return;
      }

      // Raw MODBUS reads on a named port through a plain connection, without a MODBUS handle.
      // Anything other than an allowed read was refused above with
      // AlvatecDeviceNotLockedException.
      PortHandle portH = new PortHandle(req.ComPort);
      CoDIAException result;
      ModbusResponse[] responses = _alvatec.DoModbus(out result, portH, req.Request);
      DbC.Assert(this, result.IsSuccess(), "DoModbus failed");
      var ret = new AlvatecTransactionResponse[] { new AlvatecTransactionResponse(new AlvatecModbusReadResponseItem(req.ComPort, responses)) };
      ri.Response(result, ret);

      LogTrace.Method.TerminateNormally(this, "HandleAlvatecModbusReadRequest");
    }

    /// <summary>
    /// Returns true if all requests in the given request are 
    /// MODBUS read requests or MODBUS read tag requests
    /// </summary>
    /// <param name="req"></param>
    /// <returns></returns>
    private bool CheckModbusReadRequests(AlvatecModbusReadRequest req) {
      // Only register reads, diagnostics and encapsulated reads are allowed; an encapsulated request
      // with MEI type 0x84, 0x85 or 0x93, or any other request, rejects the whole batch.
      foreach (ModbusRequest r in req.Request)
        if (!(r is MBReadRegistersReq) && !(r is MBDiagnosticsReq))
          if (r is MBReadEncapsulatedReq) {
            MBReadEncapsulatedReq encapsulatedRequest = r as MBReadEncapsulatedReq;
            // A break here leads to the return false below. The continue moves on to the next
            // request.
            switch (encapsulatedRequest.MeiType) {
              case (byte)ModbusMeiType.DmaRawDataWrite:
              case (byte)ModbusMeiType.DmaFirmwareUpdate:
              case (byte)ModbusMeiType.DmaNodeConfigDataWrite:
                break;
              default:
                continue;
            }
            return false;
          }
          else
            return false;
      return true;
    }

    private void ReadTags(PortHandle port, DmaHandle[] devices) {
      // try to read device info for every device
      uint mbReference = 2069;

      // first read segment 0 to check whether EPM006 is available and HART tag fields are supported
      ModbusRequest[] registers = new ModbusRequest[1]; 
      // Probes support with a single segment-0 read of the first device. Reference numbers count
      // up from a fixed start, one per request built.
      registers[0] = GetReadRawRequestSystem(devices[0].DmaAddress, ref mbReference);
      CoDIAException result;
      ModbusResponse[] responses = _alvatec.DoModbus(out result, port, registers);
      if (!result.IsSuccess())
        return;

      // if device is EPM006: read segments 1 to 4
      DmaHandle dummyHandle = null;
      // A reply that is not encapsulated must be a ProtocolMismatch exception on revision
      // REV_2_3_0 or later. In that case the first device is connected for the duration and
      // disconnected at the end. Any other outcome returns without tags.
      if (!(responses[0] is MBReadEncapsulatedRes)) {
        var error = responses[0] as MBExceptionRes;
        if (error == null)
          return;
        if (error.Error.ExceptionCode != (uint) CommunicationAdmMod.ProtocolMismatch)
          return;
        AlvatecProtocolRevision rev = _alvatec.GetRevision(out result);
        var r = (int) rev.LogicalRevision;
        if (!result.IsSuccess() || r < (int) EnumAlvatecProtocolRevision.REV_2_3_0)
          return;

        dummyHandle = new DmaHandle();
        dummyHandle.DmaAddress = devices[0].DmaAddress;
        _alvatec.ConnectDma(out result, port, dummyHandle, 0);
        if (!result.IsSuccess())
          return;
      }

      // Five requests per device, the system segment and then segments 1 to 4, in one DoModbus
      // call. Example: 3 devices give 15 requests, with the second device at indices 5–9.
      int devCount = devices.Length * 5;
      var requests = new ModbusRequest[devCount];
      for (int i = 0; i < devices.Length; i++) {
        int idx = i * 5;
        byte address = devices[i].DmaAddress;
        requests[idx] = GetReadRawRequestSystem(address, ref mbReference);
        requests[idx + 1] = GetReadRawRequestSegment(address, ref mbReference, 1);
        requests[idx + 2] = GetReadRawRequestSegment(address, ref mbReference, 2);
        requests[idx + 3] = GetReadRawRequestSegment(address, ref mbReference, 3);
        requests[idx + 4] = GetReadRawRequestSegment(address, ref mbReference, 4);
      }

      // read segment 0 - 4
      responses = _alvatec.DoModbus(out result, port, requests);
      if (result.IsSuccess()) {
        // evaluate responses
        for (int i = 0; i < responses.Length; i++) {
          ModbusResponse r = responses[i];
          // Replies are matched to devices by address and to segments by the request at the same
          // index. Exception replies are allowed and skipped.
          var encapsulatedResponse = r as MBReadEncapsulatedRes;
          if (encapsulatedResponse != null) {
            // read response
            foreach (DmaHandle h in devices)
              if (h.DmaAddress == encapsulatedResponse.ModbusAddress) {
                SetTags(h, encapsulatedResponse, (MBReadEncapsulatedReq) requests[i]);
                break;
              }
          }
          else {
            var exceptionResponse = r as MBExceptionRes;
            // if there is no MBReadEncapsulatedRes we should have an exception response
            DbC.Require(this, exceptionResponse != null, "Invalid MODBUS response: " + r);
          }
        }
      }

      // Releases the temporary connection that was opened for the probe.
      if (dummyHandle != null)
        _alvatec.DisconnectDma(out result, port, dummyHandle);
    }

    private MBReadEncapsulatedReq GetReadRawRequestSystem(byte address, ref uint reference) {
      // MEI data {0, 0} selects segment 0. Each call uses up one reference number through
      // reference++.
      return new MBReadEncapsulatedReq(address, reference++, (uint) 2, (byte)ModbusMeiType.DmaRawDataRead, new byte[] { 0, 0 });
    }

    private MBReadEncapsulatedReq GetReadRawRequestSegment(byte address, ref uint reference, byte segmentIndex) {
      // Segment indices 1 to 4 go into the first MEI data byte, which SetTags later reads back to
      // pick the field.
      DbC.Require(this, segmentIndex > 0 && segmentIndex <= 4, "Invalid segment index");
      return new MBReadEncapsulatedReq(address, reference++, (uint) 2, (byte)ModbusMeiType.DmaRawDataRead, new byte[] { segmentIndex, 0 });
    }

    private void SetTags(DmaHandle device, MBReadEncapsulatedRes readRes, MBReadEncapsulatedReq correspondingRequest) {
      // The reply is accepted only when its first MEI byte equals the length of what follows. The
      // next byte is skipped, and the following 32 bytes are decoded as ASCII. Example: MeiData of
      // 34 bytes starting with 33 gives 33 raw bytes, and the tag comes from raw[1..32].
      if (readRes.MeiData.Length == readRes.MeiData[0] + 1) {
        var raw = new byte[readRes.MeiData.Length - 1];
        Array.Copy(readRes.MeiData, 1, raw, 0, raw.Length);
        if (raw.Length > 0) {
          var success = raw[0];
          if (success >= 0 && raw.Length >= 1 + 32) { // device tag
            string tag = System.Text.Encoding.ASCII.GetString(raw, 1, 32);
            switch (correspondingRequest.MeiData[0]) {
              case 0x00:
                device.Tag = tag;
                return;
              case 0x01:
                device.TagSeg1 = tag;
                return;
              case 0x02:
                device.TagSeg2 = tag;
                return;
              case 0x03:
                device.TagSeg3 = tag;
                return;
              case 0x04:
                device.TagSeg4 = tag;
                return;
              default:
                Log.Warn(this, "Invalid index: " + correspondingRequest.MeiData[0]);
                break;
            }
          }
        }
      }
    }
    #endregion TransactionRequestItem handling

    public string ContextInfo() {
      // Reports the state machine's current state for diagnostics.
      if (!_initialized)
        return "uninitialized";
      return CurrentState.ToString();
    }

    public string InstanceName() {
      return null;
    }

    /// <summary>
    /// The logical revision that AlvatecGetRevisionAndLock compares against before locking.
    /// </summary>
    internal static readonly EnumAlvatecProtocolRevision ExpectedProtocolRevision = EnumAlvatecProtocolRevision.REV_2_4_0;
  }
}
