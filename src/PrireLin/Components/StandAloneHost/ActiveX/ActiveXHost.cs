/*
 * Hosts a device application as an ActiveX component and opens its GUI through resumable sequences
 * driven by CoRoutine. Each public Sequence_ method stores a proxy delegate and its arguments in a
 * SequenceContext and hands it to CoRoutine.ExecuteSequence. The proxy unpacks the arguments and
 * calls the _Impl method. The _Impl method reads ExecutionPosition to pick up after its last wait
 * point. Callers first register persistent bytes with SetPersistency and module data with
 * AddModuleInitializationData, then run Sequence_OpenGui, which creates the DTM from persistency
 * or as new, writes any module data, and executes the named function.
 */
using System;
using System.Diagnostics;
using System.Reflection;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;


namespace PrireLin.Components.StandAloneHost.ActiveX
{
	public class ActiveXHost : PrireLin.Components.StandAloneHost.HostBase
	{
        //---------------------------------------------------
		//nested types

        public class ModuleInitializationData
        {
            public readonly string PortAliasName;
            public readonly BrinoLin.Services.Application.DataAccess.DataAccessService.WriteRequestData[] Data;

            public ModuleInitializationData(string portAliasName,
                                            BrinoLin.Services.Application.DataAccess.DataAccessService.WriteRequestData[] data)
            {
                DbC.RequireParameterNotNull (this, portAliasName);
                DbC.RequireParameterNotNull (this, data);

                PortAliasName = portAliasName;
                Data = data;
            }
        }

        //---------------------------------------------------
        //fields

        private byte [] _persistentData;

        // OnFatalError event handling
        public delegate void OnFatalErrorHandler (string clientId, CoDIAException reason);
        /// <summary>
        /// Raised by FatalErrorNotification with the client id and reason; with no subscribers the
        /// notification is dropped.
        /// </summary>
        public    event OnFatalErrorHandler OnFatalError;

        //---------------------------------------------------
        //constructors

        public ActiveXHost(IContainerFormBase container)
            : this (container, System.Reflection.Assembly.GetExecutingAssembly().Location)
        {
        }

        /// <summary>
        /// Starts as an empty array rather than null, so Length checks in Sequence_OpenGui work
        /// before any data is added.
        /// </summary>
        private ModuleInitializationData [] _moduleInitializationData =
            new ModuleInitializationData [0];

        /// <summary>
        /// The base constructor runs first with the application folder derived from location, so
        /// the container null check only happens after base construction.
        /// </summary>
        public ActiveXHost(IContainerFormBase container, string location) :
            base(location, AutomaticallyDetectDeviceApplicationFolder(location))
        {
			DbC.RequireParameterNotNull (this, container);

			// Setup container form member
			this.SetContainerForm (container);
		}

        //---------------------------------------------------
        //methods

        public void SetPersistency (byte [] data)
        {
            // Only the reference is kept; the value is read when Sequence_OpenGui reaches its
            // first step.
            _persistentData = data;
        }

        /// <summary>
        /// Entry point for a one-step sequence with no arguments. A null context is replaced by a
        /// fresh one, and a disposed context throws.
        /// </summary>
        public void Sequence_GetPersistency (SequenceContext context)
        {
            // 1. Prelude: Dispatch call to target object (as delegate with current arguments)
            SequenceFunction sequenceFunction = new SequenceFunction (Sequence_GetPersistency_Proxy_7A81F26B);

            if (context == null)
                context = new SequenceContext ();

            if (context.IsDisposed ())
                throw new ObjectDisposedException ("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;
            object [] parameter =
               new object []
            {
            };

            CoRoutine.ExecuteSequence (context, parameter);
        }

        /// <summary>
        /// Target of the delegate stored in the context; with no arguments it just forwards to the
        /// implementation.
        /// </summary>
        [SequenceImplementationFoundAttribute]
        private void Sequence_GetPersistency_Proxy_7A81F26B (SequenceContext context)
        {
            Sequence_GetPersistency_Impl_7A81F26B (context);
        }

        /// <summary>
        /// ExecutionPosition 0 is the first run and 1 is the resume after the child sequence; any
        /// value above 1 means the sequence already finished and throws.
        /// </summary>
        private void Sequence_GetPersistency_Impl_7A81F26B (SequenceContext context)
        {
            // 2. Prelude: Continue sequence at last prepared position
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException ();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition > 1)
                throw new ExecutionFinishedException ();

            if (context.ExecutionPosition == 0)
            {
                // 3: Actual sequence implementation
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak (context) == true)
                    Debugger.Break ();

                DbC.AssertCurrentThreadIsGuiThread (this);

                DbC.RequireParameterNotNull (this, context);

                // Starts a child sequence on a new child context. If WaitForResponse(1) returns
                // true, the method returns and is re-entered with ExecutionPosition 1; otherwise
                // it falls through to the continuation in the same call.
                Sequence_GetPersistentData(context.NewChild());
                context.Yield ();
                if (context.WaitForResponse (1))
                    return;

                context.BreakAfterYield = true;
            }

