/*
 * Dynamic device-model port that provides the node tag repository service. Each GetService request
 * for INodeTagRepositoryServer creates a new AlvatecNodeTagRepositoryServer, bound to the offline
 * device model's topology container and the calling client; other service types go to the base
 * class. Initialization fetches no services and answers immediately. Activation and deactivation
 * go through the coroutine framework in three stages: the override prepares the SequenceContext, a
 * proxy forwards it, and the implementation checks the execution position and marks the single
 * step finished without further work.
 */
using System;
using Briririx.Alvatec.DeviceModel.ProvidedServices;
using Briririx.Alvatec.DeviceModel.Structure;
using Briririx.Services.Application.NodeTagRepositoryService;
using Briririx.Shared.DataObjects;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.AbstractService;
using PrireLin.Frameworks.BaseModules;

namespace Briririx.Alvatec.DeviceModel
{
    /// <summary>
    ///     Node tag repository device model dynamic port.
    /// </summary>
    [ProvidedService(typeof (INodeTagRepositoryServer), typeof (INodeTagRepositoryClient))]
    public class NodeTagRepositoryPort : DeviceModelDynamicPortBase
    {
        /// <summary>
        ///     Constructor.
        /// </summary>
        public NodeTagRepositoryPort()
            : base(false)
        {
        }

        /// <inheritdoc />
        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            // Requests made after disposal are rejected before any server is created.
            DbC.RequireNotDisposed(this, IsDisposed);

            // A new server is built for every matching request, so each client gets its own
            // instance. The client and the dataset's container are cast with 'as', so a mismatched
            // type arrives as null at the server constructor, which checks both with
            // DbC.RequireParameterNotNull.
            if (serviceName == typeof (INodeTagRepositoryServer))
                return new AlvatecNodeTagRepositoryServer(
                    (ModuleDataset.DataObjectContainer as AlvatecOfflineDeviceModelBase).TopologyContainer,
                    client as INodeTagRepositoryClient);
            // Any service type other than INodeTagRepositoryServer is resolved by the base class.
            return base.GetService(serviceName, client);
        }

        /// <inheritdoc />
        protected override void Initialize()
        {
        }

        /// <inheritdoc />
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // No services are fetched here, so completion is reported straight away.
            InitializeServicesResponse();
        }

        /// <inheritdoc />
        protected override void Sequence_ActivatePort(SequenceContext context)
        {
            // sequence
            SequenceFunction sequence_ActivatePort = Sequence_ActivatePort_Proxy_D38414A8;
            // A null context is replaced by a new one, so a caller can start the sequence without
            // preparing a context.
            if (context == null)
            {
                context = new SequenceContext();
            }
            // A disposed context has already finished its run and cannot be reused. The caller
            // must pass a new context or null.
            if (context.IsDisposed())
            {
                throw new ObjectDisposedException("SequenceContext",
                                                  "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            context.ContextInformation.SequenceFunction = sequence_ActivatePort;
            var parameters = new object[]
                                 {
                                 };
            // Runs the registered activation proxy through the coroutine framework with no
            // parameters.
            CoRoutine.ExecuteSequence(context, parameters);
        }

        /// <inheritdoc />
        protected override void Sequence_DeactivatePort(SequenceContext context)
        {
            // sequence
            SequenceFunction sequence_DeactivatePort = Sequence_DeactivatePort_Proxy_4447F984;
            if (context == null)
            {
                context = new SequenceContext();
            }
            if (context.IsDisposed())
            {
                throw new ObjectDisposedException("SequenceContext",
                                                  "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            context.ContextInformation.SequenceFunction = sequence_DeactivatePort;
            var parameters = new object[]
                                 {
                                 };
            CoRoutine.ExecuteSequence(context, parameters);
        }

        /// <summary>
        /// Single-step sequence: a negative position has not been started and a positive one has
        /// already finished, so only position 0 proceeds. Activation needs no work beyond marking
        /// the step FINISH_SUSPENDED.
        /// </summary>
        private void Sequence_ActivatePort_Impl_D38414A8(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
            {
                throw new ExecutionNotStartedException();
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.RUNNING;
// sequence
            if (context.ExecutionPosition != 0)
            {
            }
            if (context.ExecutionPosition > 0)
            {
                throw new ExecutionFinishedException();
            }
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            context.ExecutionState = SequenceContext.SequenceExecutionState.FINISH_SUSPENDED;
        }


        /// <summary>
        /// Uses the same position checks as activation, and deactivation likewise has no work of
        /// its own.
        /// </summary>
        private void Sequence_DeactivatePort_Impl_4447F984(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
            {
                throw new ExecutionNotStartedException();
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.RUNNING;
// sequence
            if (context.ExecutionPosition != 0)
            {
            }
            if (context.ExecutionPosition > 0)
            {
                throw new ExecutionFinishedException();
            }
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            context.ExecutionState = SequenceContext.SequenceExecutionState.FINISH_SUSPENDED;
        }

        /// <summary>
        /// These SequenceImplementationFound proxies are the functions registered in the context.
        /// Each reads the empty parameter array and forwards to its implementation.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_ActivatePort_Proxy_D38414A8(SequenceContext context)
        {
            var arguments = context.SequenceParameters;
            Sequence_ActivatePort_Impl_D38414A8(context);
        }

        [SequenceImplementationFound]
        private void Sequence_DeactivatePort_Proxy_4447F984(SequenceContext context)
        {
            var arguments = context.SequenceParameters;
            Sequence_DeactivatePort_Impl_4447F984(context);
        }
    }
}
