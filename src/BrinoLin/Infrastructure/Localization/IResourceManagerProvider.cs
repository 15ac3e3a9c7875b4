using System;

namespace BrinoLin.Infrastructure.Localization
{
    /// <summary>
    /// Abstraction of a resource storage, that is needed on 
    /// client side for resource caching and on server side for resource serving
    /// </summary>
    public interface IResourceManagerProvider : System.ComponentModel.IComponent
    {
        /// <summary>
        /// All clients (and the server-side implementation for caching) must implement
        /// </summary>
        IResourceManager ResourceManager { get; }

        /// <summary>
        /// Returns if the Resource Manager is initialized with the essential data.
        /// </summary>
        bool Initialized { get; }

        /// <summary>
        /// Fired when the Resource Manager has all essential data received.
        /// </summary>
        event EventHandler Initialize;
    }
}
