using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Threading;
using BrinoLin.BasicDataTypes;
using CoDIA.DeviceCommunication.Contract;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;

namespace PrireLin.Frameworks.Communication.DeviceModelCommunicationService.ServerImplementation
{
    /// <summary>
    /// The device model communication of a device application: the one connection to the device
    /// through the communication module below ("Default" transaction management server), shared by
    /// the device model's clients (each through a DeviceModelCommunicationMultiClientServerWrapper).
    /// Open, close and abort go down with the lower layer's parameters, taken from the device
    /// model's context; transactions pass through; the answers come back through the conversion
    /// methods of the derived server and its transaction error user interaction. Device
    /// parameters are read and written through the device transactions configured for them, which
    /// the derived server builds (TransactionEntries2DeviceTransactions) and evaluates
    /// (ProcessTransactionResponse). The parameters its clients monitor are read again cycle
    /// after cycle on the open connection (at least CyclicTransactionsMinimumDelay apart), and each
    /// client is told the values that changed.
    /// </summary>
    public abstract class DMCommMasterServer : IDeviceModelCommunicationMultiClientServer, IDeviceParameterMonitoringMultiClientServer
    {
        private readonly string _sequenceDomain;
        private readonly int _transactionsPerRequest;
        private readonly ITransactionErrorUserInteraction _transactionErrorUI;
        private readonly TransactionManagementClient _lowerClient = new TransactionManagementClient();
        private readonly List<ICommunicationManagementClient> _clients = new List<ICommunicationManagementClient>();
        private ITransactionManagementServer _lowerServer;

        /// <summary>
        /// The connection of the lower layer, valid while _connectionOpen.
        /// </summary>
        protected ConnectionHandle _connectionHandle;
        protected bool _connectionOpen;

        /// <param name="transactionsPerRequest">how many device transactions go down in one
        /// transaction request</param>
        protected DMCommMasterServer(string sequenceDomain, int transactionsPerRequest, ITransactionErrorUserInteraction transactionErrorUI)
        {
            DbC.RequireParameterNotNull(this, sequenceDomain, transactionErrorUI);
            DbC.Require(this, transactionsPerRequest > 0, "At least one transaction a request");
            _sequenceDomain = sequenceDomain;
            _transactionsPerRequest = transactionsPerRequest;
            _transactionErrorUI = transactionErrorUI;
            _lowerClient.ConnectionAborted += LowerClient_ConnectionAborted;
        }

        /// <param name="lowPriorityTransactionsPerCycle">how many low priority transactions go
        /// down in one cycle of cyclic transactions</param>
        protected DMCommMasterServer(string sequenceDomain, int transactionsPerRequest, int lowPriorityTransactionsPerCycle, ITransactionErrorUserInteraction transactionErrorUI)
            : this(sequenceDomain, transactionsPerRequest, transactionErrorUI)
        {
            LowPriorityTransactionsPerCycle = lowPriorityTransactionsPerCycle;
        }

        public int LowPriorityTransactionsPerCycle { get; private set; }

        /// <summary>
        /// The least time between two cycles of cyclic transactions.
        /// </summary>
        public TimeSpan CyclicTransactionsMinimumDelay { get; set; }

        /// <summary>
        /// The client this server answers the lower transaction management server on.
        /// </summary>
        public TransactionManagementClient LowerClient { get { return _lowerClient; } }

        /// <summary>
        /// The user interaction told about open and transaction answers.
        /// </summary>
        public ITransactionErrorUserInteraction TransactionErrorUI { get { return _transactionErrorUI; } }

        /// <summary>
        /// Binds the lower layer (the module's "Default" transaction management server).
        /// </summary>
        public void SetLowerServer(ITransactionManagementServer lowerServer)
        {
            _lowerServer = lowerServer;
        }

        #region what the derived server does

        /// <summary>
        /// Gives a transaction the types that carry it out (called once as it becomes known).
        /// </summary>
        protected abstract void PrepareTransactionTypes(Transaction t);

        /// <summary>
        /// The device transactions of the queued entries, all under one transaction id.
        /// </summary>
        protected abstract DeviceTransactionBase[] TransactionEntries2DeviceTransactions(TransactionEntry[] transactions, int transactionId);

        /// <summary>
        /// The result and, for a read, the values of the answer to a device transaction.
        /// </summary>
        protected abstract CoDIAException ProcessTransactionResponse(int requestId, TransactionResponseBase transactionResponse, DeviceTransactionBase devTrans, out CoDIAValue[] values);

        public abstract OpenResponseParameters ConvertOpenResponseParameters(OpenRequestParameters relatedRequestParameters, CoDIAException result, ConnectionHandle handle, OpenResponseParameters responseParameters);

