/*
 * Serves a module's data object tree to its clients over the data access and subscription
 * services. DatasetManager owns the container and a persistence manager built over it with the
 * given version, and CreateDataAccessServer gives each client its own Server. Every Server
 * resolves its requests through the manager's Find. Writes wait in that server's pending list
 * until a commit, which happens at once in direct mode. Subscriptions attach a handler to each
 * data object's Changed event and publish to the client, with ids drawn from a counter that all
 * servers of one manager share.
 */
using System;
using System.Collections.Generic;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Application.DataAccess;

namespace BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules
{
    /// <summary>
    /// Serves a module's data object tree to its clients: reads and subscriptions by the data
    /// objects' paths (a subscription publishes every change), writes that take effect on commit
    /// (at once in direct mode) and are dropped on rollback.
    /// </summary>
    public class DatasetManager
    {
        private readonly DataObjectContainerBase _dataObjectContainer;
        private readonly PrireLin.Frameworks.BaseModules.DataObjectPersistenceManager _persistenceManager;
        /// <summary>
        /// The last subscription id handed out, shared by every server of this manager so that ids
        /// stay unique across its clients; it is pre-incremented, so the first id is 1.
        /// </summary>
        private int _subscriptionId;

        public DatasetManager(DataObjectContainerBase dataObjectContainer, int version)
        {
            _dataObjectContainer = dataObjectContainer;
            _persistenceManager = new PrireLin.Frameworks.BaseModules.DataObjectPersistenceManager(dataObjectContainer, version);
        }

        /// <summary>
        /// The persistence of the dataset.
        /// </summary>
        public PrireLin.Frameworks.BaseModules.DataObjectPersistenceManager PersistenceManager { get { return _persistenceManager; } }

        /// <summary>
        /// The data access (and subscription) server of one client.
        /// </summary>
        public IAbstractServer CreateDataAccessServer(IAbstractClient client)
        {
            return new Server(this, client);
        }

        /// <summary>
        /// Uses the reference's ToString text as a path in the container and returns null when the
        /// path resolves to nothing or to something that is not a DataObjectBase; a null reference
        /// throws.
        /// </summary>
        private DataObjectBase Find(object dataObjectReference)
        {
            return _dataObjectContainer.Resolve(dataObjectReference.ToString()) as DataObjectBase;
        }

        private sealed class Server : IDataAccessServer, IBaseSubscriptionServer
        {
            private readonly DatasetManager _manager;
            private readonly IAbstractClient _client;
            /// <summary>
            /// Maps each subscription id to the handler attached for it and its (client reference,
            /// data object) entries; the handler is kept so that UnsubscribeRequest can detach that
            /// same delegate.
            /// </summary>
            private readonly Dictionary<int, KeyValuePair<EventHandler, List<KeyValuePair<int, DataObjectBase>>>> _subscriptions = new Dictionary<int, KeyValuePair<EventHandler, List<KeyValuePair<int, DataObjectBase>>>>();
            /// <summary>
            /// Queued writes in arrival order; when one object is written twice before a commit,
            /// the later value wins because Commit applies them in order.
            /// </summary>
            private readonly List<KeyValuePair<DataObjectBase, CoDIAValue>> _pending = new List<KeyValuePair<DataObjectBase, CoDIAValue>>();
            /// <summary>
            /// In block mode, writes wait for CommitRequest.
            /// </summary>
            private DataAccessMode _accessMode = DataAccessMode.BlockMode;

            public Server(DatasetManager manager, IAbstractClient client)
            {
                _manager = manager;
                _client = client;
            }

            /// <summary>
            /// The client is cast on each use, so a client that lacks this interface throws
            /// InvalidCastException when the first response is sent.
            /// </summary>
            private IDataAccessClient DataAccessClient { get { return (IDataAccessClient)_client; } }

            private IBaseSubscriptionClient SubscriptionClient { get { return (IBaseSubscriptionClient)_client; } }

            public void SetAccessModeRequest(int requestId, DataAccessMode accessMode)
            {
                _accessMode = accessMode;
                DataAccessClient.SetAccessModeResponse(requestId, CoDIAException.Success);
            }

            public void ReadDataObjectsRequest(int requestId, DataReference[] dataReferences)
            {
                List<ReadResponseData> data = new List<ReadResponseData>();
                // References that do not resolve are skipped, and the response still reports
                // Success; the client matches the values it gets by their ClientReference.
                foreach (DataReference reference in dataReferences)
                {
                    DataObjectBase dataObject = _manager.Find(reference.DataObjectReference);
                    if (dataObject != null)
                        data.Add(new ReadResponseData(null, reference.ClientReference, dataObject.VariantValue, dataObject.Name));
                }
                DataAccessClient.ReadDataObjectsResponse(requestId, CoDIAException.Success, data.ToArray());
            }

