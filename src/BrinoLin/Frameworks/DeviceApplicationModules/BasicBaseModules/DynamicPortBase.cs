namespace BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules
{
    /// <summary>
    /// A port the module builder creates for the connections the configuration names, beside the
    /// main port.
    /// </summary>
    public abstract class DynamicPortBase : PortBase
    {
        private readonly bool _instancePerConnection;

        /// <param name="instancePerConnection">true: a port instance for each connecting client
        /// (e.g. a GUI session); false: one instance serves all.</param>
        protected DynamicPortBase(bool instancePerConnection)
        {
            _instancePerConnection = instancePerConnection;
        }

        public bool InstancePerConnection { get { return _instancePerConnection; } }
    }
}
