/*
 * Connects the communication and transaction management server interfaces to one
 * AlvatecCommMasterServer, which owns the worker thread. Most public calls forward straight to
 * that server. The open, close and transaction sequences are different: they check their
 * parameters on the caller's sequence, wrap them in a request item and queue it with AddRequest.
 * They then wait, and when the worker's response arrives their second step returns it as the
 * sequence result. The adapter also keeps the timer server and the PRM flag, because these shape
 * the request items and the parameter checks. Activate starts the thread and then allows
 * communication; the abort, protect, unprotect, lock and unlock sequences fail at their first
 * step.
 */
namespace Briririx.Alvatec.CommServer
{
    #region usings

    using System;

    using BrinoLin.Infrastructure.AsynchronousExecution;
    using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
    using BrinoLin.Infrastructure.DesignByContract;
    using BrinoLin.Infrastructure.Localization;
    using BrinoLin.Infrastructure.Logging;
    using BrinoLin.Services.Application.Communication;
    using BrinoLin.Services.Infrastructure.Base.SystemFailureService;
    using PrireLin.Services.Application.Communication.TransactionManagementService;
    using PrireLin.Services.Implementation.Application.Communication.CommunicationManagementService;
    using static PrireLin.Services.Implementation.Application.Communication.CommunicationManagementService.CommDriverStateMachineBase;
    using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;
    using PrireLin.Services.Infrastructure.ModuleTimerService;

    using MSC = PrireLin.Services.Implementation.Application.Communication.CommunicationManagementService;
    using MST = PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;
    using CCM = BrinoLin.Services.Application.Communication.CommunicationManagementService;
    using CTM = BrinoLin.Services.Application.Communication.TransactionManagementService;
    using CMClients = BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService;
    using TMClients = BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService;

    #endregion // usings