        public abstract CloseResponseParameters ConvertCloseResponseParameters(CloseRequestParameters relatedRequestParameters, CoDIAException result, ConnectionHandle handle, CloseResponseParameters responseParameters);

        public abstract AbortRequestParameters ConvertAbortRequestParameters(DeviceModelCommunicationAbortRequestParameters parameters);

        public abstract AbortResponseParameters ConvertAbortResponseParameters(AbortRequestParameters relatedRequestParameters, CoDIAException result, ConnectionHandle handle, AbortResponseParameters responseParameters);

        /// <summary>
        /// The lower layer's close parameters when the device model hands none (none by default:
        /// the lower layer closes with its own).
        /// </summary>
        protected virtual CloseRequestParameters CreateCloseRequestParametersFromOpenRequestParameters(DeviceModelCommunicationOpenRequestParameters openParameters)
        {
            return null;
        }

        /// <summary>
        /// What the clients are told when the lower layer aborts the connection (by default what
        /// the lower layer told).
        /// </summary>
        protected virtual AbortResponseParameters CreateAbortNotificationParametersFromOpenRequestParameters(DeviceModelCommunicationOpenRequestParameters openParameters)
        {
            return null;
        }

        #endregion

        #region clients

        public void AddClient(string clientSequenceDomain, ICommunicationManagementClient client)
        {
            lock (_clients)
            {
                _clients.Add(client);
            }
        }

        public void RemoveClient(ICommunicationManagementClient client)
        {
            lock (_clients)
            {
                _clients.Remove(client);
            }
        }

        private DeviceModelCommunicationOpenRequestParameters _openParameters;

        private void LowerClient_ConnectionAborted(ConnectionHandle handle, AbortResponseParameters parameters)
        {
            _connectionOpen = false;
            DropMonitored(handle);
            AbortResponseParameters notification = parameters;
            if (_openParameters != null)
                notification = CreateAbortNotificationParametersFromOpenRequestParameters(_openParameters) ?? parameters;
            ICommunicationManagementClient[] clients;
            lock (_clients)
            {
                clients = _clients.ToArray();
            }
            foreach (ICommunicationManagementClient client in clients)
                client.ConnectionAbortedNotification(handle, notification);
        }

        #endregion

        #region filters

        private readonly List<IDeviceCommunicationFilter> _filters = new List<IDeviceCommunicationFilter>();

        /// <summary>
        /// Adds a filter that sees (and may rewrite in place) the device parameters of each read
        /// and write request before it is carried out, and of its response before the client gets it.
        /// </summary>
        public void AddFilter(IDeviceCommunicationFilter filter)
        {
            DbC.RequireParameterNotNull(this, filter);
            _filters.Add(filter);
        }

        #endregion

        #region device communication configuration

        private readonly Dictionary<string, Transaction> _readTransactions = new Dictionary<string, Transaction>();
        private readonly Dictionary<string, Transaction> _writeTransactions = new Dictionary<string, Transaction>();

        /// <summary>
        /// Takes the transactions of the device communication configuration: each is given its
        /// types (PrepareTransactionTypes), and a device parameter is read and written by the
        /// first read and write transaction that carries it.
        /// </summary>
        protected void Initialize(DeviceCommunication configuration)
        {
            DbC.RequireParameterNotNull(this, configuration);
            foreach (Transaction transaction in configuration.Transactions)
            {
                PrepareTransactionTypes(transaction);
                Dictionary<string, Transaction> table = transaction.IsRead ? _readTransactions : transaction.IsWrite ? _writeTransactions : null;
                if (table == null)
                    continue;
                foreach (TransactionParameter parameter in transaction.Parameters)
                    if (!table.ContainsKey(parameter.deviceParameter.name))
                        table.Add(parameter.deviceParameter.name, transaction);
            }
        }

        /// <summary>
        /// The value types a device communication configuration names by their datatype (besides
        /// the BrinoLin.BasicDataTypes values, named by their class name), registered by the
        /// derived server before it loads its configuration.
        /// </summary>
        protected static readonly Hashtable _datatypes = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// Reads a device communication configuration: a root element with one Transaction element
        /// a transaction (attributes id, direction Read or Write), holding its Command elements
        /// (name, value) and, in the order of their data, its Parameter elements (name, datatype,
        /// converter, elementcount: the elements of its value, 1 where absent).
        /// </summary>
        protected DeviceCommunication LoadDeviceCommunicationCfg(Stream xmlFile)
        {
            DbC.RequireParameterNotNull(this, xmlFile);
            List<Transaction> transactions = new List<Transaction>();
            foreach (XElement element in XDocument.Load(xmlFile).Root.Elements("Transaction"))
            {
                Transaction transaction = new Transaction();
                transaction.id = (string)element.Attribute("id");
                transaction.direction = (TransactionEntry.TransactionDirection)Enum.Parse(typeof(TransactionEntry.TransactionDirection), (string)element.Attribute("direction"));
                transaction.Command = element.Elements("Command").Select(c => new Command((string)c.Attribute("name"), (string)c.Attribute("value"))).ToArray();
                transaction.Parameters = element.Elements("Parameter").Select(p => new TransactionParameter(new DeviceParameter((string)p.Attribute("name"),
                    new ParameterClass(Datatype((string)p.Attribute("datatype")), Converter((string)p.Attribute("converter")), (int?)p.Attribute("elementcount") ?? 1)))).ToArray();
                transactions.Add(transaction);
            }
            DeviceCommunication configuration = new DeviceCommunication();
            configuration.Transactions = transactions.ToArray();
            return configuration;
        }

