using System.ComponentModel;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.GUIBase.ControlServices;

namespace PrireLin.Frameworks.GUIBase.BaseControls
{
    /// <summary>
    /// A user control grouping parameter controls and further containers under one data path
    /// (its children's relative paths are resolved against it: RootPathProvider = this). When the
    /// GUI starts it gets the GUI's managers, OnInitialize runs, and its child controls are
    /// initialized (containers, managed data components) or connected to the device model's data
    /// (manageable controls), then so are the managed items among its Components (those that are no
    /// controls); Release passes on to the child containers and components after OnRelease.
    /// </summary>
    public class ManagedControlContainerBase : StandardControlBase, ISupportInitialize, IDataPathProvider, IManagedControlContainer
    {
        private DataPath _dataPath;
        private bool _dataPathValid;
        private IDataPathProvider _rootPathProvider;

        private readonly Container _components = new Container();

        protected AdvancedTooltip tooltipProxy = new AdvancedTooltip();

        /// <summary>The components (not controls) the container uses.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ComponentCollection Components
        {
            get { return _components.Components; }
        }

        /// <summary>The container's own path below its root's (DataPath.Empty while none is set).</summary>
        public DataPath DataPath
        {
            get { return _dataPath ?? DataPath.Empty; }
            set
            {
                _dataPath = value;
                OnDataPathChanged(_dataPath, _dataPathValid);
                OnFullDataPathChanged();
            }
        }

        public bool DataPathValid
        {
            get { return _dataPathValid; }
            set
            {
                _dataPathValid = value;
                OnFullDataPathChanged();
            }
        }

        /// <summary>Whether the data path is valid and resolves to a full path.</summary>
        [Browsable(false)]
        public bool FullDataPathValid
        {
            get { return _dataPathValid && FullDataPath != null; }
        }

        /// <summary>Raised when the data path or its validity is set; between BeginInit and EndInit once, at EndInit.</summary>
        public event DataPathChangedEventHandler FullDataPathChanged;

        private bool _initializing;
        private bool _fullDataPathChangePending;

        private void OnFullDataPathChanged()
        {
            _fullDataPathChangePending = _initializing;
            if (_initializing)
            {
                return;
            }
            DataPathChangedEventHandler handler = FullDataPathChanged;
            if (handler != null)
            {
                // no full path yet (a root without one): the empty path, not valid (031's alarm editors append to it)
                handler(this, new DataPathChangedEventArgs(FullDataPath ?? DataPath.Empty, FullDataPathValid));
            }
        }

        /// <summary>The provider relative data paths are resolved against, or null.</summary>
        public IDataPathProvider RootPathProvider
        {
            get { return _rootPathProvider; }
            set { _rootPathProvider = value; }
        }

        /// <summary>The data path, resolved against the root path provider (without own path: the provider's).</summary>
        [Browsable(false)]
        public virtual DataPath FullDataPath
        {
            get
            {
                DataPath root = _rootPathProvider == null ? null : _rootPathProvider.FullDataPath;
                if (_dataPath == null)
                {
                    return root;
                }
                return (root ?? new DataPath(string.Empty)).Append(_dataPath);
            }
        }

        [Browsable(false)]
        public IResourceManager ResourceManager { get; private set; }

        [Browsable(false)]
        public IControlManager ControlManager { get; private set; }

        [Browsable(false)]
        public IInteractionManager InteractionManager { get; private set; }

        [Browsable(false)]
        public IInformationManager InformationManager { get; private set; }

        /// <summary>Runs when the GUI starts, once the managers are set, before the children are initialized.</summary>
        protected virtual void OnInitialize()
        {
        }

        /// <summary>Runs when the GUI releases the container, before its children.</summary>
        protected virtual void OnRelease()
        {
        }

        /// <summary>Called whenever the data path is set.</summary>
        protected virtual void OnDataPathChanged(DataPath newPath, bool newPathValid)
        {
        }

        public virtual void Initialize(IControlManager controlManager, IInteractionManager interact, IInformationManager info, IResourceManager resMan)
        {
            ControlManager = controlManager;
            InteractionManager = interact;
            InformationManager = info;
            ResourceManager = resMan;
            OnInitialize();
            InitializeChildren(this, controlManager, interact, info, resMan);
            // the container's components that are no controls (e.g. a recorder, a command executer)
            foreach (IComponent component in Components)
            {
                if (!(component is Control))
                {
                    InitializeItem(component, controlManager, interact, info, resMan);
                }
            }
        }

        private static void InitializeChildren(Control parent, IControlManager controlManager, IInteractionManager interact, IInformationManager info, IResourceManager resMan)
        {
            foreach (Control control in parent.Controls)
            {
                if (!InitializeItem(control, controlManager, interact, info, resMan))
                {
                    InitializeChildren(control, controlManager, interact, info, resMan);
                }
            }
        }

        /// <summary>Initializes a managed item (container, data component, manageable control); false if it is none.</summary>
        private static bool InitializeItem(object item, IControlManager controlManager, IInteractionManager interact, IInformationManager info, IResourceManager resMan)
        {
            IManagedControlContainer container = item as IManagedControlContainer;
            IManageableControl manageable = item as IManageableControl;
            IManagedDataComponent component = item as IManagedDataComponent;
            if (container != null)
            {
                container.Initialize(controlManager, interact, info, resMan);
            }
            if (component != null)
            {
                component.Initialize(controlManager as IDataManager, interact, info, resMan);
            }
            if (manageable != null && controlManager != null)
            {
                controlManager.RegisterManageableControl(manageable);
            }
            return container != null || component != null || manageable != null;
        }

        public virtual void Release(ReleaseReason reason)
        {
            OnRelease();
            ReleaseChildren(this, reason);
            foreach (IComponent component in Components)
            {
                if (!(component is Control))
                {
                    ReleaseItem(component, reason);
                }
            }
        }

        private static void ReleaseChildren(Control parent, ReleaseReason reason)
        {
            foreach (Control control in parent.Controls)
            {
                if (!ReleaseItem(control, reason))
                {
                    ReleaseChildren(control, reason);
                }
            }
        }

        /// <summary>Releases a managed container or data component; false if it is neither.</summary>
        private static bool ReleaseItem(object item, ReleaseReason reason)
        {
            IManagedControlContainer container = item as IManagedControlContainer;
            IManagedDataComponent component = item as IManagedDataComponent;
            if (container != null)
            {
                container.Release(reason);
            }
            if (component != null)
            {
                component.Release(reason);
            }
            return container != null || component != null;
        }

        #region ISupportInitialize

        public virtual void BeginInit()
        {
            _initializing = true;
        }

        public virtual void EndInit()
        {
            _initializing = false;
            if (_fullDataPathChangePending)
            {
                OnFullDataPathChanged();
            }
        }

        #endregion
    }
}
