/*
 * Exposes a configuration-evaluation server through a device-model port and runs one-step activate
 * and deactivate sequences. GetService builds a new AlvatecConfigEvaluationServer for each request
 * from the sequence domain, the static main port's messaging server, the resource manager and the
 * topology in the module dataset; other service types go to the base class. Activation and
 * deactivation each wrap a private sequence body in a SequenceFunction and hand it to
 * CoRoutine.ExecuteSequence with the given or a new SequenceContext.
 */
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.BaseModules;
using Briririx.Alvatec.DeviceModel.ProvidedServices;
using Briririx.Services.Communication.AlvatecCommunicationService;

namespace Briririx.Alvatec.DeviceModel
{
    [ProvidedService(typeof (IAlvatecConfigEvaluationServer), typeof (IAlvatecConfigEvaluationClient))]
    public class ConfigEvalPort : DeviceModelDynamicPortBase
    {
        #region Accessors
        /// <summary>
        /// The as cast yields null when ModuleDataset is not a Dataset, and GetService would then
        /// throw when it reads Dataset.Container.Topology.
        /// </summary>
        private Dataset Dataset
        {
            get { return ModuleDataset as Dataset; }
        }

        /// <summary>
        /// Hides the base MainPort with a StaticMainPort view. It is null if the base main port is
        /// of another type, which GetService would hit on MessagingServer.
        /// </summary>
        private StaticMainPort MainPort
        {
            get { return base.MainPort as StaticMainPort; }
        }
        #endregion

        public ConfigEvalPort()
            : base(false)
        {
        }

        /// <summary>
        /// Each request for IAlvatecConfigEvaluationServer gets a new server. A client that does
        /// not implement IAlvatecConfigEvaluationClient is passed on as null because of the as
        /// cast.
        /// </summary>
        public override BrinoLin.Services.AbstractService.IAbstractServer  GetService(System.Type serviceName, BrinoLin.Services.AbstractService.IAbstractClient  client)
        {
            DbC.RequireNotDisposed(this, IsDisposed);
            if (serviceName == typeof (IAlvatecConfigEvaluationServer))
            {
                return new AlvatecConfigEvaluationServer(
                    SequenceDomain,
                    MainPort.MessagingServer,
                    ResourceManager,
					Dataset.Container.Topology,                  
                    client as IAlvatecConfigEvaluationClient, MainPort);
            }


            return base.GetService(serviceName, client);
        }



        protected override void Initialize()
        {
        }

        /// <summary>
        /// Replies at once without reading requiredServices; the class declares no RequiredService
        /// attribute.
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            InitializeServicesResponse();
        }

        /// <summary>
        /// Only execution position 0 runs the body. A negative position throws
        /// ExecutionNotStartedException, and a positive one throws ExecutionFinishedException after
        /// the state has already been set to Running. At position 0 it may break into the debugger
        /// for an automatic breakpoint, then marks the context Finished.
        /// </summary>
        private void ActivatePortSequence(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
            {
                throw new ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition > 0)
            {
                throw new ExecutionFinishedException();
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
                System.Diagnostics.Debugger.Break();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void ActivatePortSequenceProxy(SequenceContext context)
        {
            ActivatePortSequence(context);
        }

        /// <summary>
        /// A null context is replaced by a new one, and a disposed one is rejected. The proxy is
        /// stored in ContextInformation before ExecuteSequence runs it with an empty parameter
        /// array.
        /// </summary>
        protected override void Sequence_ActivatePort(SequenceContext context)
        {
            SequenceFunction function = new SequenceFunction(ActivatePortSequenceProxy);

            if (context == null)
            {
                context = new SequenceContext();
            }

            if (context.IsDisposed())
            {
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }

            context.ContextInformation.SequenceFunction = function;
            object[] Parameters = new object[] { };
            CoRoutine.ExecuteSequence(context, Parameters);

        }

        /// <summary>
        /// Deactivation body with the same single-step checks as ActivatePortSequence.
        /// </summary>
        private void DeactivatePortSequence(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
            {
                throw new ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition > 0)
            {
                throw new ExecutionFinishedException();
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
                System.Diagnostics.Debugger.Break();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void DeactivatePortSequenceProxy(SequenceContext context)
        {
            DeactivatePortSequence(context);
        }

        /// <summary>
        /// Same setup as Sequence_ActivatePort, but it runs DeactivatePortSequenceProxy.
        /// </summary>
        protected override void Sequence_DeactivatePort(SequenceContext context)
        {
            SequenceFunction function = new SequenceFunction(DeactivatePortSequenceProxy);

            if (context == null)
            {
                context = new SequenceContext();
            }

            if (context.IsDisposed())
            {
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }

            context.ContextInformation.SequenceFunction = function;
            object[] Parameters = new object[] { };
            CoRoutine.ExecuteSequence(context, Parameters);

        }

    }
}
