/*
 * Wraps an Ethernet connection to an ADM as an explicit data-object communication server, and runs
 * each operation as a resumable sequence on a SequenceContext. Each public Sequence_ method binds
 * a proxy to the context and hands it to CoRoutine.ExecuteSequence. The proxy unpacks the stored
 * parameters and calls an implementation that switches on ExecutionPosition: it yields after each
 * outgoing request, then either returns to be resumed at the next case or falls straight through
 * when the answer is already there. Opening first reads IP_ADDRESS through the static main port,
 * then asks the device model server for a connection and keeps the resulting adapter in
 * _explicitComm. Every read and write forwards to that adapter as a child sequence, or answers
 * "Connection closed" while it is null. Closing disposes the adapter and clears the field, so Open
 * must complete before the forwarding calls reach the device.
 */
using PrireLin.Frameworks.DataObjects.Communication;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.BasicDataTypes;

namespace Briririx.ZenraFen.DeviceModel
{
    /// <summary>
    /// Represents the direct communication with an ADM over Ethernet.
    /// </summary>
    public class AdmEthernetDirectCommunicationServer: IExplicitDataObjectCommunicationServer
    {
        /// <summary>
        /// Opens and closes the connection under a request identifier; after a successful Open it
        /// is also handed to the adapter as its communication server.
        /// </summary>
        private readonly IDeviceModelCommunicationServer _server;
        /// <summary>
        /// Holds the open connection's adapter and is the one piece of mutable state the sequences
        /// share. It is null before Open succeeds and after Close, set in Open's success branch,
        /// and disposed and cleared in Close. Open requires it to be null and Close requires it to
        /// be set, so two Opens in a row, or a Close without an Open, fail a DbC precondition.
        /// Every forwarding sequence tests it first.
        /// </summary>
        private IExplicitDataObjectCommunicationServer _explicitComm;

        /// <summary>
        /// Passed unchanged to each DataObjectCommunicationAdapter that a successful Open creates.
        /// </summary>
        private readonly string _sequenceDomain;
        /// <summary>
        /// Supplies the online device model, whose Context dictionary goes into the open and close
        /// requests. It also supplies a separate explicit server, which reads IP_ADDRESS before any
        /// connection exists.
        /// </summary>
        private readonly StaticMainPort _staticMainPort;
        /// <summary>
        /// Shows the error dialog when the connection cannot be opened.
        /// </summary>
        private readonly IMessagingServer _messagingServer;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdmEthernetDirectCommunicationServer"/> class.
        /// </summary>
        /// <param name="server">The device model communication server.</param>
        /// <param name="messagingServer">The messaging server.</param>
        /// <param name="sequenceDomain">The sequence domain.</param>
        /// <param name="staticMainPort">The static main port.</param>
        public AdmEthernetDirectCommunicationServer(IDeviceModelCommunicationServer server, IMessagingServer messagingServer, string sequenceDomain, StaticMainPort staticMainPort)
        {
            // All four dependencies are checked here, so the sequences can use the readonly fields
            // directly. The RequireMemberNotNull calls inside Open and Close repeat the check for
            // _staticMainPort and _server.
            DbC.RequireParameterNotNull(this, server);
            DbC.RequireParameterNotNull(this, sequenceDomain);
            DbC.RequireParameterNotNull(this, staticMainPort);
            DbC.RequireParameterNotNull(this, messagingServer);

            // Construction opens nothing; _explicitComm stays null until
            // Sequence_OpenDirectCommunication succeeds, so any read or write before that gets the
            // "Connection closed" answer.
            _server = server;
            _sequenceDomain = sequenceDomain;
            _staticMainPort = staticMainPort;
            _messagingServer = messagingServer;
        }

        // CODE Sequence OpenDirectCommunication-Request
        /// <summary>
        /// Opens the ADM direct communication.
        /// </summary>
        /// <param name="context">The context.</param>
        public void Sequence_OpenDirectCommunication(SequenceContext context)
        {
            // The proxy is what the coroutine runner calls, both on the first run and on each
            // resume. This public method runs once per request and only prepares the context.
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_OpenDirectCommunication_Proxy_CED761A8);

            // A null context is replaced by a fresh one, so the sequence still runs, but the
            // caller holds no reference to it and cannot read its result afterwards.
            if (null == context)
            {
                context = new SequenceContext();
            }

            // A disposed context belongs to a run that has already finished and cannot carry a new
            // one. The message tells the caller to create a new context or pass null.
            if (context.IsDisposed())
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            // Binding the function to the context lets a later resume reach the proxy again
            // without another call to this public method.
            context.ContextInformation.SequenceFunction = sequenceFunction;

            // Open takes no arguments, so the stored parameter array is empty; the proxy reads it
            // back but does not use it.
            object[] parameters = new object[] { };

            // Passes the context and parameters to the coroutine runner, which calls the proxy.
            // Since this method returns nothing, the outcome is reported on the context through
            // SetSequenceResult.
            CoRoutine.ExecuteSequence(context, parameters);
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed] // the FDT host answers a message or question before the yield
        private void Sequence_OpenDirectCommunication_Proxy_CED761A8(SequenceContext context)
        {
            // Parameters are read back from the context on every entry, because a resumed run
            // arrives here without the original call's arguments.
            object[] parameters = context.SequenceParameters;
            Sequence_OpenDirectCommunication_Impl_CED761A8(context);
        }