        /// <summary>
        /// The converter class a parameter names (full name, in this assembly), for devices whose
        /// values travel as registers or bytes; none where the attribute is absent.
        /// </summary>
        private Type Converter(string name)
        {
            if (name == null)
                return null;
            Type type = typeof(DMCommMasterServer).Assembly.GetType(name);
            DbC.Assert(this, type != null, "Unknown converter in the device communication configuration: " + name);
            return type;
        }

        private Type Datatype(string name)
        {
            if (name == null)
                return null;
            Type type = _datatypes[name] as Type ?? typeof(CoDIAValue).Assembly.GetType(typeof(CoDIAValue).Namespace + "." + name);
            DbC.Assert(this, type != null, "Unknown datatype in the device communication configuration: " + name);
            return type;
        }

        #endregion

        #region parameters of the lower layer

        /// <summary>
        /// The lower layer's parameters of a request of the device model: the parameters of that
        /// kind its context holds (e.g. the Ethernet tunnel's), else the request's own.
        /// </summary>
        /// <summary>
        /// The open request parameters of the communication below for a device model's: the
        /// original parameters the device model's context holds, else the device model's own.
        /// </summary>
        protected virtual OpenRequestParameters ConvertOpenRequestParameters(DeviceModelCommunicationOpenRequestParameters parameters)
        {
            return LowerParameters<OpenRequestParameters>(parameters.Context, parameters);
        }

        private static T LowerParameters<T>(IDictionary context, T parameters) where T : class
        {
            if (context != null)
            {
                foreach (object value in context.Values)
                {
                    T lower = value as T;
                    if (lower != null)
                        return lower;
                }
            }
            return parameters;
        }

        #endregion

        #region sequences

        /// <summary>
        /// A request to the lower layer under the sequence's request id, and the sequence's result
        /// made from its answer.
        /// </summary>
        private sealed class ForwardSequence
        {
            private readonly Action<int> _request;
            private readonly Func<SequenceContext, AsyncResult, AsyncResult> _answer;

            public ForwardSequence(Action<int> request, Func<SequenceContext, AsyncResult, AsyncResult> answer)
            {
                _request = request;
                _answer = answer;
            }

            // synchronized like the client wrappers' sequences it runs as a child of
            [SequenceImplementationFound]
            public void Run(SequenceContext context)
            {
                Step(context, false);
            }

            /// <summary>
            /// The same for a request answered at once, before the sequence yields (the
            /// monitoring's: this server takes them as they come).
            /// </summary>
            [SequenceImplementationFound]
            [SynchronousExecutionAllowed]
            public void RunAnsweredAtOnce(SequenceContext context)
            {
                Step(context, true);
            }

            private void Step(SequenceContext context, bool breakAfterYield)
            {
                if (context.ExecutionPosition < 0)
                    throw new ExecutionNotStartedException();
                context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
                if (context.ExecutionPosition > 1)
                    throw new ExecutionFinishedException();
                if (context.ExecutionPosition == 0)
                {
                    _request(context.RequestIdentifier);
                    context.Yield();
                    if (context.WaitForResponse(1))
                        return;
                    if (breakAfterYield)
                        context.BreakAfterYield = true;
                }
                context.SetSequenceResult(_answer(context, context.ExecutionResult.Result));
                context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            }
        }

        /// <summary>
        /// The device transactions of a read or write, sent down in requests of at most
        /// transactionsPerRequest transactions, one after the other; each answer is evaluated by
        /// the derived server and handed on (take), and the sequence's result is made at the end.
        /// </summary>
        private sealed class TransactionsSequence
        {
            private readonly DMCommMasterServer _server;
            private readonly ConnectionHandle _handle;
            private readonly int _transactionId;
            private readonly DeviceTransactionBase[] _transactions;
            private readonly Action<int, CoDIAException, CoDIAValue[]> _take;
            private readonly Func<SequenceContext, AsyncResult> _answer;
            private int _next;
            private int _sent;

