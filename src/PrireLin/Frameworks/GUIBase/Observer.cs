using System.Collections.Generic;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// A set of subscriptions, each a data path under a client reference; the values the device
    /// model publishes for them are handed to the observer's handler under that reference and
    /// raised as Update (sender: the observer itself). A disabled observer passes nothing on.
    /// </summary>
    public class Observer
    {
        /// <summary>Receives a published value of one of the observer's subscriptions.</summary>
        public delegate void ValueChangedHandler(SubscriptionData data);

        private readonly Dictionary<int, DataPath> _subscriptions = new Dictionary<int, DataPath>();
        private readonly ValueChangedHandler _handler;
        private readonly object _owner;
        private readonly Dictionary<int, SubscriptionData> _lastPublished = new Dictionary<int, SubscriptionData>();

        public event ObserverUpdateEventHandler Update;

        /// <summary>Raised when the observer fails (e.g. its subscriptions cannot be bound).</summary>
        public event ObserverErrorEventHandler Error;

        /// <summary>Tells of a failure of the observer; true if a handler dealt with it.</summary>
        public bool OnError(ObserverErrorEventArgs e)
        {
            ObserverErrorEventHandler error = Error;
            if (error != null)
            {
                error(this, e);
            }
            return e.Handled;
        }

        public Observer(ValueChangedHandler handler)
        {
            _handler = handler;
            Enabled = true;
        }

        /// <summary>An observer whose Update names the observer itself as sender.</summary>
        public Observer()
        {
            Enabled = true;
        }

        /// <summary>Hands the last published value of each subscription on again (Update with all of them).</summary>
        public void Refresh()
        {
            if (!Enabled || _lastPublished.Count == 0)
            {
                return;
            }
            ObserverUpdateEventHandler update = Update;
            if (update != null)
            {
                update(this, new ObserverUpdateEventArgs(new List<SubscriptionData>(_lastPublished.Values).ToArray()));
            }
        }

        public Observer(object owner)
        {
            _owner = owner;
            Enabled = true;
        }

        private bool _enabled;

        /// <summary>A disabled observer keeps what is published; enabled again, it hands that on (Refresh).</summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                bool enabling = value && !_enabled;
                _enabled = value;
                if (enabling)
                {
                    Refresh();
                }
            }
        }

        /// <summary>The object the observer works for (null for one made for a handler).</summary>
        public object Owner
        {
            get { return _owner; }
        }

        /// <summary>What the owner keeps with the observer.</summary>
        public object Tag { get; set; }

        /// <summary>The subscribed data paths by client reference.</summary>
        public IDictionary<int, DataPath> Subscriptions
        {
            get { return _subscriptions; }
        }

        /// <summary>The subscription under the client reference, or null if there is none.</summary>
        public ObserverSubscription this[int clientReference]
        {
            get { return _subscriptions.ContainsKey(clientReference) ? new ObserverSubscription(this, clientReference) : null; }
        }

        /// <summary>The number of subscriptions.</summary>
        public int SubscriptionCount
        {
            get { return _subscriptions.Count; }
        }

        public void AddSubscription(uint clientReference, DataPath dataPath)
        {
            AddSubscription((int)clientReference, dataPath);
        }

        public void AddSubscription(int clientReference, DataPath dataPath)
        {
            _subscriptions[clientReference] = dataPath;
            _lastPublished.Remove(clientReference);
        }

        public void AddSubscription(Subscription subscription)
        {
            AddSubscription(subscription.ClientReference, subscription.DataPath);
        }

        public void RemoveSubscription(int clientReference)
        {
            _subscriptions.Remove(clientReference);
            _lastPublished.Remove(clientReference);
        }

        /// <summary>Removes all subscriptions.</summary>
        /// <summary>Ends the observer: nothing more is handed on.</summary>
        public void Release()
        {
            Enabled = false;
            _subscriptions.Clear();
            _lastPublished.Clear();
        }

        public void Clear()
        {
            _subscriptions.Clear();
            _lastPublished.Clear();
        }

        /// <summary>Hands a published value to the handler (if it is one of the subscriptions).</summary>
        public void Publish(SubscriptionData data)
        {
            if (!_subscriptions.ContainsKey(data.ClientReference))
            {
                return;
            }
            _lastPublished[data.ClientReference] = data;
            if (!Enabled)
            {
                return;
            }
            if (_handler != null)
            {
                _handler(data);
            }
            ObserverUpdateEventHandler update = Update;
            if (update != null)
            {
                update(this, new ObserverUpdateEventArgs(new[] { data }));
            }
        }
    }
}
