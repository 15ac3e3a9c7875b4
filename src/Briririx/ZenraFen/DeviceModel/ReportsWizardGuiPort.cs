/*
 * Hosts the report wizard's session as an online GUI port. Construction hands the base a fresh
 * ReportWizardSession, and startup registers that session container as the session manager's data
 * reference filter. Service initialization completes at once. Activating the online port runs a
 * single-step sequence that gives the main port's online device model to the session's report
 * wizard, and deactivating runs a sequence that only marks itself completed. Both port sequences
 * take the same path: a public entry builds or checks a SequenceContext, a proxy forwards to an
 * implementation, and the implementation runs its body only from execution position zero.
 */
using System;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using PrireLin.Frameworks.Communication;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using BrinoLin.Infrastructure.AsynchronousExecution;
using Briririx.ZenraFen.DeviceModel.Structure;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using Briririx.ZenraFen.DeviceModel.Structure.Container;

namespace Briririx.ZenraFen.DeviceModel
{
    /// <summary>
    /// Declares the subscription and data access services this port provides, and the
    /// synchronization server it requires under the name DataSync.
    /// </summary>
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
    public class ReportsWizardGuiPort : OnlineGuiPort
    {
        /// <summary>
        /// The true flag and a newly created session go straight to the base constructor, so every
        /// port instance starts with its own ReportWizardSession.
        /// </summary>
        public ReportsWizardGuiPort() : base(true, new ReportWizardSession())
        {
        }

        #region Framework initialization

        /// <summary>
        /// Initializes internal and/or required services on startup.
        /// </summary>
        protected override void Initialize()
        {
            // The explicit cast requires the session container to implement IDataReferenceFilter;
            // if it does not, the cast throws InvalidCastException.
            SessionManager.SetDataReferenceFilter((IDataReferenceFilter)SessionDataObjectContainer);
        }

        /// <summary>
        /// Initializes service requests.
        /// </summary>
        /// <param name="requiredServices">Required services</param>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // The response step is invoked straight away, without requesting anything from
            // requiredServices.
            InitializeServicesResponse();
        }
        #endregion

        #region Main Port

        protected override void Sequence_ActivateOnlinePort(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        { 
            #region Proxy Body
            // Wraps the proxy in a SequenceFunction, which is stored on the context before
            // ExecuteSequence runs, so the context carries the body to execute.
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_ActivateOnlinePort_Proxy_23DF8DC7);
            // A null context starts a fresh sequence, which is also how activation is rerun after
            // an earlier context was disposed.
            if (context == null)
            {
                context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            }
            // A disposed context belongs to a sequence that has already finished, so it cannot be
            // reused.
            if (context.IsDisposed())
            {
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            context.ContextInformation.SequenceFunction = sequenceFunction;
            // The sequence gets an empty parameter array because activation takes no arguments.
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, new object[] {  });
            #endregion
        }

        #region Proxy 23DF8DC7
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFoundAttribute()]
        private void Sequence_ActivateOnlinePort_Proxy_23DF8DC7(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            #region Local Variable Declaration
            #endregion

            object[] parameters = context.SequenceParameters;
            // Only forwards to the implementation, which gets everything it needs through the
            // context.
            Sequence_ActivateOnlinePort_Impl_23DF8DC7(context);
        }
        #endregion

        #region Impl 23DF8DC7
        private void Sequence_ActivateOnlinePort_Impl_23DF8DC7(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            // A negative execution position means the sequence was never started, and this is
            // rejected before any state changes.
            if (context.ExecutionPosition < 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }

            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;

            #region Variable Declaration
            SystemOnlineDeviceModel onlineDM;
            ReportWizardSession sessionDOC;
            #endregion

            // On a resumed run the two locals are restored from the context stack in this order:
            // the session first, then the device model.
            if (context.ExecutionPosition != 0)
            {
                sessionDOC = (ReportWizardSession)context.PopObject();
                onlineDM = (SystemOnlineDeviceModel)context.PopObject();
            }
            // The sequence has only one step, so any position above zero is past its end and
            // throws; the body below runs only from position zero.
            if (context.ExecutionPosition > 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            }

            if(BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

            // The as casts yield null instead of throwing when the types differ. onlineDM is
            // passed on even if it is null, but sessionDOC must be a ReportWizardSession because
            // its ReportWizard is dereferenced next.
            onlineDM = MainPort.OnlineDeviceModel as SystemOnlineDeviceModel;
            sessionDOC = SessionDataObjectContainer as ReportWizardSession;

            sessionDOC.ReportWizard.SetOnlineDeviceModel(onlineDM);

            // Completed is set only after the wizard holds the device model, so a caller that sees
            // this state can rely on the model being attached.
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Completed;

        }
        #endregion

        /// <summary>
        /// Uses the same entry pattern as activation, bound to the deactivation proxy and run with
        /// no parameters.
        /// </summary>
        protected override void Sequence_DeactivateOnlinePort(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        { 
            #region Proxy Body
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_DeactivateOnlinePort_Proxy_C211C4FC);
            if (context == null)
            {
                context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            }
            if (context.IsDisposed())
            {
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            context.ContextInformation.SequenceFunction = sequenceFunction;
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, new object[] {  });
            #endregion
        }

        #region Proxy C211C4FC
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFoundAttribute()]
        private void Sequence_DeactivateOnlinePort_Proxy_C211C4FC(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            #region Local Variable Declaration
            #endregion

            object[] parameters = context.SequenceParameters;
            Sequence_DeactivateOnlinePort_Impl_C211C4FC(context);
        }
        #endregion

        #region Impl C211C4FC
        private void Sequence_DeactivateOnlinePort_Impl_C211C4FC(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            // Makes the same position checks as activation, but there are no locals to restore and
            // no work between Running and Completed, so deactivation leaves the wizard's device
            // model unchanged.
            if (context.ExecutionPosition < 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }

            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition > 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            }

            if(BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();


            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Completed;

        }
        #endregion

        #endregion

        #region Offline Port
        #endregion

        #region Service Ports
        #endregion

    }
}
