using System;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// An online port that gives its clients the device's data (the online session's data objects,
    /// as DataAccessServerOnlinePortBase does, without locking the dataset) and the function
    /// execution service (the port's functions, see AddFunctionDescriptors).
    /// </summary>
    public abstract class DeviceDataAccessPortBase : DataAccessServerOnlinePortBase
    {
        private FunctionExecutionServer _functionExecutionServer;

        protected DeviceDataAccessPortBase(OnlineSessionBase session)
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
        /// The functions the port offers (none unless a derived port adds its own).
        /// </summary>
        protected virtual void AddFunctionDescriptors(FunctionExecutionServer server)
        {
        }

        protected override void Initialize()
        {
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            InitializeServicesResponse();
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
