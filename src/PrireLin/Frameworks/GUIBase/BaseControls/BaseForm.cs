using System;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.ControlServices;
using PrireLin.Frameworks.GUIBase.StandardControls.Components;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;

namespace PrireLin.Frameworks.GUIBase.BaseControls
{
    /// <summary>
    /// The base of a GUI module: from top to bottom an identification area, a user toolbar, a
    /// message area, the content and the action area. Initialize hands the GUI its resource
    /// manager (raising resourceManagerProvider.Initialize), connects it to the device model's
    /// data, reads the attributes the GUI observes (GuiManager.AddObservedAttribute), then
    /// initializes and connects the controls and components the GUI framework manages and raises
    /// GuiManager.Initialized.
    /// </summary>
    public class BaseForm : UserControl
    {
        /// <summary>The components (not controls) of the GUI, disposed with it.</summary>
        protected System.ComponentModel.IContainer components = new System.ComponentModel.Container();
        protected ResourceManagerProvider resourceManagerProvider;
        /// <summary>The GUI's command executer (its action-area and toolbar commands), connected with its managed controls.</summary>
        protected CommandExecuter commandExecuter;
        protected InteractionManager interactionManager;
        protected GuiManager guiManager;
        protected IDataAccessManager dataAccessManager;
        protected AdvancedTooltip codiaTooltip;
        protected PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea messageArea;
        protected AdvancedPanel panelIdentificationArea;
        protected AdvancedPanel panelUserToolbar;
        protected AdvancedPanel panelContent;
        protected AdvancedPanel panelActionArea;

        public BaseForm()
        {
            resourceManagerProvider = new ResourceManagerProvider();
            commandExecuter = new CommandExecuter(components);
            interactionManager = new InteractionManager(this);
            guiManager = new GuiManager(this, interactionManager);
            dataAccessManager = guiManager;
            resourceManagerProvider.Initialize += OnResourceManagerProviderInitialization;
            codiaTooltip = new AdvancedTooltip();
            messageArea = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea();
            interactionManager.MessageArea = messageArea;
            panelIdentificationArea = new AdvancedPanel();
            panelUserToolbar = new AdvancedPanel();
            panelContent = new AdvancedPanel();
            panelActionArea = new AdvancedPanel();

            panelIdentificationArea.Dock = DockStyle.Top;
            panelUserToolbar.Dock = DockStyle.Top;
            messageArea.Dock = DockStyle.Top;
            messageArea.AutoSize = true;
            panelContent.Dock = DockStyle.Fill;
            panelContent.AutoScroll = true;
            panelActionArea.Dock = DockStyle.Bottom;

            // docked from the last added on: the identification area is topmost
            Controls.Add(panelContent);
            Controls.Add(panelActionArea);
            Controls.Add(messageArea);
            Controls.Add(panelUserToolbar);
            Controls.Add(panelIdentificationArea);
        }

        /// <summary>
        /// Shows the user toolbar.
        /// </summary>
        public bool ToolbarsVisible
        {
            get { return _toolbarsVisible; }
            set { _toolbarsVisible = value; panelUserToolbar.Visible = value; }
        }

        private bool _toolbarsVisible = true;

        /// <summary>
        /// Shows the identification area.
        /// </summary>
        public bool IdentificationAreaAvailable
        {
            get { return _identificationAreaAvailable; }
            set { _identificationAreaAvailable = value; panelIdentificationArea.Visible = value; }
        }

        private bool _identificationAreaAvailable = true;

        /// <summary>
        /// Shows the message area (the GUI's status bar).
        /// </summary>
        public bool StatusBarVisible
        {
            get { return _statusBarVisible; }
            set { _statusBarVisible = value; messageArea.Visible = value; }
        }

        private bool _statusBarVisible = true;

        /// <summary>Whether the managed controls were initialized (only those are released when the GUI is disposed).</summary>
        private bool _controlsInitialized;

        /// <summary>
        /// The GUI's control manager: the client of the device model's subscription and data
        /// access servers the GUI is connected to.
        /// </summary>
        public GuiManager GuiManager
        {
            get { return guiManager; }
        }