            public void WriteDataObjectsRequest(int requestId, WriteRequestData[] writeRequestDatas)
            {
                List<int> written = new List<int>();
                CoDIAException result = CoDIAException.Success;
                // A failing write does not stop the others, and result keeps only the last
                // failure. For example, with three writes where the second is not writable,
                // written holds the first and third client references and result is the failure.
                foreach (WriteRequestData write in writeRequestDatas)
                {
                    DataObjectBase dataObject = _manager.Find(write.DataObjectReference);
                    if (dataObject == null || !dataObject.IsDAWritable)
                    {
                        result = new CoDIAException("Data object not writable: " + write.DataObjectReference);
                        continue;
                    }
                    _pending.Add(new KeyValuePair<DataObjectBase, CoDIAValue>(dataObject, write.Value));
                    written.Add(write.ClientReference);
                }
                // A direct-mode commit also applies any writes queued earlier in block mode.
                if (_accessMode == DataAccessMode.DirectMode)
                    Commit();
                DataAccessClient.WriteDataObjectsResponse(requestId, result, written.ToArray());
            }

            /// <summary>
            /// Sets each queued value on its object in queue order and then empties the queue; any
            /// notifications come from the objects' Changed events, not from here.
            /// </summary>
            private void Commit()
            {
                foreach (KeyValuePair<DataObjectBase, CoDIAValue> write in _pending)
                    write.Key.VariantValue = write.Value;
                _pending.Clear();
            }

            public void CommitRequest(int requestId)
            {
                Commit();
                DataAccessClient.CommitResponse(requestId, CoDIAException.Success);
            }

            public void RollbackRequest(int requestId)
            {
                // Only the queue is dropped, so values already committed stay as they are.
                _pending.Clear();
                DataAccessClient.RollbackResponse(requestId, CoDIAException.Success);
            }

            public void FreezeRequest(int requestId)
            {
                // Freeze changes no state and only acknowledges the request.
                DataAccessClient.FreezeResponse(requestId, CoDIAException.Success);
            }

            public void SubscribeRequest(int requestId, DataReference[] dataReferences)
            {
                List<KeyValuePair<int, DataObjectBase>> entries = new List<KeyValuePair<int, DataObjectBase>>();
                List<int> found = new List<int>();
                foreach (DataReference reference in dataReferences)
                {
                    DataObjectBase dataObject = _manager.Find(reference.DataObjectReference);
                    if (dataObject == null)
                        continue;
                    entries.Add(new KeyValuePair<int, DataObjectBase>(reference.ClientReference, dataObject));
                    found.Add(reference.ClientReference);
                }
                // An id is taken even when no reference resolves; such a subscription has no
                // entries and never publishes.
                int subscriptionId = ++_manager._subscriptionId;
                // One handler serves all entries of the subscription and reports only the entries
                // whose object is the sender. An object subscribed under two client references
                // therefore yields two items in the same notification.
                EventHandler changed = delegate(object sender, EventArgs e)
                {
                    List<SubscriptionData> data = new List<SubscriptionData>();
                    foreach (KeyValuePair<int, DataObjectBase> entry in entries)
                        if (entry.Value == sender)
                            data.Add(new SubscriptionData(null, entry.Key, entry.Value.VariantValue, true, false, entry.Value.Name));
                    SubscriptionClient.PublishNotification(new[] { new PublishNotificationData(subscriptionId, data.ToArray()) });
                };
                foreach (KeyValuePair<int, DataObjectBase> entry in entries)
                    entry.Value.Changed += changed;
                // Assigning through the indexer overwrites any entry already held under this id.
                _subscriptions[subscriptionId] = new KeyValuePair<EventHandler, List<KeyValuePair<int, DataObjectBase>>>(changed, entries);
                SubscriptionClient.SubscribeResponse(requestId, CoDIAException.Success, found.ToArray(), subscriptionId);
            }

            /// <summary>
            /// Returns the current values of every entry, changed or not; an unknown id is answered
            /// with an error and null data.
            /// </summary>
            public void PublishRequest(int requestId, int subscriptionId)
            {
                KeyValuePair<EventHandler, List<KeyValuePair<int, DataObjectBase>>> subscription;
                if (!_subscriptions.TryGetValue(subscriptionId, out subscription))
                {
                    SubscriptionClient.PublishResponse(requestId, new CoDIAException("Unknown subscription " + subscriptionId), null);
                    return;
                }
                List<SubscriptionData> data = new List<SubscriptionData>();
                foreach (KeyValuePair<int, DataObjectBase> entry in subscription.Value)
                    data.Add(new SubscriptionData(null, entry.Key, entry.Value.VariantValue, true, false, entry.Value.Name));
                SubscriptionClient.PublishResponse(requestId, CoDIAException.Success, new[] { new PublishNotificationData(subscriptionId, data.ToArray()) });
            }

            public void UnsubscribeRequest(int requestId, int subscriptionId)
            {
                KeyValuePair<EventHandler, List<KeyValuePair<int, DataObjectBase>>> subscription;
                if (!_subscriptions.TryGetValue(subscriptionId, out subscription))
                {
                    SubscriptionClient.UnsubscribeResponse(requestId, new CoDIAException("Unknown subscription " + subscriptionId));
                    return;
                }
                // The stored handler has to be detached from each object before the entry is
                // removed; otherwise later changes would keep publishing to the client.
                foreach (KeyValuePair<int, DataObjectBase> entry in subscription.Value)
                    entry.Value.Changed -= subscription.Key;
                _subscriptions.Remove(subscriptionId);
                SubscriptionClient.UnsubscribeResponse(requestId, CoDIAException.Success);
            }
        }
    }
}
