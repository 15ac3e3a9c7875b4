namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// One subscription of an observer (observer[clientReference]): its data path, which may be
    /// changed before the observer is registered.
    /// </summary>
    public class ObserverSubscription
    {
        private readonly Observer _observer;

        internal ObserverSubscription(Observer observer, int clientReference)
        {
            _observer = observer;
            ClientReference = clientReference;
        }

        public int ClientReference { get; private set; }

        public DataPath DataPath
        {
            get { return _observer.Subscriptions[ClientReference]; }
            set { _observer.AddSubscription(ClientReference, value); }
        }
    }
}