        /// <summary>
        /// Generated implementation function for sequence 'Sequence_OpenDirectCommunication'.
        /// </summary>
        /// <param name="context">The execution context of the sequence.</param>
        private void Sequence_OpenDirectCommunication_Impl_CED761A8(SequenceContext context)
        {
            // These locals are declared outside the loop and start at default because they must
            // outlive a suspension. Across a return they live only on the context's object stack,
            // and are restored by the pops below.
            BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService.CommunicationManagementClientData.OpenConnectionResponse openConnectionResponse = default;
            DataObjectCommunicationAdapter dataObjectCommunicationAdapter = default;
            object[] messageParameters = default;
            Briririx.ZenraFen.DeviceModel.Structure.SystemOnlineDeviceModel onlineDeviceModel = default;

            // A negative position means ExecuteSequence never started this run, so no step may
            // execute.
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            // Set for the length of this call. Every exit through the end of the switch resets it
            // to Ready, but the early returns after a pending response leave it as InExecution.
            context.ExecutionState = SequenceContext.SequenceExecutionState.InExecution;

            // The loop body runs at most once per call, because every path ends in a return or a
            // throw; the for only frames the switch.
            for (; ; )
            {
                // Position 0 is the first entry, with nothing saved yet; any other position is a
                // resume. The locals come off in the reverse of the push order: pushed as
                // onlineDeviceModel, openConnectionResponse, adapter, messageParameters, so
                // messageParameters is popped first and onlineDeviceModel last. Adding a local
                // means adding it at both ends in mirrored order.
                if (context.ExecutionPosition != 0)
                {
                    // Pop local variables
                    messageParameters = (object[])context.PopObject();
                    dataObjectCommunicationAdapter = (DataObjectCommunicationAdapter)context.PopObject();
                    openConnectionResponse = (BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService.CommunicationManagementClientData.OpenConnectionResponse)context.PopObject();
                    onlineDeviceModel = (Briririx.ZenraFen.DeviceModel.Structure.SystemOnlineDeviceModel)context.PopObject();
                }

                // Each case is one step between two requests. A case either suspends at its
                // WaitForResponse or jumps with goto to the next case, so a run whose answers are
                // all available at once executes consecutive cases in a single call.
                switch (context.ExecutionPosition)
                {
                    // Step 0 checks the preconditions and starts the IP_ADDRESS read.
                    case 0:
                        // Execute impl body
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();
                        {
                            DbC.RequireMemberNotNull(this, _staticMainPort);
                            // Open runs only while no connection is held, so a second Open before
                            // Close stops here instead of replacing the stored adapter.
                            DbC.Require(this, _explicitComm == null, "Cannot open new connection. Already opened.");

                            // Captured at step 0 so that later steps, possibly after a resume,
                            // build the open request from the same device model; it is saved and
                            // restored with the other locals.
                            onlineDeviceModel = _staticMainPort.OnlineDeviceModel;

                            // The IP_ADDRESS data object is read through the static main port's
                            // own explicit server, not through _explicitComm, as a child of this
                            // context. The connection is requested only if this read succeeds.
                            _staticMainPort.ExplicitDataObjectCommunicationServer.Sequence_ReadDataObjectRequest(context.NewChild(), _staticMainPort.OnlineDeviceModel.ResourceBlock.DgwResourceBlockParameters.IP_ADDRESS);
                            // Marks the suspension point for the request just issued;
                            // WaitForResponse then decides whether this call must return.
                            context.Yield();
                            // True means the answer is still pending: the four locals are pushed
                            // and the method returns, and the runner re-enters later with
                            // ExecutionPosition 1, the argument given here. False means the
                            // response is already there, and execution carries on into case 1 in
                            // this same call.
                            if (context.WaitForResponse(1))
                            {
                                // Push local variables
                                context.PushObject(onlineDeviceModel);
                                context.PushObject(openConnectionResponse);
                                context.PushObject(dataObjectCommunicationAdapter);
                                context.PushObject(messageParameters);
                                // This return skips the Ready assignment after the switch, leaving
                                // the state as InExecution while the run waits.
                                return;
                            }
                            // Reached only on the path where no suspension happened, just before
                            // continuing into the next case.
                            context.BreakAfterYield = true;
                        }
                        // Continues with response handling in this call, with the locals still in
                        // scope and nothing pushed or popped.
                        goto case 1;

                    case 1:
                        // Handle response
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();
                        {
                            // A DbC failure is raised unless the answer on the context is a
                            // ReadDataObjectResponse. The success test below therefore refers to
                            // the IP_ADDRESS read and not to some other request.
                            DbC.AssertResponseType(this, context, typeof(PrireLin.Frameworks.DataObjects.Communication.ExplicitDataObjectCommunicationClientData.ReadDataObjectResponse));

                            // A failed IP_ADDRESS read ends the sequence with a CoDIAException
                            // that carries the read's response code. No connection is requested
                            // and _explicitComm stays null.
                            if (!context.ExecutionResult.IsSuccessful())
                            {
                                context.SetSequenceResult(new CoDIAException("Unable to read IP_ADDRESS", context.ExecutionResult.Result.ResponseCode));
                                // Leaves the switch for the Ready assignment and the return; the
                                // later cases do not run.
                                break;
                            }

                            // Asks the device model server to open the connection under this
                            // context's own request identifier, not a child context. new
                            // Hashtable(onlineDeviceModel.Context) makes a shallow copy of the
                            // entries, so the request gets its own table rather than the device
                            // model's dictionary.
                            _server.OpenConnectionRequest(
                                context.RequestIdentifier,
                                0,
                                "Direct HD2-DM-A Connection",
                                new DeviceModelCommunicationOpenRequestParameters(
                                        new System.Collections.Hashtable(onlineDeviceModel.Context), true));
                            // The answer to the open request is handled at position 2.
                            context.Yield();
                            if (context.WaitForResponse(2))
                            {
                                // Push local variables
                                context.PushObject(onlineDeviceModel);
                                context.PushObject(openConnectionResponse);
                                context.PushObject(dataObjectCommunicationAdapter);
                                context.PushObject(messageParameters);
                                return;
                            }
                            context.BreakAfterYield = true;
                        }
                        // Continues directly into the open-response handling when no suspension
                        // was needed.
                        goto case 2;

                    case 2:
                        // Handle response
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();
                        {
                            // The response must be an OpenConnectionResponse whether or not it
                            // succeeded. The cast just below relies on this, since the as-cast
                            // would otherwise give null.
                            DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService.CommunicationManagementClientData.OpenConnectionResponse));

                            // Kept in a local so that, on failure, step 3 can still return it as
                            // the sequence result after the error dialog, even across a
                            // suspension.
                            openConnectionResponse = context.ExecutionResult.Result as BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService.CommunicationManagementClientData.OpenConnectionResponse;

                            // On success the new adapter gets the sequence domain, the handle from
                            // the response, a fresh ExplicitDataObjectCommunicationClient, and
                            // _server with null as its communication servers.
                            if (context.ExecutionResult.IsSuccessful())
                            {
                                dataObjectCommunicationAdapter = new DataObjectCommunicationAdapter(_sequenceDomain);
                                dataObjectCommunicationAdapter.ConnectionHandle = openConnectionResponse.Handle;
                                dataObjectCommunicationAdapter.SetExplicitClient(new ExplicitDataObjectCommunicationClient());
                                dataObjectCommunicationAdapter.SetCommunicationServers(_server, null);

                                // Assigning the field is what lets the forwarding sequences and
                                // Close reach the connection. It happens only after the adapter
                                // has its handle, client and servers.
                                _explicitComm = dataObjectCommunicationAdapter;
                                // The success path ends here; this method makes no
                                // SetSequenceResult call on it.
                                break;
                            }

                            // The failure's response code is turned into text for the message's
                            // {0} placeholder. For example, a code whose ToString gives "Timeout"
                            // makes the dialog end with "Details: Timeout".
                            messageParameters = new object[] { context.ExecutionResult.Result.ResponseCode.ToString() };
                            // The title and the message come from the
                            // Briririx.ZenraFen.DeviceModel.Strings resources. Only the message
                            // takes messageParameters, which fills its Details placeholder.
                            _messagingServer.ShowErrorMessageRequest(context.RequestIdentifier, new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", "AdmEthernetDirectCommunication.OpenConnectionFailed.Title", "4b387105-6af5-401e-9a7f-87c02be77c79", "Open ADM Communication Failed", "Open Adm Ethernet Connection Failed Title"),
                                new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", "AdmEthernetDirectCommunication.OpenConnectionFailed", "11dade13-883e-4260-93db-e019c418267e", "Open ADM Ethernet Communication Failed. Communication parameters correct?\r\nDetails: {0}", "Open Adm Ethernet Connection Failed Message", messageParameters));
                            context.Yield();
                            // The dialog's answer is handled at position 3. All four locals are
                            // pushed, including openConnectionResponse, so step 3 still has the
                            // failed response after a resume.
                            if (context.WaitForResponse(3))
                            {
                                // Push local variables
                                context.PushObject(onlineDeviceModel);
                                context.PushObject(openConnectionResponse);
                                context.PushObject(dataObjectCommunicationAdapter);
                                context.PushObject(messageParameters);
                                return;
                            }
                            context.BreakAfterYield = true;
                        }
                        goto case 3;

                    case 3:
                        // Handle response
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();
                        {
                            // The failed OpenConnectionResponse itself becomes the result, so the
                            // caller sees its response code once the user has been told.
                            // _explicitComm stays null and a new Open is allowed.
                            context.SetSequenceResult(openConnectionResponse);
                        }
                        break;

                    // Positions 0 to 3 are handled above and negative ones were rejected at the
                    // top. A position above 3 therefore means a finished run was entered again,
                    // and it throws instead of replaying a step.
                    default:
                        // Sequence finished
                        if (context.ExecutionPosition > 3)
                            throw new ExecutionFinishedException();
                        break;
                }

                context.ExecutionState = SequenceContext.SequenceExecutionState.Ready;
                return;
            }
        }

        // CODE Sequence CloseDirectCommunication-Request
        /// <summary>
        /// Closes the ADM direct communication.
        /// </summary>
        /// <param name="context">The context.</param>
        public void Sequence_CloseDirectCommunication(SequenceContext context)
        {
            // Uses the same entry pattern as Open: bind the proxy, supply a context if none is
            // given, refuse a disposed one, then run it with an empty parameter array.
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_CloseDirectCommunication_Proxy_17CF0F23);

            if (null == context)
            {
                context = new SequenceContext();
            }

            // A disposed context cannot restart the close; the caller must create a new one or
            // pass null.
            if (context.IsDisposed())
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            object[] parameters = new object[] { };

            // The close result is reported on the context, as with Open.
            CoRoutine.ExecuteSequence(context, parameters);
        }

        [SequenceImplementationFound]
        private void Sequence_CloseDirectCommunication_Proxy_17CF0F23(SequenceContext context)
        {
            // Close has no arguments, so the array read back here is empty and is not used
            // further.
            object[] parameters = context.SequenceParameters;
            Sequence_CloseDirectCommunication_Impl_17CF0F23(context);
        }

        /// <summary>
        /// Generated implementation function for sequence 'Sequence_CloseDirectCommunication'.
        /// </summary>
        /// <param name="context">The execution context of the sequence.</param>
        private void Sequence_CloseDirectCommunication_Impl_17CF0F23(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.InExecution;

            // The only local that outlives a suspension, onlineDeviceModel, is declared in the for
            // initializer. It is default on the first entry and replaced by the popped value on a
            // resume.
            for (Briririx.ZenraFen.DeviceModel.Structure.SystemOnlineDeviceModel onlineDeviceModel = default;;)
            {

                // One push before suspending and one pop on resume keep the context's object stack
                // balanced.
                if (context.ExecutionPosition != 0)
                {
                    // Pop local variables
                    onlineDeviceModel = (Briririx.ZenraFen.DeviceModel.Structure.SystemOnlineDeviceModel)context.PopObject();
                }

                switch (context.ExecutionPosition)
                {
                    case 0:
                        // Execute impl body
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();
                        {
                            // Close needs both servers and an open connection. Calling it before a
                            // successful Open, or twice, fails the precondition instead of sending
                            // a request without a handle.
                            DbC.RequireMemberNotNull(this, _staticMainPort);
                            DbC.RequireMemberNotNull(this, _server);
                            DbC.Require(this, _explicitComm != null, "Connection not opened");

                            // Taken from the static main port, so the close request carries the
                            // same device model context as the open request.
                            onlineDeviceModel = _staticMainPort.OnlineDeviceModel;

                            // The handle is read from the adapter stored by Open, which is why
                            // _explicitComm is cast to DataObjectCommunicationAdapter. As in Open,
                            // the device model Context goes along as a shallow Hashtable copy.
                            _server.CloseConnectionRequest(
                                context.RequestIdentifier,
                                (_explicitComm as DataObjectCommunicationAdapter).ConnectionHandle,
                                new DeviceModelCommunicationCloseRequestParameters(
                                    new System.Collections.Hashtable(onlineDeviceModel.Context)));
                            context.Yield();
                            // If the close answer is pending, the device model is pushed and the
                            // run resumes at position 1.
                            if (context.WaitForResponse(1))
                            {
                                // Push local variables
                                context.PushObject(onlineDeviceModel);
                                return;
                            }
                            context.BreakAfterYield = true;
                        }
                        // Continues straight into the close-response handling when the answer is
                        // already there.
                        goto case 1;

                    case 1:
                        // Handle response
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();
                        {
                            // Only the type of the answer is checked, not IsSuccessful, so the
                            // adapter is disposed and the field cleared whatever the close
                            // outcome.
                            DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.Communication.CommunicationManagementService.CommunicationManagementClientData.CloseConnectionResponse));

                            (_explicitComm as DataObjectCommunicationAdapter).Dispose();
                            // After this the class is back in its post-construction state: the
                            // forwarding sequences answer "Connection closed" and a new Open
                            // passes its precondition.
                            _explicitComm = null;
                        }
                        // No SetSequenceResult call is made in this method.
                        break;

                    default:
                        // Sequence finished
                        if (context.ExecutionPosition > 1)
                            throw new ExecutionFinishedException();
                        break;
                }

                context.ExecutionState = SequenceContext.SequenceExecutionState.Ready;
                return;
            }
        }

        // CODE Sequence WriteDataObjectRequest-Request
        /// <summary>
        /// Writes the specified data object.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="dataObject">The data object.</param>
        public void Sequence_WriteDataObjectRequest(SequenceContext context, PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase dataObject)
        {
            // Follows the same entry pattern, except that the one data object is stored as the
            // single parameter.
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_WriteDataObjectRequest_Proxy_642E84C0);

            if (null == context)
            {
                context = new SequenceContext();
            }

            if (context.IsDisposed())
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            // Index 0 holds the data object; the proxy casts parameters[0] back to
            // IDataObjectBase, so the layout here and there must match.
            object[] parameters = new object[] { dataObject };

            CoRoutine.ExecuteSequence(context, parameters);
        }

        [SequenceImplementationFound]
        private void Sequence_WriteDataObjectRequest_Proxy_642E84C0(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            // The cast fails on resume if the stored parameter at index 0 has been replaced by
            // another type.
            Sequence_WriteDataObjectRequest_Impl_642E84C0(context, (PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase)parameters[0]);
        }

        /// <summary>
        /// Generated implementation function for sequence 'Sequence_WriteDataObjectRequest'.
        /// </summary>
        /// <param name="context">The execution context of the sequence.</param>
        /// <param name="dataObject">The data object.</param>
        private void Sequence_WriteDataObjectRequest_Impl_642E84C0(SequenceContext context, PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase dataObject)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            // The write has no locals to save; its only state across a suspension is its
            // parameter.
            context.ExecutionState = SequenceContext.SequenceExecutionState.InExecution;

            for (; ; )
            {
                switch (context.ExecutionPosition)
                {
                    case 0:
                        // Execute impl body
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();
                        {
                            // With no connection, goto default jumps to the closed-connection
                            // answer. At position 0 the default's finished test, position above 1,
                            // does not fire, so the result becomes a WriteDataObjectResponse with
                            // a "Connection closed" exception and the same data object.
                            if (_explicitComm == null) goto default;

                            // The write runs on the adapter as a child sequence of this context,
                            // and its answer is handled at position 1.
                            _explicitComm.Sequence_WriteDataObjectRequest(context.NewChild(), dataObject);
                            context.Yield();
                            // If the write is still pending, the argument is written back into
                            // SequenceParameters before returning. On resume the proxy re-reads
                            // parameters[0] and passes the same data object again.
                            if (context.WaitForResponse(1))
                            {
                                // Store parameters
                                ((object[])context.SequenceParameters)[0] = dataObject;
                                return;
                            }
                            context.BreakAfterYield = true;
                        }
                        goto case 1;

                    case 1:
                        // Handle response
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();
                        // Case 1 sets no result of its own; it only lets the method reach the
                        // Ready assignment.
                        break;

                    default:
                        // Sequence finished
                        if (context.ExecutionPosition > 1)
                            throw new ExecutionFinishedException();

                        // The refusal keeps this context's request identifier and returns the data
                        // object unchanged inside the response.
                        context.SetSequenceResult(new PrireLin.Frameworks.DataObjects.Communication.ExplicitDataObjectCommunicationClientData.WriteDataObjectResponse(context.RequestIdentifier, new CoDIAException("Connection closed"), dataObject));
                        break;
                }

                context.ExecutionState = SequenceContext.SequenceExecutionState.Ready;
                return;
            }
        }

        // CODE Sequence ReadDataObjectRequest-Request
        /// <summary>
        /// Reads the specified data object.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="dataObject">The data object.</param>
        public void Sequence_ReadDataObjectRequest(SequenceContext context, PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase dataObject)
        {
            // Reads use the same entry shape as the single write.
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_ReadDataObjectRequest_Proxy_A9B858E8);

            if (null == context)
            {
                context = new SequenceContext();
            }

            if (context.IsDisposed())
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            // Index 0 carries the data object to the proxy, which casts it back.
            object[] parameters = new object[] { dataObject };

            CoRoutine.ExecuteSequence(context, parameters);
        }

        [SequenceImplementationFound]
        private void Sequence_ReadDataObjectRequest_Proxy_A9B858E8(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            // On a resume, parameters[0] is whatever the pending branch stored, which is the
            // original data object.
            Sequence_ReadDataObjectRequest_Impl_A9B858E8(context, (PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase)parameters[0]);
        }

        /// <summary>
        /// Generated implementation function for sequence 'Sequence_ReadDataObjectRequest'.
        /// </summary>
        /// <param name="context">The execution context of the sequence.</param>
        /// <param name="dataObject">The data object.</param>
        private void Sequence_ReadDataObjectRequest_Impl_A9B858E8(SequenceContext context, PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase dataObject)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.InExecution;

            for (; ; )
            {
                switch (context.ExecutionPosition)
                {
                    case 0:
                        // Execute impl body
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();
                        {
                            // The same guard as the write. Without a connection, the result is a
                            // ReadDataObjectResponse with "Connection closed", the data object and
                            // null as its final argument.
                            if (_explicitComm == null) goto default;

                            // The read itself happens inside the adapter; this class only relays
                            // it as a child sequence.
                            _explicitComm.Sequence_ReadDataObjectRequest(context.NewChild(), dataObject);
                            context.Yield();
                            // Storing the argument before returning keeps the proxy's
                            // parameters[0] valid for the resume at position 1.
                            if (context.WaitForResponse(1))
                            {
                                // Store parameters
                                ((object[])context.SequenceParameters)[0] = dataObject;
                                return;
                            }
                            context.BreakAfterYield = true;
                        }
                        goto case 1;

                    case 1:
                        // Handle response
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();
                        // The response handling step does nothing beyond ending the run.
                        break;

                    default:
                        // Sequence finished
                        if (context.ExecutionPosition > 1)
                            throw new ExecutionFinishedException();

                        // Positions 0 and 1 can reach this line; a resume at 2 or later has
                        // already thrown above.
                        context.SetSequenceResult(new PrireLin.Frameworks.DataObjects.Communication.ExplicitDataObjectCommunicationClientData.ReadDataObjectResponse(context.RequestIdentifier, new CoDIAException("Connection closed"), dataObject, null));
                        break;
                }

                context.ExecutionState = SequenceContext.SequenceExecutionState.Ready;
                return;
            }
        }

        // CODE Sequence MonitoredParametersInvalidRequest-Request
        /// <summary>
        /// Method that is called when a server operation parameter request has failed.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="dataObjects">The data objects.</param>
        public void Sequence_MonitoredParametersInvalidRequest(SequenceContext context, PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase[] dataObjects)
        {
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_MonitoredParametersInvalidRequest_Proxy_8FCC2AF5);

            if (null == context)
            {
                context = new SequenceContext();
            }

            if (context.IsDisposed())
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            // The array itself is stored at index 0, not its elements, and the proxy casts it back
            // as IDataObjectBase[].
            object[] parameters = new object[] { dataObjects };

            CoRoutine.ExecuteSequence(context, parameters);
        }

        [SequenceImplementationFound]
        private void Sequence_MonitoredParametersInvalidRequest_Proxy_8FCC2AF5(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            // The data objects reach the implementation, which does not use them.
            Sequence_MonitoredParametersInvalidRequest_Impl_8FCC2AF5(context, (PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase[])parameters[0]);
        }

        /// <summary>
        /// Generated implementation function for sequence 'Sequence_MonitoredParametersInvalidRequest'.
        /// </summary>
        /// <param name="context">The execution context of the sequence.</param>
        /// <param name="dataObjects">The data objects.</param>
        private void Sequence_MonitoredParametersInvalidRequest_Impl_8FCC2AF5(SequenceContext context, PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase[] dataObjects)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.InExecution;

            for (; ; )
            {
                switch (context.ExecutionPosition)
                {
                    case 0:
                        // Execute impl body
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();
                        {
                            // This server does not accept the monitored-parameters-invalid
                            // request: every run fails this DbC check at step 0, whatever the data
                            // objects, and no request is sent.
                            DbC.Fail(this, "Not supported");
                        }
                        break;

                    default:
                        // Sequence finished
                        if (context.ExecutionPosition > 0)
                            throw new ExecutionFinishedException();
                        break;
                }

                context.ExecutionState = SequenceContext.SequenceExecutionState.Ready;
                return;
            }
        }

        // CODE Sequence ReadMultipleDataObjectDeviceValuesRequest-Request
        /// <summary>
        /// Method that is called when a server operation parameter request is done
        /// to read the device value of a value from one data object.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="clientRef">The client reference.</param>
        /// <param name="dataObjects">Specifies the requested data objects.</param>
        /// <param name="contexts">The contexts.</param>
        public void Sequence_ReadMultipleDataObjectDeviceValuesRequest(SequenceContext context, int clientRef, PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase[] dataObjects, System.Collections.IDictionary[] contexts)
        {
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_ReadMultipleDataObjectDeviceValuesRequest_Proxy_88521200);

            if (null == context)
            {
                context = new SequenceContext();
            }

            if (context.IsDisposed())
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            // Three arguments fill indexes 0 to 2. clientRef is an int boxed into the object array
            // and unboxed with (int) in the proxy, so element 0 must stay an int.
            object[] parameters = new object[] { clientRef, dataObjects, contexts };

            CoRoutine.ExecuteSequence(context, parameters);
        }

        [SequenceImplementationFound]
        private void Sequence_ReadMultipleDataObjectDeviceValuesRequest_Proxy_88521200(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            // The casts follow the layout built by the entry method: int at 0, IDataObjectBase[]
            // at 1, IDictionary[] at 2.
            Sequence_ReadMultipleDataObjectDeviceValuesRequest_Impl_88521200(context, (int)parameters[0], (PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase[])parameters[1], (System.Collections.IDictionary[])parameters[2]);
        }

        /// <summary>
        /// Generated implementation function for sequence 'Sequence_ReadMultipleDataObjectDeviceValuesRequest'.
        /// </summary>
        /// <param name="context">The execution context of the sequence.</param>
        /// <param name="clientRef">The client reference.</param>
        /// <param name="dataObjects">Specifies the requested data objects.</param>
        /// <param name="contexts">The contexts.</param>
        private void Sequence_ReadMultipleDataObjectDeviceValuesRequest_Impl_88521200(SequenceContext context, int clientRef, PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase[] dataObjects, System.Collections.IDictionary[] contexts)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.InExecution;

            for (; ; )
            {
                switch (context.ExecutionPosition)
                {
                    case 0:
                        // Execute impl body
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();
                        {
                            // Without a connection, the read falls through to the
                            // closed-connection answer at position 0.
                            if (_explicitComm == null) goto default;

                            // All three arguments are forwarded to the adapter unchanged as a
                            // child sequence.
                            _explicitComm.Sequence_ReadMultipleDataObjectDeviceValuesRequest(context.NewChild(), clientRef, dataObjects, contexts);
                            context.Yield();
                            // On suspension all three are written back at the same indexes the
                            // entry method used: clientRef at 0, dataObjects at 1, contexts at 2.
                            if (context.WaitForResponse(1))
                            {
                                // Store parameters
                                ((object[])context.SequenceParameters)[0] = clientRef;
                                ((object[])context.SequenceParameters)[1] = dataObjects;
                                ((object[])context.SequenceParameters)[2] = contexts;
                                return;
                            }
                            context.BreakAfterYield = true;
                        }
                        goto case 1;

                    case 1:
                        // Handle response
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();
                        // Position 1 only closes the run, as in the single-object sequences.
                        break;

                    default:
                        // Sequence finished
                        if (context.ExecutionPosition > 1)
                            throw new ExecutionFinishedException();

                        // The closed-connection answer uses ReadMultipleDataObjectsResponse,
                        // carrying clientRef and null in place of results.
                        context.SetSequenceResult(new PrireLin.Frameworks.DataObjects.Communication.ExplicitDataObjectCommunicationClientData.ReadMultipleDataObjectsResponse(context.RequestIdentifier, new CoDIAException("Connection closed"), clientRef, null));
                        break;
                }

                context.ExecutionState = SequenceContext.SequenceExecutionState.Ready;
                return;
            }
        }

        // CODE Sequence ReadDataObjectDeviceValueRequest-Request
        /// <summary>
        /// Method that is called when a server operation parameter request is done
        /// to read the device value from one data object.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="dataObject">The data object.</param>
        public void Sequence_ReadDataObjectDeviceValueRequest(SequenceContext context, PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase dataObject)
        {
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_ReadDataObjectDeviceValueRequest_Proxy_4520AC08);

            if (null == context)
            {
                context = new SequenceContext();
            }

            if (context.IsDisposed())
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            // A single data object again, at index 0.
            object[] parameters = new object[] { dataObject };

            CoRoutine.ExecuteSequence(context, parameters);
        }

        [SequenceImplementationFound]
        private void Sequence_ReadDataObjectDeviceValueRequest_Proxy_4520AC08(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_ReadDataObjectDeviceValueRequest_Impl_4520AC08(context, (PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase)parameters[0]);
        }

        /// <summary>
        /// Generated implementation function for sequence 'Sequence_ReadDataObjectDeviceValueRequest'.
        /// </summary>
        /// <param name="context">The execution context of the sequence.</param>
        /// <param name="dataObject">The data object.</param>
        private void Sequence_ReadDataObjectDeviceValueRequest_Impl_4520AC08(SequenceContext context, PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase dataObject)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.InExecution;

            for (; ; )
            {
                switch (context.ExecutionPosition)
                {
                    case 0:
                        // Execute impl body
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();
                        {
                            // No connection means an immediate ReadDataObjectDeviceValueResponse
                            // with "Connection closed".
                            if (_explicitComm == null) goto default;

                            // Forwarded unchanged; the adapter performs the device-value read.
                            _explicitComm.Sequence_ReadDataObjectDeviceValueRequest(context.NewChild(), dataObject);
                            context.Yield();
                            // The data object is written back so that the resumed proxy passes it
                            // again.
                            if (context.WaitForResponse(1))
                            {
                                // Store parameters
                                ((object[])context.SequenceParameters)[0] = dataObject;
                                return;
                            }
                            context.BreakAfterYield = true;
                        }
                        goto case 1;

                    case 1:
                        // Handle response
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();
                        break;

                    default:
                        // Sequence finished
                        if (context.ExecutionPosition > 1)
                            throw new ExecutionFinishedException();

                        // The refusal echoes the data object and passes null as the final value.
                        context.SetSequenceResult(new PrireLin.Frameworks.DataObjects.Communication.ExplicitDataObjectCommunicationClientData.ReadDataObjectDeviceValueResponse(context.RequestIdentifier, new CoDIAException("Connection closed"), dataObject, null));
                        break;
                }

                context.ExecutionState = SequenceContext.SequenceExecutionState.Ready;
                return;
            }
        }

        // CODE Sequence ReadMultipleDataObjectsRequest-Request
        /// <summary>
        /// Method that is called when a server operation parameter request is done
        /// to read multiple data objects.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="clientRef">The client reference.</param>
        /// <param name="dataObjects">The data objects.</param>
        public void Sequence_ReadMultipleDataObjectsRequest(SequenceContext context, int clientRef, PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase[] dataObjects)
        {
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_ReadMultipleDataObjectsRequest_Proxy_40B862B4);

            if (null == context)
            {
                context = new SequenceContext();
            }

            if (context.IsDisposed())
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            // clientRef sits at index 0 and the data objects at index 1, matching the proxy's
            // casts.
            object[] parameters = new object[] { clientRef, dataObjects };

            CoRoutine.ExecuteSequence(context, parameters);
        }

        [SequenceImplementationFound]
        private void Sequence_ReadMultipleDataObjectsRequest_Proxy_40B862B4(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_ReadMultipleDataObjectsRequest_Impl_40B862B4(context, (int)parameters[0], (PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase[])parameters[1]);
        }

        /// <summary>
        /// Generated implementation function for sequence 'Sequence_ReadMultipleDataObjectsRequest'.
        /// </summary>
        /// <param name="context">The execution context of the sequence.</param>
        /// <param name="clientRef">The client reference.</param>
        /// <param name="dataObjects">The data objects.</param>
        private void Sequence_ReadMultipleDataObjectsRequest_Impl_40B862B4(SequenceContext context, int clientRef, PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase[] dataObjects)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.InExecution;

            for (; ; )
            {
                switch (context.ExecutionPosition)
                {
                    case 0:
                        // Execute impl body
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();
                        {
                            // The same null-connection guard as the other forwarding sequences.
                            if (_explicitComm == null) goto default;

                            // Both arguments go unchanged to the adapter as a child sequence.
                            _explicitComm.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), clientRef, dataObjects);
                            context.Yield();
                            // Both arguments are stored back at indexes 0 and 1 before suspending.
                            if (context.WaitForResponse(1))
                            {
                                // Store parameters
                                ((object[])context.SequenceParameters)[0] = clientRef;
                                ((object[])context.SequenceParameters)[1] = dataObjects;
                                return;
                            }
                            context.BreakAfterYield = true;
                        }
                        goto case 1;

                    case 1:
                        // Handle response
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();
                        break;

                    default:
                        // Sequence finished
                        if (context.ExecutionPosition > 1)
                            throw new ExecutionFinishedException();

                        // The refusal carries clientRef, so the response can be matched to the
                        // request that asked for it, and null where results would be.
                        context.SetSequenceResult(new PrireLin.Frameworks.DataObjects.Communication.ExplicitDataObjectCommunicationClientData.ReadMultipleDataObjectsResponse(context.RequestIdentifier, new CoDIAException("Connection closed"), clientRef, null));
                        break;
                }

                context.ExecutionState = SequenceContext.SequenceExecutionState.Ready;
                return;
            }
        }

        // CODE Sequence WriteMultipleDataObjectValuesRequest-Request
        /// <summary>
        /// Method that is called when a server operation parameter request is done
        /// to write multiple data objects.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="clientRef">The client reference.</param>
        /// <param name="dataObjects">The data objects.</param>
        /// <param name="values">The values.</param>
        public void Sequence_WriteMultipleDataObjectValuesRequest(SequenceContext context, int clientRef, PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase[] dataObjects, BrinoLin.BasicDataTypes.CoDIAValue[] values)
        {
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_WriteMultipleDataObjectValuesRequest_Proxy_4403CC6F);

            if (null == context)
            {
                context = new SequenceContext();
            }

            if (context.IsDisposed())
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            // The values array goes at index 2 behind clientRef and dataObjects; the proxy casts
            // it to CoDIAValue[].
            object[] parameters = new object[] { clientRef, dataObjects, values };

            CoRoutine.ExecuteSequence(context, parameters);
        }

        [SequenceImplementationFound]
        private void Sequence_WriteMultipleDataObjectValuesRequest_Proxy_4403CC6F(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_WriteMultipleDataObjectValuesRequest_Impl_4403CC6F(context, (int)parameters[0], (PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase[])parameters[1], (BrinoLin.BasicDataTypes.CoDIAValue[])parameters[2]);
        }

        /// <summary>
        /// Generated implementation function for sequence 'Sequence_WriteMultipleDataObjectValuesRequest'.
        /// </summary>
        /// <param name="context">The execution context of the sequence.</param>
        /// <param name="clientRef">The client reference.</param>
        /// <param name="dataObjects">The data objects.</param>
        /// <param name="values">The values.</param>
        private void Sequence_WriteMultipleDataObjectValuesRequest_Impl_4403CC6F(SequenceContext context, int clientRef, PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase[] dataObjects, BrinoLin.BasicDataTypes.CoDIAValue[] values)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.InExecution;

            for (; ; )
            {
                switch (context.ExecutionPosition)
                {
                    case 0:
                        // Execute impl body
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();
                        {
                            // Without a connection, no values are sent and the run answers at
                            // once.
                            if (_explicitComm == null) goto default;

                            // dataObjects and values are forwarded together, as given; this method
                            // does not check that their lengths match.
                            _explicitComm.Sequence_WriteMultipleDataObjectValuesRequest(context.NewChild(), clientRef, dataObjects, values);
                            context.Yield();
                            // On suspension all three arguments are stored back so that the
                            // resumed proxy can rebuild the call.
                            if (context.WaitForResponse(1))
                            {
                                // Store parameters
                                ((object[])context.SequenceParameters)[0] = clientRef;
                                ((object[])context.SequenceParameters)[1] = dataObjects;
                                ((object[])context.SequenceParameters)[2] = values;
                                return;
                            }
                            context.BreakAfterYield = true;
                        }
                        goto case 1;

                    case 1:
                        // Handle response
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();
                        break;

                    default:
                        // Sequence finished
                        if (context.ExecutionPosition > 1)
                            throw new ExecutionFinishedException();

                        // The refusal is a WriteMultipleDataObjectsResponse with clientRef and
                        // null; the values are not included in it.
                        context.SetSequenceResult(new PrireLin.Frameworks.DataObjects.Communication.ExplicitDataObjectCommunicationClientData.WriteMultipleDataObjectsResponse(context.RequestIdentifier, new CoDIAException("Connection closed"), clientRef, null));
                        break;
                }

                context.ExecutionState = SequenceContext.SequenceExecutionState.Ready;
                return;
            }
        }

        // CODE Sequence WriteMultipleDataObjectsRequest-Request
        /// <summary>
        /// Method that is called when a server operation parameter request is done
        /// to write multiple data objects.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="clientRef">The client reference.</param>
        /// <param name="dataObjects">The data objects.</param>
        public void Sequence_WriteMultipleDataObjectsRequest(SequenceContext context, int clientRef, PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase[] dataObjects)
        {
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_WriteMultipleDataObjectsRequest_Proxy_553CE742);

            if (null == context)
            {
                context = new SequenceContext();
            }

            if (context.IsDisposed())
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            // Same two-argument layout as the multiple read: clientRef at 0, dataObjects at 1.
            object[] parameters = new object[] { clientRef, dataObjects };

            CoRoutine.ExecuteSequence(context, parameters);
        }

        [SequenceImplementationFound]
        private void Sequence_WriteMultipleDataObjectsRequest_Proxy_553CE742(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_WriteMultipleDataObjectsRequest_Impl_553CE742(context, (int)parameters[0], (PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase[])parameters[1]);
        }

        /// <summary>
        /// Generated implementation function for sequence 'Sequence_WriteMultipleDataObjectsRequest'.
        /// </summary>
        /// <param name="context">The execution context of the sequence.</param>
        /// <param name="clientRef">The client reference.</param>
        /// <param name="dataObjects">The data objects.</param>
        private void Sequence_WriteMultipleDataObjectsRequest_Impl_553CE742(SequenceContext context, int clientRef, PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase[] dataObjects)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.InExecution;

            for (; ; )
            {
                switch (context.ExecutionPosition)
                {
                    case 0:
                        // Execute impl body
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();
                        {
                            // No connection means the write stops here with the closed-connection
                            // answer.
                            if (_explicitComm == null) goto default;

                            // The data objects are handed to the adapter unchanged, with no
                            // separate values array.
                            _explicitComm.Sequence_WriteMultipleDataObjectsRequest(context.NewChild(), clientRef, dataObjects);
                            context.Yield();
                            // Both arguments are kept in SequenceParameters across the wait for
                            // position 1.
                            if (context.WaitForResponse(1))
                            {
                                // Store parameters
                                ((object[])context.SequenceParameters)[0] = clientRef;
                                ((object[])context.SequenceParameters)[1] = dataObjects;
                                return;
                            }
                            context.BreakAfterYield = true;
                        }
                        goto case 1;

                    case 1:
                        // Handle response
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();
                        break;

                    default:
                        // Sequence finished
                        if (context.ExecutionPosition > 1)
                            throw new ExecutionFinishedException();

                        // The same refusal shape as the multiple-value write: clientRef, a
                        // "Connection closed" exception and null.
                        context.SetSequenceResult(new PrireLin.Frameworks.DataObjects.Communication.ExplicitDataObjectCommunicationClientData.WriteMultipleDataObjectsResponse(context.RequestIdentifier, new CoDIAException("Connection closed"), clientRef, null));
                        break;
                }

                context.ExecutionState = SequenceContext.SequenceExecutionState.Ready;
                return;
            }
        }
    }
}
