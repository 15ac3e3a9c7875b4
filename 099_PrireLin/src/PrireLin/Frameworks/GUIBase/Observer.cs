using System.Collections.Generic;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// A set of subscriptions, each a data path under a client reference; the values the device
    /// model publishes for them are handed to the observer's handler under that reference.
    /// </summary>
    public class Observer
    {
        /// <summary>Receives a published value of one of the observer's subscriptions.</summary>
        public delegate void ValueChangedHandler(SubscriptionData data);

        private readonly Dictionary<int, DataPath> _subscriptions = new Dictionary<int, DataPath>();
        private readonly ValueChangedHandler _handler;

        public Observer(ValueChangedHandler handler)
        {
            _handler = handler;
        }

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

        /// <summary>Hands a published value to the handler (if it is one of the subscriptions).</summary>
        public void Publish(SubscriptionData data)
        {
            if (_subscriptions.ContainsKey(data.ClientReference))
            {
                _handler(data);
            }
        }
    }
}
