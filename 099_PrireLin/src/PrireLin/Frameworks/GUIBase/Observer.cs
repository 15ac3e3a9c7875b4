using System.Collections.Generic;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// A set of subscriptions, each a data path under a client reference; the values the device
    /// model publishes for them are handed to the observer's handler under that reference and
    /// raised as Update (sender: the observer's owner). A disabled observer passes nothing on.
    /// </summary>
    public class Observer
    {
        /// <summary>Receives a published value of one of the observer's subscriptions.</summary>
        public delegate void ValueChangedHandler(SubscriptionData data);

        private readonly Dictionary<int, DataPath> _subscriptions = new Dictionary<int, DataPath>();
        private readonly ValueChangedHandler _handler;
        private readonly object _owner;

        public event ObserverUpdateEventHandler Update;

        public Observer(ValueChangedHandler handler)
        {
            _handler = handler;
            Enabled = true;
        }

        public Observer(object owner)
        {
            _owner = owner;
            Enabled = true;
        }

        public bool Enabled { get; set; }

        /// <summary>The subscribed data paths by client reference.</summary>
        public IDictionary<int, DataPath> Subscriptions
        {
            get { return _subscriptions; }
        }

        public void AddSubscription(int clientReference, DataPath dataPath)
        {
            _subscriptions[clientReference] = dataPath;
        }

        public void RemoveSubscription(int clientReference)
        {
            _subscriptions.Remove(clientReference);
        }

        /// <summary>Removes all subscriptions.</summary>
        /// <summary>Ends the observer: nothing more is handed on.</summary>
        public void Release()
        {
            Enabled = false;
            _subscriptions.Clear();
        }

        public void Clear()
        {
            _subscriptions.Clear();
        }

        /// <summary>Hands a published value to the handler (if it is one of the subscriptions).</summary>
        public void Publish(SubscriptionData data)
        {
            if (!Enabled || !_subscriptions.ContainsKey(data.ClientReference))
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
                update(_owner ?? this, new ObserverUpdateEventArgs(new[] { data }));
            }
        }
    }
}
