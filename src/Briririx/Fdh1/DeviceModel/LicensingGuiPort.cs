/*
 * Offline data-access port that hands the base class a new licensing session and declares the
 * synchronization service it needs and the two data-access services it provides. Service
 * initialization completes at once. Deactivation is a resumable sequence: it deactivates the
 * licensing session first, then runs the base deactivation as a child sequence and waits for that
 * child to respond before finishing.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using Briririx.Services;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using Briririx.Fdh1.DeviceModel.Offline;
using Briririx.Fdh1.DeviceModel.Licensing;
using System.Diagnostics;

namespace Briririx.Fdh1.DeviceModel
{
    [RequiredService("DataSync", typeof(IDataSynchronizationServer))]
    [ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
    [ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
    public class LicensingGuiPort : DataAccessServerOfflinePortBase
    {
        #region Constructors
        public LicensingGuiPort ()
            : base(true, new Fdh1LicensingSession())
        {
        }
        #endregion

        #region Base overrides

        protected override void Initialize ()
        {
        }

        /// <summary>
        /// The request is answered immediately through the base response, without waiting on any
        /// other service.
        /// </summary>
        protected override void InitializeServicesRequest (RequiredServices requiredServices)
        {
            base.InitializeServicesResponse();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Both properties hide the base members and cast with as, so each yields null if the base
        /// value is of a different type.
        /// </summary>
        protected new Fdh1SystemOfflineDeviceModel Dataset { get { return base.Dataset as Fdh1SystemOfflineDeviceModel; } }
        protected new Fdh1LicensingSession SessionDataObjectContainer { get { return base.SessionDataObjectContainer as Fdh1LicensingSession; } }
        #endregion

        protected override void Sequence_DeactivateOfflinePort (SequenceContext context)
        {
            #region [Coroutine Preamble]
            // A negative position means the sequence was never started, so it is rejected before
            // any state is changed.
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;

            // Position 0 is the first entry, and position 1 is the resume point after the yield
            // below.
            switch (context.ExecutionPosition)
            {
                #region [Position 0 ]
                case 0:
                    goto position_0;
                #endregion
                #region [Position 1 ]
                case 1:
                    goto position_1;
                #endregion
                //<position - point />
            }

        // A position above 1 means this sequence has already passed its last resume point.
        position_0:
            if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            #endregion

            SessionDataObjectContainer.Deactivate();
            // The base deactivation runs as a child sequence after the licensing session is
            // deactivated. The yield below waits for that child's response before this sequence
            // finishes.
            base.Sequence_DeactivateOfflinePort(context.NewChild());

            #region [Coroutine Yield]

            context.Yield();
        // On resume the sequence jumps here, and WaitForResponse returns true while the child is
        // still pending, so the method exits and is re-entered later.
        position_1:
            if (context.WaitForResponse(1)) return;
            // This is set after the child has responded, just before the sequence is marked
            // finished.
            context.BreakAfterYield = true;
            #endregion

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

            // Finished is reached only on a pass where the child has responded.
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
    }
}