            public TransactionsSequence(DMCommMasterServer server, ConnectionHandle handle, int transactionId, DeviceTransactionBase[] transactions,
                Action<int, CoDIAException, CoDIAValue[]> take, Func<SequenceContext, AsyncResult> answer)
            {
                _server = server;
                _handle = handle;
                _transactionId = transactionId;
                _transactions = transactions;
                _take = take;
                _answer = answer;
            }

            [SequenceImplementationFound]
            public void Run(SequenceContext context)
            {
                if (context.ExecutionPosition < 0)
                    throw new ExecutionNotStartedException();
                context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
                if (context.ExecutionPosition > 1)
                    throw new ExecutionFinishedException();
                if (context.ExecutionPosition == 1)
                    Take(context.ExecutionResult.Result);
                while (_next < _transactions.Length)
                {
                    _sent = _next;
                    int count = Math.Min(_server._transactionsPerRequest, _transactions.Length - _next);
                    _next += count;
                    TransactionRequestBase[] requests = new TransactionRequestBase[count];
                    for (int i = 0; i < count; i++)
                        requests[i] = _transactions[_sent + i].TransactionRequest;
                    _server.LowerServer.ExecuteTransactionsRequest(context.RequestIdentifier, _handle, null, requests);
                    context.Yield();
                    if (context.WaitForResponse(1))
                        return;
                    context.BreakAfterYield = true;
                    Take(context.ExecutionResult.Result);
                }
                context.SetSequenceResult(_answer(context));
                context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            }

            private void Take(AsyncResult result)
            {
                TransactionManagementClientData.ExecuteTransactionsResponse response = result as TransactionManagementClientData.ExecuteTransactionsResponse;
                for (int entry = _sent; entry < _next; entry++)
                {
                    CoDIAValue[] values = null;
                    CoDIAException exception;
                    int k = entry - _sent;
                    if (!result.ResponseCode.IsSuccess())
                        exception = result.ResponseCode;
                    else if (response == null || response.TransactionResponses == null || response.TransactionResponses.Length <= k)
                        exception = new CoDIAException("No answer to device transaction " + _transactions[entry].CommRequest.Transaction.id);
                    else
                        exception = _server.ProcessTransactionResponse(_transactionId, response.TransactionResponses[k], _transactions[entry], out values);
                    _take(entry, exception, values);
                }
            }
        }

        private int _transactionId;

        private void RunTransactions(SequenceContext context, ConnectionHandle handle, List<TransactionEntry> entries,
            Action<int, CoDIAException, CoDIAValue[]> take, Func<SequenceContext, AsyncResult> answer)
        {
            int transactionId = Interlocked.Increment(ref _transactionId);
            // the derived server builds the device transactions of as many entries as go down in one request
            List<DeviceTransactionBase> transactions = new List<DeviceTransactionBase>();
            for (int i = 0; i < entries.Count; i += _transactionsPerRequest)
                transactions.AddRange(TransactionEntries2DeviceTransactions(entries.GetRange(i, Math.Min(_transactionsPerRequest, entries.Count - i)).ToArray(), transactionId));
            context.ContextInformation.SequenceFunction = new TransactionsSequence(this, handle, transactionId, transactions.ToArray(), take, answer).Run;
            CoRoutine.ExecuteSequence(context);
        }

        private static void AnswerAtOnce(SequenceContext context, Action<int> answer)
        {
            context.ContextInformation.SequenceFunction = new ForwardSequence(answer, (c, result) => result).RunAnsweredAtOnce;
            CoRoutine.ExecuteSequence(context);
        }

        private static void Forward(SequenceContext context, Action<int> request, Func<SequenceContext, AsyncResult, AsyncResult> answer)
        {
            context.ContextInformation.SequenceFunction = new ForwardSequence(request, answer).Run;
            CoRoutine.ExecuteSequence(context);
        }

        private ITransactionManagementServer LowerServer
        {
            get
            {
                DbC.Assert(this, _lowerServer != null, "No communication bound below the device model communication");
                return _lowerServer;
            }
        }

        public void Sequence_OpenConnectionRequest(SequenceContext context, ICommunicationManagementClient client, int clientReference, string connectionName, OpenRequestParameters parameters)
        {
            DeviceModelCommunicationOpenRequestParameters dmParameters = parameters as DeviceModelCommunicationOpenRequestParameters;
            OpenRequestParameters lower = dmParameters != null ? ConvertOpenRequestParameters(dmParameters) : parameters;
            Forward(context,
                delegate(int requestId) { LowerServer.OpenConnectionRequest(requestId, clientReference, connectionName, lower); },
                delegate(SequenceContext c, AsyncResult result)
                {
                    CommunicationManagementClientData.OpenConnectionResponse response = (CommunicationManagementClientData.OpenConnectionResponse)result;
                    if (response.ResponseCode.IsSuccess())
                    {
                        _connectionHandle = response.Handle;
                        _connectionOpen = true;
                        _openParameters = dmParameters;
                    }
                    _transactionErrorUI.Sequence_OpenResponseReceived(new SequenceContext(c.ContextInformation.SequenceDomainName), response.ResponseCode, response.ResponseData, lower);
                    return new CommunicationManagementClientData.OpenConnectionResponse(c.RequestIdentifier, response.ResponseCode, response.Handle,
                        ConvertOpenResponseParameters(lower, response.ResponseCode, response.Handle, response.ResponseData));
                });
        }

