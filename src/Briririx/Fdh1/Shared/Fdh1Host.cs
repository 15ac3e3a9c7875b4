/*
 * Provides a host that copies its construction arguments into the module configuration and runs a
 * resumable sequence that writes data objects to the data access server of a port.
 * Sequence_WriteData hands the proxy to CoRoutine, which calls the proxy with the saved
 * parameters, and the proxy forwards them to the implementation. The implementation can be entered
 * again at positions 0, 1 and 2. Before each wait, Sequence_WriteData_Suspend saves its locals and
 * parameters on the context, and on resume they are restored.
 */
using System;
using System.Collections;
using CoDIA;
using BrinoLin.Services.Application.DataAccess;
using DataAccessService = BrinoLin.Services.Application.DataAccess.DataAccessService;
using PrireLin.Components.StandAloneHost;
using PrireLin.Frameworks.GUIBase;
using Briririx.Fdh1.Shared.Database;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure;
using System.Resources;


using BrinoLin.Infrastructure.DesignByContract;
using System.Collections.Generic;







namespace Briririx.Fdh1.Shared
{    
    public class Fdh1Host : HostBase
    {
        #region --Constructeurs--
        public Fdh1Host(IDictionary arguments = null)
        {
            // Adding arguments
            if (arguments != null)
            {
                // Each entry is added as it is, and a null dictionary leaves the configuration
                // untouched.
                foreach (DictionaryEntry item in arguments)
                    base.CommonModuleConfig.Add(item.Key, item.Value);
            }
        }
        #endregion --Constructeurs--
        #region --Méthodes--
        
        #region --Template: DA services--
        // ---Sequence_WriteData
        public void Sequence_WriteData(SequenceContext context, String port, DataAccessService.WriteRequestData[] initData)
        {
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_WriteData_Proxy);
            // A null context starts a new run, but a context whose sequence has already finished
            // is rejected rather than reused.
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            // The proxy is stored on the context so the coroutine engine can call it again on each
            // resume.
            context.ContextInformation.SequenceFunction = sequenceFunction;
            CoRoutine.ExecuteSequence(context, new Object[] { port, initData });
        }

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        [SynchronousExecutionAllowed] // the port's data access server answers the write request before the yield
        private void Sequence_WriteData_Proxy(SequenceContext context)
        {
            // The parameters are restored here because Sequence_WriteData_Suspend writes port and
            // initData back into these slots before each wait.
            Object[] parameters = context.SequenceParameters;
            Sequence_WriteData_Impl(context, (String)parameters[0], (DataAccessService.WriteRequestData[])parameters[1]);
        }

        private void Sequence_WriteData_Impl(SequenceContext context, String port, DataAccessService.WriteRequestData[] initData)
        {
            RequiredServiceInformation service = null;
            DataAccessService.IDataAccessServer server = null;

            if (context.ExecutionPosition < 0)    // Sequence not started
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Processing;

            // Restore local state on resume
            if (context.ExecutionPosition != 0)
            {
                // These pops run in the reverse of the push order in Sequence_WriteData_Suspend
                // (service, then server), so server comes off first.
                server = (DataAccessService.IDataAccessServer)context.PopObject();
                service = (RequiredServiceInformation)context.PopObject();
            }

            if (context.ExecutionPosition > 2)
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

            // Position 2 means the write request was already sent, so only the final response
            // check below remains.
            if (context.ExecutionPosition != 2)
            {
                bool serverFound = false;

                if (context.ExecutionPosition == 0)     // Start
                {
                    if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        System.Diagnostics.Debugger.Break();

                    // If the port already exposes a server, no child request is needed and the
                    // write can be sent in this same call.
                    service = GetServiceServer(port, typeof(DataAccessService.IDataAccessServer));
                    if (service != null)
                    {
                        server = (DataAccessService.IDataAccessServer)service.Server;
                        serverFound = true;
                    }
                    else
                    {
                        Sequence_RequestDAService(context.NewChild(), port);
                        context.Yield();
                        // Argument 1 matches the resume position checked above. A true result
                        // saves the state and returns to wait. A false result continues in this
                        // call with the response already at hand.
                        if (context.WaitForResponse(1))
                        {
                            Sequence_WriteData_Suspend(context, service, server, port, initData);
                            return;
                        }
                        context.BreakAfterYield = true;
                    }
                }

                // This is reached at position 1 after a resume, or at position 0 when the child
                // request answered without waiting.
                if (!serverFound)     // Service requested
                {
                    if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        System.Diagnostics.Debugger.Break();

                    DbC.AssertResponseSuccess(this, context);
                    // The server is taken from the result of the child sequence that requested the
                    // data access service.
                    server = (DataAccessService.IDataAccessServer)context.ExecutionResult.Result.ToObject(); // <----- Return value
                }

                // The request carries the context's request identifier so that the response can be
                // matched to this sequence.
                server.WriteDataObjectsRequest(context.RequestIdentifier, initData);
                context.Yield();
                // Argument 2 resumes at the final check, skipping the server lookup and the write.
                if (context.WaitForResponse(2))
                {
                    Sequence_WriteData_Suspend(context, service, server, port, initData);
                    return;
                }
                context.BreakAfterYield = true;
            }

            // Data written
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();
            // Success is marked only if the write response reports success; otherwise the
            // assertion stops the run first.
            DbC.AssertResponseSuccess(this, context);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Successful;
        }

        /// <summary>
        /// Pushes service before server, which is the order the restore step relies on when it pops
        /// them in reverse.
        /// </summary>
        private static void Sequence_WriteData_Suspend(SequenceContext context, RequiredServiceInformation service,
            DataAccessService.IDataAccessServer server, String port, DataAccessService.WriteRequestData[] initData)
        {
            // Save local state until response is received
            context.PushObject(service);
            context.PushObject(server);
            context.SequenceParameters[0] = port;
            context.SequenceParameters[1] = initData;
        }
        #endregion
        #endregion --Méthodes--

    }

}