    /// <summary>
    /// OpenModbus master serverside functionality
    /// </summary>
    public class AlvatecCommMasterAdapter : 
        MST.ITransactionManagementMasterServer,
        MSC.ICommunicationManagementMasterServer,
        IDisposable,
        PrireLin.Infrastructure.Threading.IModuleWorkerThread
    {
        /// <summary>
        /// Created by the public constructor and left null by the protected one. Every forwarding
        /// member uses it, and only AbortWorkerThread checks it for null.
        /// </summary>
        protected AlvatecCommMasterServer _masterServer;
        /// <summary>
        /// Set by the first Activate and never cleared. Later Activate calls, including any after
        /// Deactivate, neither start the thread again nor send CommAllowed again.
        /// </summary>
        private bool _activated;
        private bool _commAllowed; // This overrides the automatic communication launching.

        /// <summary>
        /// Held here as well as in the master server because each request item is built with it. It
        /// stays null until SetTimerServer is called, so items queued before that call receive
        /// null.
        /// </summary>
        private IModuleTimerServer _timerServer;

        /// <summary>
        /// When true, requests that name no COM port are answered with an error response and a user
        /// message instead of a contract failure. For open and close this applies only when the
        /// address is non-zero. Setting the flag to true also adds the port layer to the user
        /// interaction.
        /// </summary>
        private bool _isPrm;

        /// <summary>
        /// Constructor. Creates the actual master server.
        /// </summary>
        public AlvatecCommMasterAdapter(IResourceManager resourceManager, string sequenceDomain)
        {
            // The resource manager and sequence domain go straight to the master server; the
            // adapter keeps neither.
            _masterServer = new AlvatecCommMasterServer(resourceManager, sequenceDomain);
        }

        /// <summary>
        /// Leaves _masterServer null so that derived classes can assign the protected field
        /// themselves.
        /// </summary>
        protected AlvatecCommMasterAdapter()
        {
        }

        /// <summary>Free any resources assembled by this object.</summary>
        public void  Dispose()
        {
            // The adapter creates the master server in its public constructor, so disposing the
            // adapter disposes that server.
            _masterServer.Dispose();
        }

        public bool FailOnOutdatedAlvatec
        {
            // Pass-through: the value lives only in the master server, and the adapter stores no
            // copy.
            get { return _masterServer.FailOnOutdatedAlvatec; }
            set { _masterServer.FailOnOutdatedAlvatec = value; }
        }

        /// <summary>
        /// Determines whether ALVATECCare is connected to the PRM-Server
        /// </summary>
        public bool IsPrm
        {
            get { return _isPrm; }
            set 
            { 
                // Acting only on a change keeps repeated assignments of true from adding the port
                // layer more than once. Each change from false to true adds the layer, and setting
                // false removes nothing.
                if(_isPrm != value)
                {
                    _isPrm = value;
                    if(_isPrm)
                        _masterServer.Ui.AddLayer(Briririx.Services.Implementation.Communication.AlvatecCommunicationService.ModbusUserInteraction.ModbusCommunicationLayer.Port);
                }
            }
        }
        /// <summary>Allow the startup of communication in AlvatecCare.</summary>
        public void CommAllowed()
        {
            SetCommAllowed = true;
        }

        /// <summary>Prevent the startup of communication in AlvatecCare.</summary>
        public void CommNotAllowed()
        {
            SetCommAllowed = false;
        }

        /// <summary>
        /// Write-only switch behind CommAllowed and CommNotAllowed. It sends an event to the master
        /// server only when the stored value actually changes.
        /// </summary>
        private bool SetCommAllowed
        {
            set
            {
                // Example: _commAllowed starts false, so CommNotAllowed before any CommAllowed
                // sends nothing. The calls CommAllowed, CommNotAllowed, CommNotAllowed send one
                // CommAllowed event and then one CommNotAllowed event.
                if (value != _commAllowed)
                {
                    _commAllowed = value;
                    
                    if(value)
                        _masterServer.Send(EventID.CommAllowed);
                    else
                        _masterServer.Send(EventID.CommNotAllowed);
                }
            }
        }

        /// <summary>Establish communication with this module's System Failure Handling Client.</summary>
        public void SetSystemFailureClient(ISystemFailureClient systemFailureClient)
        {
            _masterServer.SetSystemFailureClient(systemFailureClient);
        }

        public void SetTimerServer(IModuleTimerServer timerServer)
        {
            // Stored before forwarding, so request items created afterwards get the same timer
            // server the master server was given.
            _timerServer = timerServer;
            _masterServer.SetTimerServer(timerServer);
        }

        /// <summary>Attach an interactive client to the protocol server.</summary>
        public void AddClient(string clientSequenceDomain, CCM.ICommunicationManagementClient client)
        {
            // The client must also implement the transaction management interface, because the
            // master server is given the transaction client obtained by this cast.
            DbC.Assert(this, client is CTM.ITransactionManagementClient, "client must be a ITransactionManagementClient");
            _masterServer.AddTransactionClient(client as CTM.ITransactionManagementClient);
        }

        /// <summary>Detach an interactive client from the protocol server.</summary>
        public void RemoveClient(CCM.ICommunicationManagementClient client)
        {
            // Same type rule as AddClient; the master server receives the transaction client
            // obtained by the cast.
            DbC.Assert(this, client is CTM.ITransactionManagementClient, "client must be a ITransactionManagementClient");
            _masterServer.RemoveTransactionClient(client as CTM.ITransactionManagementClient);
        }

        /// <summary>Set references to the servers used in the module.</summary>
        public void SetServers(Briririx.Services.Communication.AlvatecCommunicationService.IAlvatecConfigEvaluationServer configEvalServer, CTM.ITransactionManagementServer onlineTransactionManagementServer, BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer messagingServer)
        {
            _masterServer.SetServers(configEvalServer, onlineTransactionManagementServer, messagingServer);
        }

        /// <summary>Activates the periodic event processing of the module</summary>
        public void Activate()
        {
            // Guarded by _activated, so only the first call starts the thread and allows
            // communication.
            if(!_activated)
            {
                _activated = true;
                // The thread is started before CommAllowed runs, so the CommAllowed event goes to
                // a master server whose thread has already been started.
                _masterServer.StartThread();
                CommAllowed();
            }
        }

        /// <summary>Deactivates the periodic event processing of the module</summary>
        /// <param name="requestId">The request ID.</param>
        /// <param name="sequenceDomainShutdown">The sequence domain in which the deactivation should be performed.</param>
        /// <returns>Returns true when the action was initiated, false if not.</returns>
        public bool Deactivate(int requestId, string sequenceDomainShutdown)
        {
            // Leaves _activated untouched; the result only reports whether the master server began
            // stopping its thread.
            return _masterServer.StopThread(requestId, sequenceDomainShutdown);
        }

        /// <summary>
        /// Do a transaction (a series of modbus commands to be executed atomically).
        /// </summary>
        public void Sequence_ExecuteTransactionsRequest(SequenceContext context, CTM.ITransactionManagementClient client, ConnectionHandle handle, string lockKey, TransactionRequestBase[] transactions)
        {
            // Each public sequence entry point wraps its step method in a StepSequence and runs it
            // on the given context. The lambda captures the call's arguments, so every step sees
            // the same values.
            StepSequence.Run(context, c => Sequence_ExecuteTransactionsRequest_Impl(c, client, handle, lockKey, transactions));
        }

        private void Sequence_ExecuteTransactionsRequest_Impl(SequenceContext context, CTM.ITransactionManagementClient client, ConnectionHandle handle, string lockKey, TransactionRequestBase[] transactions)
        {
            // Position 0 validates and queues the request, and position 1 handles the worker's
            // response. StepSequence rejects every other position.
            switch (context.ExecutionPosition)
            {
                case 0:
                    LogTrace.Method.Enter(this, "ExecuteTransactionRequest", new object[] { context, client, handle, lockKey, transactions });
                    DbC.RequireParameterNotNull(this, client);
                    DbC.RequireParameterNotNull(this, transactions);
                    // An empty array is a contract failure, which is what lets the checks below
                    // read transactions[0].
                    DbC.Require(this, transactions.Length > 0, "ExecuteTransactionRequest: transactions array has zero length");
                    // The lock key must be null or empty, because this service takes no lock.
                    DbC.Require(this, string.IsNullOrEmpty(lockKey), "lock key is not used for this service");
                    DbC.RequireParameterNotNull(this, handle);
                    // Every batch needs an AlvatecConnectionHandle; the checks below narrow the
                    // required subtype according to the kind of batch.
                    DbC.Require(this, handle is AlvatecConnectionHandle, "handle is not an AlvatecConnectionHandle");

                    // Validate parameters
                    {
                        // The first transaction decides the kind of batch: MODBUS, FF or plain
                        // ALVATEC. The handle subtype and every later transaction are then checked
                        // against that kind.
                        Briririx.Services.Communication.AlvatecCommunicationService.Transactions.ModbusTransactionRequest mtransaction = transactions[0] as Briririx.Services.Communication.AlvatecCommunicationService.Transactions.ModbusTransactionRequest;
                        if(mtransaction != null)
                        {
                            DbC.Require(this, handle is AlvatecModbusConnectionHandle, "handle is not an AlvatecModbusConnectionHandle");

                            string comPortName = mtransaction.ComPortName;
                            // In PRM mode a missing port is not treated as a caller error. The
                            // user is shown a message and the sequence result becomes an error
                            // response carrying CommunicationErrorException. break then ends the
                            // step without queuing anything or waiting.
                            if (_isPrm && string.IsNullOrEmpty(comPortName))
                            {
                                _masterServer.Ui.ShowMessage(Briririx.Services.Implementation.Communication.AlvatecCommunicationService.ModbusUserInteraction.Message.AlvatecConfigurationPortNotConfigured);
                                context.SetSequenceResult(new TMClients.TransactionManagementClientData.ExecuteTransactionsResponse(context.RequestIdentifier, new CTM.CommunicationErrorException("Invalid PrmId"), null, null));
                                break;
                            }

                            // Outside PRM mode the same missing port is a contract failure.
                            DbC.Require(this, !string.IsNullOrEmpty(comPortName), "No COM port name given!");
                            // Every transaction, the first included, must be a MODBUS request on
                            // the first one's port. Example: with ports COM3, COM3, COM4 the first
                            // two items pass and the third fails the mixed-port assert.
                            for (int i = 0; i < transactions.Length; ++i)
                            {
                                TransactionRequestBase t = transactions[i];
                                Briririx.Services.Communication.AlvatecCommunicationService.Transactions.ModbusTransactionRequest m = t as Briririx.Services.Communication.AlvatecCommunicationService.Transactions.ModbusTransactionRequest;
                                if (m == null)
                                    DbC.Fail(this, "Transaction of unsupported type received: " + t.GetType());

                                DbC.Assert(this, !String.IsNullOrEmpty(m.ComPortName), "No COM port given");
                                DbC.Assert(this, String.Equals(m.ComPortName, comPortName), "ExecuteTransactionsRequest: MODBUS transaction array with mixed COM ports detected.");
                            }
                        }
                        else if(transactions[0] is PrireLin.Services.ProtocolSpecific.FF.FFRequest)
                        {
                            // An FF batch needs a port connection handle, and every item in it
                            // must be an FFRequest.
                            DbC.Require(this, handle is AlvatecPortConnectionHandle, "handle is not an AlvatecPortConnectionHandle");

                            foreach(TransactionRequestBase t in transactions)
                                if(!(t is PrireLin.Services.ProtocolSpecific.FF.FFRequest))
                                    DbC.Fail(this, "Transaction of unsupported type received: " + t.GetType());
                        }
                        else
                        {
                            // Any other first item makes this a plain ALVATEC batch. Only the base
                            // AlvatecConnectionHandle requirement above applies to its handle.
                            foreach(TransactionRequestBase t in transactions)
                                if(!(t is Briririx.Services.Communication.AlvatecCommunicationService.Transactions.AlvatecTransactionRequest))
                                    DbC.Fail(this, "Transaction of unsupported type received: " + t.GetType());
                        }
                    }

                    AlvatecConnectionHandle connHandle;
                    connHandle = handle as AlvatecConnectionHandle;
                    DbC.RequireParameterNotNull(this, connHandle);
                    // The item carries what the worker needs to answer this sequence later: the
                    // request identifier, the client, the handle, the caller's sequence domain and
                    // the timer server.
                    TransactionRequestItem item = new TransactionRequestItem(transactions, context.RequestIdentifier, client, connHandle, context.ContextInformation.SequenceDomainName, _timerServer);
                    
                    _masterServer.AddRequest(item);
                    // After queuing, the sequence gives up control. If WaitForResponse, given 1
                    // (the case that reads the response), returns true, the step returns and case
                    // 1 runs when the sequence is executed again. Otherwise execution goes
                    // straight on to case 1.
                    context.Yield();
                    if (context.WaitForResponse(1))
                        return;
                    goto case 1;
                case 1:
                    // The worker's answer must be an ExecuteTransactionsResponse, and its Result
                    // becomes the sequence result unchanged.
                    DbC.AssertResponseType(this, context, typeof(TMClients.TransactionManagementClientData.ExecuteTransactionsResponse));
                    context.SetSequenceResult(context.ExecutionResult.Result);
                    LogTrace.Method.TerminateNormally(this, "ExecuteTransactionRequest");
                    break;
            }
        }

        /// <summary>Opens a connection to a Modbus Slave.</summary>
        public void Sequence_OpenConnectionRequest(SequenceContext context, CCM.ICommunicationManagementClient client, int clientRef, string connectionName, CCM.OpenRequestParameters parameters)
        {
            StepSequence.Run(context, c => Sequence_OpenConnectionRequest_Impl(c, client, clientRef, connectionName, parameters));
        }

        private void Sequence_OpenConnectionRequest_Impl(SequenceContext context, CCM.ICommunicationManagementClient client, int clientRef, string connectionName, CCM.OpenRequestParameters parameters)
        {
            switch (context.ExecutionPosition)
            {
                case 0:
                    LogTrace.Method.Enter(this, "OpenConnectionRequest", new object[] { context, client, clientRef, connectionName, parameters });
                    DbC.RequireParameterNotNull(this, client);
                    DbC.RequireParameterNotNull(this, parameters);

                    Briririx.Services.Communication.AlvatecCommunicationService.Transactions.AlvatecOpenRequestParameters alvatec = parameters as Briririx.Services.Communication.AlvatecCommunicationService.Transactions.AlvatecOpenRequestParameters;
                    // Modbus-specific parameters are converted to the common ALVATEC form, so the
                    // checks and the worker only ever deal with AlvatecOpenRequestParameters.
                    if(alvatec == null)
                    {
                        DbC.Assert(this, parameters is Briririx.Services.Communication.AlvatecCommunicationService.Transactions.ModbusOpenRequestParameters, "Invalid OpenRequestParameters");
                        Briririx.Services.Communication.AlvatecCommunicationService.Transactions.ModbusOpenRequestParameters modbus = parameters as Briririx.Services.Communication.AlvatecCommunicationService.Transactions.ModbusOpenRequestParameters;
                        alvatec = new Briririx.Services.Communication.AlvatecCommunicationService.Transactions.AlvatecOpenRequestParameters(modbus.ComPortName, modbus.ModbusAddress, modbus.ConnectType);
                    }

                    // In PRM mode, a request with no port but a non-zero address gets a
                    // CannotOpenConnectionException response and a user message, and nothing is
                    // queued. A request with no port and address 0 goes on to the checks below.
                    if(_isPrm && string.IsNullOrEmpty(alvatec.ComPortName) && alvatec.ModbusAddress != 0)
                    {
                        _masterServer.Ui.ShowMessage(Briririx.Services.Implementation.Communication.AlvatecCommunicationService.ModbusUserInteraction.Message.AlvatecConfigurationPortNotConfigured);
                        context.SetSequenceResult(new CMClients.CommunicationManagementClientData.OpenConnectionResponse(context.RequestIdentifier, new CCM.CannotOpenConnectionException("Invalid PrmId"), null, null));
                        break;
                    }

                    // Because && binds tighter than ||, three combinations pass: a port with an
                    // address above 0, a null port with address 0, or a port with any address when
                    // ConnectType is IP. Example: outside PRM mode, a null port with address 5
                    // fails here. An empty port with address 0 also fails, since only a null port
                    // satisfies the second case.
                    if (!(!string.IsNullOrEmpty(alvatec.ComPortName) && alvatec.ModbusAddress > 0
                        || (alvatec.ComPortName == null && alvatec.ModbusAddress == 0) // Setting connection type makes such parameters possible
                        || !string.IsNullOrEmpty(alvatec.ComPortName) && alvatec.ConnectType == (uint)Briririx.Services.Interface.Communication.OpenModbusService.ModbusTransactionsBcsType.IP))
                        DbC.Fail(this, "ComPort/ModbusAddress mismatch. ComPort: " + alvatec.ComPortName + " ModbusAddress: " + alvatec.ModbusAddress);

                    // openRequest is transferred to worker thread
                    DbC.Assert(this, client is CTM.ITransactionManagementClient, "client is not an ITransactionManagementClient");
                    CTM.ITransactionManagementClient tclient;
                    tclient = client as CTM.ITransactionManagementClient;
                    // Unlike the close and transaction items, the open item carries no handle; it
                    // carries clientRef and connectionName instead.
                    OpenRequestItem item = new OpenRequestItem(alvatec, context.RequestIdentifier, tclient, context.ContextInformation.SequenceDomainName, clientRef, connectionName, _timerServer);
                    _masterServer.AddRequest(item);
                    context.Yield();
                    if (context.WaitForResponse(1))
                        return;
                    goto case 1;
                case 1:
                    // The worker's answer must be an OpenConnectionResponse, and it is handed back
                    // unchanged as the sequence result.
                    DbC.AssertResponseType(this, context, typeof(CMClients.CommunicationManagementClientData.OpenConnectionResponse));
                    context.SetSequenceResult(context.ExecutionResult.Result);
                    LogTrace.Method.TerminateNormally(this, "OpenConnectionRequest");
                    break;
            }
        }

        /// <summary>Closes a connection.</summary>
        public void Sequence_CloseConnectionRequest(SequenceContext context, CCM.ICommunicationManagementClient client, ConnectionHandle handle, CCM.CloseRequestParameters parameters)
        {
            StepSequence.Run(context, c => Sequence_CloseConnectionRequest_Impl(c, client, handle, parameters));
        }

        private void Sequence_CloseConnectionRequest_Impl(SequenceContext context, CCM.ICommunicationManagementClient client, ConnectionHandle handle, CCM.CloseRequestParameters parameters)
        {
            switch (context.ExecutionPosition)
            {
                case 0:
                    LogTrace.Method.Enter(this, "CloseConnectionRequest", new object[] { context, client, handle, parameters });
                    DbC.RequireParameterNotNull(this, client);
                    DbC.RequireParameterNotNull(this, parameters);

                    Briririx.Services.Communication.AlvatecCommunicationService.Transactions.AlvatecCloseRequestParameters alvatec = parameters as Briririx.Services.Communication.AlvatecCommunicationService.Transactions.AlvatecCloseRequestParameters;
                    // Modbus close parameters are converted to the ALVATEC form. Since these carry no
                    // connect type, the close check uses the handle type instead.
                    if(alvatec == null)
                    {
                        DbC.Assert(this, parameters is Briririx.Services.Communication.AlvatecCommunicationService.Transactions.ModbusCloseRequestParameters, "Invalid CloseRequestParameters");
                        Briririx.Services.Communication.AlvatecCommunicationService.Transactions.ModbusCloseRequestParameters modbus = parameters as Briririx.Services.Communication.AlvatecCommunicationService.Transactions.ModbusCloseRequestParameters;
                        alvatec = new Briririx.Services.Communication.AlvatecCommunicationService.Transactions.AlvatecCloseRequestParameters(modbus.ComPortName, modbus.ModbusAddress);
                    }

                    // Same PRM rule as for opening: a missing port with a non-zero address yields
                    // a CannotCloseConnectionException result without anything being queued.
                    if(_isPrm && string.IsNullOrEmpty(alvatec.ComPortName) && alvatec.ModbusAddress != 0)
                    {
                        _masterServer.Ui.ShowMessage(Briririx.Services.Implementation.Communication.AlvatecCommunicationService.ModbusUserInteraction.Message.AlvatecConfigurationPortNotConfigured);
                        context.SetSequenceResult(new CMClients.CommunicationManagementClientData.CloseConnectionResponse(context.RequestIdentifier, new CCM.CannotCloseConnectionException("Invalid PrmId"), null));
                        break;
                    }

                    // Accepted combinations: a port with a positive address, a null port with
                    // address 0, or a port with any address when the handle is not an
                    // AlvatecModbusConnectionHandle. Because the handle is type-checked here before
                    // the null check further down, a null handle with a port and address 0 passes
                    // this test and fails on the following Require instead.
                    if (!(!string.IsNullOrEmpty(alvatec.ComPortName) && alvatec.ModbusAddress > 0
                        || (alvatec.ComPortName == null && alvatec.ModbusAddress == 0) // doOpen didn't take place for unit identified only by ComPort
                        || !string.IsNullOrEmpty(alvatec.ComPortName) && !(handle is AlvatecModbusConnectionHandle)))
                        DbC.Fail(this, "ComPort/ModbusAddress mismatch. ComPort: " + alvatec.ComPortName + " ModbusAddress: " + alvatec.ModbusAddress);

                    DbC.RequireParameterNotNull(this, handle);
                    DbC.Assert(this, handle is AlvatecConnectionHandle, "handle is not an AlvatecConnectionHandle");
                    DbC.Assert(this, client is CTM.ITransactionManagementClient, "client is not an ITransactionManagementClient");
                    CTM.ITransactionManagementClient tclient;
                    tclient = client as CTM.ITransactionManagementClient;
                    AlvatecConnectionHandle chandle;
                    chandle = handle as AlvatecConnectionHandle;
                    // The close item carries the converted parameters together with the handle
                    // being closed.
                    CloseRequestItem item = new CloseRequestItem(alvatec, context.RequestIdentifier, tclient, chandle, context.ContextInformation.SequenceDomainName, _timerServer);
                    _masterServer.AddRequest(item);
                    context.Yield();
                    // Waits for the worker the same way as the open and transaction sequences,
                    // resuming at case 1.
                    if (context.WaitForResponse(1))
                        return;
                    goto case 1;
                case 1:
                    // The worker's answer must be a CloseConnectionResponse, and it is returned
                    // unchanged.
                    DbC.AssertResponseType(this, context, typeof(CMClients.CommunicationManagementClientData.CloseConnectionResponse));
                    context.SetSequenceResult(context.ExecutionResult.Result);
                    LogTrace.Method.TerminateNormally(this, "CloseConnectionRequest");
                    break;
            }
        }

        /// <summary>Aborts the connection.</summary>
        public void Sequence_AbortConnectionRequest(SequenceContext context, CCM.ICommunicationManagementClient client, ConnectionHandle handle, CCM.AbortRequestParameters parameters)
        {
            StepSequence.Run(context, c => Sequence_AbortConnectionRequest_Impl(c, client, handle, parameters));
        }

        private void Sequence_AbortConnectionRequest_Impl(SequenceContext context, CCM.ICommunicationManagementClient client, ConnectionHandle handle, CCM.AbortRequestParameters parameters)
        {
            switch (context.ExecutionPosition)
            {
                case 0:
                    // Nothing is queued and no response is awaited; the contract failure is the
                    // whole outcome of the sequence.
                    DbC.Fail(this, "AbortConnectionRequest: this function is not used for this service!");
                    break;
            }
        }

        /// <summary>Causes protection which switches the connection to secure mode. No exchanges are possible any longer.</summary>
        public void Sequence_ProtectConnectionRequest(SequenceContext context, CCM.ICommunicationManagementClient client, ConnectionHandle handle)
        {
            StepSequence.Run(context, c => Sequence_ProtectConnectionRequest_Impl(c, client, handle));
        }

        private void Sequence_ProtectConnectionRequest_Impl(SequenceContext context, CCM.ICommunicationManagementClient client, ConnectionHandle handle)
        {
            switch (context.ExecutionPosition)
            {
                case 0:
                    // Rejected at step 0 like abort, with no request reaching the master server.
                    DbC.Fail(this, "ProtectConnectionRequest: this function is not used for this service!");
                    break;
            }
        }

        /// <summary>Causes protection which switches the connection to unsecure mode (default state). Transactions can be registered.</summary>
        public void Sequence_UnprotectConnectionRequest(SequenceContext context, CCM.ICommunicationManagementClient client, ConnectionHandle handle)
        {
            StepSequence.Run(context, c => Sequence_UnprotectConnectionRequest_Impl(c, client, handle));
        }

        private void Sequence_UnprotectConnectionRequest_Impl(SequenceContext context, CCM.ICommunicationManagementClient client, ConnectionHandle handle)
        {
            switch (context.ExecutionPosition)
            {
                case 0:
                    // Rejected at step 0; nothing is sent to the master server.
                    DbC.Fail(this, "UnprotectConnectionRequest: this function is not used for this service!");
                    break;
            }
        }

        /// <summary>Locks command transmission to a device, that means the queue for normal commands is locked.</summary>
        public void Sequence_LockConnectionRequest(SequenceContext context, CTM.ITransactionManagementClient client, ConnectionHandle handle)
        {
            StepSequence.Run(context, c => Sequence_LockConnectionRequest_Impl(c, client, handle));
        }

        private void Sequence_LockConnectionRequest_Impl(SequenceContext context, CTM.ITransactionManagementClient client, ConnectionHandle handle)
        {
            switch (context.ExecutionPosition)
            {
                case 0:
                    // Rejected at step 0; no lock is taken and nothing is queued.
                    DbC.Fail(this, "LockConnectionRequest: this function is not used for this service!");
                    break;
            }
        }

        /// <summary>Unlocks command transmission to a device, that means the queue for normal commands is unlocked.</summary>
        public void Sequence_UnlockConnectionRequest(SequenceContext context, CTM.ITransactionManagementClient client, ConnectionHandle handle, String lockContext)
        {
            StepSequence.Run(context, c => Sequence_UnlockConnectionRequest_Impl(c, client, handle, lockContext));
        }

        private void Sequence_UnlockConnectionRequest_Impl(SequenceContext context, CTM.ITransactionManagementClient client, ConnectionHandle handle, String lockContext)
        {
            switch (context.ExecutionPosition)
            {
                case 0:
                    // Rejected at step 0; the lock context argument is never read.
                    DbC.Fail(this, "UnlockConnectionRequest: this function is not used for this service!");
                    break;
            }
        }

        /// <summary>
        /// Runs a sequence of this adapter written in step form (a switch on the execution
        /// position: step 0 queues the request to the worker thread and waits, step 1 answers
        /// with the worker's response) as the sequence of the context it is called with.
        /// </summary>
        private sealed class StepSequence
        {
            /// <summary>
            /// The step method, holding the caller's arguments; it is called each time this
            /// sequence function runs.
            /// </summary>
            private readonly Action<SequenceContext> _step;

            private StepSequence(Action<SequenceContext> step)
            {
                _step = step;
            }

            public static void Run(SequenceContext context, Action<SequenceContext> step)
            {
                // Installs the instance method as the context's sequence function before
                // executing, so CoRoutine.ExecuteSequence runs the adapter's step method for that
                // context.
                context.ContextInformation.SequenceFunction = new StepSequence(step).Run;
                CoRoutine.ExecuteSequence(context);
            }

            [SequenceImplementationFound]
            private void Run(SequenceContext context)
            {
                // A negative position means the sequence was never started. A position above 1
                // lies past the last step, because no step method here has a case beyond 1.
                if (context.ExecutionPosition < 0)
                    throw new ExecutionNotStartedException();
                context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
                if (context.ExecutionPosition > 1)
                    throw new ExecutionFinishedException();
                _step(context);
                // If the step left the state at Executing, the sequence is marked Finished. Any
                // other state set during the step is left as it is.
                if (context.ExecutionState == SequenceContext.SequenceExecutionState.Executing)
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            }
        }

        /// <summary>
        /// Aborts this adapter's worker thread for testing and error handling purposes.
        /// </summary>
        public void AbortWorkerThread()
        {
            // The null check covers an adapter built with the protected constructor that never had
            // a master server assigned.
            if (_masterServer != null)
            {
                _masterServer.AbortWorkerThread();
            }
        }
    }
}
