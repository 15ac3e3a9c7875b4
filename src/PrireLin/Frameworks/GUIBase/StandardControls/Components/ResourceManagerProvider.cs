using System;
using System.ComponentModel;
using BrinoLin.Infrastructure.Localization;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Components
{
    /// <summary>
    /// Hands a GUI its resource manager; Initialize is raised once the GUI has been given it.
    /// </summary>
    public class ResourceManagerProvider : Component, IResourceManagerProvider
    {
        private IResourceManager _resourceManager;

        public event EventHandler Initialize;

        public ResourceManagerProvider()
        {
        }

        /// <summary>A provider that belongs to the container (disposed with it).</summary>
        public ResourceManagerProvider(IContainer container)
        {
            container.Add(this);
        }

        public IResourceManager ResourceManager
        {
            get { return _resourceManager; }
        }

        public bool Initialized
        {
            get { return _resourceManager != null; }
        }

        /// <summary>Gives the GUI its resource manager and raises Initialize.</summary>
        public void SetResourceManager(IResourceManager resourceManager)
        {
            _resourceManager = resourceManager;
            EventHandler handler = Initialize;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
