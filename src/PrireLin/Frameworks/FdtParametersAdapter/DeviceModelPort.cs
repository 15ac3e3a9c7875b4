/*
 * Connects an FDT parameters adapter module's dataset to a device model. Initialize numbers each
 * mapping table entry, and InitializeServicesRequest binds the device model's data access server
 * and, if bound, its subscription server under DeviceModelAlias. The start/stop server service
 * handed out by GetService runs Sequence_StartAdapter, which writes every mapped dataset value to
 * the device model, commits, and subscribes the same references when a subscription server exists.
 * Notifications from the subscription client built in GetServiceClient then copy the device
 * model's values back into the dataset entries, matched by client reference. Initialize must run
 * before the start sequence, because the sequence reads the lists Initialize fills.
 */
using System;
using System.Collections.Generic;
using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.BasicDataObjects.Framework;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataAccessService;
using PrireLin.Services.Application.StartStopServerService;
using PrireLin.Services.Implementation.Application.StartStopServerService;

namespace PrireLin.Frameworks.FdtParametersAdapter
{
    /// <summary>
    /// The port of an FDT parameters adapter module that joins its dataset to the device model's
    /// offline dataset (required as "DeviceModelOfflineDataset"): it serves the adapter's dataset
    /// (data access), and its start (the start/stop server service) writes the dataset's values of
    /// the mapped attributes (the main port's mapping table) to the device model and subscribes them,
    /// so that the device model's changes come back into the dataset.
    /// </summary>
    public class DeviceModelPort : DirectDataAccessProviderPortBase
    {
        /// <summary>
        /// Both device model services are looked up under this alias; the data access one is
        /// required, the subscription one optional.
        /// </summary>
        public const string DeviceModelAlias = "DeviceModelOfflineDataset";

        protected IDataAccessServer _dmDataAccessServer;
        protected IBaseSubscriptionServer _dmSubscriptionServer;

        /// <summary>
        /// The device model's attributes of the mapping table, the client reference of each the
        /// index of its dataset entry in _clientRefToCacheDataObject.
        /// </summary>
        protected List<DataReference> _dmRefs = new List<DataReference>();

        /// <summary>
        /// Keys run from 0 to n-1 in mapping-table order and are the client references shared by
        /// the writes, the subscription and the notifications.
        /// </summary>
        protected Dictionary<int, IBasicObject> _clientRefToCacheDataObject = new Dictionary<int, IBasicObject>();

        public DeviceModelPort()
            : base(false)
        {
        }

        protected override void Initialize()
        {
            // The cast throws an InvalidCastException when the main port is not a
            // StaticMainPortBase.
            foreach (KeyValuePair<string, IBasicObject> entry in ((StaticMainPortBase)MainPort).GetAdapterToDeviceModelMappingTable())
            {
                // The count is read before Add, so the dictionary key and the reference's client
                // reference get the same index; e.g. the third entry gets 2 in both.
                _clientRefToCacheDataObject[_dmRefs.Count] = entry.Value;
                _dmRefs.Add(new DataReference(new DataObjectReferenceValue(entry.Key), _dmRefs.Count));
            }
        }

        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            _dmDataAccessServer = (IDataAccessServer)requiredServices.GetService(DeviceModelAlias, typeof(IDataAccessServer));
            // Null when no subscription server is bound; the start sequence then ends after the
            // commit and nothing flows back from the device model.
            _dmSubscriptionServer = requiredServices.GetOptionalService(DeviceModelAlias, typeof(IBaseSubscriptionServer)) as IBaseSubscriptionServer;
            InitializeServicesResponse();
        }

        public override IAbstractClient GetServiceClient(string portAliasName, Type requestedService)
        {
            if (requestedService == typeof(IDataAccessServer))
                return new DataAccessClient();
            if (requestedService == typeof(IBaseSubscriptionServer))
            {
                BaseSubscriptionClient client = new BaseSubscriptionClient();
                // Every subscription client handed out feeds its notifications to
                // DeviceModelPublished.
                client.Published += DeviceModelPublished;
                return client;
            }
            return base.GetServiceClient(portAliasName, requestedService);
        }

