namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>What an observer was doing when it failed.</summary>
    public enum ObserverAction
    {
        /// <summary>Binding its subscriptions to the data objects (e.g. a path the device model does not have).</summary>
        Binding
    }
}