        public void Sequence_CloseConnectionRequest(SequenceContext context, ICommunicationManagementClient client, ConnectionHandle handle, CloseRequestParameters parameters)
        {
            DeviceModelCommunicationCloseRequestParameters dmParameters = parameters as DeviceModelCommunicationCloseRequestParameters;
            // (a device model's close whose context holds none of the lower layer's: the close of what it opened)
            CloseRequestParameters lower = dmParameters != null ? LowerParameters<CloseRequestParameters>(dmParameters.Context, null) : parameters;
            if (lower == null)
                lower = CreateCloseRequestParametersFromOpenRequestParameters(_openParameters) ?? (dmParameters != null ? parameters : null);
            Forward(context,
                delegate(int requestId) { LowerServer.CloseConnectionRequest(requestId, handle, lower); },
                delegate(SequenceContext c, AsyncResult result)
                {
                    CommunicationManagementClientData.CloseConnectionResponse response = (CommunicationManagementClientData.CloseConnectionResponse)result;
                    if (response.ResponseCode.IsSuccess())
                    {
                        _connectionOpen = false;
                        _openParameters = null;
                        DropMonitored(handle);
                    }
                    return new CommunicationManagementClientData.CloseConnectionResponse(c.RequestIdentifier, response.ResponseCode,
                        ConvertCloseResponseParameters(lower, response.ResponseCode, handle, response.Parameters));
                });
        }

        public void Sequence_AbortConnectionRequest(SequenceContext context, ICommunicationManagementClient client, ConnectionHandle handle, AbortRequestParameters parameters)
        {
            DeviceModelCommunicationAbortRequestParameters dmParameters = parameters as DeviceModelCommunicationAbortRequestParameters;
            AbortRequestParameters lower = dmParameters != null ? ConvertAbortRequestParameters(dmParameters) : parameters;
            Forward(context,
                delegate(int requestId) { LowerServer.AbortConnectionRequest(requestId, handle, lower); },
                delegate(SequenceContext c, AsyncResult result)
                {
                    CommunicationManagementClientData.AbortConnectionResponse response = (CommunicationManagementClientData.AbortConnectionResponse)result;
                    _connectionOpen = false;
                    _openParameters = null;
                    DropMonitored(handle);
                    return new CommunicationManagementClientData.AbortConnectionResponse(c.RequestIdentifier, response.ResponseCode,
                        ConvertAbortResponseParameters(lower, response.ResponseCode, handle, response.Parameters));
                });
        }

        public void Sequence_ExecuteTransactionsRequest(SequenceContext context, ITransactionManagementClient client, ConnectionHandle handle, string lockKey, TransactionRequestBase[] transactions)
        {
            Forward(context,
                delegate(int requestId) { LowerServer.ExecuteTransactionsRequest(requestId, handle, lockKey, transactions); },
                delegate(SequenceContext c, AsyncResult result)
                {
                    TransactionManagementClientData.ExecuteTransactionsResponse response = (TransactionManagementClientData.ExecuteTransactionsResponse)result;
                    _transactionErrorUI.Sequence_TransactionResponseReceived(new SequenceContext(c.ContextInformation.SequenceDomainName), response.ResponseCode, response.TransactionResponses, transactions);
                    return new TransactionManagementClientData.ExecuteTransactionsResponse(c.RequestIdentifier, response.ResponseCode, response.Handle, response.TransactionResponses);
                });
        }

        public void Sequence_LockConnectionRequest(SequenceContext context, ITransactionManagementClient client, ConnectionHandle handle)
        {
            Forward(context,
                delegate(int requestId) { LowerServer.LockConnectionRequest(requestId, handle); },
                delegate(SequenceContext c, AsyncResult result)
                {
                    TransactionManagementClientData.LockConnectionResponse response = (TransactionManagementClientData.LockConnectionResponse)result;
                    return new TransactionManagementClientData.LockConnectionResponse(c.RequestIdentifier, response.ResponseCode, response.Handle, response.LockReference);
                });
        }

