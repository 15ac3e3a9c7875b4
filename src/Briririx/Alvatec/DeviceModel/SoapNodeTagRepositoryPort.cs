/*
 * Offline port that serves node-tag repository requests through SoapNodeTagRepositoryServer and
 * passes the communication service on to its session. The constructor gives the base class a new
 * AlvatecOfflineSession and keeps a typed reference to it. GetService feeds that session's online
 * commands, a timer and the dataset's topology tree into each new server. GetSessionInitData adds
 * the required communication server and the topology tree to the session's init data, and
 * InternalGetServiceClient supplies the matching client. Activating and deactivating the offline
 * port run one-step sequences through CoRoutine.ExecuteSequence.
 */
using System.Collections;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using Briririx.Alvatec.DeviceModel.ProvidedServices;
using Briririx.Alvatec.DeviceModel.Structure;
using Briririx.Services.Application.NodeTagRepositoryService;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;

namespace Briririx.Alvatec.DeviceModel
{
    /// <summary>
    /// The server interface is provided to clients, while the communication service is consumed
    /// under the port name "AlvatecCommService"; that same name is used in GetSessionInitData and
    /// InternalGetServiceClient and must match in all three places.
    /// </summary>
    [ProvidedService(typeof(INodeTagRepositoryServer), typeof(INodeTagRepositoryClient))]
    [RequiredService("AlvatecCommService", typeof(IAlvatecCommServer))]
    public class SoapNodeTagRepositoryPort : OfflinePortBase
    {
        /// <summary>
        /// Same object as SessionDataObjectContainer, typed as AlvatecOfflineSession. GetService
        /// reads its OnlineCommands.
        /// </summary>
        private AlvatecOfflineSession _session;

        public SoapNodeTagRepositoryPort()
            : base(false, new AlvatecOfflineSession())
        {
            // The base constructor receives a new AlvatecOfflineSession, so this cast is expected to
            // give back that same session; the field is used later to reach its online commands.
            _session = SessionDataObjectContainer as AlvatecOfflineSession;
        }


        public override BrinoLin.Services.AbstractService.IAbstractServer GetService(System.Type serviceName, BrinoLin.Services.AbstractService.IAbstractClient client)
        {
            DbC.RequireNotDisposed(this, IsDisposed);
            if (serviceName == typeof (INodeTagRepositoryServer))
            {
                // Each request gets a new server. A client that does not implement
                // INodeTagRepositoryClient is passed as null because of the as cast. A dataset
                // that is not an AlvatecOfflineDeviceModel makes the Topology access throw.
                return new SoapNodeTagRepositoryServer(SequenceDomain, client as INodeTagRepositoryClient, _session.OnlineCommands, CreateTimer(), (Dataset as AlvatecOfflineDeviceModel).Topology.Tree);
            }

            return base.GetService(serviceName, client);
        }

        protected override void GetSessionInitData(RequiredServices requiredServices, IDictionary initData)
        {
            // Base entries go in first. IDictionary.Add throws ArgumentException if the base
            // already used either key added below.
            base.GetSessionInitData(requiredServices, initData);

            // The as cast yields null if the lookup returns another type, and that null is still
            // stored under the key.
            var p = requiredServices.GetService("AlvatecCommService", typeof (IAlvatecCommServer)) as IAlvatecCommServer;
            initData.Add("AlvatecCommService", p);
            initData.Add("DeviceModelTopology", (Dataset as AlvatecOfflineDeviceModel).Topology.Tree);
        }

        protected override void Initialize()
        {
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // Replies at once without reading requiredServices; the communication server is
            // fetched in GetSessionInitData instead.
            InitializeServicesResponse();
        }

        protected override BrinoLin.Services.AbstractService.IAbstractClient InternalGetServiceClient(string ClientPortName, System.Type RequestedService)
        {
            // Both checks must pass. For example, a request for the AlvatecCommService port with a
            // different service type falls through to the base class.
            if (ClientPortName == "AlvatecCommService" && RequestedService == typeof (IAlvatecCommServer))
            {
                return new AlvatecCommClient();
                
            }

            return base.InternalGetServiceClient(ClientPortName, RequestedService);
        }

        /// <summary>
        /// Only execution position 0 runs the body. A negative position throws
        /// ExecutionNotStartedException, and a positive one throws ExecutionFinishedException with
        /// the state already set to Running. At position 0 it may break into the debugger for an
        /// automatic breakpoint, then marks the context Finished.
        /// </summary>
        private void ActivateOfflinePortSequence(SequenceContext context)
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
        private void ActivateOfflinePortSequenceProxy(SequenceContext context)
        {
            ActivateOfflinePortSequence(context);
        }

        /// <summary>
        /// A null context is replaced by a new one, and a disposed context is rejected. The proxy
        /// is stored as the SequenceFunction and run with an empty parameter array.
        /// </summary>
        protected override void Sequence_ActivateOfflinePort(SequenceContext context)
        {
            SequenceFunction function = new SequenceFunction(ActivateOfflinePortSequenceProxy);

            if (context == null)
            {
                context = new SequenceContext();
            }

            if (context.IsDisposed())
            {
                throw new System.ObjectDisposedException("SequenceContext",
                    "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }

            context.ContextInformation.SequenceFunction = function;
            object[] Parameters = new object[] {};
            CoRoutine.ExecuteSequence(context, Parameters);
        }

        /// <summary>
        /// Deactivation body with the same single-step checks as ActivateOfflinePortSequence.
        /// </summary>
        private void DeactivateOfflinePortSequence(SequenceContext context)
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
        private void DeactivateOfflinePortSequenceProxy(SequenceContext context)
        {
            DeactivateOfflinePortSequence(context);
        }

        /// <summary>
        /// Same setup as Sequence_ActivateOfflinePort, but it runs
        /// DeactivateOfflinePortSequenceProxy.
        /// </summary>
        protected override void Sequence_DeactivateOfflinePort(SequenceContext context)
        {
            SequenceFunction function = new SequenceFunction(DeactivateOfflinePortSequenceProxy);

            if (context == null)
            {
                context = new SequenceContext();
            }

            if (context.IsDisposed())
            {
                throw new System.ObjectDisposedException("SequenceContext",
                    "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }

            context.ContextInformation.SequenceFunction = function;
            object[] Parameters = new object[] {};
            CoRoutine.ExecuteSequence(context, Parameters);
        }
    }
}
