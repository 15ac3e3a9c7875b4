using System;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// An online port that offers functions (the function execution service): the port adds its
    /// functions' descriptors to FunctionExecutionServer, which starts them by name and tells the
    /// client their progress and end.
    /// </summary>
    [ProvidedService(typeof(IFunctionExecutionServer), typeof(IFunctionExecutionClient))]
    public abstract class OnlineFunctionExecutionPortBase : OnlinePortBase
    {
        private FunctionExecutionServer _functionExecutionServer;

        protected OnlineFunctionExecutionPortBase(OnlineSessionBase session)
            : base(false, session)
        {
        }

        public FunctionExecutionServer FunctionExecutionServer
        {
            get
            {
                if (_functionExecutionServer == null)
                {
                    _functionExecutionServer = new FunctionExecutionServer(SequenceDomain);
                    AddFunctionDescriptors(_functionExecutionServer);
                    MainPort.AddFunctionExecutionServer(_functionExecutionServer);
                }
                return _functionExecutionServer;
            }
        }

        /// <summary>
        /// The functions the port's base offers; a derived port adds its own in Initialize.
        /// </summary>
        /// <summary>
        /// The port's functions are known to the main port from the port's own initialization on.
        /// </summary>
        protected override void InitializeInternal()
        {
            base.InitializeInternal();
            GC.KeepAlive(FunctionExecutionServer);
        }

        protected virtual void AddFunctionDescriptors(FunctionExecutionServer server)
        {
        }

        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            if (serviceName == typeof(IFunctionExecutionServer))
            {
                FunctionExecutionServer.SetClient((IFunctionExecutionClient)client);
                return FunctionExecutionServer;
            }
            return base.GetService(serviceName, client);
        }

        protected override void Sequence_ActivateOnlinePort(SequenceContext context)
        {
            FinishAtOnce(context);
        }

        protected override void Sequence_DeactivateOnlinePort(SequenceContext context)
        {
            FinishAtOnce(context);
        }
    }
}