        public void Sequence_UnlockConnectionRequest(SequenceContext context, ITransactionManagementClient client, ConnectionHandle handle, string lockContext)
        {
            Forward(context,
                delegate(int requestId) { LowerServer.UnlockConnectionRequest(requestId, handle, lockContext); },
                delegate(SequenceContext c, AsyncResult result)
                {
                    TransactionManagementClientData.UnlockConnectionResponse response = (TransactionManagementClientData.UnlockConnectionResponse)result;
                    return new TransactionManagementClientData.UnlockConnectionResponse(c.RequestIdentifier, response.ResponseCode, response.Handle);
                });
        }

        /// <summary>
        /// Device parameters are read and written through the device transactions of the
        /// application's device communication configuration (Initialize; prepared by
        /// PrepareTransactionTypes, built by TransactionEntries2DeviceTransactions, evaluated by
        /// ProcessTransactionResponse); without a transaction for a parameter it is not found.
        /// </summary>
        public void Sequence_ReadDeviceParametersRequest(SequenceContext context, IDeviceModelCommunicationClient client, ConnectionHandle handle, int clientRef, DeviceParameterDescription[] deviceParameters)
        {
            _filters.ForEach(f => f.FilterReadRequest(deviceParameters));
            DeviceParameterValue[] values = new DeviceParameterValue[deviceParameters.Length];
            List<TransactionEntry> entries = new List<TransactionEntry>();
            List<List<int>> requested = new List<List<int>>();
            for (int i = 0; i < deviceParameters.Length; i++)
            {
                DeviceParameterDescription description = deviceParameters[i];
                Transaction transaction;
                if (!_readTransactions.TryGetValue(description.DeviceParameterName, out transaction))
                {
                    values[i] = NotFound(description);
                    continue;
                }
                int entry = entries.FindIndex(e => e.Transaction == transaction && e.TransactionContext == description.Context);
                if (entry < 0)
                {
                    entries.Add(new TransactionEntry(transaction, description.Context));
                    requested.Add(new List<int>());
                    entry = entries.Count - 1;
                }
                requested[entry].Add(i);
            }
            RunTransactions(context, handle, entries, delegate(int entry, CoDIAException result, CoDIAValue[] entryValues)
                {
                    foreach (int i in requested[entry])
                    {
                        DeviceParameterDescription description = deviceParameters[i];
                        CoDIAValue data = null;
                        if (entryValues != null)
                            data = entryValues[ParameterIndex(entries[entry].Transaction, description.DeviceParameterName)];
                        values[i] = new DeviceParameterValue(description.DeviceParameterName, description.Context, description.ClientId, data, result);
                    }
                },
                delegate(SequenceContext c)
                {
                    _filters.ForEach(f => f.FilterReadResponse(values));
                    return new DeviceModelCommunicationClientData.ReadDeviceParametersResponse(c.RequestIdentifier, Result(values), handle, clientRef, values);
                });
        }

        public void Sequence_WriteDeviceParametersRequest(SequenceContext context, IDeviceModelCommunicationClient client, ConnectionHandle handle, int clientRef, DeviceParameterValue[] deviceParameters)
        {
            _filters.ForEach(f => f.FilterWriteRequest(deviceParameters));
            DeviceParameterValue[] values = new DeviceParameterValue[deviceParameters.Length];
            List<TransactionEntry> entries = new List<TransactionEntry>();
            List<List<int>> requested = new List<List<int>>();
            bool[] taken = new bool[deviceParameters.Length];
            for (int i = 0; i < deviceParameters.Length; i++)
            {
                if (taken[i])
                    continue;
                DeviceParameterValue value = deviceParameters[i];
                Transaction transaction;
                if (!_writeTransactions.TryGetValue(value.DeviceParameterName, out transaction))
                {
                    values[i] = NotFound(value);
                    continue;
                }
                // the values of all the transaction's parameters, in its order, from the same context
                List<int> parameters = new List<int>();
                foreach (TransactionParameter parameter in transaction.Parameters)
                {
                    int found = Array.FindIndex(deviceParameters, v => v.DeviceParameterName == parameter.deviceParameter.name && v.Context == value.Context);
                    if (found >= 0)
                        parameters.Add(found);
                }
                if (parameters.Count != transaction.Parameters.Length)
                {
                    values[i] = NotFound(value);
                    continue;
                }
                foreach (int j in parameters)
                    taken[j] = true;
                entries.Add(new WriteTransactionEntry(transaction, value.Context, parameters.ConvertAll(j => deviceParameters[j]).ToArray()));
                requested.Add(parameters);
            }
            RunTransactions(context, handle, entries, delegate(int entry, CoDIAException result, CoDIAValue[] entryValues)
                {
                    foreach (int i in requested[entry])
                    {
                        DeviceParameterValue value = deviceParameters[i];
                        values[i] = new DeviceParameterValue(value.DeviceParameterName, value.Context, value.ClientId, value.Data, result);
                    }
                },
                delegate(SequenceContext c)
                {
                    _filters.ForEach(f => f.FilterWriteResponse(values));
                    return new DeviceModelCommunicationClientData.WriteDeviceParametersResponse(c.RequestIdentifier, Result(values), handle, clientRef, values);
                });
        }

