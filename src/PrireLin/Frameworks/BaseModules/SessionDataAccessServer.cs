/*
 * Serves one client's data access and subscription requests on the session data objects of a port,
 * and answers each request through the client's matching response call. Paths resolve through
 * Find, which also reaches members of records. Subscribe also accepts a trailing attribute name,
 * so a reference can publish a label, help text or enumeration list in place of a value. Each
 * subscription keeps its entries, its attribute map and one Changed handler hooked to its objects,
 * and that handler publishes the entries of whichever object raised it. Subscriptions are keyed by
 * ids the port issues, and online ports are told of the subscribed value entries and of each
 * write.
 */
using System;
using System.Collections.Generic;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Application.DataAccess;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// The data access and subscription service of one client on a port's session.
    /// </summary>
    internal sealed class SessionDataAccessServer : IDataAccessServer, IExtendedBaseSubscriptionServer
    {
        /// <summary>
        /// One subscription's state. Entries pair each accepted client reference with its data
        /// object in request order, and the same object may appear under several references.
        /// </summary>
        private sealed class Subscription
        {
            public readonly List<KeyValuePair<int, DataObjectBase>> Entries = new List<KeyValuePair<int, DataObjectBase>>();
            // the attribute an entry publishes instead of the value (by client reference)
            public readonly Dictionary<int, string> Attributes = new Dictionary<int, string>();
            /// <summary>
            /// Assigned in Subscribe once the entries are filled. The same delegate instance is
            /// attached to every entry and removed with -= in Unsubscribe, so that removal matches
            /// what was added.
            /// </summary>
            public EventHandler Changed;
        }

        /// <summary>
        /// The parameter state of a data object as the GUI reads it: applicable only once its source
        /// has delivered (an unsynchronized object's applicability is not known yet).
        /// </summary>
        private sealed class Flags : PrireLin.DataTypes.IDataObjectFlagsValue
        {
            /// <summary>
            /// Bit 1 means writable, 2 not applicable, 4 applicable and synchronized, 8 session
            /// modified, 16 constraints satisfied and 32 write command active.
            /// </summary>
            private readonly int _bits;

            /// <summary>
            /// The state is sampled once here and does not follow later changes of the object. For
            /// example, a writable, applicable, synchronized object with satisfied constraints
            /// gives 1|4|16 = 21.
            /// </summary>
            public Flags(DataObjectBase dataObject)
            {
                _bits = (dataObject.IsDAWritable ? 1 : 0) | (dataObject.IsNotApplicable ? 2 : 0)
                    | (dataObject.IsApplicable && dataObject.IsSourceSynchronized ? 4 : 0)
                    | (dataObject.IsSessionModified ? 8 : 0) | (dataObject.AreConstraintsSatisfied ? 16 : 0)
                    | (dataObject.IsWriteCommandActive ? 32 : 0);
            }

            public bool IsDAWritable { get { return (_bits & 1) != 0; } }
            public bool IsNotApplicable { get { return (_bits & 2) != 0; } }
            public bool IsApplicable { get { return (_bits & 4) != 0; } }
            public bool IsSessionModified { get { return (_bits & 8) != 0; } }
            public bool AreConstraintsSatisfied { get { return (_bits & 16) != 0; } }
            public bool IsWriteCommandActive { get { return (_bits & 32) != 0; } }

            // Not tracked by this framework's data objects.
            public bool IsInsecure { get { return false; } }
            public bool StorageTargetIsDataset { get { return false; } }
            public bool StorageTargetIsDevice { get { return false; } }
            public bool StorageTargetIsSession { get { return false; } }
            public bool IsFreezable { get { return false; } }
            public bool FreezeBeforeWrite { get { return false; } }
            public bool NoApplyOnWrite { get { return false; } }
            public bool ApplicablePropagationInhibited { get { return false; } }

            /// <summary>
            /// True when both values share a set bit; for example 21 &amp; 5 = 5 gives true. A
            /// value of any other implementation gives false, because its bits cannot be read here.
            /// </summary>
            public bool TestBinaryAnd(IBasicDataObjectFlagsValue other)
            {
                Flags flags = other as Flags;
                return flags != null && (_bits & flags._bits) != 0;
            }

            /// <summary>
            /// Returning the same instance works as a copy because _bits is readonly and only set
            /// in the constructor.
            /// </summary>
            public PrireLin.DataTypes.IDataObjectFlagsValue Clone() { return this; }

            IBasicDataObjectFlagsValue IBasicDataObjectFlagsValue.Clone() { return this; }
        }

        private readonly ISessionDataAccessPort _port;
        private readonly IAbstractClient _client;
        /// <summary>
        /// Live subscriptions keyed by the id the port issued. Unsubscribe and PublishRequest
        /// report ids missing here as unknown.
        /// </summary>
        private readonly Dictionary<int, Subscription> _subscriptions = new Dictionary<int, Subscription>();
        // the subscriptions whose values the client asked for itself (PublishRequest)
        private readonly HashSet<int> _publishRequested = new HashSet<int>();

        public SessionDataAccessServer(ISessionDataAccessPort port, IAbstractClient client)
        {
            _port = port;
            _client = client;
            // the session holds its GUI's user capabilities as the host changes them (None before)
            GUIBase.IInformationManager user = client as GUIBase.IInformationManager;
            if (user != null)
                user.UserCapabilitiesChanged += delegate(object sender, GUIBase.UserCapabilitiesChangedEventArgs e)
                {
                    // The object is looked up on each event. If the path does not resolve to an
                    // enum object of this type, the change is dropped.
                    GenericEnumDataObject<PrireLin.DataTypes.EUserCapabilities> target = Find("UserInformation.UserCapabilities") as GenericEnumDataObject<PrireLin.DataTypes.EUserCapabilities>;
                    if (target != null)
                        target.Value = e.UserCapabilities;
                };
        }

        /// <summary>
        /// The cast runs on each call and throws InvalidCastException if the client lacks the
        /// interface.
        /// </summary>
        private IBaseSubscriptionClient SubscriptionClient { get { return (IBaseSubscriptionClient)_client; } }

        private IDataAccessClient DataAccessClient { get { return (IDataAccessClient)_client; } }

        /// <summary>
        /// A value entry carries flags, the current variant value and the object's name; changed
        /// fills two arguments here.
        /// </summary>
        private static SubscriptionData Data(int clientReference, DataObjectBase dataObject, bool changed)
        {
            return new SubscriptionData(new Flags(dataObject), clientReference, dataObject.VariantValue, changed, changed, dataObject.Name);
        }

        /// <summary>
        /// An entry without an attribute publishes the object's value. An attribute entry carries
        /// no flags, the attribute's value and false as the second change argument, and is named by
        /// the object's name, a dot and the attribute.
        /// </summary>
        private static SubscriptionData Data(Subscription subscription, KeyValuePair<int, DataObjectBase> entry, bool changed)
        {
            string attribute;
            if (!subscription.Attributes.TryGetValue(entry.Key, out attribute))
                return Data(entry.Key, entry.Value, changed);
            return new SubscriptionData(null, entry.Key, AttributeValue(entry.Value, attribute), changed, false, entry.Value.Name + "." + attribute);
        }

        /// <summary>
        /// The session's data object at the path, also a member of a record ("MODE_BLK.TARGET").
        /// </summary>
        private DataObjectBase Find(string path)
        {
            // The whole path is tried first. Only on a miss with a dot after at least one
            // character is the part before the last dot looked up as a record and the rest as its
            // member.
            DataObjectBase dataObject = _port.FindSessionDataObject(path);
            int dot = path.LastIndexOf('.');
            SimpleRecordDataObjectBase record = dataObject == null && dot > 0 ? _port.FindSessionDataObject(path.Substring(0, dot)) as SimpleRecordDataObjectBase : null;
            // For example, "MODE_BLK.TARGET" misses as a whole, then gives record "MODE_BLK" and
            // member "TARGET". A prefix that is not a record, or a missing member, gives null.
            return record != null ? record.FindDataObject(path.Substring(dot + 1)) as DataObjectBase : dataObject;
        }

        /// <summary>
        /// The attribute of the data object the GUI asks for, null where it has none.
        /// </summary>
        private static CoDIAValue AttributeValue(DataObjectBase dataObject, string attribute)
        {
            // The checks run in order and the first match wins: label, help and error help apply
            // to any object, the rest depend on the object's type.
            if (attribute == AttributeNames.LabelAttributeName)
                return dataObject.Label;
            if (attribute == AttributeNames.HelpAttributeName)
                return dataObject.Help;
            if (attribute == AttributeNames.ErrorHelpAttributeName)
                return dataObject.ErrorHelp;
            // True and false strings come only from boolean objects; other types fall through to
            // null.
            BooleanDataObject flag = dataObject as BooleanDataObject;
            if (attribute == AttributeNames.TrueStringAttributeName && flag != null)
                return flag.TrueString;
            if (attribute == AttributeNames.FalseStringAttributeName && flag != null)
                return flag.FalseString;
            // a flag's radio group: its false string is entry 0, its true string entry 1
            if (attribute == AttributeNames.EnumerationListAttributeName && flag != null && flag.TrueString != null && flag.FalseString != null)
                return new PrireLin.DataTypes.EnumerationListValue(new[] { new PrireLin.DataTypes.EnumerationListEntry(flag.FalseString, 0), new PrireLin.DataTypes.EnumerationListEntry(flag.TrueString, 1) });
            EnumerationDataObject enumeration = dataObject as EnumerationDataObject;
            if (attribute == AttributeNames.EnumerationListAttributeName && enumeration != null)
                return enumeration.EnumEntries;
            // an FF bit enumeration's bits: its enum's members, those of its visible mask shown
            PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF.FFBitEnumerationDataObject bits = dataObject as PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF.FFBitEnumerationDataObject;
            // Without an enum type no list is built, and the null result makes Subscribe drop the
            // reference.
            if (attribute == AttributeNames.BitEnumerationListAttributeName && bits != null && bits.EnumType != null)
                return new PrireLin.DataTypes.BitEnumerationListValue(PrireLin.Infrastructure.Helper.EnumListGenerator.CreateBitEnumerationList(bits.EnumType, bits.VisibleMask));
            // Null means the object has no such attribute. An attribute whose value is null, such
            // as an unset label, counts the same way in Subscribe.
            return null;
        }

        /// <summary>
        /// Builds one subscription and skips references that resolve to nothing. clientReferences
        /// returns only the accepted references in request order, so the caller can compare it with
        /// its request.
        /// </summary>
        private int Subscribe(DataReference[] dataReferences, out int[] clientReferences)
        {
            Subscription subscription = new Subscription();
            List<int> found = new List<int>();
            foreach (DataReference reference in dataReferences)
            {
                string path = reference.DataObjectReference.ToString();
                DataObjectBase dataObject = Find(path);
                // If the path does not resolve as an object, its last segment is tried as an
                // attribute of the rest. For example, for "A.B" with no object "A.B", object "A"
                // is resolved and "B" is kept if AttributeValue(A, "B") is not null.
                int dot = path.LastIndexOf('.');
                if (dataObject == null && dot > 0)
                {
                    string attribute = path.Substring(dot + 1);
                    // This Find can itself resolve a record member, so "R.M.attr" reaches member M
                    // of record R.
                    dataObject = Find(path.Substring(0, dot));
                    if (dataObject != null && AttributeValue(dataObject, attribute) == null)
                        dataObject = null;
                    if (dataObject != null)
                        subscription.Attributes[reference.ClientReference] = attribute;
                }
                if (dataObject == null)
                    continue;
                found.Add(reference.ClientReference);
                subscription.Entries.Add(new KeyValuePair<int, DataObjectBase>(reference.ClientReference, dataObject));
            }
            // The id is drawn even when no reference resolved, so an empty subscription is still
            // registered and answered.
            int subscriptionId = _port.NextSubscriptionId();
            // The handler compares the sender with each entry's object by reference. One change
            // therefore republishes every reference to that object, value and attribute entries
            // alike, in a single notification.
            subscription.Changed = delegate(object sender, EventArgs e)
            {
                List<SubscriptionData> data = new List<SubscriptionData>();
                foreach (KeyValuePair<int, DataObjectBase> entry in subscription.Entries)
                    if (entry.Value == sender)
                        data.Add(Data(subscription, entry, true));
                SubscriptionClient.PublishNotification(new[] { new PublishNotificationData(subscriptionId, data.ToArray()) });
            };
            foreach (KeyValuePair<int, DataObjectBase> entry in subscription.Entries)
                entry.Value.Changed += subscription.Changed;
            // EnumerationList attributes are published again when the enumeration's entries
            // change, not only when its value changes.
            foreach (EnumerationDataObject enumeration in EnumerationListsOf(subscription))
                enumeration.EnumEntriesChanged += subscription.Changed;
            // Registered before the port is told, so a change raised from then on finds the
            // subscription in place.
            _subscriptions[subscriptionId] = subscription;
            Subscribed(subscription, true);
            clientReferences = found.ToArray();
            return subscriptionId;
        }

        /// <summary>The enumeration objects whose EnumerationList attribute the subscription holds.</summary>
        private static IEnumerable<EnumerationDataObject> EnumerationListsOf(Subscription subscription)
        {
            // Lazy; Subscribe and Unsubscribe both walk it. Entries and attributes are not changed
            // after Subscribe, so both calls see the same enumerations and attach and detach stay
            // paired.
            foreach (KeyValuePair<int, DataObjectBase> entry in subscription.Entries)
            {
                string attribute;
                if (subscription.Attributes.TryGetValue(entry.Key, out attribute) && attribute == AttributeNames.EnumerationListAttributeName && entry.Value is EnumerationDataObject)
                    yield return (EnumerationDataObject)entry.Value;
            }
        }

        /// <summary>
        /// Returns its result rather than throwing, so both request paths can put it in their
        /// responses. An unknown id returns an error and changes nothing.
        /// </summary>
        private CoDIAException Unsubscribe(int subscriptionId)
        {
            Subscription subscription;
            if (!_subscriptions.TryGetValue(subscriptionId, out subscription))
                return new CoDIAException("Unknown subscription " + subscriptionId);
            foreach (KeyValuePair<int, DataObjectBase> entry in subscription.Entries)
                entry.Value.Changed -= subscription.Changed;
            foreach (EnumerationDataObject enumeration in EnumerationListsOf(subscription))
                enumeration.EnumEntriesChanged -= subscription.Changed;
            _subscriptions.Remove(subscriptionId);
            // Clears the publish mark too, so no state of this id remains.
            _publishRequested.Remove(subscriptionId);
            Subscribed(subscription, false);
            return CoDIAException.Success;
        }

        /// <summary>
        /// An online port reads the device parameters its GUIs subscribe to (their values, not
        /// their attributes).
        /// </summary>
        private void Subscribed(Subscription subscription, bool subscribed)
        {
            // Only online ports are told. The list holds value entries only and is built the same
            // way on subscribe and unsubscribe.
            DataAccessServerOnlinePortBase online = _port as DataAccessServerOnlinePortBase;
            if (online != null)
                online.Subscribed(subscription.Entries.FindAll(entry => !subscription.Attributes.ContainsKey(entry.Key)).ConvertAll(entry => entry.Value), subscribed);
        }

        public void SubscribeRequest(int requestId, DataReference[] dataReferences)
        {
            int[] clientReferences;
            int subscriptionId = Subscribe(dataReferences, out clientReferences);
            // The response goes out before the initial publish is posted, so the client knows the
            // id before any notification for it.
            SubscriptionClient.SubscribeResponse(requestId, CoDIAException.Success, clientReferences, subscriptionId);
            // the subscribed values are published once as the subscription stands (a client that asks
            // nothing more, as the stand-alone host's form, learns them so), after the answer has
            // reached it: on the subscribing GUI thread, once the work at hand is done; not where the
            // client asked for them itself (a GUI's manager), which has them once
            System.Threading.SynchronizationContext caller = System.Threading.SynchronizationContext.Current;
            // Without a synchronization context on this thread, no initial publish happens, and
            // the client gets values only from changes or a PublishRequest.
            if (caller != null)
                caller.Post(delegate
                {
                    Subscription subscription;
                    // Checked when the posted work runs, so an unsubscribe or PublishRequest
                    // handled in between cancels it.
                    if (!_subscriptions.TryGetValue(subscriptionId, out subscription) || _publishRequested.Contains(subscriptionId))
                        return;
                    List<SubscriptionData> data = new List<SubscriptionData>();
                    foreach (KeyValuePair<int, DataObjectBase> entry in subscription.Entries)
                        data.Add(Data(subscription, entry, true));
                    SubscriptionClient.PublishNotification(new[] { new PublishNotificationData(subscriptionId, data.ToArray()) });
                }, null);
        }

        /// <summary>
        /// Marks the id before answering, which makes a still-pending initial publish from
        /// SubscribeRequest return early. The answer holds every entry's current value, marked
        /// changed.
        /// </summary>
        public void PublishRequest(int requestId, int subscriptionId)
        {
            Subscription subscription;
            if (!_subscriptions.TryGetValue(subscriptionId, out subscription))
            {
                // An unknown id is answered with an error and no data.
                SubscriptionClient.PublishResponse(requestId, new CoDIAException("Unknown subscription " + subscriptionId), null);
                return;
            }
            _publishRequested.Add(subscriptionId);
            List<SubscriptionData> data = new List<SubscriptionData>();
            foreach (KeyValuePair<int, DataObjectBase> entry in subscription.Entries)
                data.Add(Data(subscription, entry, true));
            SubscriptionClient.PublishResponse(requestId, CoDIAException.Success, new[] { new PublishNotificationData(subscriptionId, data.ToArray()) });
        }

        public void UnsubscribeRequest(int requestId, int subscriptionId)
        {
            SubscriptionClient.UnsubscribeResponse(requestId, Unsubscribe(subscriptionId));
        }

        /// <summary>
        /// Null arrays count as empty. All subscribes run before all unsubscribes, and each
        /// subscribe is answered Success. Unlike SubscribeRequest, no initial publish is posted.
        /// The overall result is Success whatever the individual unsubscribes return.
        /// </summary>
        public void ExecuteMultipleRequest(int requestId, SubscribeRequestContainer[] subscribeRequests, UnsubscribeRequestContainer[] unsubscribeRequests)
        {
            List<SubscribeResponseContainer> subscribed = new List<SubscribeResponseContainer>();
            foreach (SubscribeRequestContainer request in subscribeRequests ?? new SubscribeRequestContainer[0])
            {
                int[] clientReferences;
                int subscriptionId = Subscribe(request.DataReferences, out clientReferences);
                subscribed.Add(new SubscribeResponseContainer(request.ClientReference, CoDIAException.Success, clientReferences, subscriptionId));
            }
            List<UnsubscribeResponseContainer> unsubscribed = new List<UnsubscribeResponseContainer>();
            foreach (UnsubscribeRequestContainer request in unsubscribeRequests ?? new UnsubscribeRequestContainer[0])
                unsubscribed.Add(new UnsubscribeResponseContainer(request.ClientReference, Unsubscribe(request.SubscriptionId)));
            ((IExtendedBaseSubscriptionClient)_client).ExecuteMultipleResponse(requestId, CoDIAException.Success, subscribed.ToArray(), unsubscribed.ToArray());
        }

        public void SetAccessModeRequest(int requestId, DataAccessMode accessMode)
        {
            // Stored on the port. WriteDataObjectsRequest reads it there to decide whether to
            // commit straight after writing.
            _port.AccessMode = accessMode;
            DataAccessClient.SetAccessModeResponse(requestId, CoDIAException.Success);
        }

        /// <summary>
        /// Unresolvable references are left out of the response without failing it. Only objects
        /// and record members resolve here, not attribute paths.
        /// </summary>
        public void ReadDataObjectsRequest(int requestId, DataReference[] dataReferences)
        {
            List<ReadResponseData> data = new List<ReadResponseData>();
            foreach (DataReference reference in dataReferences)
            {
                DataObjectBase dataObject = Find(reference.DataObjectReference.ToString());
                if (dataObject != null)
                    data.Add(new ReadResponseData(new Flags(dataObject), reference.ClientReference, dataObject.VariantValue, dataObject.Name));
            }
            DataAccessClient.ReadDataObjectsResponse(requestId, CoDIAException.Success, data.ToArray());
        }

        public void WriteDataObjectsRequest(int requestId, WriteRequestData[] writeRequestDatas)
        {
            List<int> written = new List<int>();
            CoDIAException result = CoDIAException.Success;
            // Each write is handled on its own. An unresolvable or non-writable object sets an
            // error result, but the remaining writes still go through. The response lists only the
            // written client references, and the result names the last failure.
            foreach (WriteRequestData write in writeRequestDatas)
            {
                DataObjectBase dataObject = Find(write.DataObjectReference.ToString());
                if (dataObject == null || !dataObject.IsDAWritable)
                {
                    result = new CoDIAException("Data object not writable: " + write.DataObjectReference);
                    continue;
                }
                // An online port is told of the object before its value changes.
                if (_port is DataAccessServerOnlinePortBase)
                    ((DataAccessServerOnlinePortBase)_port).Written(dataObject);
                dataObject.VariantValue = write.Value;
                written.Add(write.ClientReference);
            }
            // In direct mode the writes are committed at once, even when none succeeded; in other
            // modes they stay in the session until CommitRequest.
            if (_port.AccessMode == DataAccessMode.DirectMode)
                _port.Commit();
            DataAccessClient.WriteDataObjectsResponse(requestId, result, written.ToArray());
        }

        /// <summary>
        /// An offline port's session is applied (reset) through its session manager, whose
        /// listeners hear of it (e.g. a check of the settings applied); an online port's is written
        /// to the device, answered once written.
        /// </summary>
        public void CommitRequest(int requestId)
        {
            // An online port answers from its commit callback with the commit's own result, hence
            // the early return. The other branches answer Success after their work.
            if (_port is OfflinePortBase)
                ((OfflinePortBase)_port).SessionManager.SessionManager.Apply();
            else if (_port is DataAccessServerOnlinePortBase)
            {
                ((DataAccessServerOnlinePortBase)_port).Commit(result => DataAccessClient.CommitResponse(requestId, result));
                return;
            }
            else
                _port.Commit();
            DataAccessClient.CommitResponse(requestId, CoDIAException.Success);
        }

        public void RollbackRequest(int requestId)
        {
            // An offline port resets through its session manager and any other port rolls back;
            // both are answered Success.
            if (_port is OfflinePortBase)
                ((OfflinePortBase)_port).SessionManager.SessionManager.Reset();
            else
                _port.Rollback();
            DataAccessClient.RollbackResponse(requestId, CoDIAException.Success);
        }

        public void FreezeRequest(int requestId)
        {
            // Answers Success and does nothing else.
            DataAccessClient.FreezeResponse(requestId, CoDIAException.Success);
        }
    }
}