        /// <summary>
        /// Starts the GUI: gives it its resource manager, initializes its managed controls and
        /// connects them to the servers of the device model's GUI port.
        /// </summary>
        public void Initialize(IResourceManager resourceManager, IExtendedBaseSubscriptionServer subscriptionServer, IDataAccessServer dataAccessServer)
        {
            guiManager.ResourceManager = resourceManager;
            resourceManagerProvider.SetResourceManager(resourceManager);
            guiManager.Connect(subscriptionServer, dataAccessServer);
            guiManager.ReadObservedAttributes(delegate { InitializeControls(resourceManager); });
        }

        /// <summary>
        /// Initializes and connects the managed controls (once the observed attributes are read).
        /// </summary>
        private void InitializeControls(IResourceManager resourceManager)
        {
            _controlsInitialized = true;
            guiManager.OnInitializing();
            foreach (object control in guiManager.ManagedItems)
            {
                IManagedControlContainer container = control as IManagedControlContainer;
                ParameterControlBase parameterControl = control as ParameterControlBase;
                if (parameterControl != null)
                {
                    // a parameter control reads its texts and images with it when initialized as a container
                    parameterControl.PrepareResourceManager(resourceManager);
                }
                if (container != null)
                {
                    container.Initialize(guiManager, interactionManager, guiManager, resourceManager);
                }
                // a control that controls the session takes its session manager before its data
                // (the ADM navigation tree switches its data path as its data is initialized)
                IManagedSessionController sessionController = control as IManagedSessionController;
                if (sessionController != null)
                {
                    sessionController.Initialize(guiManager, interactionManager, guiManager, resourceManager);
                }
                IManagedDataComponent component = control as IManagedDataComponent;
                if (component != null)
                {
                    component.Initialize(guiManager, interactionManager, guiManager, resourceManager);
                }
                IManageableControl manageable = control as IManageableControl;
                if (manageable != null)
                {
                    guiManager.RegisterManageableControl(manageable);
                }
            }
            foreach (IManagedComponent managed in guiManager.ManagedComponents)
            {
                managed.Initialize(interactionManager, guiManager, resourceManager);
            }
            guiManager.RegisterManageableControl(commandExecuter);
            guiManager.OnInitialized();
            if (interactionManager.DefaultControl != null)
            {
                interactionManager.DefaultControl.Select();
            }
        }

        /// <summary>Adds the identifiers of the GUI's objects an accessibility client can ask for (none of the form's own).</summary>
        public virtual void GetAccessibleObjects(System.Collections.Specialized.StringCollection objectIdentifiers)
        {
        }

        /// <summary>The GUI's object of that identifier, or null if it knows none.</summary>
        public virtual object GetAccessibleObject(string objectIdentifier)
        {
            return null;
        }

        /// <summary>The GUI's Close handlers are asked before its window closes.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            guiManager.WatchClosing(FindForm());
        }

        /// <summary>
        /// Runs when the GUI has been given its resource manager: the place to load its localized
        /// texts.
        /// </summary>

        protected virtual void OnResourceManagerProviderInitialization(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _controlsInitialized)
            {
                guiManager.OnRelease();
                foreach (IManagedComponent managed in guiManager.ManagedComponents)
                {
                    managed.Release(ReleaseReason.Destruction);
                }
                foreach (object control in guiManager.ManagedItems)
                {
                    IManagedControlContainer container = control as IManagedControlContainer;
                    if (container != null)
                    {
                        container.Release(ReleaseReason.Destruction);
                    }
                    IManagedDataComponent component = control as IManagedDataComponent;
                    if (component != null)
                    {
                        component.Release(ReleaseReason.Destruction);
                    }
                    IManagedSessionController sessionController = control as IManagedSessionController;
                    if (sessionController != null && component == null)
                    {
                        sessionController.Release(ReleaseReason.Destruction);
                    }
                }
            }
            if (disposing)
            {
                guiManager.Dispose();
                codiaTooltip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