        public void Sequence_GetConnectionStateRequest(SequenceContext context, IDeviceModelCommunicationClient client, ConnectionHandle handle)
        {
            EGetConnectionState state = _connectionOpen && object.Equals(handle, _connectionHandle) ? EGetConnectionState.Connected : EGetConnectionState.Disconnected;
            context.SetSequenceResult(new DeviceModelCommunicationClientData.GetConnectionStateResponse(context.RequestIdentifier, CoDIAException.Success, state));
        }

        private static DeviceParameterValue NotFound(DeviceParameterDescription description)
        {
            return new DeviceParameterValue(description.DeviceParameterName, description.Context, description.ClientId, null,
                new ParameterNotFoundException("No device transaction for parameter " + description.DeviceParameterName));
        }

        /// <summary>
        /// Success when every value is, else the first failure.
        /// </summary>
        private static CoDIAException Result(DeviceParameterValue[] values)
        {
            foreach (DeviceParameterValue value in values)
                if (!value.Result.IsSuccess())
                    return value.Result;
            return CoDIAException.Success;
        }

        private static int ParameterIndex(Transaction transaction, string deviceParameterName)
        {
            return Array.FindIndex(transaction.Parameters, p => p.deviceParameter.name == deviceParameterName);
        }

        #endregion

        #region monitoring

        /// <summary>
        /// A device parameter a client monitors on a connection, and the value it was told last
        /// (null: none yet, or the value was declared invalid).
        /// </summary>
        private sealed class MonitoredParameter
        {
            public IDeviceParameterMonitoringClient Client;
            public ConnectionHandle Handle;
            public DeviceParameterDescription Description;
            public DeviceParameterValue Notified;
        }

        private readonly List<MonitoredParameter> _monitored = new List<MonitoredParameter>();
        private bool _cycleRunning;
        private Timer _cycleTimer;

        /// <summary>
        /// The client's parameters of the same client id and name (as a filter gave them) as those given.
        /// </summary>
        private Predicate<MonitoredParameter> Of(IDeviceParameterMonitoringClient client, DeviceParameterDescription[] deviceParameters)
        {
            return m => m.Client == client && Array.Exists(deviceParameters, d => d.ClientId == m.Description.ClientId && d.DeviceParameterName == m.Description.DeviceParameterName);
        }

        private void Monitor(IDeviceParameterMonitoringClient client, ConnectionHandle handle, DeviceParameterDescription[] deviceParameters)
        {
            lock (_monitored)
                foreach (DeviceParameterDescription description in deviceParameters)
                    _monitored.Add(new MonitoredParameter { Client = client, Handle = handle, Description = description });
        }

        /// <summary>
        /// A connection closed or aborted monitors nothing any more.
        /// </summary>
        private void DropMonitored(ConnectionHandle handle)
        {
            lock (_monitored)
                _monitored.RemoveAll(m => object.Equals(m.Handle, handle));
        }

        public void Sequence_MonitorDeviceParametersRequest(SequenceContext context, IDeviceParameterMonitoringClient client, ConnectionHandle handle, DeviceParameterDescription[] deviceParameters)
        {
            _filters.ForEach(f => f.FilterMonitorRequest(deviceParameters));
            Monitor(client, handle, deviceParameters);
            AnswerAtOnce(context, requestId => client.MonitorDeviceParametersResponse(requestId, CoDIAException.Success, handle));
            StartCycle();
        }

        public void Sequence_UnmonitorDeviceParametersRequest(SequenceContext context, IDeviceParameterMonitoringClient client, ConnectionHandle handle, DeviceParameterDescription[] deviceParameters)
        {
            _filters.ForEach(f => f.FilterUnmonitorRequest(deviceParameters));
            lock (_monitored)
                _monitored.RemoveAll(Of(client, deviceParameters));
            AnswerAtOnce(context, requestId => client.UnmonitorDeviceParametersResponse(requestId, CoDIAException.Success, handle));
        }

        /// <summary>
        /// The client's values of the parameters are no longer valid: it is told them again with
        /// the next cycle.
        /// </summary>
        public void Sequence_MonitoredDeviceParametersInvalidRequest(SequenceContext context, IDeviceParameterMonitoringClient client, ConnectionHandle handle, DeviceParameterDescription[] deviceParameters)
        {
            _filters.ForEach(f => f.FilterMonitoredInvalidRequest(deviceParameters));
            lock (_monitored)
                _monitored.FindAll(Of(client, deviceParameters)).ForEach(m => m.Notified = null);
            AnswerAtOnce(context, requestId => client.MonitoredDeviceParametersInvalidResponse(requestId, CoDIAException.Success, handle));
        }