            // continue sequence after 1st yield
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak (context) == true)
                Debugger.Break ();

            DbC.AssertCurrentThreadIsGuiThread (this);

            // 4. Postlude: Ensure only allowed states are left after sequence execution
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Must run on the GUI thread. Each call appends one entry, and entries are written later
        /// in the order they were added.
        /// </summary>
        public void AddModuleInitializationData (string portAliasName,
                                                 params BrinoLin.Services.Application.DataAccess.DataAccessService.WriteRequestData[] data)
        {
            DbC.AssertCurrentThreadIsGuiThread (this);

            DbC.RequireParameterNotNull (this, portAliasName);
            DbC.RequireParameterNotNull (this, data);

            // Grows by copying into an array one element longer. For example, with 2 entries the
            // new array has length 3, old items sit at 0 and 1, and the new one at 2.
            ModuleInitializationData [] newInitData =
                new ModuleInitializationData [_moduleInitializationData.Length + 1];
            _moduleInitializationData.CopyTo (newInitData, 0);
            newInitData [_moduleInitializationData.Length] =
                new ModuleInitializationData (portAliasName, data);

            // Swapping in a new array leaves any array already passed to a running write sequence
            // unchanged.
            _moduleInitializationData = newInitData;
        }

        /// <summary>
        /// Entry point for opening a GUI; guiName is carried as the single sequence parameter so
        /// the proxy can supply it again on every resume.
        /// </summary>
        public void Sequence_OpenGui (SequenceContext context, string guiName)
        {
            // 1. Prelude: Dispatch call to target object (as delegate with current arguments)
            SequenceFunction sequenceFunction = new SequenceFunction (Sequence_OpenGui_Proxy_D6C1535E);

            if (context == null)
                context = new SequenceContext ();

            if (context.IsDisposed ())
                throw new ObjectDisposedException ("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;
            object [] parameter =
               new object []
            {
                guiName
            };

            CoRoutine.ExecuteSequence (context, parameter);
        }

        [SequenceImplementationFoundAttribute]
        private void Sequence_OpenGui_Proxy_D6C1535E (SequenceContext context)
        {
            object [] parameter = context.SequenceParameters;

            // Parameter 0 is the guiName stored by the entry method or written back before each
            // wait.
            Sequence_OpenGui_Impl_D6C1535E (context, (string) parameter [0]);
        }

        /// <summary>
        /// Wait points are 1 for creation from persistency, 2 for new creation, 3 after writing
        /// module data, and 4 after executing the function. Positions above 4 throw. Each later
        /// block is guarded by position so a resume skips work already done.
        /// </summary>
        private void Sequence_OpenGui_Impl_D6C1535E (SequenceContext context, string guiName)
        {
            // 2. Prelude: Continue sequence at last prepared position
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException ();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            int position = context.ExecutionPosition;

            if (position > 4)
                throw new ExecutionFinishedException ();

            if (position == 0)
            {
                // 3: Actual sequence implementation
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak (context) == true)
                    Debugger.Break ();

                DbC.AssertCurrentThreadIsGuiThread (this);

                DbC.RequireParameterNotNull (this, guiName);

                // Removing the handler before adding it again further down keeps repeated opens
                // from stacking duplicate subscriptions; the null check covers the case where no
                // configuration exists yet.
                if (HostRuntimeConfiguration != null)
                    HostRuntimeConfiguration.DirtyNotification -= new DirtyNotificationDelegate (RaiseDirtyNotification);
                ExitProcessOnFatalError = false;

                // use persistency data exclusively if available
                if((_persistentData != null) && (_persistentData.Length > 0))
                {
                    // Non-empty persistent data takes priority, and in that case no new DTM is
                    // created.
                    Sequence_CreateDtmFromPersistency(context.NewChild(), _persistentData);
                    context.Yield ();
                    if (context.WaitForResponse (1))
                    {
                        // Written back before returning so the proxy can pass guiName again when
                        // the sequence resumes.
                        context.SequenceParameters [0] = guiName;
                        return;
                    }

                    context.BreakAfterYield = true;
                }
                else
                {
                    Sequence_CreateNewDtm(context.NewChild());
                    context.Yield ();
                    // Uses wait position 2 instead of 1 only to tell the creation paths apart;
                    // both resume into the same continuation below.
                    if (context.WaitForResponse (2))
                    {
                        context.SequenceParameters [0] = guiName;
                        return;
                    }

                    context.BreakAfterYield = true;
                }
            }

            // On a resume at 3 the module data was already written, so the post-write check must
            // still run. For example, position 3 gives true, skips the position <= 2 block, and
            // runs the block at the initDataWritten check.
            bool initDataWritten = (position == 3);

            if (position <= 2)
            {
                // continue sequence after 1st or 2nd yield
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak (context) == true)
                    Debugger.Break ();

                DbC.AssertCurrentThreadIsGuiThread (this);

                // This line dereferences HostRuntimeConfiguration without the null check used
                // above, so it relies on the configuration existing once DTM creation has
                // finished.
                HostRuntimeConfiguration.DirtyNotification += new DirtyNotificationDelegate (RaiseDirtyNotification);

                // With no module data, initDataWritten stays false and execution goes straight to
                // executing the function.
                if (_moduleInitializationData.Length > 0) {
                    Sequence_WriteModuleInitializationData(context.NewChild(),_moduleInitializationData);
                    context.Yield ();
                    if (context.WaitForResponse (3))
                    {
                        context.SequenceParameters [0] = guiName;
                        return;
                    }

                    context.BreakAfterYield = true;
                    // Set for the case where WaitForResponse(3) returned false, so the post-write
                    // continuation still runs within this same call.
                    initDataWritten = true;
                }
            }

