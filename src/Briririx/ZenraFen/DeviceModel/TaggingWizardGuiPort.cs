/*
 * Serves data access for the tagging wizard through an online port whose session is a
 * TaggingWizardSession. Service setup completes at once, and the session container is handed to
 * session initialization under the key "SessionBase". Activation runs a one-step sequence that
 * loads the main port's online device model into the session's tagging container. Deactivation
 * runs a one-step sequence that does no work.
 */
using System.Collections;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using PrireLin.Services.Application.DataAccess;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using Briririx.ZenraFen.DeviceModel;
using Briririx.ZenraFen.DeviceModel.Structure;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.BaseModules;
using System.Collections.Generic;

namespace Briririx.ZenraFen.DeviceModel
{
    /// <summary>
    ///  This class is only used for DataAccess. Hence the online port.
    /// </summary>
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
    public class TaggingWizardGuiPort : DataAccessServerOnlinePortBase
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public TaggingWizardGuiPort()
            : base(true, new TaggingWizardSession())
        {
        }
        #endregion

        #region Subscription initialization 
        /// <summary>
        /// Empty: nothing port-specific is set up at initialization.
        /// </summary>
        protected override void Initialize()
        {
        }

        protected override void GetSessionInitData(RequiredServices requiredServices, IDictionary initData)
        {
            base.GetSessionInitData(requiredServices, initData);
            // IDictionary.Add throws if "SessionBase" is already a key, so the base call must
            // leave that key free.
            initData.Add("SessionBase", this.SessionDataObjectContainer);
        }
        #endregion

        #region Services request methods
        /// <summary>
        /// Request the object reference of all services
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // Reports completion at once without requesting any service objects, so startup
            // continues directly.
            InitializeServicesResponse();
        }
        #endregion 

        #region Sequences
        #region ActivateOnlinePort
        /// <summary>
        /// The main online port implementation functionality
        /// </summary>
        protected override void Sequence_ActivateOnlinePort(SequenceContext context)
        {
            // Passes the context to CoRoutine.ExecuteSequence with a null argument; the steps of
            // this sequence are in the [Sequence] method below.
            CoRoutine.ExecuteSequence(context, null);
        }

        [Sequence()]
        private void Sequence_ActivateOnlinePort_Impl(SequenceContext context)
        {

            // Only execution position 0 is valid: a negative position throws
            // ExecutionNotStartedException and any positive one, such as 1, throws
            // ExecutionFinishedException, since the body has no later resume point.
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.EXECUTING;
            if (context.ExecutionPosition == 0) { }
            if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();

            // Breaks into an attached debugger when the automatic-breakpoint check returns true
            // for this context.
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            #region User programm
            // The as cast gives null for any other container type; the constructor passes a
            // TaggingWizardSession, which keeps session non-null for the next line.
            TaggingWizardSession session = this.SessionDataObjectContainer as TaggingWizardSession;
            // The device model is cast with as too, so SetData receives null when the main port's
            // online model is not a SystemOnlineDeviceModel.
            session.Tagging.SetData(this.MainPort.OnlineDeviceModel as SystemOnlineDeviceModel);
            #endregion

            #region Sequence end
            // Reached in the same call that set EXECUTING, as nothing above waits for a response.
            context.ExecutionState = SequenceContext.SequenceExecutionState.FINISHED;
            #endregion
        }

        #endregion

        #region DeactivateOnlinePort
        /// <summary>
        /// The main online port implementation functionality
        /// </summary>
        protected override void Sequence_DeactivateOnlinePort(SequenceContext context)
        {
            CoRoutine.ExecuteSequence(context, null);
        }

        [Sequence()]
        private void Sequence_DeactivateOnlinePort_Impl(SequenceContext context)
        {
            // Same position guard as activation; nothing runs between the breakpoint check and the
            // end, so deactivation only moves the state from EXECUTING to FINISHED.
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.EXECUTING;
            if (context.ExecutionPosition == 0) { }
            if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

            #region Sequence end
            context.ExecutionState = SequenceContext.SequenceExecutionState.FINISHED;
            #endregion
        }
        #endregion
        #endregion
    };
}
