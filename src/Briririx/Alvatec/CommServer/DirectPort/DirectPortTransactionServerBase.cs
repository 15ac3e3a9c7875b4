/*
 * Serves connection and transaction requests over one serial Modbus port, with only one connection
 * open at a time, and keeps the device clock updated while a connection is open and timesync is
 * enabled. Each request runs as a resumable sequence. It first moves onto a dedicated port thread
 * owned by the nested OwnThreadTimerServer and does the blocking ModbusPort work there. It then
 * hands control back to the module timer server before answering the client. Opening and closing
 * are repeated on an optional parent server, whose handle is kept in _dummyConnectionHandle.
 * SetTimerServer and SetClient must be called before any request, because the first step of every
 * request sequence requires both.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Threading;
using System.Collections.Specialized;

using AlleLix;
using MBStandalone;
using PrireLin.Infrastructure.Helper;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using PrireLin.Services.Application.Communication.TransactionManagementService;

using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using Briririx.Services.CommonLibrary;

using PrireLin.Infrastructure.Threading;

using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using CommunicationManagementClientData = BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService.CommunicationManagementClientData;
using DelayResponse = BrinoLin.Services.Implementation.Clients.Infrastructure.Base.TimerClientData.DelayResponse;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services;
using BrinoLin.Services.Application.Communication;

using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;

namespace Briririx.Alvatec.CommServer.DirectPort
{
    /// <summary>
    /// Holds the single open connection, its ModbusPort and the port thread. Subclasses change
    /// behaviour through the virtual OpenConnection, CloseConnection, ConnectionClosed,
    /// GetRealComPortName, ExecuteTimeSync and DoExecuteTimeSync hooks.
    /// </summary>
    public class DirectPortTransactionServerBase : ServiceBase, ITransactionManagementServer, PrireLin.Infrastructure.Threading.IModuleWorkerThread
    {
        /// <summary>
        /// Handle type issued by this server. Transaction and close requests are matched to the
        /// open connection by comparing the handle they pass with _currentConnection through
        /// Equals.
        /// </summary>
        internal class DPConnectionHandle : ConnectionHandle
        {
            public DPConnectionHandle(string connectionName, int clientReference) : base(connectionName, clientReference)
            {
            }
        }

        /// <summary>
        /// Receives every open, close and transaction response and the abort notifications. It is
        /// set through SetClient and must be non-null at the first step of each request sequence.
        /// </summary>
        protected ITransactionManagementClient _client;

        /// <summary>
        /// Shows error details for failed opens and transaction batches. It is called only when the
        /// matching showErrorMsg flag is still true.
        /// </summary>
        protected readonly ITransactionErrorUserInteraction _transactionErrorUI;

        /// <summary>
        /// Domain given to every SequenceContext created here and to the port thread timer server.
        /// PortThreadTimerServer requires it to be non-null.
        /// </summary>
        protected readonly string _sequenceDomain;

        /// <summary>
        /// Optional server on which a connection is opened and closed along with this one. When it
        /// is null, the extra open and close steps are skipped.
        /// </summary>
        protected readonly ITransactionManagementServer _parentDummyCommServer = null;
        /// <summary>
        /// Handle from the parent server's open response. CloseConnection clears it, so the
        /// sequences copy it into connHandle before they close.
        /// </summary>
        protected ConnectionHandle _dummyConnectionHandle = null;

        /// <summary>
        /// Module timer server. It times delays and resumes a sequence in its own context once the
        /// port work is done.
        /// </summary>
        protected IModuleTimerServer _codiaTimerServer;
        protected OwnThreadTimerServer _portThreadTimerServer;

        /// <summary>
        /// Creates the port thread on first access, so SetTimerServer must have been called by
        /// then. After Dispose or AbortWorkerThread clears the field, the next access starts a new
        /// thread with a new name.
        /// </summary>
        protected OwnThreadTimerServer PortThreadTimerServer
        {
            get
            {
                if (_portThreadTimerServer == null)
                {
                    DbC.RequireMemberNotNull(this, _codiaTimerServer);
                    DbC.RequireMemberNotNull(this, _sequenceDomain);
                    _portThreadTimerServer = new OwnThreadTimerServer(_codiaTimerServer, _sequenceDomain);
                }
                return _portThreadTimerServer;
            }
        }

        /// <summary>
        /// Exists only while a connection is open. OpenConnection creates it; CloseConnection,
        /// Dispose and AbortWorkerThread dispose it and set it to null, which also ends the
        /// timesync loop at its next poll.
        /// </summary>
        protected ModbusPort _modbusPort = null;

        /// <summary>
        /// The one open connection. While it is non-null, any further open is refused with
        /// PF_ErrorDmaAlreadyLocked.
        /// </summary>
        internal DPConnectionHandle _currentConnection = null;

        const byte _modbusBroadcastAddress = 0;

        /// <summary>
        /// Start register for the time write. The time takes two consecutive registers, with the
        /// high word at this address.
        /// </summary>
        const UInt16 _registerAddressCActualTimeHigh = 14;

        /// <summary>
        /// Port name of the open connection as given in the open parameters, not the name returned
        /// by GetRealComPortName. Each transaction's ComPortName is asserted to equal it.
        /// </summary>
        protected string _portName = null;

        /// <summary>
        /// Switches the time writes on and off. ExecuteTimeSync reads it when a connection opens
        /// and DoExecuteTimeSync reads it at each poll, so clearing it stops the writes without
        /// ending a loop that is already running.
        /// </summary>
        private bool _timesyncEnabled = true;
        public bool TimesyncEnabled
        {
            get
            {
                return _timesyncEnabled;
            }
            set
            {
                _timesyncEnabled = value;
            }
        }

        /// <summary>
        /// Context of the running timesync loop. OpenConnection starts a new loop only when this is
        /// null or finished, so reopening does not start a second loop.
        /// </summary>
        protected SequenceContext _timesyncSequence = null;
        /// <summary>
        /// With the 100 ms poll below, about 600 polls pass between two time writes.
        /// </summary>
        const int _timeSyncIntervalMs = 60000;
        const int _timeSyncPollingSleepDelayMs = 100;

        /// <summary>
        /// parentDummyCommServer may be null, but transactionErrorUI is required. The timer server
        /// and the client are supplied later through the setters.
        /// </summary>
        public DirectPortTransactionServerBase(string sequenceDomain, ITransactionManagementServer parentDummyCommServer, ITransactionErrorUserInteraction transactionErrorUI)
        {
            DbC.RequireParameterNotNull(this, transactionErrorUI);
            _sequenceDomain = sequenceDomain;
            _transactionErrorUI = transactionErrorUI;

            _parentDummyCommServer = parentDummyCommServer;
            _dummyConnectionHandle = null;
        }

        public void SetTimerServer(IModuleTimerServer timerServer)
        {
            DbC.RequireParameterNotNull(this, timerServer);
            _codiaTimerServer = timerServer;
        }

        public void SetClient(ITransactionManagementClient client)
        {
            DbC.RequireParameterNotNull(this, client);
            _client = client;
        }

        /// <summary>
        /// Shared launcher for every sequence here. It binds the function and passes the parameters
        /// that the matching _Proxy method unpacks by index. A null context is replaced by a new
        /// one with no domain, which the caller never sees. A disposed context is rejected.
        /// </summary>
        private static void StartSequence(SequenceContext context, SequenceFunction sequenceFunction, params object[] sequenceParameters)
        {
            if (context == null)
            {
                context = new SequenceContext();
            }
            if (context.IsDisposed())
            {
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            context.ContextInformation.SequenceFunction = sequenceFunction;
            CoRoutine.ExecuteSequence(context, sequenceParameters);
        }


        #region ICommunicationManagementServer Members

        /// <summary>
        /// Each request gets a new context in _sequenceDomain, so requests run as separate
        /// sequences.
        /// </summary>
        void ICommunicationManagementServer.OpenConnectionRequest(int requestId, int clientReference, string connectionName, OpenRequestParameters parameters)
        {
            Sequence_OpenConnectionRequest(
                new SequenceContext(_sequenceDomain),
                requestId, clientReference, connectionName, parameters);
        }

        private void Sequence_OpenConnectionRequest(SequenceContext context, int requestId, int clientReference, string connectionName, OpenRequestParameters parameters)
        {
            StartSequence(context, new SequenceFunction(Sequence_OpenConnectionRequest_Proxy),
                requestId, clientReference, connectionName, parameters);
        }

        /// <summary>
        /// The proxy unpacks the parameters in the order StartSequence received them and the
        /// suspended step writes them back. Changing one of these three orders means changing all
        /// of them.
        /// </summary>
        [SequenceImplementationFound(SequenceSynchronizationType.Synchronous)]
        private void Sequence_OpenConnectionRequest_Proxy(SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            Sequence_OpenConnectionRequest_Impl(context,
                (int)sequenceParameters[0], (int)sequenceParameters[1], (string)sequenceParameters[2], (OpenRequestParameters)sequenceParameters[3]);
        }

        /// <summary>
        /// Resumable open in four steps. Step 0 moves onto the port thread. Step 1 opens the port,
        /// records the connection and hands back to the module timer server. Step 2 opens the
        /// parent connection. Step 3 stores the parent's handle. After each hand-off the method
        /// either goes on at once, when WaitForResponse returns false, or saves its locals and
        /// returns. On resume, ExecutionPosition picks the step to run.
        /// </summary>
        private void Sequence_OpenConnectionRequest_Impl(SequenceContext context, int requestId, int clientReference, string connectionName, OpenRequestParameters parameters)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

            DPConnectionHandle connHandle = default(DPConnectionHandle);
            ModbusOpenResponseParameters openResParams = default(ModbusOpenResponseParameters);
            bool showErrorMsg = default(bool);
            CoDIAException openResult = default(CoDIAException);
            CommunicationManagementClientData.OpenConnectionResponse response = default(CommunicationManagementClientData.OpenConnectionResponse);

            // On resume the locals are popped in exact reverse of the push order at the end of
            // this method. A new local must be added to both lists.
            if (context.ExecutionPosition != 0)
            {
                response = (CommunicationManagementClientData.OpenConnectionResponse)context.PopObject();
                openResult = (CoDIAException)context.PopObject();
                showErrorMsg = (Boolean)context.PopObject();
                openResParams = (ModbusOpenResponseParameters)context.PopObject();
                connHandle = (DPConnectionHandle)context.PopObject();
            }

            int position = context.ExecutionPosition;
            if (position > 3) throw new ExecutionFinishedException();
            bool suspended = false;

            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                DbC.RequireMemberNotNull(this, _client);
                DbC.RequireMemberNotNull(this, _codiaTimerServer);

                connHandle = null;

                // Queues this request on the port thread, so OpenConnection and its blocking
                // Modbus traffic run there and not in the caller's context.
                PortThreadTimerServer.SynchronizeRequest(context.RequestIdentifier);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    suspended = true;
                }
                else
                {
                    context.BreakAfterYield = true;
                    position = 1;
                }
            }

            if (position == 1)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                // parameters must be Modbus open parameters; any other type fails the contract
                // before the port is touched.
                DbC.Require(this, parameters is ModbusOpenRequestParameters, "Invalid OpenRequestParameters: " + parameters);
                openResult = OpenConnection(parameters as ModbusOpenRequestParameters, out openResParams, out showErrorMsg);
                if (openResult.IsSuccess())
                {
                    // OpenConnection already refuses an open while a connection is current, so
                    // this holds whenever the open succeeds.
                    DbC.Require(this, _currentConnection == null, "Multiple concurrent connections are not supported");

                    connHandle = new DPConnectionHandle(connectionName, clientReference);
                    _currentConnection = connHandle;
                    // Replaces the name OpenConnection stored with the name from the response
                    // parameters, which OpenConnection built from the same request name.
                    _portName = openResParams.ComPortName;
                }
                // Hands the sequence back to the module timer server, so the parent open and the
                // client callback do not run on the port thread.
                _codiaTimerServer.SynchronizeRequest(context.RequestIdentifier);

                context.Yield();
                if (context.WaitForResponse(2))
                {
                    suspended = true;
                }
                else
                {
                    context.BreakAfterYield = true;
                    position = 2;
                }
            }

            if (position == 2)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                // When the open failed or there is no parent, position stays 2 and step 3 is
                // skipped, so response stays null and _dummyConnectionHandle is untouched.
                if (openResult.IsSuccess() && _parentDummyCommServer != null)
                {
                    _parentDummyCommServer.OpenConnectionRequest(context.RequestIdentifier, 0, "Dummy parent connection", null);
                    context.Yield();
                    if (context.WaitForResponse(3))
                    {
                        suspended = true;
                    }
                    else
                    {
                        context.BreakAfterYield = true;
                        position = 3;
                    }
                }
            }

            if (position == 3)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                // A failed parent open trips these assertions and is not reported to the client as
                // an open result.
                DbC.AssertResponseSuccess(this, context);
                DbC.AssertResponseType(this, context, typeof(CommunicationManagementClientData.OpenConnectionResponse));
                response = context.ExecutionResult.Result as CommunicationManagementClientData.OpenConnectionResponse;
                DbC.Require(this, response != null, "Invalid execution result");
                // CloseConnection must already have cleared the parent handle of the previous
                // connection.
                DbC.Assert(this, _dummyConnectionHandle == null, "Connection already open");

                _dummyConnectionHandle = response.Handle;
            }

            // Suspended: all five locals and the four parameters are saved, so the next call
            // resumes at the step number that was passed to WaitForResponse.
            if (suspended)
            {
                context.PushObject(connHandle);
                context.PushObject(openResParams);
                context.PushObject(showErrorMsg);
                context.PushObject(openResult);
                context.PushObject(response);

                context.SequenceParameters[0] = requestId;
                context.SequenceParameters[1] = clientReference;
                context.SequenceParameters[2] = connectionName;
                context.SequenceParameters[3] = parameters;

                return;
            }

            // OpenConnection sets openResParams on every path that returns, so this trips only if
            // an override leaves it null.
            DbC.Assert(this, openResParams != null, "openResParams are null, cannot generate a correct message");

            // showErrorMsg is false for the refusal while already connected, so that case reaches
            // the client without the error user interaction.
            if (showErrorMsg)
            {
                _transactionErrorUI.Sequence_OpenResponseReceived(new SequenceContext(_sequenceDomain), openResult, openResParams, parameters);
            }

            // connHandle is null unless the open succeeded.
            _client.OpenConnectionResponse(requestId, openResult, connHandle, openResParams);

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        void ICommunicationManagementServer.CloseConnectionRequest(int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
        {
            Sequence_CloseConnectionRequest(
                new SequenceContext(_sequenceDomain),
                requestId, handle, parameters);
        }

        private void Sequence_CloseConnectionRequest(SequenceContext context, int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
        {
            StartSequence(context, new SequenceFunction(Sequence_CloseConnectionRequest_Proxy),
                requestId, handle, parameters);
        }

        [SequenceImplementationFound(SequenceSynchronizationType.Synchronous)]
        private void Sequence_CloseConnectionRequest_Proxy(SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            Sequence_CloseConnectionRequest_Impl(context,
                (int)sequenceParameters[0], (ConnectionHandle)sequenceParameters[1], (CloseRequestParameters)sequenceParameters[2]);
        }

        /// <summary>
        /// Resumable close. Step 0 checks the parameters and moves onto the port thread. Step 1
        /// closes the port there and hands back to the module timer server. Step 2 builds the
        /// response or the error and forwards the close to the parent. Step 3 confirms the parent
        /// close.
        /// </summary>
        private void Sequence_CloseConnectionRequest_Impl(SequenceContext context, int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

            CloseResponseParameters responseParameters = default(CloseResponseParameters);
            ModbusCloseRequestParameters mbCloseRequestParams = default(ModbusCloseRequestParameters);
            ConnectionHandle connHandle = default(ConnectionHandle);
            bool closeSuccessful = default(bool);
            CoDIAException res = default(CoDIAException);

            if (context.ExecutionPosition != 0)
            {
                res = (CoDIAException)context.PopObject();
                closeSuccessful = (Boolean)context.PopObject();
                connHandle = (ConnectionHandle)context.PopObject();
                mbCloseRequestParams = (ModbusCloseRequestParameters)context.PopObject();
                responseParameters = (CloseResponseParameters)context.PopObject();
            }

            int position = context.ExecutionPosition;
            if (position > 3) throw new ExecutionFinishedException();
            bool suspended = false;

            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                DbC.RequireMemberNotNull(this, _client);
                DbC.RequireMemberNotNull(this, _codiaTimerServer);

                responseParameters = null;
                // Only Modbus close parameters are accepted; their port name and address are
                // echoed in the success response.
                mbCloseRequestParams = parameters as ModbusCloseRequestParameters;
                DbC.Require(this, mbCloseRequestParams != null, "Invalid CloseRequestParameters");

                PortThreadTimerServer.SynchronizeRequest(context.RequestIdentifier);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    suspended = true;
                }
                else
                {
                    context.BreakAfterYield = true;
                    position = 1;
                }
            }

            if (position == 1)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                // CloseConnection clears _dummyConnectionHandle, so the parent handle is copied
                // first for the parent close in step 2.
                connHandle = _dummyConnectionHandle;
                // The close uses the handle passed in, not the parameters. A handle that is not
                // the current connection returns false and changes nothing.
                closeSuccessful = CloseConnection(handle);

                _codiaTimerServer.SynchronizeRequest(context.RequestIdentifier);

                context.Yield();
                if (context.WaitForResponse(2))
                {
                    suspended = true;
                }
                else
                {
                    context.BreakAfterYield = true;
                    position = 2;
                }
            }

            if (position == 2)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                res = CoDIAException.Success;
                // Example: closing the current connection gives ModbusCloseResponseParameters with
                // the request's port, its address and code 0. Closing any other handle leaves
                // responseParameters null and reports CannotCloseConnectionException.
                if (closeSuccessful)
                {
                    responseParameters = new ModbusCloseResponseParameters(mbCloseRequestParams.ComPortName, mbCloseRequestParams.ModbusAddress, 0);
                    if (_parentDummyCommServer != null)
                    {
                        _parentDummyCommServer.CloseConnectionRequest(context.RequestIdentifier, connHandle, null);

                        context.Yield();
                        if (context.WaitForResponse(3))
                        {
                            suspended = true;
                        }
                        else
                        {
                            context.BreakAfterYield = true;
                            position = 3;
                        }
                    }
                }
                else
                {
                    res = new BrinoLin.Services.Application.Communication.CommunicationManagementService.CannotCloseConnectionException();
                }
            }

            if (position == 3)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                DbC.AssertResponseSuccess(this, context);
            }

            if (suspended)
            {
                context.PushObject(responseParameters);
                context.PushObject(mbCloseRequestParams);
                context.PushObject(connHandle);
                context.PushObject(closeSuccessful);
                context.PushObject(res);

                context.SequenceParameters[0] = requestId;
                context.SequenceParameters[1] = handle;
                context.SequenceParameters[2] = parameters;

                return;
            }

            // The client hears about the close only after the parent close, if there is one, has
            // finished.
            _client.CloseConnectionResponse(requestId, res, responseParameters);

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }


        #endregion

        #region ITransactionManagementServer Members

        void ITransactionManagementServer.ExecuteTransactionsRequest(int requestId, ConnectionHandle handle, string lockReference, TransactionRequestBase[] transactions)
        {
            Sequence_ExecuteTransactionsRequest(
                new SequenceContext(_sequenceDomain),
                requestId, handle, transactions);
        }

        private void Sequence_ExecuteTransactionsRequest(
            SequenceContext context,
            int requestId, ConnectionHandle handle, TransactionRequestBase[] transactions)
        {
            StartSequence(context, new SequenceFunction(Sequence_ExecuteTransactionsRequest_Proxy),
                requestId, handle, transactions);
        }

        [SequenceImplementationFound(SequenceSynchronizationType.Synchronous)]
        private void Sequence_ExecuteTransactionsRequest_Proxy(SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            Sequence_ExecuteTransactionsRequest_Impl(context,
                (int)sequenceParameters[0], (ConnectionHandle)sequenceParameters[1], (TransactionRequestBase[])sequenceParameters[2]);
        }

        /// <summary>
        /// Resumable transaction batch. Step 0 moves onto the port thread. Step 1 checks the batch,
        /// sends it as one Modbus exchange, builds one response per request and hands back to the
        /// module timer server. Step 2 reports to the UI and the client. Step 3 confirms the parent
        /// close after an abort.
        /// </summary>
        private void Sequence_ExecuteTransactionsRequest_Impl(
            SequenceContext context,
            int requestId, ConnectionHandle handle, TransactionRequestBase[] transactions)
        {
            if (context.ExecutionPosition < 0)
            {
                throw new ExecutionNotStartedException();
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

            bool showErrorMsg = default(bool);
            TransactionResponseBase[] transResponses = default(TransactionResponseBase[]);
            AbortResponseParameters abortPar = default(AbortResponseParameters);
            ModbusTransactionRequest[] requests = default(ModbusTransactionRequest[]);
            CoDIAException exception = default(CoDIAException);
            string comPortName = default(string);

            int requestLoopIndex = default(int);
            TransactionRequestBase request = default(TransactionRequestBase);

            UInt16 exceptionError = default(UInt16);
            UInt32 exceptionCode = default(UInt32);

            AlvatecDeviceNotLockedException deviceNotLocked = default(AlvatecDeviceNotLockedException);

            ModbusRequest[] modbusRequests = default(ModbusRequest[]);
            int modbusRequestsIndex = default(int);

            ModbusResponse[] modbusResponses = default(ModbusResponse[]);
            int modbusResponsesIndex = default(int);

            ModbusTransactionRequest modbusTransaction = default(ModbusTransactionRequest);
            ModbusResponse response = default(ModbusResponse);
            ModbusTransactionResponse transResponse = default(ModbusTransactionResponse);
            MBExceptionRes exceptionResponse = default(MBExceptionRes);
            MBReadEncapsulatedReq req = default(MBReadEncapsulatedReq);

            int transResIndex = default(int);
            ModbusRequest modbusRequest = default(ModbusRequest);
            byte meiType = default(byte);

            ConnectionHandle connHandle = default(ConnectionHandle);

            // As in the open sequence, the pops mirror the 24 pushes at the end of the method in
            // reverse order.
            if (context.ExecutionPosition != 0)
            {
                connHandle = (ConnectionHandle)context.PopObject();
                meiType = (Byte)context.PopObject();
                modbusRequest = (ModbusRequest)context.PopObject();
                transResIndex = (Int32)context.PopObject();
                req = (MBReadEncapsulatedReq)context.PopObject();
                exceptionResponse = (MBExceptionRes)context.PopObject();
                transResponse = (ModbusTransactionResponse)context.PopObject();
                response = (ModbusResponse)context.PopObject();
                modbusTransaction = (ModbusTransactionRequest)context.PopObject();
                modbusResponsesIndex = (Int32)context.PopObject();
                modbusResponses = (ModbusResponse[])context.PopObject();
                modbusRequestsIndex = (Int32)context.PopObject();
                modbusRequests = (ModbusRequest[])context.PopObject();
                deviceNotLocked = (AlvatecDeviceNotLockedException)context.PopObject();
                exceptionCode = (UInt32)context.PopObject();
                exceptionError = (UInt16)context.PopObject();
                request = (TransactionRequestBase)context.PopObject();
                requestLoopIndex = (Int32)context.PopObject();
                comPortName = (String)context.PopObject();
                exception = (CoDIAException)context.PopObject();
                requests = (ModbusTransactionRequest[])context.PopObject();
                abortPar = (AbortResponseParameters)context.PopObject();
                transResponses = (TransactionResponseBase[])context.PopObject();
                showErrorMsg = (Boolean)context.PopObject();
            }

            int position = context.ExecutionPosition;
            if (position > 3)
            {
                throw new ExecutionFinishedException();
            }
            bool suspended = false;

            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                DbC.RequireMemberNotNull(this, _client);
                DbC.RequireMemberNotNull(this, _codiaTimerServer);

                PortThreadTimerServer.SynchronizeRequest(context.RequestIdentifier);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    suspended = true;
                }
                else
                {
                    context.BreakAfterYield = true;
                    position = 1;
                }
            }

            if (position == 1)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                // Defaults for a normal batch: errors are shown, there is no abort and the result
                // is success.
                showErrorMsg = true;
                transResponses = null;
                abortPar = null;
                requests = new ModbusTransactionRequest[transactions.Length];
                exception = CoDIAException.Success;
                comPortName = null;
                // Stops at the first request that is not a Modbus transaction. transResponses then
                // stays null and the client gets InvalidTransactionException. Each request's port
                // must equal _portName, and comPortName ends up as the port of the last request
                // checked.
                for (requestLoopIndex = 0; requestLoopIndex < transactions.Length; ++requestLoopIndex)
                {
                    request = transactions[requestLoopIndex];

                    if (!(request is ModbusTransactionRequest))
                    {
                        exception = new InvalidTransactionException();
                        break;
                    }
                    requests[requestLoopIndex] = request as ModbusTransactionRequest;
                    comPortName = requests[requestLoopIndex].ComPortName;

                    DbC.Assert(this, comPortName == _portName, "Invalid COM port (not for this server)");
                }
                if (exception.IsSuccess())
                {
                    exceptionError = 0;
                    exceptionCode = 0;
                    transResponses = new TransactionResponseBase[requests.Length];
                    // A handle other than the open connection causes no port traffic. Every
                    // request is answered below with a built exception response that carries
                    // AlvatecServerProxy and PF_ErrorCommNotAllowed, and no error is shown.
                    if (!handle.Equals(_currentConnection))
                    {
                        showErrorMsg = false;
                        deviceNotLocked = new AlvatecDeviceNotLockedException();
                        exception = deviceNotLocked;
                        exceptionError = (ushort)AlvatecErrorCode.AlvatecServerProxy;
                        exceptionCode = (uint)AlvatecExceptionCode.PF_ErrorCommNotAllowed;
                    }
                    else
                    {
                        modbusRequests = new ModbusRequest[requests.Length];
                        for (modbusRequestsIndex = 0; modbusRequestsIndex < requests.Length; ++modbusRequestsIndex)
                        {
                            modbusRequests[modbusRequestsIndex] = requests[modbusRequestsIndex].ModbusProtocolItem;
                        }
                        // All requests go out in a single exchange, and responses are matched to
                        // requests by index.
                        modbusResponses = _modbusPort.ModbusRequestResponse(modbusRequests);
                        DbC.Assert(this, modbusResponses != null, "No modbus response received");
                        DbC.Assert(this, modbusResponses.Length > 0, "No modbus response received");

                        transResponses = new TransactionResponseBase[requests.Length];

                        for (modbusResponsesIndex = 0; modbusResponsesIndex < requests.Length; ++modbusResponsesIndex)
                        {
                            modbusTransaction = requests[modbusResponsesIndex];
                            response = modbusResponses[modbusResponsesIndex];
                            // A null entry is left for the fill loop below.
                            if (response != null)
                            {
                                transResponse = new ModbusTransactionResponse(comPortName, response);
                                transResponses[modbusResponsesIndex] = transResponse;
                                // Each exception response overwrites exception, exceptionError and
                                // exceptionCode, so when several requests fail, the last failure
                                // is the one reported for the batch.
                                if (response is MBExceptionRes)
                                {
                                    exceptionResponse = response as MBExceptionRes;
                                    exceptionError = exceptionResponse.Error.ErrorCode;
                                    exceptionCode = exceptionResponse.Error.ExceptionCode;

                                    // The MEI type goes into the exception only for
                                    // encapsulated-read requests; other requests use 0.
                                    req = modbusTransaction.ModbusProtocolItem as MBReadEncapsulatedReq;
                                    if (req != null)
                                    {
                                        exception = new AlvatecModbusCommunicationException(exceptionError, exceptionCode, req.MeiType);
                                    }
                                    else
                                    {
                                        exception = new AlvatecModbusCommunicationException(exceptionError, exceptionCode, 0);
                                    }
                                    // A failed transaction that may not fail schedules an abort. A
                                    // failed request marked MayFail only sets the batch exception.
                                    if (!modbusTransaction.MayFail)
                                    {
                                        Log.Warn(this, "Transaction failed: " + modbusTransaction + " - aborting connection. Response was: " + transResponse, null);

                                        abortPar = new ModbusAbortResponseParameters(comPortName, ((ModbusProtocol)response).ModbusAddress, exceptionCode);
                                    }
                                }
                            }
                        }
                    }
                    // Fills every gap with an exception response built from the request's address,
                    // reference and function code. Example: responses [ok, null, exception with E
                    // and C] leave index 1 filled with E and C, because this loop runs after the
                    // whole batch has been scanned. If no exception was seen, both codes are 0.
                    for (transResIndex = 0; transResIndex < transResponses.Length; ++transResIndex)
                    {
                        if (transResponses[transResIndex] == null)
                        {
                            modbusRequest = requests[transResIndex].ModbusProtocolItem;
                            meiType = 0;
                            if (modbusRequest is MBReadEncapsulatedReq)
                            {
                                meiType = (modbusRequest as MBReadEncapsulatedReq).MeiType;
                            }
                            transResponses[transResIndex] = new ModbusTransactionResponse(comPortName,
                                new MBExceptionRes(((ModbusProtocol)modbusRequest).ModbusAddress, ((ModbusProtocol)modbusRequest).Reference, exceptionError, exceptionCode, meiType, ((ModbusProtocol)modbusRequest).FunctionCode));
                        }
                    }
                }

                // Copied before CloseConnection clears it, for the parent close in step 2.
                connHandle = _dummyConnectionHandle;
                if (abortPar != null)
                {
                    // Closing here, still on the port thread, disposes the port and clears the
                    // connection before the client is told.
                    CloseConnection(handle);
                }

                // Back to the module timer server for the UI and client callbacks.
                _codiaTimerServer.SynchronizeRequest(context.RequestIdentifier);

                context.Yield();
                if (context.WaitForResponse(2))
                {
                    suspended = true;
                }
                else
                {
                    context.BreakAfterYield = true;
                    position = 2;
                }
            }

            if (position == 2)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

                if (showErrorMsg)
                {
                    // The UI gets the original transactions together with the built responses; it
                    // is skipped in the not-connected case.
                    _transactionErrorUI.Sequence_TransactionResponseReceived(new SequenceContext(_sequenceDomain), exception, transResponses, transactions);
                }

                // Sent before the abort notification, so the client gets the batch result first.
                _client.ExecuteTransactionsResponse(requestId, exception, handle, transResponses);

                if (abortPar != null)
                {
                    // The connection is already closed at this point; the parent close uses the
                    // handle copied in step 1.
                    _client.ConnectionAbortedNotification(handle, abortPar);
                    if (_parentDummyCommServer != null)
                    {
                        _parentDummyCommServer.CloseConnectionRequest(context.RequestIdentifier, connHandle, null);

                        context.Yield();
                        if (context.WaitForResponse(3))
                        {
                            suspended = true;
                        }
                        else
                        {
                            context.BreakAfterYield = true;
                            position = 3;
                        }
                    }
                }
            }

            if (position == 3)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                DbC.AssertResponseSuccess(this, context);
            }

            if (suspended)
            {
                context.PushObject(showErrorMsg);
                context.PushObject(transResponses);
                context.PushObject(abortPar);
                context.PushObject(requests);
                context.PushObject(exception);
                context.PushObject(comPortName);
                context.PushObject(requestLoopIndex);
                context.PushObject(request);
                context.PushObject(exceptionError);
                context.PushObject(exceptionCode);
                context.PushObject(deviceNotLocked);
                context.PushObject(modbusRequests);
                context.PushObject(modbusRequestsIndex);
                context.PushObject(modbusResponses);
                context.PushObject(modbusResponsesIndex);
                context.PushObject(modbusTransaction);
                context.PushObject(response);
                context.PushObject(transResponse);
                context.PushObject(exceptionResponse);
                context.PushObject(req);
                context.PushObject(transResIndex);
                context.PushObject(modbusRequest);
                context.PushObject(meiType);
                context.PushObject(connHandle);

                context.SequenceParameters[0] = requestId;
                context.SequenceParameters[1] = handle;
                context.SequenceParameters[2] = transactions;

                return;
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        void ITransactionManagementServer.LockConnectionRequest(int requestId, ConnectionHandle handle)
        {
            // not supported here as there is only one transaction queue for serial devices
            DbC.Fail(this, "Not implemented for this server");
        }

        void ITransactionManagementServer.UnlockConnectionRequest(int requestId, ConnectionHandle handle, string lockReference)
        {
            // not supported here as there is only one transaction queue for serial devices
            DbC.Fail(this, "Not implemented for this server");
        }

        void ICommunicationManagementServer.AbortConnectionRequest(int requestId, ConnectionHandle handle, AbortRequestParameters parameters)
        {
            // not supported here as there is only one transaction queue for serial devices
            DbC.Fail(this, "Not implemented for this server");
        }

        #endregion

        /// <summary>
        /// Probes the device with encapsulated reads, chosen by connectType. Returns 0 on success
        /// or an exception code, and OpenConnection treats any nonzero code as a refused open. Both
        /// requests are built first, though case 2 sends neither. A response that is neither a read
        /// result nor an exception, including null, gives PF_ErrorBadResponseDataFuncCode.
        /// </summary>
        protected UInt32 ConnectDma(byte address, UInt32 connectType)
        {
            DbC.RequireMemberNotNull(this, _modbusPort);

            MBReadEncapsulatedReq getRemoteAccessCaps = new MBReadEncapsulatedReq(address, 0, 1, (byte)ModbusMeiType.ReadDeviceIdentification, new byte[] { 0x01, 0x00 });

            MBReadEncapsulatedReq getRemoteAccessCapsConnect3 = new MBReadEncapsulatedReq(address, 0, 1, (byte)ModbusMeiType.DmaFirmwareUpdate, new byte[] { 0xff, 0xff, 0x00 });

            switch (connectType)
            {
                // Type 1 tries the device identification read first and falls back to the
                // DmaFirmwareUpdate read.
                case 1:
                    {
                        ModbusResponse response = _modbusPort.ModbusRequestResponse(getRemoteAccessCaps);

                        if (response is MBReadEncapsulatedRes)
                        {
                            return 0;
                        }

                        response = _modbusPort.ModbusRequestResponse(getRemoteAccessCapsConnect3);
                        if (response is MBReadEncapsulatedRes)
                            return 0;
                        else if (response is MBExceptionRes)
                        {
                            MBExceptionRes exceptionResponse = response as MBExceptionRes;

                            // In this fallback, an exception with ErrorCode 171 for the
                            // DmaFirmwareUpdate MEI type also counts as success; case 3 does not
                            // accept it.
                            if ((exceptionResponse.Error.ErrorCode == 171) && (exceptionResponse.Error.MeiType == (byte)ModbusMeiType.DmaFirmwareUpdate))
                            {
                                return 0;
                            }

                            return exceptionResponse.Error.ExceptionCode;
                        }
                        else
                        {
                            return (uint)AlvatecExceptionCode.PF_ErrorBadResponseDataFuncCode;
                        }
                    }

                // Type 2 skips the probe and always succeeds.
                case 2:
                    return 0;

                case 3:
                    {
                        ModbusResponse response = _modbusPort.ModbusRequestResponse(getRemoteAccessCapsConnect3);
                        if (response is MBReadEncapsulatedRes)
                            return 0;
                        else if (response is MBExceptionRes)
                        {
                            MBExceptionRes exceptionResponse = response as MBExceptionRes;
                            return exceptionResponse.Error.ExceptionCode;
                        }
                        else
                        {
                            return (uint)AlvatecExceptionCode.PF_ErrorBadResponseDataFuncCode;
                        }
                    }

                // Type 0 and any unknown value use only the identification read, with no fallback.
                case 0:
                default:
                    {
                        ModbusResponse response = _modbusPort.ModbusRequestResponse(getRemoteAccessCaps);

                        if (response is MBReadEncapsulatedRes)
                        {
                            return 0;
                        }
                        else if (response is MBExceptionRes)
                        {
                            MBExceptionRes exceptionResponse = response as MBExceptionRes;

                            return exceptionResponse.Error.ExceptionCode;
                        }
                        else
                        {
                            return (uint)AlvatecExceptionCode.PF_ErrorBadResponseDataFuncCode;
                        }
                    }
            }
        }

        /// <summary>
        /// Starts the timesync loop on the given context; OpenConnection keeps that context in
        /// _timesyncSequence.
        /// </summary>
        protected void Sequence_Timesync(SequenceContext context)
        {
            StartSequence(context, new SequenceFunction(Sequence_Timesync_Proxy));
        }

        [SequenceImplementationFound(SequenceSynchronizationType.Synchronous)]
        private void Sequence_Timesync_Proxy(SequenceContext context)
        {
            Sequence_Timesync_Impl(context);
        }

        /// <summary>
        /// Writes the time once, then waits 100 ms per pass and writes again once the interval has
        /// passed. The loop ends when the port is gone or a delay fails, for example because the
        /// port thread stopped. Only sendTime is saved across a suspension, and position 1 means
        /// resuming after a delay.
        /// </summary>
        private void Sequence_Timesync_Impl(SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

            DateTime sendTime = new DateTime();

            if (context.ExecutionPosition != 0)
            {
                sendTime = (DateTime)context.PopObject();
            }

            if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();

            bool waitingForDelay = context.ExecutionPosition == 1;
            if (!waitingForDelay)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                // Overridable gate; when it returns false the sequence finishes before any write.
                if (!ExecuteTimeSync())
                {
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }

                DbC.RequireMemberNotNull(this, _codiaTimerServer);

                // ExecuteTimeSync can be overridden, so the flag is checked again before the first
                // write. sendTime is set either way, which puts off the next write by a full
                // interval.
                if (_timesyncEnabled) SendTimeSync();
                sendTime = DateTime.Now;
            }

            while (true)
            {
                if (!waitingForDelay)
                {
                    // The delay runs as a child sequence. The module timer server times it, then
                    // it passes through the port thread before this loop goes on.
                    PortThreadTimerServer.Sequence_Delay(context.NewChild(),
                        TimeSpan.FromMilliseconds(_timeSyncPollingSleepDelayMs));
                    context.Yield();
                    if (context.WaitForResponse(1))
                    {
                        // Suspended: only sendTime needs saving. On resume, position 1 skips
                        // starting another delay.
                        context.PushObject(sendTime);

                        return;
                    }
                    context.BreakAfterYield = true;
                }
                waitingForDelay = false;

                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                DbC.AssertResponseType(this, context, typeof(DelayResponse));
                // A failed delay, such as ThreadNotRunningException from a stopped port thread,
                // ends the loop.
                if (!context.ExecutionResult.IsSuccessful()) break;

                // Example: with the last write at t = 0 ms and polls every 100 ms, the first poll
                // at or after t = 60000 ms writes and resets sendTime; the earlier polls do
                // nothing.
                if (_modbusPort != null && DoExecuteTimeSync(sendTime)) sendTime = DateTime.Now;
                // A closed port ends the loop. A later open then starts a new loop, because this
                // context is finished.
                if (_modbusPort == null) break;
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Writes the current UTC time, converted to 32 bits by ConvertUTCTimeToAdmTime, into two
        /// registers starting at _registerAddressCActualTimeHigh. Does nothing when no port is
        /// open. A Modbus exception reply is only logged and does not stop the loop.
        /// </summary>
        protected void SendTimeSync()
        {
            if (_modbusPort != null)
            {
                UInt32 timeValue = CommonFunctions.ConvertUTCTimeToAdmTime(DateTime.UtcNow);
                UInt16 timeValueHigh = PrireLin.Infrastructure.Helper.BitShifter.HiWord(timeValue);
                UInt16 timeValueLow = PrireLin.Infrastructure.Helper.BitShifter.LoWord(timeValue);
                // The high word goes to the start register and the low word to the one after it.
                MBWriteMultipleRegistersReq writeRequest =
                    new MBWriteMultipleRegistersReq(0, 0, 1, new ushort[] { timeValueHigh, timeValueLow }, _registerAddressCActualTimeHigh);

                ModbusResponse response = _modbusPort.ModbusRequestResponse(writeRequest);
                MBExceptionRes exceptionResponse = response as MBExceptionRes;
                if (exceptionResponse != null)
                    Log.Warn(this, "MODBUS exception while writing timesync: " + exceptionResponse, null);
            }
        }

        /// <summary>
        /// Stops the port thread first, waiting up to 250 ms before aborting it, then disposes the
        /// port. A running timesync loop then meets a failed delay or a missing port and ends.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_portThreadTimerServer != null)
                {
                    _portThreadTimerServer.Terminate(250);
                    _portThreadTimerServer = null;
                }

                if (_modbusPort != null)
                {
                    _modbusPort.Dispose();
                    _modbusPort = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Hook that decides whether an open starts the timesync loop; the base returns
        /// TimesyncEnabled.
        /// </summary>
        protected virtual bool ExecuteTimeSync()
        {
            return _timesyncEnabled;
        }

        /// <summary>
        /// Called at each poll. It writes and returns true only when timesync is enabled and at
        /// least _timeSyncIntervalMs have passed since lastTimesync, so the caller resets its
        /// timestamp only after a real write. Example: after 59999 ms it returns false; after 60000
        /// ms it writes.
        /// </summary>
        protected virtual bool DoExecuteTimeSync(DateTime lastTimesync)
        {
            if (_timesyncEnabled)
            if ((DateTime.Now - lastTimesync).TotalMilliseconds >= DirectPortTransactionServerBase._timeSyncIntervalMs)
            {
                SendTimeSync();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs sequence continuations on one dedicated background thread. SynchronizeRequest
        /// queues a request id with a success DelayResponse and signals the thread, which continues
        /// the queued sequences in FIFO order. Sequence_Delay combines a module timer delay with
        /// this hop. An exception thrown by a continuation is passed to the module timer server and
        /// thrown again there.
        /// </summary>
        protected class OwnThreadTimerServer
        {
            /// <summary>
            /// Shared by all instances to give each thread its own name (DirectPort_0, DirectPort_1
            /// and so on); it is incremented under a lock.
            /// </summary>
            static int _totalIndex;

            readonly Thread _thread;
            /// <summary>
            /// Cleared by Terminate. It is volatile, so the worker loop sees the change outside the
            /// lock.
            /// </summary>
            volatile bool _run;

            readonly IModuleTimerServer _codiaTimerServer;
            readonly string _sequenceDomain;

            /// <summary>
            /// FIFO of request ids waiting to be continued. Locking this list guards it together
            /// with _reqid2Response.
            /// </summary>
            readonly List<int> _calls = new List<int>();
            /// <summary>
            /// Auto-reset, so a Set that arrives while the thread is busy stays pending and the
            /// next WaitOne returns at once; no wake-up is lost.
            /// </summary>
            readonly AutoResetEvent _event = new AutoResetEvent(false);

            /// <summary>
            /// Holds the response for each queued id, keyed by the boxed id. Keys compare by value,
            /// so the id boxed again at dequeue finds its entry.
            /// </summary>
            readonly HybridDictionary _reqid2Response = new HybridDictionary();

            [Serializable]
            public sealed class ThreadNotRunningException : CoDIAException
            {
                const string ExceptionMessage = "Sequence execution was cancelled.";

                public ThreadNotRunningException()
                    : base(ExceptionMessage)
                {
                }

                private ThreadNotRunningException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
                    : base(info, context)
                {
                }
            }

            /// <summary>
            /// Starts the thread at once, so the instance can be used as soon as construction
            /// returns.
            /// </summary>
            public OwnThreadTimerServer(IModuleTimerServer codiaTimerServer, string sequenceDomain)
            {
                DbC.RequireParameterNotNull(this, codiaTimerServer);
                _codiaTimerServer = codiaTimerServer;
                _sequenceDomain = sequenceDomain;

                _thread = new Thread(ThreadFn);

                Int32 idx;
                lock (GetType())
                {
                    idx = _totalIndex++;
                }

                _thread.Name = "DirectPort_" + idx;
                _thread.IsBackground = true;

                _run = true;
                _thread.Start();
            }

            /// <summary>
            /// Hard stop without waiting. Queued ids are dropped and the event is closed, so the
            /// instance cannot be used again.
            /// </summary>
            public void Abort()
            {
                _thread.Abort();
                _event.Close();
            }

            /// <summary>
            /// Clears _run and wakes the thread so it leaves its loop, then waits up to timeoutMs.
            /// The thread is aborted only if it has not exited by then, and any exception from the
            /// abort is ignored. Afterwards SynchronizeRequest fails its running-thread contract.
            /// </summary>
            public void Terminate(int timeoutMs = 250)
            {
                _run = false;
                _event.Set();
                if (!_thread.Join(timeoutMs))
                {
                    try
                    {
                        _thread.Abort();
                    }
                    catch
                    {
                    }
                }
                _event.Close();
            }

            private void Sequence_PropagateExceptionToCodia(SequenceContext context, Exception e)
            {
                StartSequence(context, new SequenceFunction(Sequence_PropagateExceptionToCodia_Proxy), e);
            }

            [SequenceImplementationFound(SequenceSynchronizationType.Synchronous)]
            private void Sequence_PropagateExceptionToCodia_Proxy(SequenceContext context)
            {
                object[] sequenceParameters = context.SequenceParameters;
                Sequence_PropagateExceptionToCodia_Impl(context, (Exception)sequenceParameters[0]);
            }

            /// <summary>
            /// Moves to the module timer server and throws there a CoDIAException that wraps the
            /// port thread's exception, so the failure shows up in that context. Only e is saved
            /// across the suspension.
            /// </summary>
            private void Sequence_PropagateExceptionToCodia_Impl(SequenceContext context, Exception e)
            {
                if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
                context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

                int position = context.ExecutionPosition;
                if (position > 1) throw new ExecutionFinishedException();

                if (position == 0)
                {
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    DbC.RequireMemberNotNull(this, _codiaTimerServer);
                    _codiaTimerServer.SynchronizeRequest(context.RequestIdentifier);
                    context.Yield();
                    if (context.WaitForResponse(1))
                    {
                        context.SequenceParameters[0] = e;

                        return;
                    }
                    context.BreakAfterYield = true;
                }

                // The sequence always ends here with a throw and never sets a result.
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                throw new CoDIAException("Unhandled exception", e);
            }

            private void PropagateExceptionToCodia(Exception e)
            {
                Sequence_PropagateExceptionToCodia(new SequenceContext(_sequenceDomain), e);
            }


            /// <summary>
            /// Worker loop. It takes the oldest id under the lock and continues that sequence
            /// outside the lock, so new requests can queue in the meantime. It loops again at once
            /// while work was found and blocks on the event otherwise. An exception from one
            /// continuation is passed on and the loop goes on. Any other exception is passed on and
            /// ends the thread.
            /// </summary>
            private void ThreadFn()
            {
                try
                {
                    for (; ; )
                    {
                        bool hasElements = false;
                        if (_run)
                        {
                            object element = null;
                            AsyncResult response = null;
                            lock (_calls)
                            {
                                // Checked again inside the lock, so nothing is dequeued after
                                // Terminate.
                                if (_run)
                                {
                                    if (_calls.Count > 0)
                                    {
                                        element = _calls[0];
                                        _calls.RemoveAt(0);
                                        response = _reqid2Response[element] as AsyncResult;
                                        _reqid2Response.Remove(element);
                                    }
                                }
                            }

                            if (element != null)
                            {
                                hasElements = true;
                                int requestId = (int)element;
                                try
                                {
                                    // If an id was queued twice before being served, it has only
                                    // one dictionary entry, so the second dequeue finds none and
                                    // continues without a response.
                                    if (response != null)
                                        CoRoutine.ContinueSequence(requestId, response);
                                    else
                                        CoRoutine.ContinueSequence(requestId);
                                }
                                catch (Exception e)
                                {
                                    PropagateExceptionToCodia(e);
                                }
                            }
                        }

                        if (_run)
                        {
                            if (hasElements)
                                continue;
                        }

                        // Once _run is cleared, the wait is skipped and the loop ends.
                        if (_run)
                            _event.WaitOne();

                        if (!_run)
                            break;
                    }
                }
                catch (Exception e)
                {
                    PropagateExceptionToCodia(e);
                }
            }

            /// <summary>
            /// Delay used by the timesync loop. The module timer server times the wait, then the
            /// sequence resumes on this port thread and finishes with a success DelayResponse. If
            /// the thread has stopped by the time the wait ends, the hop is skipped and the result
            /// is a DelayResponse carrying ThreadNotRunningException.
            /// </summary>
            public void Sequence_Delay(SequenceContext context, TimeSpan delay)
            {
                StartSequence(context, new SequenceFunction(Sequence_Delay_Proxy), delay);
            }

            [SequenceImplementationFound(SequenceSynchronizationType.Synchronous)]
            private void Sequence_Delay_Proxy(SequenceContext context)
            {
                object[] sequenceParameters = context.SequenceParameters;
                Sequence_Delay_Impl(context, (TimeSpan)sequenceParameters[0]);
            }

            private void Sequence_Delay_Impl(SequenceContext context, TimeSpan delay)
            {
                if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
                context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

                int position = context.ExecutionPosition;
                if (position > 2) throw new ExecutionFinishedException();
                bool suspended = false;

                if (position == 0)
                {
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    DbC.RequireMemberNotNull(this, _codiaTimerServer);

                    _codiaTimerServer.DelayRequest(context.RequestIdentifier, delay);
                    context.Yield();
                    if (context.WaitForResponse(1))
                    {
                        suspended = true;
                    }
                    else
                    {
                        context.BreakAfterYield = true;
                        position = 1;
                    }
                }

                if (position == 1)
                {
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    // Setting the result here without changing position skips step 2 and finishes
                    // the sequence.
                    if (!_run || !_thread.IsAlive)
                    {
                        context.SetSequenceResult(new DelayResponse(context.RequestIdentifier,
                            new ThreadNotRunningException()));
                    }
                    else
                    {
                        SynchronizeRequest(context.RequestIdentifier);
                        context.Yield();
                        if (context.WaitForResponse(2))
                        {
                            suspended = true;
                        }
                        else
                        {
                            context.BreakAfterYield = true;
                            position = 2;
                        }
                    }
                }

                if (position == 2)
                {
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    context.SetSequenceResult(new DelayResponse(
                        context.RequestIdentifier, CoDIAException.Success));
                }

                if (suspended)
                {
                    context.SequenceParameters[0] = delay;

                    return;
                }

                context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            }

            /// <summary>
            /// Requires a running thread. Queues the id with a success DelayResponse, which is the
            /// result the sequence sees when it resumes, then signals the worker after the lock is
            /// released.
            /// </summary>
            public void SynchronizeRequest(int requestId)
            {
                DbC.Require(this, _run && _thread.IsAlive, "thread not running");
                lock (_calls)
                {
                    _calls.Add(requestId);
                    _reqid2Response[requestId] = new DelayResponse(requestId, CoDIAException.Success);
                }
                _event.Set();
            }
        }

        /// <summary>
        /// Emergency stop. It hard-aborts the port thread and disposes the port, logging each
        /// failure and carrying on. The thread field is cleared even if the abort threw, so the
        /// next PortThreadTimerServer access starts a new thread. _currentConnection is left as it
        /// is.
        /// </summary>
        public void AbortWorkerThread()
        {
            try
            {
                if (_portThreadTimerServer != null)
                    _portThreadTimerServer.Abort();
            }
            catch (Exception ex)
            {
                BrinoLin.Infrastructure.Logging.Log.Warn(this, "Hard-abort of DirectPort worker thread on error failed.", ex);
            }
            _portThreadTimerServer = null;

            try
            {
                if (_modbusPort != null)
                {
                    _modbusPort.Dispose();
                    _modbusPort = null;
                }
            }
            catch (Exception ex)
            {
                BrinoLin.Infrastructure.Logging.Log.Warn(this, "Disposing ModbusPort on error failed.", ex);
            }
        }

        /// <summary>
        /// Hook that maps the requested port name to the one actually opened. Only the ModbusPort
        /// gets the result; responses and _portName keep the requested name.
        /// </summary>
        protected virtual string GetRealComPortName(string comPortNameFromOpenParams)
        {
            return comPortNameFromOpenParams;
        }

        /// <summary>
        /// Opens the port and probes the device through ConnectDma. On success it returns Success
        /// with result code 0 in openResParams. If a connection is already open, it returns
        /// CannotOpenConnectionException with PF_ErrorDmaAlreadyLocked and showErrorMsg false. If
        /// ConnectDma returns a nonzero code, it disposes the port again and returns
        /// CannotOpenConnectionException, with that code in openResParams. The open sequence, not
        /// this method, sets _currentConnection.
        /// </summary>
        protected virtual CoDIAException OpenConnection(ModbusOpenRequestParameters mbParams, out ModbusOpenResponseParameters openResParams, out bool showErrorMsg)
        {
            CoDIAException ex = CoDIAException.Success;
            showErrorMsg = true;

            byte address = mbParams.ModbusAddress;
            UInt32 connectType = mbParams.ConnectType;

            DbC.Require(this, !string.IsNullOrEmpty(mbParams.ComPortName), "Invalid COM port name");
            if (_currentConnection == null)
                _portName = mbParams.ComPortName;

            openResParams = null;

            if (_currentConnection != null)
            {
                showErrorMsg = false;
                ex = new BrinoLin.Services.Application.Communication.CommunicationManagementService.CannotOpenConnectionException("Multiple concurrent connections are not supported");
                openResParams = new ModbusOpenResponseParameters(mbParams.ComPortName, address, connectType,
                    (uint)AlvatecExceptionCode.PF_ErrorDmaAlreadyLocked);
            }

            if (ex.IsSuccess())
            {
                // Any port from an earlier connection must already have been disposed by
                // CloseConnection.
                DbC.Require(this, _modbusPort == null, "ModbusPort already opened");

                _modbusPort = new ModbusPort(GetRealComPortName(mbParams.ComPortName), mbParams.BypassZenraFenBlockModeChecks);
                UInt32 dmaRet = this.ConnectDma(address, connectType);

                openResParams = new ModbusOpenResponseParameters(mbParams.ComPortName, address, connectType, dmaRet);
                if (dmaRet == 0)
                {
                    ex = CoDIAException.Success;

                    // The timesync loop starts only after a successful probe. A loop still running
                    // from before is kept rather than started a second time.
                    if (ExecuteTimeSync())
                    {
                        _portName = mbParams.ComPortName;

                        if (_timesyncSequence == null || _timesyncSequence.IsFinished())
                        {
                            _timesyncSequence = new SequenceContext(_sequenceDomain);
                            Sequence_Timesync(_timesyncSequence);
                        }
                    }
                }
                else
                {
                    _modbusPort.Dispose();
                    _modbusPort = null;

                    ex = new BrinoLin.Services.Application.Communication.CommunicationManagementService.CannotOpenConnectionException();
                }
            }
            return ex;
        }

        /// <summary>
        /// Closes only when handle equals the current connection. It disposes the port, clears both
        /// handles and then calls ConnectionClosed. For any other handle, including when no
        /// connection is open, it returns false and changes nothing.
        /// </summary>
        protected virtual bool CloseConnection(ConnectionHandle handle)
        {
            bool closeOk = false;
            if ((_currentConnection != null) && (_currentConnection.Equals(handle)))
            {
                closeOk = true;

                if (_modbusPort != null)
                {
                    _modbusPort.Dispose();
                    _modbusPort = null;
                }

                _currentConnection = null;
                _dummyConnectionHandle = null;

                ConnectionClosed();
            }

            return closeOk;
        }

        /// <summary>
        /// Hook that runs after the connection state is cleared; the base does nothing.
        /// </summary>
        protected virtual void ConnectionClosed()
        {
        }

    }
}