        public void Sequence_MonitoredDeviceParametersContextChangedRequest(SequenceContext context, IDeviceParameterMonitoringClient client, ConnectionHandle handle, DeviceParameterDescription[] oldDeviceParameters, DeviceParameterDescription[] newDeviceParameters)
        {
            _filters.ForEach(f => f.FilterMoitoredContextChangedRequest(oldDeviceParameters, newDeviceParameters));
            lock (_monitored)
                _monitored.RemoveAll(Of(client, oldDeviceParameters));
            Monitor(client, handle, newDeviceParameters);
            AnswerAtOnce(context, requestId => client.MonitoredDeviceParametersContextChangedResponse(requestId, CoDIAException.Success, handle));
            StartCycle();
        }

        private void StartCycle()
        {
            lock (_monitored)
            {
                if (_cycleRunning || _monitored.Count == 0)
                    return;
                _cycleRunning = true;
            }
            Cycle(null);
        }

        /// <summary>
        /// A cycle: the parameters monitored on the open connection are read (as a read request
        /// of them), the clients told the values that changed, and the next cycle follows after
        /// CyclicTransactionsMinimumDelay; the cycles end while nothing is monitored there, and
        /// where a read fails as a whole.
        /// </summary>
        private void Cycle(object state)
        {
            MonitoredParameter[] monitored;
            lock (_monitored)
            {
                monitored = _connectionOpen ? _monitored.FindAll(m => object.Equals(m.Handle, _connectionHandle)).ToArray() : new MonitoredParameter[0];
                if (monitored.Length == 0)
                {
                    _cycleRunning = false;
                    return;
                }
            }
            SequenceContext context = new SequenceContext(_sequenceDomain);
            context.OnExecutionFinished += delegate(SequenceContext done)
            {
                DeviceModelCommunicationClientData.ReadDeviceParametersResponse response = done.ExecutionResult.Result as DeviceModelCommunicationClientData.ReadDeviceParametersResponse;
                if (response == null)
                {
                    // the read itself failed (no answer of the communication below): the cycles
                    // end until the next monitoring request
                    lock (_monitored)
                        _cycleRunning = false;
                    return;
                }
                Notify(monitored, response);
                Timer previous = _cycleTimer;
                _cycleTimer = new Timer(Cycle, null, CyclicTransactionsMinimumDelay, Timeout.InfiniteTimeSpan);
                if (previous != null)
                    previous.Dispose();
            };
            Sequence_ReadDeviceParametersRequest(context, null, monitored[0].Handle, 0, Array.ConvertAll(monitored, m => m.Description));
        }

        private static bool IsSuccess(DeviceParameterValue value)
        {
            return value.Result == null || value.Result.IsSuccess();
        }

        /// <summary>
        /// Tells each client the values read of its parameters still monitored that differ from
        /// those it was told last.
        /// </summary>
        private void Notify(MonitoredParameter[] monitored, DeviceModelCommunicationClientData.ReadDeviceParametersResponse response)
        {
            if (response.DeviceParameters == null || response.DeviceParameters.Length != monitored.Length)
                return;
            Dictionary<IDeviceParameterMonitoringClient, List<DeviceParameterValue>> changed = new Dictionary<IDeviceParameterMonitoringClient, List<DeviceParameterValue>>();
            lock (_monitored)
            {
                for (int i = 0; i < monitored.Length; i++)
                {
                    DeviceParameterValue value = response.DeviceParameters[i];
                    MonitoredParameter parameter = monitored[i];
                    if (!_monitored.Contains(parameter) || parameter.Notified != null && IsSuccess(parameter.Notified) == IsSuccess(value) && object.Equals(parameter.Notified.Data, value.Data))
                        continue;
                    parameter.Notified = value;
                    if (!changed.ContainsKey(parameter.Client))
                        changed.Add(parameter.Client, new List<DeviceParameterValue>());
                    changed[parameter.Client].Add(value);
                }
            }
            foreach (KeyValuePair<IDeviceParameterMonitoringClient, List<DeviceParameterValue>> client in changed)
            {
                DeviceParameterValue[] values = client.Value.ToArray();
                _filters.ForEach(f => f.FilterDeviceParameterNotification(values));
                client.Key.DeviceParameterValueNotification(monitored[0].Handle, values);
            }
        }

        /// <summary>
        /// The parameters monitored, a line each: name, client id and the value last told.
        /// </summary>
        public string[] DumpMonitoredParameters()
        {
            lock (_monitored)
                return _monitored.ConvertAll(m => m.Description.DeviceParameterName + " (" + m.Description.ClientId + "): "
                    + (m.Notified == null ? "no value yet" : !IsSuccess(m.Notified) ? m.Notified.Result.Message : Convert.ToString(m.Notified.Data))).ToArray();
        }

        #endregion

    }
}