            if (initDataWritten)
            {
                // continue sequence after 3rd yield
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak (context) == true)
                    Debugger.Break ();

                DbC.AssertCurrentThreadIsGuiThread (this);
            }

            // Runs on the first pass and on resumes at 1, 2 or 3; a resume at 4 skips directly to
            // the final checks.
            if (position <= 3)
            {
                Sequence_ExecuteFunction(context.NewChild(),guiName);
                context.Yield ();
                if (context.WaitForResponse (4))
                {
                    context.SequenceParameters [0] = guiName;
                    return;
                }

                context.BreakAfterYield = true;
            }

            // continue sequence after 4th yield
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak (context) == true)
                Debugger.Break ();

            DbC.AssertCurrentThreadIsGuiThread (this);

            // 4. Postlude: Ensure only allowed states are left after sequence execution
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Forwards fatal errors from the base host to OnFatalError subscribers instead of acting
        /// on them here.
        /// </summary>
        protected override void FatalErrorNotification(string clientId, CoDIAException reason)
        {
            if (OnFatalError != null)
                OnFatalError (clientId, reason);
        }

        /// <summary>
        /// Reports the assembly that defines the runtime type of Container, not the assembly
        /// containing this host.
        /// </summary>
        protected override Assembly GetProductAssembly ()
        {
            Type type = Container.GetType ();
            return type.Assembly;
        }

        /// <summary>
        /// Internal entry point; initData travels as parameter 0 and is written back before every
        /// wait so the proxy can supply it on resume.
        /// </summary>
        private void Sequence_WriteModuleInitializationData (SequenceContext context,
                                                             ModuleInitializationData [] initData)
        {
            // 1. Prelude: Dispatch call to target object (as delegate with current arguments)
            SequenceFunction sequenceFunction = new SequenceFunction (Sequence_WriteModuleInitializationData_Proxy_2C8DA4D8);

            if (context == null)
                context = new SequenceContext ();

            if (context.IsDisposed ())
                throw new ObjectDisposedException ("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;
            object [] parameter =
               new object []
            {
                initData
            };

            CoRoutine.ExecuteSequence (context, parameter);
        }

        [SequenceImplementationFoundAttribute]
        private void Sequence_WriteModuleInitializationData_Proxy_2C8DA4D8 (SequenceContext context)
        {
            object [] parameter = context.SequenceParameters;

            Sequence_WriteModuleInitializationData_Impl_2C8DA4D8 (context, (ModuleInitializationData []) parameter [0]);
        }

        /// <summary>
        /// Loops over initData with index i. For each entry it finds or requests a data access
        /// server, then freezes, writes and commits. Wait positions 1 to 4 mark the lookup, freeze,
        /// write and commit responses. Locals that must survive a wait are pushed onto the context
        /// before returning.
        /// </summary>
        private void Sequence_WriteModuleInitializationData_Impl_2C8DA4D8 (SequenceContext context, ModuleInitializationData [] initData)
        {
            int i = default (int);
            ModuleInitializationData data = default (ModuleInitializationData);
            RequiredServiceInformation service = default (RequiredServiceInformation);
            BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessServer server = default (BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessServer);

            // 2. Prelude: Continue sequence at last prepared position
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException ();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            // Any nonzero position is a resume, so the locals are restored. Pops run in reverse of
            // the push order i, data, service, server, because the context stores them last-in
            // first-out.
            if (context.ExecutionPosition != 0)
            {
                server = (BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessServer) context.PopObject ();
                service = (RequiredServiceInformation) context.PopObject ();
                data = (ModuleInitializationData) context.PopObject ();
                i = (int) context.PopObject ();
            }

            int position = context.ExecutionPosition;

            if (position > 4)
                throw new ExecutionFinishedException ();

            if (position == 0)
            {
                // 3: Actual sequence implementation
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak (context) == true)
                    Debugger.Break ();

                DbC.AssertCurrentThreadIsGuiThread (this);

                i = 0;
            }

            // The local position says which step of the current entry to resume at. It is reset to
            // 0 after each commit, so the next entry starts from the lookup.
            for (;;)
            {
                if (position == 0)
                {
                    // Also ends the sequence at once for an empty array, finishing with no
                    // requests sent.
                    if (i >= initData.Length)
                        break;

                    data = initData [i];
                    service = GetServiceServer (data.PortAliasName, typeof (BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessServer));
                    // A null result means no server is registered for the port alias, so one is
                    // requested through a child sequence. Otherwise the known server is used
                    // directly and position stays 0.
                    if (service == null)
                    {
                        // no known service server available => try another lookup
                        Sequence_RequestDAService (context.NewChild(),data.PortAliasName);
                        context.Yield ();
                        if (context.WaitForResponse (1))
                        {
                            // service is pushed even when it is null so that the pop order on
                            // resume always lines up.
                            context.PushObject (i);
                            context.PushObject (data);
                            context.PushObject (service);
                            context.PushObject (server);
                            context.SequenceParameters [0] = initData;
                            return;
                        }

                        context.BreakAfterYield = true;
                        // Moves to the step that reads the requested server from the child's
                        // result when the wait did not return.
                        position = 1;
                    }
                    else
                        server = (BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessServer) service.Server;
                }

                if (position == 1)
                {
                    // continue sequence after 1st yield
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak (context) == true)
                        Debugger.Break ();

                    DbC.AssertCurrentThreadIsGuiThread (this);

                    DbC.AssertResponseSuccess (this, context);

                    // The child sequence's result holds the data access server; it is only read
                    // after the response is asserted as successful.
                    server = (BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessServer) context.ExecutionResult.Result.ToObject ();
                }

                // Reached by both paths: a server found directly at position 0 and a server
                // obtained from the lookup at position 1.
                if (position <= 1)
                {
                    // Freeze, write and commit all use the context's RequestIdentifier, and each
                    // expects its matching response type on the next resume.
                    server.FreezeRequest (context.RequestIdentifier);
                    context.Yield ();
                    if (context.WaitForResponse (2))
                    {
                        context.PushObject (i);
                        context.PushObject (data);
                        context.PushObject (service);
                        context.PushObject (server);
                        context.SequenceParameters [0] = initData;
                        return;
                    }

                    context.BreakAfterYield = true;
                }

                if (position <= 2)
                {
                    // continue sequence after 2nd yield
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak (context) == true)
                        Debugger.Break ();

                    DbC.AssertCurrentThreadIsGuiThread (this);

                    // A freeze must answer with a successful FreezeResponse before the entry's
                    // write requests are sent.
                    DbC.AssertResponseType (this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataAccessService.DataAccessClientData.FreezeResponse));

                    DbC.AssertResponseSuccess (this, context);

                    // Sends all write requests for this entry in one request.
                    server.WriteDataObjectsRequest (context.RequestIdentifier, data.Data);
                    context.Yield ();
                    if (context.WaitForResponse (3))
                    {
                        context.PushObject (i);
                        context.PushObject (data);
                        context.PushObject (service);
                        context.PushObject (server);
                        context.SequenceParameters [0] = initData;
                        return;
                    }

                    context.BreakAfterYield = true;
                }

                if (position <= 3)
                {
                    // continue sequence after 3rd yield
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak (context) == true)
                        Debugger.Break ();

                    DbC.AssertCurrentThreadIsGuiThread (this);

                    DbC.AssertResponseType (this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataAccessService.DataAccessClientData.WriteDataObjectsResponse));

                    DbC.AssertResponseSuccess (this, context);

                    // Commits only after a successful WriteDataObjectsResponse for this entry.
                    server.CommitRequest (context.RequestIdentifier);
                    context.Yield ();
                    if (context.WaitForResponse (4))
                    {
                        context.PushObject (i);
                        context.PushObject (data);
                        context.PushObject (service);
                        context.PushObject (server);
                        context.SequenceParameters [0] = initData;
                        return;
                    }

                    context.BreakAfterYield = true;
                }

                // continue sequence after 4th yield
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak (context) == true)
                    Debugger.Break ();

                DbC.AssertCurrentThreadIsGuiThread (this);

                DbC.AssertResponseType (this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataAccessService.DataAccessClientData.CommitResponse));

                DbC.AssertResponseSuccess (this, context);

                // For example, with two entries, i goes 0 then 1, and the next pass finds i equal
                // to 2, which breaks the loop and finishes.
                i++;
                position = 0;
            }

            // 4. Postlude: Ensure only allowed states are left after sequence execution
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
	};
}
