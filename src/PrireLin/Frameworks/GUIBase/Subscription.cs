namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// A data path an observer subscribes to under a client reference, by which the observer's
    /// updates name it (observer.AddSubscription(new Subscription(id, path))).
    /// </summary>
    public class Subscription
    {
        public Subscription(int clientReference, DataPath dataPath)
        {
            ClientReference = clientReference;
            DataPath = dataPath;
        }

        public int ClientReference { get; private set; }

        public DataPath DataPath { get; private set; }
    }
}
