using System;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;

namespace BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules
{
    /// <summary>
    /// A port that gives its clients the module's dataset directly: data access and subscriptions
    /// by the data objects' paths, served by the dataset's manager.
    /// </summary>
    public abstract class DirectDataAccessProviderPortBase : DynamicPortBase
    {
        protected DirectDataAccessProviderPortBase(bool instancePerConnection)
            : base(instancePerConnection)
        {
        }

        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            if (serviceName == typeof(IDataAccessServer) || serviceName == typeof(IBaseSubscriptionServer))
                return ((TransactionalDataObjectContainerDatasetBase)ModuleDataset).DatasetManager.CreateDataAccessServer(client);
            return base.GetService(serviceName, client);
        }
    }
}