        public override IAbstractServer GetService(Type serviceName, IAbstractClient client)
        {
            // Starting and stopping through this service runs the two sequences below in the
            // port's sequence domain.
            if (serviceName == typeof(IStartStopServerServer))
                return new StartStopServerServer((IStartStopServerClient)client, SequenceDomain, Sequence_StartAdapter, Sequence_StopAdapter);
            return base.GetService(serviceName, client);
        }

        /// <summary>
        /// The device model's changed values of the mapped attributes go into the dataset.
        /// </summary>
        private void DeviceModelPublished(PrireLin.Services.Application.DataAccess.PublishNotificationData[] data)
        {
            foreach (PrireLin.Services.Application.DataAccess.PublishNotificationData notification in data)
                foreach (SubscriptionData item in notification.Data)
                {
                    IBasicObject cached;
                    // A notification for an unknown client reference, or one with a null value, is
                    // skipped and leaves the dataset entry unchanged.
                    if (_clientRefToCacheDataObject.TryGetValue(item.ClientReference, out cached) && item.Value != null)
                        cached.VariantValue = item.Value;
                }
        }

        /// <summary>
        /// Starts the adapter: the dataset's values are written to the device model and committed,
        /// then the device model's attributes are subscribed.
        /// </summary>
        protected virtual void Sequence_StartAdapter(SequenceContext context)
        {
            // A null context starts a new sequence in the port's domain.
            if (context == null)
                context = new SequenceContext(SequenceDomain);
            context.ContextInformation.SequenceFunction = Sequence_StartAdapter_Proxy;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_StartAdapter_Proxy(SequenceContext context)
        {
            // Valid positions are 0 to 3: 0 is a fresh start, and 1 to 3 resume after the response
            // to the write, the commit or the subscription.
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            if (context.ExecutionPosition > 3)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            // Each pass sends one request and yields, then returns while waiting; the next call
            // resumes at the following position.
            for (int position = context.ExecutionPosition; position < 3; position++)
            {
                // On resume, the previous request must have succeeded before the next one is sent,
                // so a failed write never reaches the commit.
                if (position > 0)
                    DbC.AssertResponseSuccess(this, context);
                if (position == 0)
                {
                    List<WriteRequestData> writes = new List<WriteRequestData>();
                    foreach (DataReference reference in _dmRefs)
                        writes.Add(new WriteRequestData(reference.DataObjectReference, reference.ClientReference, _clientRefToCacheDataObject[reference.ClientReference].VariantValue));
                    // All mapped values go in one request, in the order of _dmRefs.
                    _dmDataAccessServer.WriteDataObjectsRequest(context.RequestIdentifier, writes.ToArray());
                }
                else if (position == 1)
                    _dmDataAccessServer.CommitRequest(context.RequestIdentifier);
                else if (_dmSubscriptionServer != null)
                    _dmSubscriptionServer.SubscribeRequest(context.RequestIdentifier, _dmRefs.ToArray());
                else
                    break;
                context.Yield();
                // A true result returns at once, and the sequence resumes at position + 1 once the
                // response arrives.
                if (context.WaitForResponse(position + 1))
                    return;
                context.BreakAfterYield = true;
            }
            // Only the subscription's response is checked here; without a subscription server the
            // loop broke at position 2 after checking the commit.
            if (context.ExecutionPosition == 3)
                DbC.AssertResponseSuccess(this, context);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Stops the adapter (nothing to undo: the subscription ends with the device model).
        /// </summary>
        protected virtual void Sequence_StopAdapter(SequenceContext context)
        {
            if (context == null)
                context = new SequenceContext(SequenceDomain);
            context.ContextInformation.SequenceFunction = Sequence_StopAdapter_Proxy;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        [SequenceImplementationFound]
        private void Sequence_StopAdapter_Proxy(SequenceContext context)
        {
            // Stopping has a single step, so any resumed position is rejected and the sequence
            // finishes at once.
            if (context.ExecutionPosition != 0)
                throw new ExecutionFinishedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
    }
}
