/*
 * Main window of a WinForms application that keeps a project database of segments and documents
 * and shows device GUIs supplied by separate hosts. Opening a project runs a resumable sequence.
 * It closes the current project, terminating running hosts first, and opens or creates the file.
 * It ensures a fieldbus type and base snapshots for the two fixed segments, then connects the
 * current device by activating a segment. Activation starts or feeds the online host and
 * subscribes to connection, tag, revision and licence values, which drive UpdateUI. Hosts call
 * back through Sequence_OpenGui and Sequence_CloseGui: the online GUI goes into the device tab,
 * any other into one non-modal dialog while the main form is disabled.
 */
namespace Briririx.Fdh1.Shared
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;

    using Briririx.Adm.Controls;
    using Briririx.Adm.Controls.Reporting;
    using Briririx.DataTypes;
    using Briririx.DataTypes.Fdh1;
    using Briririx.DataTypes.Snapshot;
    using Briririx.DataTypes.Snapshot.DataStore;
    using Briririx.Fdh1.Shared.Controls;
    using Briririx.Fdh1.Shared.Database;
    using Briririx.Fdh1.Shared.Documents;
    using Briririx.Fdh1.Shared.Interfaces;
    using Briririx.Services;
    using Briririx.Services.CommonLibrary;
    using Briririx.Services.Fdh1;
    using Briririx.Services.Snapshot;

    using PrireLin.Components.GUI.NativeControls;
    using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
    using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
    using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
    using PrireLin.Components.StandAloneHost;
    using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types;
    using StandAloneBusinessObject = PrireLin.Components.StandAloneHost.StandAloneBusinessObject;
    using BaseSubscriptionService = BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
    using PlantFolder = Briririx.Fdh1.Shared.Database.FixedFolder;
    using PrireLin.DataTypes;
    using PrireLin.Frameworks.GUIBase;
    using PrireLin.Infrastructure.Helper;
    using PrireLin.Infrastructure.Threading;

    using BrinoLin.BasicDataTypes;
    using BrinoLin.Infrastructure.AsynchronousExecution;
    using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
    using BrinoLin.Infrastructure.DesignByContract;
    using BrinoLin.Infrastructure.Exceptions;
    using BrinoLin.Infrastructure.Logging;
    using BrinoLin.Infrastructure.Localization;
    using BrinoLin.Services.Application.DataAccess;
    using BrinoLin.Services.Application.DataAccess.DataAccessService;
    using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
    using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataAccessService;

    /// <summary>
    /// Defines the host form for the FDH1 device
    /// </summary>
    public class SingleControlHostForm : Form, IContainerFormBase, IHostFormCallbacks, IResourceManagerProvider
    {
        /// <summary>
        /// Title of the application, used in window title and messages.
        /// </summary>
        public const string ApplicationTitle = "FDH-1 Manager";

        /// <summary>
        /// Registry value name under which the window position is restored in the Load handler and
        /// saved when the form closes without running hosts; it lives beside the settings key the
        /// MRU list uses.
        /// </summary>
        private const string WindowSettingsRegKey = "MainWindow";

        /// <summary>
        /// Host port name used to request the data access service for an offline or customized
        /// segment GUI in Sequence_OpenGui and to release that service again in
        /// Sequence_OfflineParameterizationClosed.
        /// </summary>
        private const string OfflineParametersPort = "OfflineParameters";

        /// <summary>
        /// Host port name for everything sent to the online host: the COM port write, the segment
        /// data writes and both subscription registrations.
        /// </summary>
        private const string OnlineParametersPort = "OnlineParameters";

        /// <summary>
        /// Client references of the subscription entries registered in Sequence_ActivateSegment;
        /// SubscriptionDataUpdate switches on these numbers, so each value here must equal the
        /// number passed with its DataReference there, for example DEVICE_TAG is registered with 3,
        /// which is DeviceTag.
        /// </summary>
        private enum SubscriptionId
        {
            /// <summary>
            /// Registered for CommunicationInformation.ConnectionState; its value decides whether
            /// _isConnected is set or DisconnectedIndication runs.
            /// </summary>
            ConnectionState = 1,
            /// <summary>
            /// Registered for CommInformation.SegmentUuid; a non-empty value selects the active
            /// segment in the database view.
            /// </summary>
            SegmentUuid = 2,
            DeviceTag = 3,
            /// <summary>
            /// Registered for DeviceIdentification.SW_REVISION; stored in _deviceSwRevision for the
            /// firmware-update link.
            /// </summary>
            SwRevision = 4,
            /// <summary>
            /// Registered for IsPremium; forwarded to the database view as IsLicensed.
            /// </summary>
            IsPremium = 5
        }

        /// <summary>
        /// Carries the segment being edited in an offline or customized segment GUI, plus the data
        /// access server once Sequence_OpenGui has obtained it. Being a struct held in a nullable
        /// field, it cannot be changed in place: Sequence_OpenGui reads the value out, sets
        /// DataAccessServer on that copy and stores the copy back into _offlineEditArgs.
        /// </summary>
        private struct SegmentEditArgs
        {
            public Segment Segment { get; private set; }

            public IDataAccessServer DataAccessServer { get; set; }

            /// <summary>
            /// Chains to the parameterless constructor so both auto-property backing fields are
            /// assigned before Segment is set; DataAccessServer stays null until Sequence_OpenGui
            /// fills it.
            /// </summary>
            public SegmentEditArgs(Segment segment)
                : this()
            {
                this.Segment = segment;
            }
        }

        /// <summary>
        /// Taken from the host manager in the constructor and never reassigned, which is what
        /// Initialized reports.
        /// </summary>
        private readonly BrinoLin.Infrastructure.Localization.IResourceManager _resourceManager;

        /// <summary>
        /// Manages the document tab pages inside tabcontrolMain; its Reset is asked first whenever
        /// the project or the form closes, and it can veto either by setting Cancel.
        /// </summary>
        private readonly DocumentManager _documentManager;

        /// <summary>
        /// Recently used project paths, kept under a per-user registry key and mirrored into the
        /// recent-projects submenu; a path is added after a successful open and removed when its
        /// file is missing or opening it failed.
        /// </summary>
        private readonly MRUList _mruList;

        /// <summary>
        /// Starts, terminates and calls the online and offline hosts, and owns the sequence domain
        /// in which every SequenceContext of this form is created.
        /// </summary>
        private readonly HostManager _hostManager;

        /// <summary>
        /// The open project, or null when none is open; UpdateUI, CreateInitArguments,
        /// SelectSegmentFromDialog and the close path of Sequence_OpenProjectFile depend on it.
        /// </summary>
        private SqlDatabase _projectFile;

        /// <summary>
        /// Created in the Load handler, so it is null between construction and Load;
        /// UpdateFirmwareUpdateLinkVisibility checks for that.
        /// </summary>
        private Fdh1DeviceList _fdh1DeviceList;
        
        /// <summary>
        /// Created right after a project has been opened and released and cleared when that project
        /// is closed; Sequence_ActivateSegment registers its subscription data with the online
        /// host, so activation needs an open project.
        /// </summary>
        private Fdh1SyncInfo _fdh1SyncInfo;

        /// <summary>
        /// Receives the exceptions that reach Run's catch block, the GUI thread exception event or
        /// the app domain's unhandled exception event.
        /// </summary>
        private readonly StandAloneBusinessObject.Types.ExceptionsHandler _exceptionsHandler = new StandAloneBusinessObject.Types.ExceptionsHandler();

        /// <summary>
        /// The one dialog showing a host GUI other than the online one; non-null means a host
        /// function is in progress, which ModalFunctionRunning reports and which makes
        /// Sequence_OpenGui refuse a second dialog.
        /// </summary>
        private ModalHostForm _modalDialog;

        /// <summary>
        /// Set by OpenOfflineParameterization or OpenCustomizedParameterization before the host
        /// starts, completed with the data access server in Sequence_OpenGui and cleared in
        /// Sequence_OfflineParameterizationClosed; holding a value means an edit is in progress,
        /// and both open methods require that none is.
        /// </summary>
        private SegmentEditArgs? _offlineEditArgs;

        /// <summary>
        /// Handle of the running online GUI function; Sequence_CloseGui compares against it to tell
        /// the online GUI from a dialog GUI and resets it to null, and Sequence_OpenGui requires it
        /// to be null before accepting a new online GUI.
        /// </summary>
        private FunctionInstanceHandle _onlineGuiHandle;

        /// <summary>
        /// True while the subscribed connection state is OnlineHostOperational; it switches
        /// UpdateUI between the connected and not-connected layouts and gates the public
        /// ActivateSegment.
        /// </summary>
        private bool _isConnected;

        /// <summary>
        /// Native handle of the window that had focus when the outermost DisableGui call disabled
        /// the form; EnableGui tries to give focus back to it and then clears it.
        /// </summary>
        private IntPtr _cachedFocusControl;

        /// <summary>
        /// Nesting depth of DisableGui calls; the form is disabled only when the count leaves 0 and
        /// enabled again only when it returns to 0.
        /// </summary>
        private int _disableCounter;

        /// <summary>
        /// Keeps SelectFdh1FromDialog from opening a second selection dialog while one is already
        /// showing.
        /// </summary>
        private bool _fdh1SelectionDialogOpen;

        /// <summary>
        /// Last software revision text received from the device; null until the subscription
        /// delivers one.
        /// </summary>
        private string _deviceSwRevision;

        /// <summary>
        /// Command line arguments; read only at the first activation to choose the project to open.
        /// </summary>
        private readonly string[] _args;

        /// <summary>
        /// Creates a new instance of HostForm
        /// </summary>
        /// <param name="args">Commandline arguments.</param>
        public SingleControlHostForm(string[] args)
        {
            // Stored for the first Activated event, which runs after construction and Load.
            this._args = args;

            // Registers the constructing thread as the GUI thread before any control is created.
            GuiThreadInformation.RegisterGuiThread();

            // Child controls that set no font of their own take this system menu font from the
            // form.
            Font = SystemInformation.MenuFont;

            // Must run before anything below, since every later step uses the controls created
            // here.
            this.InitializeComponent();

            // A pinned spacer page appended after the four fixed pages, with a 20 pixel gap and a
            // separator line.
            var tabSpacer = new AdvancedVerticalSpacerTab
            {
                Pinned = true,
                SpacerHeight = 20,
                ShowLine = true
            };
            tabcontrolMain.TabPages.Add(tabSpacer);

            // Created before everything that follows, because the resource manager, the host paths
            // and the sequence domain all come from it.
            this._hostManager = new HostManager(this);
            this._resourceManager = this._hostManager.ResourceManager;

            // Document tabs are opened in the same tab control as the fixed pages, with resources
            // from the host's resource path.
            this._documentManager = new DocumentManager(tabcontrolMain, this._resourceManager, this._hostManager.HostRuntimeInformation.HostPaths.ResourcesPath);

            // Connects the database view to the resource manager, the document manager and this
            // form; the project root is supplied later by Sequence_OpenProjectFile.
            this.dataBaseManagement.Initialize(this._resourceManager, this._documentManager, this);

            // tooltip for help
            this.advancedTooltip.HelpFile = System.IO.Path.Combine(
                this._hostManager.HostRuntimeInformation.HostPaths.SharedDataPath,
                "tdoct3787_eng.pdf");
            // The list's entries are read from and written to a per-user settings key opened for
            // read and write, and are shown as items of the recent-projects submenu; clicking one
            // raises EntryClicked.
            this._mruList = new MRUList(Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Dordevel+Quadalio\FDH-1\Settings", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree), this.menuitemRecentlyOpenedProjects.DropDownItems);
            this._mruList.EntryClicked += this.MruListEntryClicked;

            // Uses the icon associated with the running executable as the window icon.
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            // LocalizeUI also sets the static default names of database items, so it runs before
            // any project can be opened; UpdateUI then applies the no-project state: plain title,
            // disabled device menu and only the no-database page visible.
            this.LocalizeUI();
            this.UpdateUI();

            // we need to be notified when the form has finished loading so we can show the modal Dialog safely
            this.Load += this.SingleControlHostFormLoad;

            // we need to be notified when the form is shown so we can create and connect an instance of the Device application
            this.Activated += this.SingleControlHostFormActivated;

            // precompile some reports if not already done 
            Briririx.Adm.Controls.Reporting.ReportViewer.PrecompileReportsInLowPrioThread(this._hostManager.HostRuntimeInformation.HostPaths.ResourcesPath, SnapshotReportArgs.StaticRequiredSubReports, SnapshotReportArgsBase.StaticReferencedAssemblies);
            // Second of three precompilation runs that differ only in the report list: snapshot
            // sub-reports, snapshot templates, then failure margin templates, all with the
            // snapshot reports' referenced assemblies.
            Briririx.Adm.Controls.Reporting.ReportViewer.PrecompileReportsInLowPrioThread(this._hostManager.HostRuntimeInformation.HostPaths.ResourcesPath, SnapshotReportArgs.StaticTemplates, SnapshotReportArgsBase.StaticReferencedAssemblies);
            Briririx.Adm.Controls.Reporting.ReportViewer.PrecompileReportsInLowPrioThread(this._hostManager.HostRuntimeInformation.HostPaths.ResourcesPath, FailureMarginReportArgs.StaticTemplates, SnapshotReportArgsBase.StaticReferencedAssemblies);
        }

        /// <summary>
        /// The host's resource manager; the dialogs shown over the form through a ModalDialogManager get it.
        /// </summary>
        public IResourceManager ResourceManager => this._resourceManager;

        /// <summary>
        /// True once the resource manager is set, which the constructor always does, so every
        /// constructed form reports true.
        /// </summary>
        public bool Initialized => this._resourceManager != null;

        /// <summary>Never raised: the resource manager is set in the constructor.</summary>
        public event EventHandler Initialize { add { } remove { } }

        /// <summary>
        /// Gets the central exceptions handler.
        /// </summary>
        public StandAloneBusinessObject.Types.ExceptionsHandler ExceptionsHandler
        {
            get
            {
                // The same handler instance is used by Run and both exception event handlers.
                return this._exceptionsHandler;
            }
        }

        /// <summary>
        /// Starts a message loop for this form (blocking method)
        /// </summary>
        public void Run()
        {
            // Refuses to run on a runtime older than 2.0.50727.1433: the error message includes
            // the version found and the message loop is never started.
            if (Environment.Version < new Version(2, 0, 50727, 1433))
            {
                MessageBox.Show(
                    this._resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "ErrorDotNet20NotFound", "00000000-0003-0000-0031-000000000002", ".NET environment version requirements are not fulfilled.\r\nThis DTM needs at least 2.0 SP1 (2.0.50727.1433).\r\nFound: {0}", "Error message when .NET version is older than 2.0.50727.1433", Environment.Version),
                    "Cannot start device application",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // Both handlers are attached just before the message loop starts; they log the
            // exception as fatal and pass it to the central exceptions handler.
            System.Windows.Forms.Application.ThreadException += this.ApplicationThreadException;
            AppDomain.CurrentDomain.UnhandledException += this.CurrentDomainUnhandledException;

            try
            {
                // Blocks until the main form closes; an exception escaping the loop is logged and
                // handled the same way as in the two event handlers.
                System.Windows.Forms.Application.Run(this);
            }
            catch (Exception ex)
            {
                Log.Fatal(this, "Exception in Host GUI thread caught: ", ex);
                this._exceptionsHandler.ProcessExceptionHandling(this, MethodBase.GetCurrentMethod(), ex, true, false);
            }
        }

        /// <summary>
        /// Raised for exceptions thrown on the GUI thread while the message loop runs.
        /// </summary>
        private void ApplicationThreadException(object sender, ThreadExceptionEventArgs e)
        {
            //Minimal catch ...
            Log.Fatal(this, "Exception in Host GUI thread caught: ", e.Exception);
            this._exceptionsHandler.ProcessExceptionHandling(this, MethodBase.GetCurrentMethod(), e.Exception, true, false);
        }

        /// <summary>
        /// Raised for exceptions no handler caught on any thread of the app domain.
        /// </summary>
        private void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            //Minimal catch ...
            var ex = e.ExceptionObject as Exception;
            // ExceptionObject is typed object, so ex is null when the thrown object is not an
            // Exception, and null is then logged and handled.
            Log.Fatal(this, "Unhandled exception in caught: ", ex);
            this._exceptionsHandler.ProcessExceptionHandling(this, MethodBase.GetCurrentMethod(), ex, true, false);
        }
        
        /// <summary>
        /// Creates the device list once the form has loaded, since it needs this form, the device
        /// menu and the resource manager; its events either switch the connected device or refresh
        /// the firmware-update link. The saved window position is restored afterwards.
        /// </summary>
        private void SingleControlHostFormLoad(object sender, EventArgs e)
        {
            this.Load += this.SingleControlHostFormLoad;

            this._fdh1DeviceList = new Fdh1DeviceList(
                this, 
                this.menuFdh1,
                this._resourceManager);
            // CurrentDeviceChanged connects the new device only while a project is open.
            this._fdh1DeviceList.CurrentDeviceChanged += this.Fdh1DeviceList_CurrentDeviceChanged;
            this._fdh1DeviceList.DeviceListChanged += this.Fdh1DeviceList_DeviceListChanged;

            Win32Environment.RestoreWindowState(this, Microsoft.Win32.Registry.CurrentUser, @"SOFTWARE\Dordevel+Quadalio\FDH-1\Settings", WindowSettingsRegKey);
        }

        /// <summary>
        /// Runs only for the first activation. A single command line argument is opened as the
        /// project; otherwise the most recent MRU entry is; when neither can be opened, or no MRU
        /// entry exists, the create-or-open dialog is shown.
        /// </summary>
        private void SingleControlHostFormActivated(object sender, EventArgs e)
        {
            // we only need the first activation to show the modal dialog
            this.Activated -= this.SingleControlHostFormActivated;

            // Try to open the project given on the command line
            if (this._args != null && this._args.Length == 1)
            {
                // Exactly one argument is taken as the project path; zero or several fall through
                // to the MRU branch.
                var originalPath = this._args[0];

                // If the file exists but the open sequence fails later, InitialOpenMruProjectDone
                // shows the create-or-open dialog; OpenMruProject returns false only for a missing
                // file, and then the dialog is shown right below.
                SequenceContext.OnExecutionFinishedEventHandler finishedEventHandler = this.InitialOpenMruProjectDone;
                if (this.OpenMruProject(originalPath, true, finishedEventHandler))
                {
                    return;
                }

                // no valid file to open, ask for another one.
                this.CreateOrOpenProject();
            }
            else if (!string.IsNullOrEmpty(this._mruList.MostCurrentEntry))
            {
                // Try to open last project from MRU list
                bool showMessage = false;
                SequenceContext.OnExecutionFinishedEventHandler finishedEventHandler = this.InitialOpenMruProjectDone;
                // With showMessage false a missing last project is dropped from the list silently,
                // whereas a missing command line file shows a message.
                if (this.OpenMruProject(this._mruList.MostCurrentEntry, showMessage, finishedEventHandler))
                {
                    return;
                }

                // no valid file to open, ask for another one.
                this.CreateOrOpenProject();
            }
            else
            {
                // no recent mru items to open, ask for another one.
                this.CreateOrOpenProject();
            }
        }

        /// <summary>
        /// Finish handler of the start-up open: any unsuccessful result, including a failed file or
        /// a cancelled fieldbus type choice, leads to the create-or-open dialog so the start does
        /// not end without a prompt.
        /// </summary>
        private void InitialOpenMruProjectDone(SequenceContext context)
        {
            if (!context.ExecutionResult.IsSuccessful())
                this.CreateOrOpenProject();
        }

        /// <summary>
        /// Closing is refused while the form is disabled, so a DisableGui still outstanding, for
        /// example during a host function, blocks it; then open documents may veto through Reset.
        /// With hosts running, the close is cancelled, all hosts are terminated and the finish
        /// handler calls Close again, which passes through this method a second time with no host
        /// running.
        /// </summary>
        private void SingleControlHostFormClosing(object sender, CancelEventArgs e)
        {
            if (!this.Enabled)
            {
                e.Cancel = true;
                return;
            }

            // we need a valid database to execute terminate all
            this._documentManager.Reset(e);

            if (e.Cancel)
            {
                return;
            }

            if (this._hostManager.IsHostRunning())
            {
                // terminate all Hosts and close this window when finished.
                e.Cancel = true;
                // Keeps the user from acting while the hosts terminate; it also makes any other
                // close attempt in that time fail at the Enabled check.
                this.DisableGui();

                var context = new SequenceContext(this._hostManager.SequenceDomain);
                // EnableGui must come before Close, otherwise the Enabled check at the top would
                // cancel the second close as well.
                context.OnExecutionFinished += finishedContext =>
                {
                    this.EnableGui();
                    this.Close();
                };
                this._hostManager.Sequence_TerminateAll(context);
            }
            else
            {
                // close database without saving
                this._documentManager.Close();

                // release all FDH-1 devices
                this._fdh1DeviceList.Dispose();

                // save window position
                Win32Environment.SaveWindowState(this, Microsoft.Win32.Registry.CurrentUser, @"SOFTWARE\Dordevel+Quadalio\FDH-1\Settings", WindowSettingsRegKey);
            }
        }

        #region File menu callback methods

        private void MenuitemNewProjectClick(object sender, EventArgs e)
        {
            // Shows the save dialog and, on OK, opens the chosen file as a new project.
            this.CreateNewProject();
        }

        private void MenuitemOpenProjectClick(object sender, EventArgs e)
        {
            // Shows the open dialog and, on OK, opens the chosen file.
            this.OpenProject();
        }

        private void MruListEntryClicked(object sender, MruListItemClickedEventArgs e)
        {
            // Convert to open project callback
            this.OpenMruProject(e.Filename);
        }

        private void MenuitemExitClick(object sender, EventArgs e)
        {
            // Goes through the closing handler, which can veto or delay the close.
            this.Close();
        }

        #endregion

        #region Help menu callback methods

        /// <summary>
        /// Opens the help file through the tooltip component; nothing happens while no help file is
        /// set. When opening fails, error code 31 on a file ending in pdf selects the
        /// missing-viewer message, and every other code is shown in the generic message. Both
        /// messages run as sequences with a null host.
        /// </summary>
        private void MenuitemHelpClick(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.advancedTooltip.HelpFile))
            {
                var templateHelp = TooltipTemplate.CreateOpenHelpFileTemplate(this.advancedTooltip.HelpFile);
                if (!this.advancedTooltip.ShowTooltip(templateHelp))
                {
                    if (templateHelp.ErrorCode == 31 && this.advancedTooltip.HelpFile.ToLower().EndsWith("pdf"))
                    {
                        this.Sequence_ShowErrorMessage(new SequenceContext(this._hostManager.SequenceDomain), null,
                            this._resourceManager.GetString(new LocalizedString("GUIBase.Strings", "OpenHelpFile.ErrorMessage.NoPdfViewerInstalled", "55a275e0-8c4a-42b1-ab6c-0a6333412570", "A program for viewing PDF files is required for opening the help file (e.g. Adobe Reader).", "Text that is shown in FDH-1 Manager when a pdf help file should be opened on a system without pdf viewer.")),
                            this._resourceManager.GetString(new LocalizedString("GUIBase.Strings", "OpenHelpFile.ErrorMessage.Title", "a3925b12-fbea-4123-9676-5408f8dd47f8", "Opening help file failed", "Title of the error message that is shown in FDH-1 Manager when opening of help file failed.")),
                            MessageBoxIcon.Error);
                    }
                    else
                    {
                        this.Sequence_ShowErrorMessage(new SequenceContext(this._hostManager.SequenceDomain), null,
                            this._resourceManager.GetString(new LocalizedString("GUIBase.Strings", "OpenHelpFile.ErrorMessage.OpenFailedGeneric", "20f6fde8-fa50-4e2e-8405-d7de9f230b7e", "Opening of help file failed with error code: {0}.", "Text that is shown in FDH-1 Manager when opening of help file fails for unknown reason. The value in brackets is replaced by detail error code.", templateHelp.ErrorCode)),
                            this._resourceManager.GetString(new LocalizedString("GUIBase.Strings", "OpenHelpFile.ErrorMessage.Title", "a8b5da50-f10e-430b-ada4-2f006b2b6110", "Opening help file failed", "Title of the error message that is shown in FDH-1 Manager when opening of help file failed.")),
                            MessageBoxIcon.Error);

                    }
                }
            }
        }

        private void MenuitemAboutClick(object sender, EventArgs e)
        {
            // The about box can report that service mode was activated; only then does the host
            // manager toggle service mode in a new sequence.
            AboutBox about = new AboutBox(Assembly.GetEntryAssembly());
            about.EnableServiceModeActivation = true;
            about.ShowDialog();
            
            if (about.ServiceModeActivated == true)
            {
                var context = new SequenceContext(this._hostManager.SequenceDomain);
                this._hostManager.Sequence_ExecuteToggleServiceMode(context);
            }
        }

        #endregion

        #region FDH1 menu & tabpage callback methods

        /// <summary>
        /// Acts only with a project open; without one the remembered current device is connected
        /// when the next project opens.
        /// </summary>
        private void Fdh1DeviceList_CurrentDeviceChanged(object sender, EventArgs e)
        {
            if (this._projectFile != null && this._fdh1DeviceList.CurrentDevice != null)
                this.SwitchFdh1(this._fdh1DeviceList.CurrentDevice);
        }

        /// <summary>
        /// A list change can add or remove the current device, which is part of the firmware-update
        /// link condition.
        /// </summary>
        private void Fdh1DeviceList_DeviceListChanged(object sender, EventArgs e)
        {
            this.UpdateFirmwareUpdateLinkVisibility();
        }

        /// <summary>
        /// Callback for the values subscribed in Sequence_ActivateSegment. Each entry's
        /// ClientReference is matched against the SubscriptionId numbers; entries with other
        /// numbers are skipped. Every case requires the value type it expects before using it.
        /// </summary>
        private void SubscriptionDataUpdate(BaseSubscriptionService.SubscriptionData[] data)
        {
            foreach (var d in data)
            {
                switch (d.ClientReference)
                {
                    case (int)SubscriptionId.DeviceTag:
                        // Tag updates that arrive while not connected are ignored, so the tab
                        // keeps the text UpdateUI reset it to.
                        if (_isConnected)
                        {
                            var tagValue = d.Value as StringValue;
                            DbC.Require(this, tagValue != null, "Unexpected value type! Expected StringValue.");
                            this.tabpageFdh1.AdditionalTabText = tagValue.Value;
                            // the FDH-1 menu names the device by the tag it has
                            Fdh1DeviceList.Device device = this._fdh1DeviceList.CurrentDevice;
                            // The device menu is rebuilt only when the tag actually differs from
                            // the stored one.
                            if (device != null && device.Tag != tagValue.Value)
                            {
                                device.Tag = tagValue.Value;
                                this._fdh1DeviceList.UpdateDeviceMenu();
                            }
                        }
                        continue;
                    case (int)SubscriptionId.SegmentUuid:
                        var seg = d.Value as StringValue;
                        DbC.Require(this, seg != null, "Unexpected value type! Expected StringValue.");
                        var uuid = seg.Value;
                        // An empty uuid leaves the active segment unchanged; any other value must
                        // parse as a Guid.
                        if (!String.IsNullOrEmpty(uuid))
                            this.dataBaseManagement.ActiveSegment = this.dataBaseManagement.GetSegment(new Guid(uuid));                        
                        continue;
                    case (int)SubscriptionId.SwRevision:
                        var sw = d.Value as StringValue;
                        DbC.Require(this, sw != null, "Unexpected value type! Expected StringValue.");
                        // A revision containing BOOT makes UpdateFirmwareUpdateLinkVisibility show
                        // the firmware-update link.
                        this._deviceSwRevision = sw.Value;
                        this.UpdateFirmwareUpdateLinkVisibility();
                        continue;
                    case (int)SubscriptionId.ConnectionState:
                        var state = d.Value as GenericEnumValue<EConnectionState>;
                        DbC.Require(this, state != null, "Unexpected value type! Expected ConnectionStateValue.");
                        // Only transitions act: becoming operational sets _isConnected and
                        // refreshes the UI once, any other state while connected goes through
                        // DisconnectedIndication, and repeated non-operational states while
                        // disconnected do nothing.
                        if (state.Value == EConnectionState.OnlineHostOperational)
                        {
                            if (!this._isConnected)
                            {
                                this._isConnected = true;
                                this.UpdateUI();
                            }
                        }
                        else
                        {
                            if (this._isConnected)
                                this.DisconnectedIndication();
                        }
                        continue;
                    case (int)SubscriptionId.IsPremium:
                        var licensed = d.Value as BooleanValue;
                        DbC.Require(this, licensed != null, "Unexpected value type! Expected BooleanValue.");
                        // The licence flag is passed to the database view on every update, changed
                        // or not.
                        this.dataBaseManagement.IsLicensed = licensed.Value;
                        continue;
                }
            }
        }

        private void LabelFdh1NotConnectedStartFwUpdateClick(object sender, EventArgs e)
        {
            // Starts the firmware update function on the online host without arguments; the link
            // is visible only under the conditions of UpdateFirmwareUpdateLinkVisibility.
            this._hostManager.ExecuteOnlineFunction("FirmwareUpdate", null);
        }

        #endregion

        #region "Private" callback methods called from GUI events

        /// <summary>
        /// method shows dialog with options to create or open a project file.
        /// </summary>
        private void CreateOrOpenProject()
        {
            // Ask the user to select another database file
            CreateOrOpenProjectDialog dlg = new CreateOrOpenProjectDialog();
            // The dialog lists the current MRU entries so a recent project can be chosen directly.
            dlg.Initialize(null, null, this._resourceManager);
            dlg.Recent = this._mruList.Entries;

            ModalDialogManager mdm = new ModalDialogManager(this, true);
            mdm.ShowCustomDialog(dlg);

            // A dialog closed without OK opens nothing; otherwise each choice starts its own open.
            if (dlg.DialogResult == DialogResult.OK)
            {
                if (dlg.Result == CreateOrOpenProjectDialog.DialogResultEnum.New)
                {
                    this.CreateNewProject();
                }
                if (dlg.Result == CreateOrOpenProjectDialog.DialogResultEnum.Open)
                {
                    this.OpenProject();
                }
                else if (dlg.Result == CreateOrOpenProjectDialog.DialogResultEnum.Recent)
                {
                    this.OpenMruProject(dlg.Filename);
                }
            }
        }

        private void CreateNewProject()
        {
            // The chosen file is created from scratch; Sequence_OpenProjectFile deletes an
            // existing file of that name first.
            if (this.dialogCreateNewProject.ShowDialog() == DialogResult.OK)
            {
                var context = new SequenceContext(this._hostManager.SequenceDomain);
                this.Sequence_OpenProjectFile(context, this.dialogCreateNewProject.FileName, true);
            }
        }

        private void OpenProject()
        {
            // The dialog is owned by this form; the file is opened with createNew false.
            if (this.dialogOpenProject.ShowDialog(this) == DialogResult.OK)
            {
                var context = new SequenceContext(this._hostManager.SequenceDomain);
                this.Sequence_OpenProjectFile(context, this.dialogOpenProject.FileName, false);
            }
        }

        /// <summary>
        /// Attempts to open the supplied project file.
        /// </summary>
        /// <param name="file">
        /// Path to project file to open.
        /// </param>
        /// <param name="showMessage">
        /// A message is shown, if the project file does not exist.
        /// Default is <value>true</value>.
        /// </param>
        /// <param name="executionFinishedHandler">
        /// Delegate that is called when sequence has finished.
        /// May be <value>null</value>.
        /// </param>
        /// <returns>Truth value if application is starting to open the specified file.</returns>
        private bool OpenMruProject(string file, Boolean showMessage = true, SequenceContext.OnExecutionFinishedEventHandler executionFinishedHandler = null)
        {
            // A missing file is removed from the MRU list and false is returned before any
            // sequence starts; the optional message lets the silent start-up path reuse this
            // method.
            if (!System.IO.File.Exists(file))
            {
                this._mruList.Remove(file);

                if (showMessage)
                {
                    MessageBox.Show(this, this._resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MessageBox.ProjectFileNotExistent.Title", "56c76556-2c14-4352-adc6-e9d4b96ecaec", "Project file does not exist.", "Message box text when the selected project file does not exist (e.g. most recently used projects)."), this._resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Fdh1MessageboxTitle", "9f238eba-3fac-459e-b7b2-4e78c2153576", "FDH1", "."), MessageBoxButtons.OK,MessageBoxIcon.Warning);
                }

                return false;
            }

            // The finish handler is attached before ExecuteSequence because the sequence may
            // finish synchronously, before the call returns.
            var context = new SequenceContext(this._hostManager.SequenceDomain);
            if (executionFinishedHandler != null)
                context.OnExecutionFinished += executionFinishedHandler;

            // createNew is false, since the file was just checked to exist.
            this.Sequence_OpenMruProject(context, file, false);
            return true;
        }

        private void Sequence_OpenMruProject(SequenceContext context, string file, Boolean createNew)
        {
            // A null context is replaced by a new one outside the host manager's domain; a
            // disposed context is refused because a finished context cannot run again. The
            // arguments are stored as the sequence parameters the proxy unpacks.
            SequenceFunction sequence = new SequenceFunction(this.Sequence_OpenMruProject_Proxy_B7DF324A);
            if (object.ReferenceEquals(context, null)) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequence;
            CoRoutine.ExecuteSequence(context, new object[] { file, createNew });
        }
    
        /// <summary>
        /// Opens the file as a child sequence and drops the path from the MRU list when the child
        /// fails. Position 0 starts the child; position 1 is the resume after it finished; any
        /// higher position is invalid.
        /// </summary>
        private void Sequence_OpenMruProject_Impl_B7DF324A(SequenceContext context, String file, Boolean createNew)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            int position = context.ExecutionPosition;
            if (position > 1) throw new ExecutionFinishedException();
            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                this.Sequence_OpenProjectFile(context.NewChild(), file, createNew);
                context.Yield();
                // When WaitForResponse reports that the child has not finished, the parameters are
                // saved for the proxy and the method returns; it is re-entered later at position
                // 1.
                if (context.WaitForResponse(1))
                {
                    context.SequenceParameters[0] = file;
                    context.SequenceParameters[1] = createNew;
                    return;
                }
                // The child already finished, so execution falls through to the result check in
                // the same call.
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            // The child's result is available here, so an unsuccessful open, whatever the reason,
            // removes the entry.
            if (!context.ExecutionResult.IsSuccessful())
            {
                this._mruList.Remove(file);
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void Sequence_OpenMruProject_Proxy_B7DF324A(SequenceContext context)
        {
           object[] parameters = context.SequenceParameters;
           // Unpacks the two parameters in the order ExecuteSequence stored them.
           this.Sequence_OpenMruProject_Impl_B7DF324A(context, (String)parameters[0], (Boolean)parameters[1]);
        }


        private void Sequence_OpenProjectFile(SequenceContext context, String file, Boolean createNew)
        {
            // Same start pattern as Sequence_OpenMruProject: null context replaced, disposed
            // context refused, arguments stored as sequence parameters.
            SequenceFunction sequence = new SequenceFunction(this.Sequence_OpenProjectFile_Proxy_F06D28F8);
            if (object.ReferenceEquals(context, null)) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequence;
            CoRoutine.ExecuteSequence(context, new object[] { file, createNew });
        }

        /// <summary>
        /// Opens or creates a project file in up to three passes: position 0 runs from the start,
        /// position 1 resumes after TerminateAll and position 2 resumes after
        /// Sequence_ActivateSegment. Every local is pushed before a wait and popped in reverse
        /// order on resume, so a new local must be added to both push blocks and the pop block. A
        /// veto from the document manager keeps the current project open; any later failure leaves
        /// no project open.
        /// </summary>
        private void Sequence_OpenProjectFile_Impl_F06D28F8(SequenceContext context, String file, Boolean createNew)
        {
            CancelEventArgs e = null;
            SqlDatabase projectFile = null;
            Exception ex = null;
            System.Data.SqlServerCe.SqlCeException sqlex = null;
            int fieldBusType = 0;
            FieldbusTypeDialog dlg = null;
            ModalDialogManager mdm = null;
            Segment uspcf = null;
            uint uspcfRevision = 0;
            SnapshotDataStore uspDataStore = null;
            String uspXml = null;
            Segment cfcf = null;
            SnapshotDataStore cfDataStore = null;
            String cfXml = null;
            Exception segmentSetupError = null;
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            int position = context.ExecutionPosition;
            if (position != 0)
            {
                // Pop order is the exact reverse of the push order in the two push blocks below.
                segmentSetupError = (Exception)context.PopObject();
                cfXml = (String)context.PopObject();
                cfDataStore = (SnapshotDataStore)context.PopObject();
                cfcf = (Segment)context.PopObject();
                uspXml = (String)context.PopObject();
                uspDataStore = (SnapshotDataStore)context.PopObject();
                uspcfRevision = (uint)context.PopObject();
                uspcf = (Segment)context.PopObject();
                mdm = (ModalDialogManager)context.PopObject();
                dlg = (FieldbusTypeDialog)context.PopObject();
                fieldBusType = (int)context.PopObject();
                sqlex = (System.Data.SqlServerCe.SqlCeException)context.PopObject();
                ex = (Exception)context.PopObject();
                projectFile = (SqlDatabase)context.PopObject();
                e = (CancelEventArgs)context.PopObject();
            }
            if (position > 2) throw new ExecutionFinishedException();

            bool closeProject = false;
            // On resume at position 1 TerminateAll has finished, so the close path below runs
            // without checking the old project again.
            bool hostsTerminated = position == 1;
            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                if (this._projectFile != null)
                {
                    // Reopening the file that is already open, compared case-insensitively,
                    // succeeds without doing anything; creating a new file under the same name
                    // closes it and recreates it.
                    if (!createNew && this._projectFile.Filename.ToLowerInvariant() == file.ToLowerInvariant())
                    {
                        // Project already open => Ignore this
                        context.SetSequenceResult(CoDIAException.Success);
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        return;
                    }

                    e = new CancelEventArgs(false);
                    // Open documents may veto the close; a veto ends the sequence unsuccessfully
                    // with the current project still open.
                    this._documentManager.Reset(e);

                    if (e.Cancel)
                    {
                        context.SetSequenceResult(new CoDIAException());
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        return;
                    }

                    if (this._hostManager.IsHostRunning())
                    {
                        // terminate all hosts of the current project
                        this.DisableGui();
                        this._hostManager.Sequence_TerminateAll(context.NewChild());
                        context.Yield();
                        if (context.WaitForResponse(1))
                        {
                            context.PushObject(e);
                            context.PushObject(projectFile);
                            context.PushObject(ex);
                            context.PushObject(sqlex);
                            context.PushObject(fieldBusType);
                            context.PushObject(dlg);
                            context.PushObject(mdm);
                            context.PushObject(uspcf);
                            context.PushObject(uspcfRevision);
                            context.PushObject(uspDataStore);
                            context.PushObject(uspXml);
                            context.PushObject(cfcf);
                            context.PushObject(cfDataStore);
                            context.PushObject(cfXml);
                            context.PushObject(segmentSetupError);
                            context.SequenceParameters[0] = file;
                            context.SequenceParameters[1] = createNew;
                            return;
                        }
                        context.BreakAfterYield = true;
                        hostsTerminated = true;
                    }

                    // No host is running, so the project can be closed in this pass.
                    closeProject = true;
                }
            }

            if (hostsTerminated)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                DbC.AssertCurrentThreadIsGuiThread(this);
                this.EnableGui();
                closeProject = true;
            }

            // Order of the close: release the sync info, mark disconnected, reset the database
            // view, then close and dispose the file; UpdateUI shows the no-project layout until
            // the new file is assigned.
            if (closeProject)
            {
                this._fdh1SyncInfo.Release();
                this._fdh1SyncInfo = null;

                this._isConnected = false;
                this.dataBaseManagement.Reset();
                this._projectFile.Close();
                this._projectFile.Dispose();
                this._projectFile = null;

                this.UpdateUI();
            }

            // Resume after Sequence_ActivateSegment: the project is open and device selection is
            // done, so the sequence only finishes; the child's result is not checked.
            if (position == 2)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                return;
            }

            // For a new project an existing file of that name is deleted first; an IOException
            // there means it is still in use, and the sequence ends unsuccessfully with the old
            // project already closed.
            if (createNew)
            {
                if (System.IO.File.Exists(file))
                {
                    try
                    {
                        System.IO.File.Delete(file);
                    }
                    catch (System.IO.IOException)
                    {
                        //Can not create DB file if already another instance is running on same file !
                        System.Windows.Forms.MessageBox.Show(this, this._resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MessageBox.ProjectFileAlreadyOpened", "47bf4f74-1d6c-4e50-961e-8808bc542e05", "The selected Project file '{0}' is already opened by another instance.", "Message box text when the project is already opened by another instance.", file),
                            this._resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Fdh1MessageboxTitle", "9473bb52-e656-4440-ac3a-47e28d1bad4a", "FDH1", "."), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        context.SetSequenceResult(new CoDIAException());
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        return;
                    }
                }
                projectFile = SqlDatabase.CreateNew(file);
            }
            else
            {
                projectFile = new SqlDatabase(file);
            }

            try
            {
                // A file that fails to open is disposed and the sequence ends unsuccessfully; only
                // the native error checked below gets its own message, every other failure shows
                // the generic message with the exception text.
                projectFile.Open();
            }
            catch (Exception caught)
            {
                ex = caught;
                Log.Warn(this, "OpenProjectFile failed: " + projectFile.Filename, ex);

                sqlex = ex as System.Data.SqlServerCe.SqlCeException;
                if (sqlex != null && sqlex.NativeError == 25035)    // DB already opened exclusive, e.g. other instance of FDH1 Manager.
                {
                    System.Windows.Forms.MessageBox.Show(this, this._resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MessageBox.ProjectFileAlreadyOpened", "b2751637-6a41-4915-8da1-4aebdc8a2f09", "The selected Project file '{0}' is already opened by another instance.", "Message box text when the project is already opened by another instance.", projectFile.Filename),
                        this._resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Fdh1MessageboxTitle", "60fae1e4-505c-4ac3-9b41-aa1f775aae4a", "FDH1", "."), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(this, this._resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MessageBox.ErrorOpenProject", "e9527bfc-9932-4d4a-8432-dec615d3d5b4", "The selected Project file '{0}' cannot be opened.\r\nDetails: {1}", "Message box text when the project file cannot be opened.", projectFile.Filename, ex.Message),
                        this._resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Fdh1MessageboxTitle", "f26c746a-b025-4335-8f5c-7fb30c990c12", "FDH1", "."), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                projectFile.Dispose();
                context.SetSequenceResult(new CoDIAException());
                context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                return;
            }

            try
            {
                // get fieldbus type from project (this is set in project file after creation)
                if (!Int32.TryParse(projectFile.GetSettings("FieldbusType"), out fieldBusType) || !Enum.IsDefined(typeof(FieldbusTypeEnum), fieldBusType) || fieldBusType == (int)FieldbusTypeEnum.Reserved)
                {
                    // no valid fieldbus type in project, let user chose one
                    dlg = new FieldbusTypeDialog();
                    mdm = new ModalDialogManager(this, true);
                    mdm.ShowCustomDialog(dlg);

                    if (dlg.DialogResult != DialogResult.OK || dlg.SelectedFieldbusType == FieldbusTypeEnum.Reserved)
                    {
                        projectFile.Dispose();
                        context.SetSequenceResult(new CoDIAException());
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        return;
                    }

                    fieldBusType = (int)dlg.SelectedFieldbusType;
                    projectFile.SetProjectSettings("FieldbusType", ((int)dlg.SelectedFieldbusType).ToString(System.Globalization.CultureInfo.InvariantCulture));
                }

                // The database tab shows the localized fieldbus type label as its extra text.
                this.tabpageDatabase.AdditionalTabText = this._resourceManager.GetString(EnumAttributeExtractor.GetEnumEntryLabel((FieldbusTypeEnum)fieldBusType));

                // init the unspecific segments customized conf with an empty datastore if not yet done
                uspcf = projectFile.GetSegment(Fdh1Const.UnspecificSegmentUuid);
                // A base snapshot revision of 0 means none is stored yet; the segment then gets an
                // empty data store for its fieldbus type as revision 1.
                uspcfRevision = uspcf.GetBaseSnapshotRevision();
                if (uspcfRevision == 0)
                {
                    uspDataStore = Fdh1SnapshotHelper.CreateEmptyDatastore((FieldbusTypeEnum)fieldBusType, uspcf.Label, uspcf.Uuid);
                    uspXml = SnapshotReader.Serialize(uspDataStore.SerializableReport);
                    uspcf.SetBaseSnapshot(uspXml, 1 /* BaseSnapshotRevisions start with 1 */);
                }

                // init the customizedSegments customized conf with an empty datastore if not yet done                    
                cfcf = projectFile.GetSegment(Fdh1Const.CustomizedSegmentUuid);
                // The revision variable is reused for the customized segment with the same rule: 0
                // means no base snapshot yet.
                uspcfRevision = cfcf.GetBaseSnapshotRevision();
                if (uspcfRevision == 0)
                {
                    cfDataStore = Fdh1SnapshotHelper.CreateEmptyDatastore((FieldbusTypeEnum)fieldBusType, cfcf.Label, cfcf.Uuid );
                    cfXml = SnapshotReader.Serialize(cfDataStore.SerializableReport);
                    cfcf.SetBaseSnapshot(cfXml, 1 /* BaseSnapshotRevisions start with 1 */);
                }
            }
            catch (Exception caught)
            {
                // Any failure while setting up the fieldbus type or the two fixed segments shows
                // the error, disposes the file and ends unsuccessfully; _projectFile has not been
                // assigned at this point.
                segmentSetupError = caught;
                System.Windows.Forms.MessageBox.Show(this, this._resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MessageBox.ErrorOpenProject", "df041158-255c-4f9b-83ba-f5fcb553711e", "The selected Project file '{0}' cannot be opened.\r\nDetails: {1}", "Message box text when the project file cannot be opened.", projectFile.Filename, segmentSetupError.Message),
                    this._resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Fdh1MessageboxTitle", "8d207b09-4d25-4a6d-97b7-22a8d0bbe2c6", "FDH1", "."), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                projectFile.Dispose();
                context.SetSequenceResult(new CoDIAException());
                context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                return;
            }

            // From here the file belongs to the form: it is recorded in the MRU list and the
            // database view is bound to its root.
            this._projectFile = projectFile;
            this._mruList.Add(this._projectFile.Filename);
            this.dataBaseManagement.Initialize(this._projectFile.GetRoot());

            // These handlers keep segment base snapshots in step with documents that are added,
            // moved or deleted in the database view. A failed open returns before this point, and
            // a closed project's file is disposed; each handler is removed before it is added, so
            // it is attached only once.
            this.dataBaseManagement.DocumentAdded -= this.DataBaseManagementDocumentAdded;
            this.dataBaseManagement.DocumentMoved -= this.DataBaseManagementDocumentMoved;
            this.dataBaseManagement.DocumentDeleted -= this.DataBaseManagementDocumentDeleted;
            this.dataBaseManagement.DocumentAdded += this.DataBaseManagementDocumentAdded;
            this.dataBaseManagement.DocumentMoved += this.DataBaseManagementDocumentMoved;
            this.dataBaseManagement.DocumentDeleted += this.DataBaseManagementDocumentDeleted;

            // Shows the database tab and the not-connected page, since _isConnected is false until
            // the new subscription reports an operational connection.
            this.UpdateUI();
            // Init Fdh1 syncinfo here (project must be open!)
            this._fdh1SyncInfo = new Fdh1SyncInfo(this._hostManager, this);

            // Select/Connect to FDH-1 Device
            if (this._fdh1DeviceList.IsCurrentDeviceSet && this._fdh1DeviceList.Contains(this._fdh1DeviceList.CurrentDevice) && !this._fdh1DeviceList.CurrentDevice.IsLocked)
            {
                // Switch to last database
                this.Sequence_ActivateSegment(context.NewChild(), this.dataBaseManagement.ActiveSegment.Uuid);
                context.Yield();
                // WaitForResponse(2) makes the later resume enter at position 2, where the
                // sequence only finishes.
                if (context.WaitForResponse(2))
                {
                    context.PushObject(e);
                    context.PushObject(projectFile);
                    context.PushObject(ex);
                    context.PushObject(sqlex);
                    context.PushObject(fieldBusType);
                    context.PushObject(dlg);
                    context.PushObject(mdm);
                    context.PushObject(uspcf);
                    context.PushObject(uspcfRevision);
                    context.PushObject(uspDataStore);
                    context.PushObject(uspXml);
                    context.PushObject(cfcf);
                    context.PushObject(cfDataStore);
                    context.PushObject(cfXml);
                    context.PushObject(segmentSetupError);
                    context.SequenceParameters[0] = file;
                    context.SequenceParameters[1] = createNew;
                    return;
                }
                context.BreakAfterYield = true;
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            }
            else if (!this._fdh1DeviceList.IsCurrentDeviceSet && this._fdh1DeviceList.Count == 1 && !this._fdh1DeviceList[0].IsLocked)
            {
                // there is only one (unlocked) device, so make this device to current device
                this._fdh1DeviceList.CurrentDevice = this._fdh1DeviceList[0];
            }
            else if (this._fdh1DeviceList.Count > 0)
            {
                // SelectFdh1FromDialog returns null when the dialog is cancelled or cannot be
                // shown, and that null is assigned as the current device.
                this._fdh1DeviceList.CurrentDevice = this.SelectFdh1FromDialog();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void Sequence_OpenProjectFile_Proxy_F06D28F8(SequenceContext context)
        {
           object[] parameters = context.SequenceParameters;
           // Unpacks file and createNew in the order they were stored.
           this.Sequence_OpenProjectFile_Impl_F06D28F8(context, (String)parameters[0], (Boolean)parameters[1]);
        }

        /// <summary>
        /// Callback method is called when new document is added to database.
        /// </summary>
        /// <param name="sender">son GUI control in which action occured.</param>
        /// <param name="e">Parameter with of document.</param>
        private void DataBaseManagementDocumentAdded(object sender, SqlDatabaseDocumentEventArgs e)
        {
            // Only segment checker files are handled; adding other document types changes no base
            // snapshot.
            switch (e.Document.Type)
            {
                case SqlDatabaseDef.Documents.Type_Values.SegmentChecker:       //new Offline segment imported
                    this.SegmentCheckerFileAddedHandler(e.Document as SegmentCheckerFile);
                    break;
            }
        }

        /// <summary>
        /// Callback method is called when document is moved to other database segment.
        /// </summary>
        /// <param name="sender">son GUI control in which action occured.</param>
        /// <param name="e">Parameter with information about what document has been moved (the documents are already moved to the target).</param>
        private void DataBaseManagementDocumentMoved(object sender, DataBaseManagement.DocumentMovedEventArgs e)
        {
            // For a commissioning report the handler's result is passed back through e.Successful;
            // it is false when the user declined to set a measurement position.
            switch (e.Document.Type)
            {
                case SqlDatabaseDef.Documents.Type_Values.SegmentChecker:     //offline parameters move to other segment/paste?
                    this.SegmentCheckerFileMovedHandler(e.SourceSegment, e.Document as SegmentCheckerFile);
                    break;
                case SqlDatabaseDef.Documents.Type_Values.CommissioningWizardReport:     //commissioning report moved to other segment
                    e.Successful = this.CommissionWizardReportMovedHandler(e.SourceSegment, e.Document as ComWizReport);
                    break;
            }
        }

        /// <summary>
        /// Callback method is called when document is deleted.
        /// </summary>
        /// <param name="sender">son GUI control in which action occured.</param>
        /// <param name="e">Parameter with information about what document has been deleted.</param>
        private void DataBaseManagementDocumentDeleted(object sender, DataBaseManagement.DocumentDeletedEventArgs e)
        {
            // Only the deletion of a segment checker file reaches a handler.
            switch (e.Type)
            {
                case SqlDatabaseDef.Documents.Type_Values.SegmentChecker:     //offline parameters deleted
                    this.SegmentCheckerFileDeletedHandler(e.Segment);
                    break;
            }
        }

        /// <summary>
        /// Handler that updates the target segment when a new offline report is added to the target segment. that happens when:
        ///  No1 - imported
        ///  No2 - copied/moved to existing segment
        /// </summary>
        /// <param name="document">The added segment checker file.</param>
        private void SegmentCheckerFileAddedHandler(SegmentCheckerFile document)
        {
            // only consider user segments, not the unspecific and customized ones
            Guid parentUuid = document.GetParent().Uuid;
            // For a user segment the offline parameterization GUI opens right away with the new
            // file's content as SegmentCheckerProject; OpenOfflineParameterization requires that
            // no other segment edit is in progress.
            if (Fdh1Const.IsUserSegment(parentUuid))
            {
                var segment = this.dataBaseManagement.GetSegment(parentUuid);
                this.OpenOfflineParameterization(segment);
            }
        }

        /// <summary>
        /// Method removes the expected topology from the base snapshot of the segment.
        /// </summary>
        /// <param name="segment">The segment whose segment checker file was removed.</param>
        private void SegmentCheckerFileDeletedHandler(Segment segment)
        {
            // The segment's topology is dropped by setting the expected field device count to 0
            // and saving the snapshot as the next revision, for example revision 3 becomes 4.
            // Fixed segments and segments without a base snapshot stay untouched.
            if (Fdh1Const.IsUserSegment(segment.Uuid))
            {
                string xml;
                uint rev;
                segment.GetBaseSnapshot(out xml, out rev);

                if (!String.IsNullOrEmpty(xml))
                {
                    SnapshotDataStore datastore = Fdh1SnapshotHelper.DeserializeSnapshotStore(xml);
                    datastore.TopologyInfo.ExpectedFieldDeviceCount = 0; // aka no topology anymore
                    xml = Fdh1SnapshotHelper.SerializeSnapshotStore(datastore);
                    rev++;
                    segment.SetBaseSnapshot(xml, rev);
                }
            }
        }

        /// <summary>
        /// Method updates the topology of the source segment and of the target segment of a moved segment checker file.
        /// </summary>
        /// <param name="sourceSegment">The segment the file was moved from.</param>
        /// <param name="document">The moved segment checker file.</param>
        private void SegmentCheckerFileMovedHandler(Segment sourceSegment, SegmentCheckerFile document)
        {
            // A move is handled as a delete from the source followed by an add to the target,
            // which also opens the offline GUI for the target segment.
            this.SegmentCheckerFileDeletedHandler(sourceSegment);
            this.SegmentCheckerFileAddedHandler(document);
        }

        /// <summary>
        /// Depending on the Measurement position in ComWizard report, the user has to add (or overwrite) measurment position.
        /// </summary>
        /// <param name="sourceSegment">The old parent segment of the report (if it is imported (ComWizard)).</param>
        /// <param name="document">The commissioning wizard report which has been recorder or imported (ComWizard or ComWizHH).</param>
        private bool CommissionWizardReportMovedHandler(Segment sourceSegment, ComWizReport document)
        {
            // May be the snapshot belongs to the CommissioningAssistant => no target segment there
            Guid parentUuid = document.GetParent().Uuid;
            // Returns true for reports outside user segments. The report data is UTF-8 XML of a
            // snapshot data store. If its measurement position is unset the user must supply one;
            // cancelling adds the report back to its source segment and returns false. When the
            // report is the segment's most current commissioning report, its XML becomes the
            // segment's base snapshot.
            if (Fdh1Const.IsUserSegment(parentUuid))
            {
                // only applicaple if the snapshot belongs to the most current revision of the segment, otherwise the base snapshot does not depend to the comWizReport.
                var segment = this.dataBaseManagement.GetSegment(parentUuid);
                string xml = new System.Text.UTF8Encoding().GetString(document.GetData());
                SnapshotDataStore datastore = Fdh1SnapshotHelper.DeserializeSnapshotStore(xml);
                
                // Is the measurement position set? Or comWiz report comes from ComWiz device (0xff)
                if (datastore.TopologyInfo.MeasurePosition == 0xff)
                {
                    // No => We need to ask it now
                    var dialog = new MeasurePositionDialog(MeasurePositionEnumList.MeasurePositionEnum.Undefined);
                    dialog.Initialize(null, null, this._resourceManager);
                    ModalDialogManager mdm = new ModalDialogManager(this, true);
                    mdm.ShowCustomDialog(dialog);
                    if (dialog.DialogResult == DialogResult.OK)
                    {
                        datastore.TopologyInfo.MeasurePosition = (Int32)dialog.MeasurePosition;
                        xml = Fdh1SnapshotHelper.SerializeSnapshotStore(datastore);
                        // The report is rewritten with the chosen position, so the question is not
                        // asked again for this report.
                        document.SetData(new System.Text.UTF8Encoding().GetBytes(xml));
                    }
                    else 
                    {
                        // measurement position is requested from user but not set. move the report back to original segment!
                        sourceSegment.Add(document);
                        return false;
                    }
                }

                Document latestCommissioningReport = segment.GetMostCurrentDocument(SqlDatabaseDef.Documents.Type_Values.CommissioningWizardReport);
                // Compared by Id, so an older report moved into the segment does not replace its
                // base snapshot.
                if (latestCommissioningReport.Id == document.Id)
                {
                    // We got an updated base snapshot
                    this.dataBaseManagement.SetSegmentBaseSnapshot(parentUuid, xml);
                }
            }
            return true;
        }

        private void SwitchFdh1(Fdh1DeviceList.Device device)
        {
            // FDH1 is switched, so inform the running hosts to switch to new FDH1 (online GUI already contains the new FDH1)
            var onlineHost = this._hostManager.GetOnlineHost();
            // With an online host running only its COM port is rewritten; without one, activating
            // the active segment starts the online host with the current device's port from
            // CreateInitArguments.
            if (onlineHost != null)
                this.Sequence_SwitchFdh1(new SequenceContext(this._hostManager.SequenceDomain), device.Port, onlineHost);
            else
                this.Sequence_ActivateSegment(new SequenceContext(this._hostManager.SequenceDomain), this.dataBaseManagement.ActiveSegment.Uuid);
        }

        /// <summary>
        /// Sequence method for switching FDH-1: Set new COM port to device and connect parameters.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="comPort">The com port.</param>
        /// <param name="onlineHost">The online host.</param>
        /// <exception cref="ExecutionNotStartedException"></exception>
        /// <exception cref="ExecutionFinishedException"></exception>
        private void Sequence_SwitchFdh1_Impl_67E4437F(SequenceContext context, String comPort, Fdh1Host onlineHost)
        {
            WriteRequestData[] wrd = null;
            WriteRequestData[] write = null;
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            int position = context.ExecutionPosition;
            if (position != 0)
            {
                write = (WriteRequestData[])context.PopObject();
                wrd = (WriteRequestData[])context.PopObject();
            }
            if (position > 1) throw new ExecutionFinishedException();
            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

                onlineHost.SetCommEnabled(false);
                write = new WriteRequestData[] { new WriteRequestData(new DataObjectReferenceValue("CommInformation.ComPort"), 1000, new StringValue(comPort)) };
                wrd = write;
                onlineHost.Sequence_WriteData(context.NewChild(), OnlineParametersPort, wrd);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    context.PushObject(wrd);
                    context.PushObject(write);
                    context.SequenceParameters[0] = comPort;
                    context.SequenceParameters[1] = onlineHost;
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            DbC.AssertResponseSuccess(this, context);
            onlineHost.SetCommEnabled(true);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
        [SequenceImplementationFound]
		private void Sequence_SwitchFdh1_Proxy_67E4437F(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			// Unpacks comPort and onlineHost in the order they were stored.
			this.Sequence_SwitchFdh1_Impl_67E4437F(context, (String)parameters[0], (Fdh1Host)parameters[1]);
		}
		
		/// <summary>
		/// Sequence method for switching the FDH-1 device of the running online host.
		/// </summary>
		private void Sequence_SwitchFdh1(SequenceContext context, String comPort, Fdh1Host onlineHost)
		{
			// Same start pattern as the other sequences: null context replaced, disposed context
			// refused, arguments stored for the proxy.
			SequenceFunction sequence = new SequenceFunction(this.Sequence_SwitchFdh1_Proxy_67E4437F);
			if (object.ReferenceEquals(context, null)) context = new SequenceContext();
			if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = sequence;
			CoRoutine.ExecuteSequence(context, new object[] { comPort, onlineHost });
		}
		
		/// <summary>
		/// Sequence method for activating a segment: starts the online host if needed and passes the base snapshot of the segment to it.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="segmentUuid">The segment Uuid.</param>
		/// <exception cref="ExecutionNotStartedException"></exception>
		/// <exception cref="ExecutionFinishedException"></exception>
		private void Sequence_ActivateSegment_Impl_C176FF6A(SequenceContext context, Guid segmentUuid)
		{
			String xml = null;
			UInt32 revision = 0;
			Segment seg = null;
			String project = null;
			Document cfcwd = null;
			WriteRequestData[] init = null;
			Fdh1Host onlineHost = null;
			IDictionary invokeData = null;
			List<DataReference> subData = null;
			WriteRequestData[] write = null;
			if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			int position = context.ExecutionPosition;
			if (position != 0)
			{
				write = (WriteRequestData[])context.PopObject();
				subData = (List<DataReference>)context.PopObject();
				invokeData = (IDictionary)context.PopObject();
				onlineHost = (Fdh1Host)context.PopObject();
				init = (WriteRequestData[])context.PopObject();
				cfcwd = (Document)context.PopObject();
				project = (String)context.PopObject();
				seg = (Segment)context.PopObject();
				revision = (UInt32)context.PopObject();
				xml = (String)context.PopObject();
			}
			// Positions 0 to 4 are valid; position 3 falls through to the final success check.
			if (position > 4) throw new ExecutionFinishedException();

			if (position == 0)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
				DbC.AssertCurrentThreadIsGuiThread(this);

				// take all segment specific data
				seg = this.dataBaseManagement.GetSegment(segmentUuid);
				seg.GetBaseSnapshot(out xml, out revision);

				// get project from current segment	
				project = String.Empty;
				// Only user segments carry a commissioning label; the unspecific and customized
				// segments send an empty string, as does a user segment without a commissioning
				// report.
				if (Fdh1Const.IsUserSegment(segmentUuid))
				{
					cfcwd = seg.GetMostCurrentDocument(SqlDatabaseDef.Documents.Type_Values.CommissioningWizardReport);
					if (cfcwd != null)
						project = cfcwd.Label;
				}

				// The same two values are either written straight to a running host or serialized
				// as InitData for a new one; 1000 and 1001 are their client references.
				write = new WriteRequestData[]
					{
						new WriteRequestData(new DataObjectReferenceValue("BaseSnapshot"), 1000, new GenericValue<Fdh1BaseSnapshotValue>(new Fdh1BaseSnapshotValue(xml, revision))),
						new WriteRequestData(new DataObjectReferenceValue("LatestCommissioningLabel"), 1001, new StringValue(project))
					};
				init = write;

				// if the online host is already running, only the segment data has to be written
				onlineHost = this._hostManager.GetOnlineHost();
				if (onlineHost != null)
				{
					// set base snapshot initializations
					onlineHost.Sequence_WriteData(context.NewChild(), OnlineParametersPort, init);
					context.Yield();
					// A wait here resumes at position 4, which only finishes; no subscriptions are
					// registered on this path, since they are registered only right after starting
					// the host below.
					if (context.WaitForResponse(4))
					{
						context.PushObject(xml);
						context.PushObject(revision);
						context.PushObject(seg);
						context.PushObject(project);
						context.PushObject(cfcwd);
						context.PushObject(init);
						context.PushObject(onlineHost);
						context.PushObject(invokeData);
						context.PushObject(subData);
						context.PushObject(write);
						context.SequenceParameters[0] = segmentUuid;
						return;
					}
					context.BreakAfterYield = true;
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
					context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
					return;
				}

				// no host running yet, the init arguments for the host must be prepared
				invokeData = this.CreateInitArguments();
				invokeData.Add("InitData", SerializationHelper.Serialize(init));	

				this._hostManager.Sequence_ExecuteOnlineFunction(context.NewChild(), "OnlineGui", invokeData);
				context.Yield();
				if (context.WaitForResponse(1))
				{
					context.PushObject(xml);
					context.PushObject(revision);
					context.PushObject(seg);
					context.PushObject(project);
					context.PushObject(cfcwd);
					context.PushObject(init);
					context.PushObject(onlineHost);
					context.PushObject(invokeData);
					context.PushObject(subData);
					context.PushObject(write);
					context.SequenceParameters[0] = segmentUuid;
					return;
				}
				context.BreakAfterYield = true;
			}
			else if (position == 4)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
				context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
				return;
			}

			// Runs on resume at position 1 or straight after a synchronous start; the online host
			// is fetched again because it did not exist before the start.
			if (position <= 1)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
				DbC.AssertResponseSuccess(this, context);
				onlineHost = this._hostManager.GetOnlineHost();

				// subscribe connection info
				subData = new List<DataReference>();
				// The numbers 1 to 5 are the SubscriptionId values SubscriptionDataUpdate switches
				// on.
				subData.Add(new DataReference(new DataObjectReferenceValue("CommunicationInformation.ConnectionState"), 1));
				subData.Add(new DataReference(new DataObjectReferenceValue("CommInformation.SegmentUuid"), 2));
				subData.Add(new DataReference(new DataObjectReferenceValue("DEVICE_TAG"), 3));
				subData.Add(new DataReference(new DataObjectReferenceValue("DeviceIdentification.SW_REVISION"), 4));
				subData.Add(new DataReference(new DataObjectReferenceValue("IsPremium"), 5));
				this._hostManager.Sequence_RegisterSubscriptionData(context.NewChild(), OnlineParametersPort, onlineHost, subData.ToArray(), this.SubscriptionDataUpdate);
				context.Yield();
				if (context.WaitForResponse(2))
				{
					context.PushObject(xml);
					context.PushObject(revision);
					context.PushObject(seg);
					context.PushObject(project);
					context.PushObject(cfcwd);
					context.PushObject(init);
					context.PushObject(onlineHost);
					context.PushObject(invokeData);
					context.PushObject(subData);
					context.PushObject(write);
					context.SequenceParameters[0] = segmentUuid;
					return;
				}
				context.BreakAfterYield = true;
			}

			// Second registration: the sync info's own subscription data, delivered to its own
			// update handler.
			if (position <= 2)
			{
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
				DbC.AssertResponseSuccess(this, context);
				this._hostManager.Sequence_RegisterSubscriptionData(context.NewChild(), OnlineParametersPort, onlineHost, this._fdh1SyncInfo.SubscriptionData, this._fdh1SyncInfo.SubscriptionDataUpdated);
				context.Yield();
				if (context.WaitForResponse(3))
				{
					context.PushObject(xml);
					context.PushObject(revision);
					context.PushObject(seg);
					context.PushObject(project);
					context.PushObject(cfcwd);
					context.PushObject(init);
					context.PushObject(onlineHost);
					context.PushObject(invokeData);
					context.PushObject(subData);
					context.PushObject(write);
					context.SequenceParameters[0] = segmentUuid;
					return;
				}
				context.BreakAfterYield = true;
			}

			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
			DbC.AssertResponseSuccess(this, context);
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}
		[SequenceImplementationFound]
		private void Sequence_ActivateSegment_Proxy_C176FF6A(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			this.Sequence_ActivateSegment_Impl_C176FF6A(context, (Guid)parameters[0]);
		}
		
		/// <summary>
		/// Sequence method for activating a segment: starts the online host if needed and passes the base snapshot of the segment to it.
		/// </summary>
		private void Sequence_ActivateSegment(SequenceContext context, Guid segmentUuid)
		{
			SequenceFunction sequence = new SequenceFunction(this.Sequence_ActivateSegment_Proxy_C176FF6A);
			if (object.ReferenceEquals(context, null)) context = new SequenceContext();
			if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = sequence;
			CoRoutine.ExecuteSequence(context, new object[] { segmentUuid });
		}

        /// <summary>
        /// Example: a revision text containing BOOT with the current device still in the list shows
        /// the link; the same revision after the device left the list hides it. A null revision, a
        /// device list not yet created or no current device also hide it.
        /// </summary>
        private void UpdateFirmwareUpdateLinkVisibility()
        {
            this.linklabelFdh1NotConnectedStartFwUpdate.Visible = this._deviceSwRevision != null && this._deviceSwRevision.Contains("BOOT") &&
                                                                    this._fdh1DeviceList != null && this._fdh1DeviceList.CurrentDevice != null && this._fdh1DeviceList.Contains(this._fdh1DeviceList.CurrentDevice);
        }

        /// <summary>
        /// Handles the loss of the connection to the FDH-1 device.
        /// </summary>
        private void DisconnectedIndication()
        {
            // Applies the not-connected layout first, then asks for another device only if an
            // online host exists, the current device has left the list and other devices remain; a
            // cancelled choice keeps the current device.
            this._isConnected = false;
            this.UpdateUI();

            Fdh1Host onlineHost = this._hostManager.GetOnlineHost();

            // Show select Fdh1 dlg only if already connected to an FDH-1.
            if (onlineHost != null)
            {
                if (!this._fdh1DeviceList.Contains(this._fdh1DeviceList.CurrentDevice) && this._fdh1DeviceList.Count > 0)
                {
                    Fdh1DeviceList.Device selectedDevice = this.SelectFdh1FromDialog();
                    if (selectedDevice != null)
                        this._fdh1DeviceList.CurrentDevice = selectedDevice;		//fires CurrentDeviceChanged if Device was selected
                }
            }
        }

        /// <summary>
        /// Returns the device picked in the selection dialog, or null when the dialog is cancelled,
        /// already open, or a host GUI dialog is open. Its validation rejects, by setting Cancel, a
        /// device that has vanished from the list or, unless it is the current device, one locked
        /// by another instance.
        /// </summary>
        private Fdh1DeviceList.Device SelectFdh1FromDialog()
        {
            // Show the dialog only once, because that method may be called from GUI thread sychronously, while ModalDialog is shown.
            if (!this._fdh1SelectionDialogOpen && !this.ModalFunctionRunning)         
            {
                this._fdh1SelectionDialogOpen = true;
                var dialog = new SelectFdh1Dialog();
                dialog.Initialize(null, null, this._resourceManager);
                dialog.Fdh1DeviceList = this._fdh1DeviceList;
                dialog.ValidateFdh1 += (sender, e) =>
                {
                    // check if the Fdh1 disappeared in the meanwhile, e.g. because of resyn() - which happens when connecting to FDH-1
                    if (!this._fdh1DeviceList.Contains(e.Device))
                    {
                        MessageBox.Show(this, this._resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MessageBox.Fdh1Gone", "a0614d48-3a01-403f-9f35-a65c13424036", "The selected FDH-1 device '#{0}' could not be found anmyore. Please select another device.", "Message box text when the selected device is not found anymore. This happens when the device is removed while the select device dialog is open.", e.Device.Name), this._resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Fdh1MessageboxTitle", "2bc3a436-9401-4fa5-a847-3f7a9dc5f9bf", "FDH1", "."), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        e.Cancel = true;
                        return;
                    }

                    // Make sure we don't switch between two instance, only between "free" and "ours"
                    if (!Object.ReferenceEquals(e.Device, this._fdh1DeviceList.CurrentDevice) && e.Device.IsLocked)
                    {
                        MessageBox.Show(this, this._resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MessageBox.Fdh1AlreadyLocked", "9a7126d0-5b14-4601-b7ca-1ace25ef2ca5", "The selected FDH-1 device '#{0}' is already used by another instance.", "Message box text when the selected Fdh1 already used by another instance.", e.Device.Name), this._resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Fdh1MessageboxTitle", "ce8252c3-e808-42dc-9b59-9ee8626d2f04", "FDH1", "."), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        e.Cancel = true;
                        return;
                    }
                };
                ModalDialogManager mdm = new ModalDialogManager(this, true);
                mdm.ShowCustomDialog(dialog);
                // Cleared as soon as the dialog returns, before its result is read.
                this._fdh1SelectionDialogOpen = false;

                if (dialog.DialogResult == DialogResult.OK)
                    return dialog.SelectedFdh1.Device;
            }
            return null;
        }

        // These arguments are given from the host to the used FDH-1 GUI (not the hosts)
        // each host get some other init data, and only the FDH-1 GUI gets all information.
        private IDictionary CreateInitArguments(bool onlineArgs = true)
        {
            // FieldbusType is reparsed and reformatted in invariant culture, so a stored value
            // that is not an int fails here. Online arguments carry the current device's port and
            // require a current device; offline arguments carry an empty CommPort.
            var initArgs = new Dictionary<string, string>();

            string fieldbusType = this._projectFile.GetSettings("FieldbusType");

            initArgs.Add("FieldbusType", Int32.Parse(fieldbusType).ToString(System.Globalization.CultureInfo.InvariantCulture));

            if (onlineArgs)
            {
                DbC.RequireMemberNotNull(this, this._fdh1DeviceList.CurrentDevice);
                initArgs.Add("CommPort", this._fdh1DeviceList.CurrentDevice.Port);
            }
            else
                initArgs.Add("CommPort", "");

            return initArgs;
        }

        /// <summary>
        /// Updates user interface after state change (e.g. Device connection, MRU list, etc.)
        /// </summary>
        private void UpdateUI()
        {
            string title = ApplicationTitle;

            if (this._projectFile != null && !string.IsNullOrEmpty(this._projectFile.Filename))
            {
                title += " - " + this._projectFile.Filename;
            }
            this.Text = title;

            // Layout is suspended so all visibility changes are laid out once in ResumeLayout.
            this.tabcontrolMain.SuspendLayout();

            if (this._projectFile == null)
            {
                this.menuFdh1.Enabled = false;
                this.tabpageNoDatabase.TabVisible = true;
                this.tabcontrolMain.SelectedTabPage = this.tabpageNoDatabase;

                this.tabpageFdh1.TabVisible = false;
                this.tabpageFdh1NotConnected.TabVisible = false;

                this.tabpageDatabase.TabVisible = false;
                this.tabpageDatabase.AdditionalTabText = " ";
                this.dataBaseManagement.IsConnected = false;
            }
            else
            {
                this.menuFdh1.Enabled = true;
                this.tabpageDatabase.TabVisible = true;

                if (!this._isConnected)
                {
                    this.tabpageFdh1NotConnected.TabVisible = true;
                    if (this.tabcontrolMain.SelectedTabPage == this.tabpageFdh1)
                        this.tabcontrolMain.SelectedTabPage = this.tabpageFdh1NotConnected;
                    else if (this.tabcontrolMain.SelectedTabPage == this.tabpageNoDatabase)
                        this.tabcontrolMain.SelectedTabPage = this.tabpageDatabase;

                    this.tabpageFdh1.TabVisible = false;

                    // Reset texts
                    this.tabpageFdh1.AdditionalTabText = " ";
                }
                else
                {
                    this.tabpageFdh1.TabVisible = true;
                    this.tabcontrolMain.SelectedTabPage = this.tabpageFdh1;
                    this.tabpageFdh1NotConnected.TabVisible = false;
                }

                this.tabpageNoDatabase.TabVisible = false;

                // The database view receives the same connection state as the tab layout.
                this.dataBaseManagement.IsConnected = this._isConnected;

            }

            this.tabcontrolMain.ResumeLayout(true);
        }

        /// <summary>
        /// Scans user interface and assigns localized texts.
        /// </summary>
        private void LocalizeUI()
        {
            // Besides control texts this sets static default names of database items, so it must
            // run before any project is opened, as the constructor ensures.
            var localizationResourceManager = this._resourceManager;
            // The {0} and {1} placeholders in these defaults are filled with a counter, a date or
            // a record id when items are named.
            Fdh1DataBaseItem.DefaultIndexedExtension = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Elements.All.IndexedExtension", "733dc02f-9946-4508-b970-ac75199b6bb6", " {0}", "Extension added to default element names to make them unique inside their container ({0}=number placeholer)");
            Folder.DefaultFolderName = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Elements.Folders.DefaultName", "4cee1c46-bbe2-4fc5-9836-fbf46c60fc21", "Folder", "Default name used for newly created folders.");
            PlantFolder.DefaultLabel = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Elements.Folders.PlantFolder.Name", "086bde61-edf1-404c-9f8d-841663994499", "Plant", "Name of the plant folder.");
            PlantFolder.DefaultDescription = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Elements.Folders.PlantFolder.Description", "00022535-ef8d-4e60-a1b6-72403f862c23", "This is the root folder for all custom segments.", "Unchangeable Description of the plant folder.");
            Segment.DefaultSegmentName = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Elements.Segments.DefaultName", "6e4ff24c-df9b-48bc-a690-0b679d78cafc", "Segment", "Default name used for newly created segments.");
            Segment.DefaultIndexedExtension = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Elements.Segments.IndexedExtension", "353e6505-e941-44ae-9c04-eb68f94355a3", "_{0}", "Extension added to default segment names to make them unique inside their container ({0}=number placeholer).remember that segment names have a limited character set (e.g. no spaces).");
            CustomizedSegment.DefaultLabel = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Elements.Segments.CustomizedSegment.Name", "36cf6728-d8ae-49ac-ad4d-44a31e227e26", "Customized Segment", "Name of the default segment.");
            CustomizedSegment.DefaultDescription = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Elements.Segments.CustomizedSegment.Description", "f8b446d3-aadc-4eac-82bf-3bff637ed9d3", "Customized Segment Description", "Description of the default segment.");
            UnspecificSegment.DefaultLabel = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Elements.Segments.UnspecificSegment.Name", "d8a89920-f2c2-440b-8029-311c141706d7", "Unspecific Segment", "Name of the unspecific segment.");
            UnspecificSegment.DefaultDescription = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Elements.Segments.UnspecificSegment.Description", "61769eba-763a-4c21-9154-135b7d37642f", "Unspecific Segment Description", "Description of the unspecific segment.");
            ComWizReport.DefaultCommissioningReportName = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Elements.Documents.CommWizardReport.DefaultName", "bc229174-ca43-4c16-9328-acee907fc08f", "Commissioning Report {0:g}", "Default name used for recorded commissioning reports ({0:g}=placeholder for record date).");
            ComWizReport.DefaultCommissioningReportUploadName = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Elements.Documents.CommWizardReport.DefaultUploadName", "3ae1334a-4d07-4c7e-aece-21bc8eac04da", "Commissioning Report #{1} {0:g}", "Default name used for uploaded commissioning reports ({0:g}=placeholder for record date, {1}=placeholder for record id).");
            SnapshotReport.DefaultSnapshotReportName = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Elements.Documents.SnapshotReport.DefaultName", "23997adb-d38d-4114-ba41-36ce7469e741", "Snapshot Report {0:g}", "Default name used for recorded snapshot reports ({0:g}=placeholder for record date).");
            SnapshotReport.DefaultSnapshotReportUploadName = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Elements.Documents.SnapshotReport.DefaultUploadName", "1a6ce647-44cd-4689-81b8-3d3265c72860", "Snapshot Report #{1} {0:g}", "Default name used for uploaded snapshot reports ({0:g}=placeholder for record date, {1}=placeholder for record id).");
            FailureMarginReport.DefaultFailureMarginReportName = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Elements.Documents.FailureMargingReport.DefaultName", "dab6d3bf-9b52-4b0a-8f13-190b274ff330", "Failure Margin Report {0:g}", "Default name used for recorded failure margin reports ({0:g}=placeholder for record date).");
            FailureMarginReport.DefaultFailureMarginReportUploadName = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Elements.Documents.FailureMargingReport.DefaultUploadName", "07ef69e1-2d62-46e2-8723-707cf7477b18", "Failure Margin Report #{1} {0:g}", "Default name used for uploaded failure margin reports ({0:g}=placeholder for record date, {1}=placeholder for record id).");
            OscilloscopeRecording.DefaultOscilloscopeRecordingName = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Elements.Documents.OscilloscopeRecording.DefaultName", "535f7f79-0704-415d-9751-4437c3ee65e8", "Oscilloscope Recording {0:g}", "Default name used for recorded oscilloscope shots ({0:g}=placeholder for record date).");
            OscilloscopeRecording.DefaultOscilloscopeRecordingUploadName = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Elements.Documents.OscilloscopeRecording.DefaultUploadName", "e7d2f422-c64e-406c-8f5c-2d8b529c92cd", "Oscilloscope Recording #{1} {0:g}", "Default name used for uploaded oscilloscope shots ({0:g}=placeholder for record date, {1}=placeholder for record id).");
            HistoryRecording.DefaultHistoryRecordingName = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Elements.Documents.HistoryRecording.DefaultName", "d7424abf-186a-4a3a-bfcc-d1adaa8dd27c", "History Recording {0:g}", "Default name used for history recordings ({0:g}=placeholder for record date).");
            HistoryRecording.DefaultHistoryRecordingUploadName = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Elements.Documents.HistoryRecording.DefaultUploadName", "83a73963-62e8-41c9-bd5a-1ff23f32a652", "History Recording #{1} {0:g}", "Default name used for uploaded history recordings ({0:g}=placeholder for record date, {1}=placeholder for record id).");
            Note.DefaultNoteName = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Elements.Documents.Note.DefaultName", "4e492341-2637-476e-9e66-22ac26f7c168", "Note", "Default name used for newly created notes.");

            // Main menu
            this.menuProject.Text = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MainWindow.MainMenu.File.Caption", "08369bc1-40ab-4e7a-b4dc-d4a65a2bb7ac", "File", "File Menu text");
            this.menuitemNewProject.Text = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MainWindow.MainMenu.File.NewProject.Caption", "a86aef65-2ba9-4454-8775-e1ae6f233cac", "New project...", "Menu item New project file");
            this.menuitemOpenProject.Text = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MainWindow.MainMenu.File.OpenProject.Caption", "e9c067dd-a1cb-4874-8cc6-4bef49a1fe4b", "Open project...", "Menu item Open project file");
            this.menuitemRecentlyOpenedProjects.Text = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MainWindow.MainMenu.File.RecentlyOpenedProjects.Caption", "9f18f234-14d8-41a0-97f2-7e17e767f83a", "Recently opened projects", "Menu item recently opened projects menu");
            this.menuitemExit.Text = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MainWindow.MainMenu.File.Exit.Caption", "ddcbb284-8e29-4a7c-9bdb-fa1f015126a6", "Exit", "Menu item Exit application");

            this.menuitemNewProject.Image = localizationResourceManager.GetImage("Briririx.Fdh1.Shared.Images", "MainWindow.MainMenu.File.NewProject.Image", "45460a05-9c7d-4c86-8fce-8e2a9a7a18cd");
            this.menuitemOpenProject.Image = localizationResourceManager.GetImage("Briririx.Fdh1.Shared.Images", "MainWindow.MainMenu.File.OpenProject.Image", "605a61c3-cbf4-4f94-a351-73a36dddce0a");

            this.menuFdh1.Text = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MainWindow.MainMenu.Fdh1.Caption", "c60f4c78-61cc-4e44-b5c9-3f9c6bb50c1d", "FDH-1", "Caption of menu where the available FDH1 devices are shown");

            this.menuHelp.Text = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MainWindow.MainMenu.Help.Caption", "269a559c-244b-42bb-b022-65b2190570c3", "Help", "Caption of help menu");
            this.menuitemHelp.Text = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MainWindow.MainMenu.Help.Help.Caption", "88b6f597-06d4-46b3-a7e4-e52fbdf03d45", "Help...", "Menu item show help");
            this.menuitemAbout.Text = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MainWindow.MainMenu.Help.About.Caption", "53851127-f79c-4667-85dc-516e6d2305f3", "About...", "Menu item show about dialog");

            this.menuitemHelp.Image = localizationResourceManager.GetImage("Briririx.Fdh1.Shared.Images", "MainWindow.MainMenu.Help.Help.Image", "87796af3-60cd-46a7-a403-632ddb628ef2");
            this.menuitemAbout.Image = localizationResourceManager.GetImage("Briririx.Fdh1.Shared.Images", "MainWindow.MainMenu.Help.About.Image", "93a0251c-baca-40a5-979b-b9ff98374e36");

            // Tab cards

            //DatabaseManagement
            this.tabpageDatabase.Image = localizationResourceManager.GetImage("Briririx.Fdh1.Shared.Images", "MainWindow.TabControl.DatabaseTab.Image", "f891a4b9-3fea-4b76-81ec-3ea6bd5f7869");
            this.tabpageDatabase.Text = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MainWindow.TabControl.DatabaseTab.Caption", "afc8c324-a548-42fc-a3c4-98b90a703d87", "Segment Database", "Caption Tabcard showing the database management control");

            // No database opened message
            this.tabpageNoDatabase.Image = localizationResourceManager.GetImage("Briririx.Fdh1.Shared.Images", "MainWindow.TabControl.DatabaseTab.Image", "423230ef-c8ef-4af4-9618-8a3deaa8cf7a");
            this.tabpageNoDatabase.Text = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MainWindow.TabControl.DatabaseTab.Caption", "53fb4aeb-04f7-4746-80d1-98b40dfae653", "Segment Database", "Caption Tabcard showing the database management control");
            this.tabpageNoDatabase.AdditionalTabText = " ";
            this.pictureboxNoDatabase.Image = this._resourceManager.GetImage("Briririx.Fdh1.Shared.Images", "MainWindow.TabControl.NoDatabaseTab.ContentImage", "321c4e2e-3a9f-4d23-8168-b5c39f913013");
            this.labelNoDatabase.Text = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MainWindow.TabControl.NoDatabaseTab.ContentText", "616e17d8-62b7-4d96-b965-45aae749db40", "No database opened.\r\n\r\nPlease open or create a database to work with FDH-1.", "Text shown on Tabpage shown when no database is opened");

            //Fdh1 Tabcard
            this.tabpageFdh1.Image = localizationResourceManager.GetImage("Briririx.Fdh1.Shared.Images", "MainWindow.TabControl.Fdh1Tab.Image", "c3278e61-47b0-48af-8107-be87764776bc");
            this.tabpageFdh1.Text = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MainWindow.TabControl.Fdh1Tab.Caption", "7c18dd00-d361-4234-9060-d7a7168e8b52", "FDH-1", "Caption Tabcard showing the FDH1 Online GUI");

            // FDH-1 not connected tab
            this.tabpageFdh1NotConnected.Image = localizationResourceManager.GetImage("Briririx.Fdh1.Shared.Images", "MainWindow.TabControl.Fdh1NotConnectedTab.Image", "c1d647c5-de6a-4e57-af25-b1481ce6d3aa");
            this.tabpageFdh1NotConnected.Text = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MainWindow.TabControl.Fdh1NotConnectedTab.Caption", "d5b138b9-731b-45af-82bc-3a616ab32fcd", "FDH-1", "Caption Tabcard showing the FDH1 Online GUI");
            this.tabpageFdh1NotConnected.AdditionalTabText = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MainWindow.TabControl.Fdh1NotConnectedTab.AdditionalText", "e78ea3fa-9534-48bb-9646-c82c2bc32f8a", "Not connected", "Caption Tabcard showing the FDH1 Online GUI");
            this.pictureboxFdh1NotConnected.Image = this._resourceManager.GetImage("Briririx.Fdh1.Shared.Images", "MainWindow.TabControl.Fdh1NotConnectedTab.ContentImage", "67355690-81bb-43a6-99dc-5243140b0171");
            this.labelFdh1NotConnected.Text = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MainWindow.TabControl.Fdh1NotConnectedTab.ContentText", "e3ea3ead-6ac7-45e8-8189-a48f5fc7634a", "FDH-1 not connected.\r\n\r\nPlease connect a FDH-1 or (if available) chose another device from menu to use online functionality.", "Text shown on Tabpage shown when current FDH-1 cannot be connected");

            // The ellipsis is appended after lookup, so it is not part of the translated text.
            this.linklabelFdh1NotConnectedStartFwUpdate.Text = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "MainWindow.TabControl.Fdh1NotConnectedTab.StartFirmwareUpdateLink", "d7f5d812-4b0d-4859-8a78-9d359eb8aa83", "Start Firmware Update", "Link shown on Tabpage to start firmware update when current FDH-1 cannot be connected but it is detected that the device is waiting in bootlader") + "...";

            // Dialog boxes
            this.dialogOpenProject.Title = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "DialogOpenProjectFile.Title", "64b325de-c612-4512-ac95-51cbcc5bcd8c", "Open FDH-1 Project file", "Title for open Project File dialog");
            // Both file dialogs offer the *.fdh1 project filter followed by all files.
            this.dialogOpenProject.Filter = FileDialogFilterGenerator.Generate(this._resourceManager,
                                            new FilterItem(localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "ProjectFileFormat.DialogDescription", "412eebf5-4d32-4357-8a26-6ded368614f6", "FDH-1 Project file", "Description of project file format for dialogs (only description, format (*.XXX) is added automatically)"), "*.fdh1"), new FilterItem(FileFormat.AllFiles));
            this.dialogCreateNewProject.Title = localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "DialogCreateNewProject.Title", "3ef3b3ce-00e3-4742-a909-796bb5770d70", "Create new FDH-1 Project file", "Title for create Project File dialog");
            this.dialogCreateNewProject.Filter = FileDialogFilterGenerator.Generate(this._resourceManager,
                                            new FilterItem(localizationResourceManager.GetString("Briririx.Fdh1.Shared.Strings", "ProjectFileFormat.DialogDescription", "129ee445-f744-4877-892d-a83b16c91361", "FDH-1 Project file", "Description of project file format for dialogs (only description, format (*.XXX) is added automatically)"), "*.fdh1"), new FilterItem(FileFormat.AllFiles));
        }

        public IDatabase Database
        {
            // The database view control, handed out as IDatabase.
            get { return this.dataBaseManagement; }
        }

        /// <summary>
        ///  Some offline function needs to access the Document manager
        /// </summary>
        public IDocumentManager DocumentManager
        {
            // Handed out as the IDocumentManager interface.
            get { return this._documentManager; }
        }

        /// <summary>
        /// Gets the data sync helper class.
        /// </summary>
        public ISyncInfo SyncInfo
        {
            // Null while no project is open, including after a failed open.
            get { return this._fdh1SyncInfo; }
        }

        /// <summary>
        /// Indicates if an modal function is running.
        /// </summary>
        public bool ModalFunctionRunning
        {
            // True from the moment Sequence_OpenGui creates the dialog until its FormClosed
            // handler clears the field.
            get { return this._modalDialog != null; }
        }
        
        /// <summary>
        /// Method activates a segment and optionally switches to the FDH-1 tab.
        /// </summary>
        /// <param name="segmentUuid">The segment to activate.</param>
        /// <param name="switchToFdh1Tab">Select the FDH-1 tab afterwards.</param>
        public bool ActivateSegment(Guid segmentUuid, bool switchToFdh1Tab = false)
        {
            // Acts only while connected and returns false otherwise; true means the activation has
            // started, not that it succeeded.
            if (this._isConnected)
            {
                var context = new SequenceContext(this._hostManager.SequenceDomain);
                this.Sequence_ActivateSegment(context, segmentUuid);
                if (switchToFdh1Tab)
                    tabcontrolMain.SelectedTabPage = tabpageFdh1;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Opens custom segment configuration ui.
        /// </summary>
        /// <param name="segmentUuid">Segment to edit.</param>
        public void EditSegment(Guid segmentUuid)
        {
            // The customized segment opens its own GUI; every other segment opens the offline
            // parameterization, except the unspecific one, which the Require rules out.
            DbC.Require(this, segmentUuid != Fdh1Const.UnspecificSegmentUuid, "Edit segment is not possible on unspecific segment");

            if (segmentUuid == Fdh1Const.CustomizedSegmentUuid)
                this.OpenCustomizedParameterization(this.dataBaseManagement.GetSegment(segmentUuid));
            else
                this.OpenOfflineParameterization(this.dataBaseManagement.GetSegment(segmentUuid));
        }

        /// <summary>
        /// Selects the segment in the database management and shows the database tab.
        /// </summary>
        /// <param name="segmentUuid">Segment to show.</param>
        public void OpenSegmentInDatabaseManagement(Guid segmentUuid)
        {
            // Selects the segment in the tree, then brings the database tab to the front.
            this.dataBaseManagement.SelectElement(this.dataBaseManagement.GetSegment(segmentUuid));
            tabcontrolMain.SelectedTabPage = tabpageDatabase;
        }

        /// <summary>
        /// Method creates the select target dialog and return the selected segment.
        /// </summary>
        /// <param name="showUnspecificSegment">show the unspecific segment as selectable (commissioning/offline-online)</param>
        /// <param name="showCustomizedSegment">show the customized segment as selectable (offline-online)</param>
        public Segment SelectSegmentFromDialog(bool showUnspecificSegment, bool showCustomizedSegment)
        {
            // Requires an open project. Only segments pass the selection check, so the cast on OK
            // holds; null means the dialog was cancelled.
            var dialog = new SelectTargetDialog();
            dialog.Initialize(null, null, this._resourceManager);

            dialog.SetDatabaseRoot(this._projectFile.GetRoot(), this._documentManager);
            dialog.VisibleTreeElements = Fdh1Treeview.TreeElements.OnlySegmentsAndFolders;
            dialog.ShowUnspecificSegment = showUnspecificSegment;
            dialog.ShowCustomizedSegment = showCustomizedSegment;
            dialog.ValidateSelection = (item) => { return item is Segment; };
            ModalDialogManager mdm = new ModalDialogManager(this, true);
            mdm.ShowCustomDialog(dialog); 
            
            if (dialog.DialogResult == DialogResult.OK)
            {
                return (Segment)dialog.SelectedItem;
            }
            return null;
        }

        /// <summary>
        /// Gui callback for disable controls and show wait cursor.
        /// Each call must have its EnableGui counterpart.
        /// </summary>
        public void DisableGui()
        {
            // Calls from other threads are passed to the GUI thread with a blocking Invoke, so the
            // counter changes only on that thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.DisableGui));
                return;
            }
            // Example: two nested calls raise the counter to 2, but only the first stores the
            // focus and disables the form; it comes back only after the second EnableGui.
            if (this._disableCounter == 0)
            {
                this._cachedFocusControl = Win32API.GetFocus();
                this.Enabled = false;
                this.Cursor = Cursors.WaitCursor;
            }
            this._disableCounter++;
        }

        /// <summary>
        /// Gui callback for enabling controls and setting arrow cursor again.
        /// Has to be called counterparting to DisableGui.
        /// </summary>
        public void EnableGui()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.EnableGui));
                return;
            }
            this._disableCounter--;
            // An EnableGui without a matching DisableGui would make the counter negative, which
            // this Require rejects.
            DbC.Require(this, this._disableCounter >= 0, "Disabled Counter must be positive! Called more Enable than Disable");
            if (this._disableCounter == 0)
            {
                this.Enabled = true;
                this.RestoreFocusedControl();
                this._cachedFocusControl = IntPtr.Zero;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// SetFocus returns the previously focused handle, or zero when nothing had focus or the
        /// call failed; with no cached handle or a zero result the form itself takes focus.
        /// </summary>
        private void RestoreFocusedControl()
        {
            IntPtr oldCtrl = IntPtr.Zero;
            if (this._cachedFocusControl != IntPtr.Zero)
                oldCtrl = Win32API.SetFocus(this._cachedFocusControl);

            if (oldCtrl == IntPtr.Zero)
                this.Focus();
        }

        /// <summary>
        /// CallBack method for hosts, so that they can open own GUIs.
        /// </summary>
        /// <param name="sender">Host which is opening the GUI.</param>
        /// <param name="controlInfo">Control and related FunctionName that shall be opened.</param>
        /// <param name="handle">An identifier for the function call.</param>
        private void Sequence_OpenGui_Impl_2B7C3E11(SequenceContext context, IHost sender, ControlInformation controlInfo, FunctionInstanceHandle handle)
        {
            // The online GUI is docked into the device tab and the sequence finishes. Any other
            // GUI disables the main form and is shown in a new ModalHostForm captioned with the
            // function's localized name. FirmwareUpdate stops host communication first; OfflineGui
            // and CustomizedSegmentGui first obtain the data access server and append the segment
            // label to the caption. ModalDialogOnFormClosed supplies the matching EnableGui.
            String captionBase = null;
            FunctionDescriptor fd = null;
            IDataAccessServer dataAccessServer = null;
            SegmentEditArgs seaUpd = default(SegmentEditArgs);
            SegmentEditArgs sea = default(SegmentEditArgs);
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            int position = context.ExecutionPosition;
            if (position != 0)
            {
                sea = (SegmentEditArgs)context.PopObject();
                seaUpd = (SegmentEditArgs)context.PopObject();
                dataAccessServer = (IDataAccessServer)context.PopObject();
                fd = (FunctionDescriptor)context.PopObject();
                captionBase = (String)context.PopObject();
            }
            if (position > 1) throw new ExecutionFinishedException();

            bool dataAccessRequested = false;
            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                DbC.Assert(this, sender is Fdh1Host, "Only hosts from type Fdh1Host supported");
                controlInfo.Control.Dock = DockStyle.Fill;
                // Each GUI is interested in callbacks
                if (controlInfo.Control is IHostFormCallbacksClient)
                    (controlInfo.Control as IHostFormCallbacksClient).RegisterIHostFormCallbacks(this);

                if (controlInfo.FunctionName == "OnlineGui") // Online GUI
                {
                    // Only one online GUI may exist at a time; Sequence_CloseGui clears the handle
                    // again.
                    DbC.Require(this, this._onlineGuiHandle == null, "Online Gui already opened");
                    this._onlineGuiHandle = handle;
                    // Online GUI is always shown in the Online tab card and not modal
                    this.tabpageFdh1.Controls.Add(controlInfo.Control);
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }

                // Display dialog
                this.DisableGui();

                // show the descriptor name if it is not empty (e.g. firmware update has no name in desccriptor)
                captionBase = String.Empty;
                fd = this._hostManager.GetFunction(controlInfo.FunctionName);
                // A function without a descriptor leaves the caption empty before any segment
                // label is added.
                if (!ReferenceEquals(fd, null))
                    captionBase = this._hostManager.ResourceManager.GetString(fd.Name);

                if (controlInfo.FunctionName == "FirmwareUpdate")
                {
                    // Suspend monitoring
                    sender.SetCommEnabled(false);
                }
                else if ((controlInfo.FunctionName == "OfflineGui") || (controlInfo.FunctionName == "CustomizedSegmentGui"))
                {
                    // We need a valid base snapshot for all offline parameters, request data access service.
                    // The offline parameters are used for parameter configuration and also for segment checking
                    ((Fdh1Host)sender).Sequence_RequestDAService(context.NewChild(), OfflineParametersPort);
                    context.Yield();
                    if (context.WaitForResponse(1))
                    {
                        context.PushObject(captionBase);
                        context.PushObject(fd);
                        context.PushObject(dataAccessServer);
                        context.PushObject(seaUpd);
                        context.PushObject(sea);
                        context.SequenceParameters[0] = sender;
                        context.SequenceParameters[1] = controlInfo;
                        context.SequenceParameters[2] = handle;
                        return;
                    }
                    context.BreakAfterYield = true;
                    dataAccessRequested = true;
                }
            }

            // Runs on resume at position 1 or straight after a synchronous response; the response
            // result is the data access server. The edit arguments must already name a segment,
            // set by the Open...Parameterization method that started this function.
            if (position == 1 || dataAccessRequested)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                DbC.AssertResponseSuccess(this, context);
                dataAccessServer = (IDataAccessServer)context.ExecutionResult.Result.ToObject();
                bool segmentKnown = false;
                if (this._offlineEditArgs.HasValue)
                {
                    sea = this._offlineEditArgs.Value;
                    segmentKnown = sea.Segment != null;
                }
                DbC.Require(this, segmentKnown, "Expected to already know the target segment!");
                // Struct copy: the server is set on a copy, and the copy is stored back into the
                // field.
                seaUpd = this._offlineEditArgs.Value;
                seaUpd.DataAccessServer = dataAccessServer;
                this._offlineEditArgs = seaUpd;

                // Example: caption base "Name" for a segment labelled "Seg_1" becomes "Name
                // (Seg_1)".
                captionBase += " (" + seaUpd.Segment.Label + ")";
            }

            DbC.Require(this, this._modalDialog == null, "Modal Dialog already opened");
            // The dialog remembers host and handle so that closing it can cancel exactly this
            // function.
            this._modalDialog = new ModalHostForm(sender, handle);
            this._modalDialog.ClientSize = controlInfo.Control.Size;
            this._modalDialog.Controls.Add(controlInfo.Control);
            this._modalDialog.Text = captionBase;
            this._modalDialog.FormClosing += this.ModalDialogOnFormClosing;
            this._modalDialog.FormClosed += this.ModalDialogOnFormClosed;
            // Owned by the main form, so it stays above it.
            this._modalDialog.Show(this); // Non Modal (see enable/disable, which prevents user input)

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }                
        [SequenceImplementationFound]
        private void Sequence_OpenGui_Proxy_2B7C3E11(SequenceContext context)
        {
           object[] parameters = context.SequenceParameters;
           this.Sequence_OpenGui_Impl_2B7C3E11(context, (IHost)parameters[0], (ControlInformation)parameters[1], (FunctionInstanceHandle)parameters[2]);
        }

        public void Sequence_OpenGui(SequenceContext context, IHost sender, ControlInformation controlInfo, FunctionInstanceHandle handle)
        {
            SequenceFunction sequence = new SequenceFunction(this.Sequence_OpenGui_Proxy_2B7C3E11);
            if (object.ReferenceEquals(context, null)) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequence;
            CoRoutine.ExecuteSequence(context, new object[] { sender, controlInfo, handle });
        }

        /// <summary>
        /// Ensure that the modal dialog is closed by terminating the function that is running.
        /// </summary>
        /// <param name="sender">Modal dialog.</param>
        /// <param name="e">Closing event.</param>
        private void ModalDialogOnFormClosing(object sender, FormClosingEventArgs e)
        {
            // While the GUI control is still inside, the close is cancelled and the host is asked
            // to cancel the function; the host then calls Sequence_CloseGui, which empties and
            // closes the dialog, and that close passes because no controls remain.
            DbC.Require(this,sender == this._modalDialog, "wrong sender");

            if (this._modalDialog.Controls.Count > 0)
            {
                e.Cancel = true;
                var host = this._modalDialog.Host;
                var handle = this._modalDialog.FunctionInstanceHandle;
                var context = new SequenceContext(this._hostManager.SequenceDomain);
                host.Sequence_CancelFunction(context, handle);
                // the host closes the GUI via Sequence_CloseGui, which closes the dialog.
            }
        }

        /// <summary>
        /// For OfflineGui and CustomizedSegmentGui the edited data is stored first through
        /// Sequence_OfflineParameterizationClosed. Then the online GUI's controls leave the device
        /// tab, tool strips excepted; any other GUI leaves the dialog, the dialog closes,
        /// communication resumes after a firmware update and the offline host is terminated. The
        /// GUI control is disposed on both paths.
        /// </summary>
        private void Sequence_CloseGui_Impl_CD1B78DB(SequenceContext context, IHost sender, ControlInformation controlInfo, FunctionInstanceHandle handle)
        {
            Int32 q = 0;
            SequenceContext terminateHostContext = null;
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            int position = context.ExecutionPosition;
            if (position != 0)
            {
                terminateHostContext = (SequenceContext)context.PopObject();
                q = (Int32)context.PopObject();
            }
            if (position > 1) throw new ExecutionFinishedException();

            bool parameterizationClosed = false;
            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                DbC.Assert(this, sender is Fdh1Host, "Only hosts from type Fdh1Host supported");

                // The offline and customized segment GUIs store their results in the database
                if ((controlInfo.FunctionName == "OfflineGui") || (controlInfo.FunctionName == "CustomizedSegmentGui"))
                {
                    this.Sequence_OfflineParameterizationClosed(context.NewChild(), sender);
                    context.Yield();
                    if (context.WaitForResponse(1))
                    {
                        context.PushObject(q);
                        context.PushObject(terminateHostContext);
                        context.SequenceParameters[0] = sender;
                        context.SequenceParameters[1] = controlInfo;
                        context.SequenceParameters[2] = handle;
                        return;
                    }
                    context.BreakAfterYield = true;
                    parameterizationClosed = true;
                }
            }

            if (position == 1 || parameterizationClosed)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            }

            if (handle.Equals(this._onlineGuiHandle))
            {
                // Online GUI ClosedFunction called
                // maintain all plugin controls, because there may be plugin controls from other hosts
                for (q = this.tabpageFdh1.Controls.Count - 1; q >= 0; q--) // Iterate backwards to support changing collection
                {
                    if (!(this.tabpageFdh1.Controls[q] is ToolStrip))
                        this.tabpageFdh1.Controls.RemoveAt(q);
                }
                this._onlineGuiHandle = null;
            }
            else
            {
                // modal gui closed
                this._modalDialog.Controls.Clear();

                this._modalDialog.Close();

                if (controlInfo.FunctionName == "FirmwareUpdate")
                {
                    // After FW update host should restart commmunication
                    sender.SetCommEnabled(true);
                }

                // Terminate the offline host, it is not needed anymore.
                terminateHostContext = new SequenceContext(this._hostManager.SequenceDomain);
                // Runs in its own context; this sequence does not wait for the termination.
                this._hostManager.Sequence_TerminateOfflineHost(terminateHostContext);
            }

            // The control of the GUI is not needed anymore, we can delete it.
            controlInfo.Control.Dispose();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
        [SequenceImplementationFound]
		private void Sequence_CloseGui_Proxy_CD1B78DB(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			// Unpacks host, control information and handle in the order they were stored.
			this.Sequence_CloseGui_Impl_CD1B78DB(context, (IHost)parameters[0], (ControlInformation)parameters[1], (FunctionInstanceHandle)parameters[2]);
		}

		public void Sequence_CloseGui(SequenceContext context, IHost sender, ControlInformation controlInfo, FunctionInstanceHandle handle)
		{
			SequenceFunction sequence = new SequenceFunction(this.Sequence_CloseGui_Proxy_CD1B78DB);
			if (object.ReferenceEquals(context, null)) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequence;
			CoRoutine.ExecuteSequence(context, new object[] { sender, controlInfo, handle });
		}
        
        /// <summary>
        /// Ensure that the modal dialog is closed correctly.
        /// </summary>
        /// <param name="sender">Modal dialog.</param>
        /// <param name="e">Closed event.</param>
        private void ModalDialogOnFormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the dialog reference and supplies the EnableGui matching the DisableGui in
            // Sequence_OpenGui; Sequence_CloseGui must have emptied the dialog before.
            DbC.Require(this, sender == this._modalDialog, "wrong sender");
            DbC.Require(this, this._modalDialog.Controls.Count == 0, "Modal dialog has not been handled in Sequence_CloseGui()");

            this._modalDialog = null;
            EnableGui();
        }

        /// <summary>
        /// Method is called when segment cusomized configuration dialog should be opened.
        /// </summary>
        /// <param name="segment">The segment to configure.</param>
        private void OpenCustomizedParameterization(Segment segment)
        {
            // Records the segment as edit target, then starts the customized segment GUI on an
            // offline host with the segment's base snapshot as InitData and an empty CommPort; a
            // second edit while one is in progress is refused here.
            DbC.Require(this, !this._offlineEditArgs.HasValue, "");
            this._offlineEditArgs = new SegmentEditArgs(segment);

            string xml;
            uint rev;
            segment.GetBaseSnapshot(out xml, out rev);

            var invokeData = this.CreateInitArguments(false);
            WriteRequestData[] write = new WriteRequestData[]
                {
                    new WriteRequestData(new DataObjectReferenceValue("BaseSnapshot"), 1000, new GenericValue<Fdh1BaseSnapshotValue>(new Fdh1BaseSnapshotValue(xml, rev)))
                };
            invokeData.Add("InitData", SerializationHelper.Serialize(write));

            var context = new SequenceContext(this._hostManager.SequenceDomain);
            this._hostManager.Sequence_ExecuteOfflineFunction(context, "CustomizedSegmentGui", invokeData, null);
        }

        /// <summary>
        /// Method is called when segment offline parameterization dialog should be opened.
        /// </summary>
        /// <param name="segment">The segment to configure.</param>
        private void OpenOfflineParameterization(Segment segment)
        {
            // Same flow as the customized case, with more data: the content of the segment's
            // segment checker file (empty if it has none) and the label and content of its most
            // current commissioning report. 1000 to 1003 are the client references of the four
            // writes.
            DbC.Require(this, !this._offlineEditArgs.HasValue, "");
            this._offlineEditArgs = new SegmentEditArgs(segment);

            string xml, cfcwdLabel;
            uint rev;
            Document cfcwd;
            IEnumerable<Document> cwrs;

            cwrs = segment.GetDocuments(SqlDatabaseDef.Documents.Type_Values.SegmentChecker); // There is always exact only one segment checker file
            cfcwdLabel = String.Empty;
            foreach (var cfcwr in cwrs)
            {
                // Only the first file is read; the loop ends after one pass.
                cfcwdLabel = System.Text.Encoding.UTF8.GetString(cfcwr.GetData());
                break;
            }
            segment.GetBaseSnapshot(out xml, out rev);

            // pass the latest commissioning report of the segment
            string project = string.Empty;
            string cwr = string.Empty;
            cfcwd = segment.GetMostCurrentDocument(SqlDatabaseDef.Documents.Type_Values.CommissioningWizardReport);
            if (cfcwd != null)
            {
                project = cfcwd.Label;
                cwr = System.Text.UTF8Encoding.UTF8.GetString(cfcwd.GetData());
            }

            var invokeData = this.CreateInitArguments(false);
            WriteRequestData[] write = new WriteRequestData[]
                {
                    new WriteRequestData(new DataObjectReferenceValue("BaseSnapshot"), 1000, new GenericValue<Fdh1BaseSnapshotValue>(new Fdh1BaseSnapshotValue(xml, rev))),
                    new WriteRequestData(new DataObjectReferenceValue("SegmentCheckerProject"), 1001, new StringValue(cfcwdLabel)),
                    new WriteRequestData(new DataObjectReferenceValue("LatestCommissioningLabel"), 1002, new StringValue(project)),
                    new WriteRequestData(new DataObjectReferenceValue("LatestCommissioning"), 1003, new StringValue(cwr))
                };
            invokeData.Add("InitData", SerializationHelper.Serialize(write));

            var context = new SequenceContext(this._hostManager.SequenceDomain);
            this._hostManager.Sequence_ExecuteOfflineFunction(context, "OfflineGui", invokeData, null);
        }

        /// <summary>
        /// Called when the offline parameterization control is about to be closed.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="sender">The sender.</param>
        /// <exception cref="ExecutionNotStartedException"></exception>
        /// <exception cref="ExecutionFinishedException"></exception>
        private void Sequence_OfflineParameterizationClosed_Impl_62A8A5BB(SequenceContext context, IHost sender)
        {
            // Reads BaseSnapshot and CommissioningType from the offline GUI's data access server,
            // releases the service, stores the commissioning status and, when the XML differs,
            // saves the snapshot as the next revision. Example: stored revision 5 and an edited
            // snapshot give revision 6; an unchanged snapshot keeps 5. Clearing _offlineEditArgs
            // at the end allows the next edit.
            DataReference[] requestKeys = null;
            BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataAccessService.DataAccessClientData.ReadDataObjectsResponse rsp = null;
            String snapshotXml = null;
            I32Value topoHint = null;
            String curXml = null;
            UInt32 curRev = 0;
            DataReference[] keys = null;
            SegmentEditArgs readArgs = default(SegmentEditArgs);
            SegmentEditArgs statusArgs = default(SegmentEditArgs);
            SegmentEditArgs snapshotArgs = default(SegmentEditArgs);
            SegmentEditArgs updateArgs = default(SegmentEditArgs);
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            int position = context.ExecutionPosition;
            if (position != 0)
            {
                updateArgs = (SegmentEditArgs)context.PopObject();
                snapshotArgs = (SegmentEditArgs)context.PopObject();
                statusArgs = (SegmentEditArgs)context.PopObject();
                readArgs = (SegmentEditArgs)context.PopObject();
                keys = (DataReference[])context.PopObject();
                curRev = (UInt32)context.PopObject();
                curXml = (String)context.PopObject();
                topoHint = (I32Value)context.PopObject();
                snapshotXml = (String)context.PopObject();
                rsp = (BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataAccessService.DataAccessClientData.ReadDataObjectsResponse)context.PopObject();
                requestKeys = (DataReference[])context.PopObject();
            }
            if (position > 2) throw new ExecutionFinishedException();

            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                DbC.Require(this, this._offlineEditArgs.HasValue, "");
                keys = new DataReference[]
                    {
                        new DataReference(new DataObjectReferenceValue("BaseSnapshot"), 1),
                        new DataReference(new DataObjectReferenceValue("CommissioningType"), 2)
                    };
                requestKeys = keys;

                // Read the current snapshot and the current commissioning state
                readArgs = this._offlineEditArgs.Value;
                // The read is issued with this context's request identifier, and the sequence then
                // yields until the response arrives.
                readArgs.DataAccessServer.ReadDataObjectsRequest(context.RequestIdentifier, requestKeys);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    context.PushObject(requestKeys);
                    context.PushObject(rsp);
                    context.PushObject(snapshotXml);
                    context.PushObject(topoHint);
                    context.PushObject(curXml);
                    context.PushObject(curRev);
                    context.PushObject(keys);
                    context.PushObject(readArgs);
                    context.PushObject(statusArgs);
                    context.PushObject(snapshotArgs);
                    context.PushObject(updateArgs);
                    context.SequenceParameters[0] = sender;
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (position <= 1)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                DbC.AssertResponseSuccess(this, context);
                DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataAccessService.DataAccessClientData.ReadDataObjectsResponse));
                rsp = context.ExecutionResult.Result as BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataAccessService.DataAccessClientData.ReadDataObjectsResponse;

                // Values come back in request order: index 0 is BaseSnapshot, index 1
                // CommissioningType.
                snapshotXml = (rsp.DataObjects[0].Value as GenericValue<Fdh1BaseSnapshotValue>).Value.Data;
                topoHint = (I32Value)(rsp.DataObjects[1].Value);

                // Release/remove it from the data access share. We do not need it anymore. Everything is already read.
                sender.Sequence_ReleaseService(context.NewChild(), OfflineParametersPort, typeof(IDataAccessServer));
                context.Yield();
                if (context.WaitForResponse(2))
                {
                    context.PushObject(requestKeys);
                    context.PushObject(rsp);
                    context.PushObject(snapshotXml);
                    context.PushObject(topoHint);
                    context.PushObject(curXml);
                    context.PushObject(curRev);
                    context.PushObject(keys);
                    context.PushObject(readArgs);
                    context.PushObject(statusArgs);
                    context.PushObject(snapshotArgs);
                    context.PushObject(updateArgs);
                    context.SequenceParameters[0] = sender;
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            DbC.AssertResponseSuccess(this, context);
            // Read database and write updated values to database
            statusArgs = this._offlineEditArgs.Value;
            // CommissioningType is mapped to the database's segment state before it is stored.
            statusArgs.Segment.SetCommissionedStatus(DatabaseHelper.ConvertSegmentState_DM2DB((CommissioningTypeEnum)topoHint.Value));
	
            snapshotArgs = this._offlineEditArgs.Value;
            snapshotArgs.Segment.GetBaseSnapshot(out curXml, out curRev);

            if (snapshotXml != curXml)
            {
                curRev++;
                updateArgs = this._offlineEditArgs.Value;
                updateArgs.Segment.SetBaseSnapshot(snapshotXml, curRev);
            }

            // No more information needs to be stored during GUI open
            this._offlineEditArgs = null;

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
        [SequenceImplementationFound]
        [SynchronousExecutionAllowed] // the offline port answers the read before the yield
		private void Sequence_OfflineParameterizationClosed_Proxy_62A8A5BB(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			this.Sequence_OfflineParameterizationClosed_Impl_62A8A5BB(context, (IHost)parameters[0]);
		}
		
		/// <summary>
		/// Called when the offline parameterization control is about to be closed.
		/// </summary>
		private void Sequence_OfflineParameterizationClosed(SequenceContext context, IHost sender)
		{
			SequenceFunction sequence = new SequenceFunction(this.Sequence_OfflineParameterizationClosed_Proxy_62A8A5BB);
			if (object.ReferenceEquals(context, null)) context = new SequenceContext();
			if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = sequence;
			CoRoutine.ExecuteSequence(context, new object[] { sender });
		}

        /// <summary>
        /// Connects a message box's close callback to the sequence that showed it: the callback
        /// continues the sequence registered under the stored request identifier with success and
        /// the chosen DialogResult.
        /// </summary>
        private sealed class DialogHelper
        {
            private readonly Int32 _requestId;

            public DialogHelper(Int32 requestId)
            {
                this._requestId = requestId;
            }

            public void DialogClosed(object sender, DialogClosedEventArgs e)
            {
                CoRoutine.ContinueSequence(this._requestId, CoDIAException.Success, e.DialogResult);
            }
        }

        /// <summary>
        /// Shows a message box through a ModalDialogManager on the GUI thread and yields until
        /// DialogHelper continues the sequence with the DialogResult; a resume at position 1 only
        /// checks the thread and finishes.
        /// </summary>
        [SynchronousExecutionAllowed]
        private void Sequence_ShowInputDialog_Impl_F9F12841(SequenceContext context, IHost sender, String text, String caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            ModalDialogManager md = null;
            DialogHelper helper = null;
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            int position = context.ExecutionPosition;
            if (position != 0)
            {
                helper = (DialogHelper)context.PopObject();
                md = (ModalDialogManager)context.PopObject();
            }
            if (position > 1) throw new ExecutionFinishedException();
            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                DbC.Assert(this, !this.InvokeRequired, "ShowInputDialog has to be called from GUI thread");
                DbC.AssertCurrentThreadIsGuiThread(this);
                md = new ModalDialogManager(this, true);
                helper = new DialogHelper(context.RequestIdentifier);
                md.ShowMessageBox(text, caption, buttons, icon, defaultButton, helper.DialogClosed);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    context.PushObject(md);
                    context.PushObject(helper);
                    context.SequenceParameters[0] = sender;
                    context.SequenceParameters[1] = text;
                    context.SequenceParameters[2] = caption;
                    context.SequenceParameters[3] = buttons;
                    context.SequenceParameters[4] = icon;
                    context.SequenceParameters[5] = defaultButton;
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            DbC.AssertCurrentThreadIsGuiThread(this);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_ShowInputDialog_Proxy_F9F12841(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            this.Sequence_ShowInputDialog_Impl_F9F12841(context, (IHost)parameters[0], (String)parameters[1], (String)parameters[2], (MessageBoxButtons)parameters[3], (MessageBoxIcon)parameters[4], (MessageBoxDefaultButton)parameters[5]);
        }

		/// <summary>
		///  CallBack method used when a host needs to show a message box with a question from the GUI thread
		/// </summary>
		public void Sequence_ShowInputDialog(SequenceContext context, IHost sender, String text, String caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			SequenceFunction sequence = new SequenceFunction(this.Sequence_ShowInputDialog_Proxy_F9F12841);
			if (object.ReferenceEquals(context, null)) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequence;
			CoRoutine.ExecuteSequence(context, new object[] { sender, text, caption, buttons, icon, defaultButton });
		}
        
        /// <summary>
        /// CallbBack method used when a host needs to show an error message box.
        /// </summary>
        [SynchronousExecutionAllowed]
        private void Sequence_ShowErrorMessage_Impl_7A79D740(SequenceContext context, IHost sender, String text, String caption, MessageBoxIcon icon)
        {
            ModalDialogManager md = null;
            DialogHelper helper = null;
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            int position = context.ExecutionPosition;
            if (position != 0)
            {
                helper = (DialogHelper)context.PopObject();
                md = (ModalDialogManager)context.PopObject();
            }
            if (position > 1) throw new ExecutionFinishedException();
            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                DbC.Assert(this, !this.InvokeRequired, "ShowErrorMessage has to be called from GUI thread");
                DbC.AssertCurrentThreadIsGuiThread(this);
                // Pop might-be modal dialog
                md = new ModalDialogManager(this, true);
                helper = new DialogHelper(context.RequestIdentifier);
                md.ShowMessageBox(text, caption, MessageBoxButtons.OK, icon, helper.DialogClosed);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    context.PushObject(md);
                    context.PushObject(helper);
                    context.SequenceParameters[0] = sender;
                    context.SequenceParameters[1] = text;
                    context.SequenceParameters[2] = caption;
                    context.SequenceParameters[3] = icon;
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            DbC.AssertCurrentThreadIsGuiThread(this);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
        [SynchronousExecutionAllowed]
        [SequenceImplementationFound]
        private void Sequence_ShowErrorMessage_Proxy_7A79D740(SequenceContext context)
        {
           object[] parameters = context.SequenceParameters;
           this.Sequence_ShowErrorMessage_Impl_7A79D740(context, (IHost)parameters[0], (String)parameters[1], (String)parameters[2], (MessageBoxIcon)parameters[3]);
        }
        
        public void Sequence_ShowErrorMessage(SequenceContext context, IHost sender, String text, String caption, MessageBoxIcon icon)
        {
            // Public so hosts can report errors; a null context gets a fresh one, a disposed one
            // is refused.
            SequenceFunction sequence = new SequenceFunction(this.Sequence_ShowErrorMessage_Proxy_7A79D740);
            if (object.ReferenceEquals(context, null)) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequence;
            CoRoutine.ExecuteSequence(context, new object[] { sender, text, caption, icon });
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for components such as the tooltip; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PrireLin.Frameworks.GUIBase.ControlServices.AdvancedTooltip advancedTooltip;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuProject;
        private System.Windows.Forms.ToolStripMenuItem menuitemNewProject;
        private System.Windows.Forms.ToolStripMenuItem menuitemOpenProject;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuitemExit;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuitemHelp;
        private System.Windows.Forms.ToolStripMenuItem menuitemAbout;
        private System.Windows.Forms.OpenFileDialog dialogOpenProject;
        private System.Windows.Forms.SaveFileDialog dialogCreateNewProject;
        private System.Windows.Forms.ToolStripMenuItem menuFdh1;
        private System.Windows.Forms.ToolStripMenuItem menuitemRecentlyOpenedProjects;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        /// <summary>
        /// Device tab; holds the online GUI control and any tool strips while connected.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedVerticalTabPage tabpageFdh1;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedVerticalTabPage tabpageDatabase;
        /// <summary>
        /// Database view; its document events keep segment base snapshots in step.
        /// </summary>
        private Briririx.Fdh1.Shared.Controls.DataBaseManagement dataBaseManagement;
        /// <summary>
        /// Shown in place of the device tab while a project is open but no device is connected.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedVerticalTabPage tabpageFdh1NotConnected;
        /// <summary>
        /// The only visible fixed page while no project is open.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedVerticalTabPage tabpageNoDatabase;
        private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelNoDatabase;
        private PrireLin.Components.GUI.NativeControls.AdvancedPictureBox pictureboxNoDatabase;
        private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelFdh1NotConnected;
        private PrireLin.Components.GUI.NativeControls.AdvancedPictureBox pictureboxFdh1NotConnected;
        /// <summary>
        /// Starts the firmware update; hidden until UpdateFirmwareUpdateLinkVisibility shows it.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.AdvancedLinkLabel linklabelFdh1NotConnectedStartFwUpdate;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedVerticalTabControl tabcontrolMain;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the components container; the project file, device list and sync info
            // are released in the closing handler and in Sequence_OpenProjectFile.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the menu, both file dialogs, the vertical tab control with its four fixed pages
        /// and the database view, and wires the click and Closing handlers. Texts and images stay
        /// empty here and are set by LocalizeUI; the firmware link starts hidden and the device
        /// menu invisible.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.advancedTooltip = new PrireLin.Frameworks.GUIBase.ControlServices.AdvancedTooltip(this.components);
            this.labelNoDatabase = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.labelFdh1NotConnected = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.linklabelFdh1NotConnectedStartFwUpdate = new PrireLin.Components.GUI.NativeControls.AdvancedLinkLabel();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuProject = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemNewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemOpenProject = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemRecentlyOpenedProjects = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFdh1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.dialogOpenProject = new System.Windows.Forms.OpenFileDialog();
            this.dialogCreateNewProject = new System.Windows.Forms.SaveFileDialog();
            this.tabcontrolMain = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedVerticalTabControl();
            this.tabpageFdh1 = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedVerticalTabPage();
            this.tabpageFdh1NotConnected = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedVerticalTabPage();
            this.pictureboxFdh1NotConnected = new PrireLin.Components.GUI.NativeControls.AdvancedPictureBox();
            this.tabpageDatabase = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedVerticalTabPage();
            this.tabpageNoDatabase = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedVerticalTabPage();
            this.pictureboxNoDatabase = new PrireLin.Components.GUI.NativeControls.AdvancedPictureBox();
            this.dataBaseManagement = new Briririx.Fdh1.Shared.Controls.DataBaseManagement();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabcontrolMain)).BeginInit();
            this.tabcontrolMain.SuspendLayout();
            this.tabpageFdh1NotConnected.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxFdh1NotConnected)).BeginInit();
            this.tabpageDatabase.SuspendLayout();
            this.tabpageNoDatabase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxNoDatabase)).BeginInit();
            this.SuspendLayout();
            // 
            // labelNoDatabase
            // 
            this.advancedTooltip.SetAdvancedTooltipClientDetected(this.labelNoDatabase, true);
            this.labelNoDatabase.AutoSize = true;
            this.labelNoDatabase.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.labelNoDatabase.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelNoDatabase.Location = new System.Drawing.Point(64, 16);
            this.labelNoDatabase.Margin = new System.Windows.Forms.Padding(48, 0, 0, 0);
            this.labelNoDatabase.Name = "labelNoDatabase";
            this.labelNoDatabase.Size = new System.Drawing.Size(775, 3);
            this.labelNoDatabase.TabIndex = 1;
            // 
            // labelFdh1NotConnected
            // 
            this.advancedTooltip.SetAdvancedTooltipClientDetected(this.labelFdh1NotConnected, true);
            this.labelFdh1NotConnected.AutoSize = true;
            this.labelFdh1NotConnected.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.labelFdh1NotConnected.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFdh1NotConnected.Location = new System.Drawing.Point(64, 32);
            this.labelFdh1NotConnected.Margin = new System.Windows.Forms.Padding(16, 16, 0, 0);
            this.labelFdh1NotConnected.Name = "labelFdh1NotConnected";
            this.labelFdh1NotConnected.Size = new System.Drawing.Size(775, 3);
            this.labelFdh1NotConnected.TabIndex = 3;
            // 
            // linklabelFdh1NotConnectedStartFwUpdate
            // 
            this.advancedTooltip.SetAdvancedTooltipClientDetected(this.linklabelFdh1NotConnectedStartFwUpdate, true);
            this.linklabelFdh1NotConnectedStartFwUpdate.AutoSize = true;
            this.linklabelFdh1NotConnectedStartFwUpdate.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.linklabelFdh1NotConnectedStartFwUpdate.Dock = System.Windows.Forms.DockStyle.Top;
            this.linklabelFdh1NotConnectedStartFwUpdate.FontStyle = System.Drawing.FontStyle.Regular;
            this.linklabelFdh1NotConnectedStartFwUpdate.Location = new System.Drawing.Point(96, 51);
            this.linklabelFdh1NotConnectedStartFwUpdate.Margin = new System.Windows.Forms.Padding(48, 16, 0, 0);
            this.linklabelFdh1NotConnectedStartFwUpdate.Name = "linklabelFdh1NotConnectedStartFwUpdate";
            this.linklabelFdh1NotConnectedStartFwUpdate.Size = new System.Drawing.Size(743, 3);
            this.linklabelFdh1NotConnectedStartFwUpdate.TabIndex = 4;
            this.linklabelFdh1NotConnectedStartFwUpdate.TabStop = true;
            this.linklabelFdh1NotConnectedStartFwUpdate.Visible = false;
            this.linklabelFdh1NotConnectedStartFwUpdate.Click += new System.EventHandler(this.LabelFdh1NotConnectedStartFwUpdateClick);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuProject,
            this.menuFdh1,
            this.menuHelp});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1056, 24);
            this.menuStrip.TabIndex = 29;
            this.menuStrip.Text = "menuStrip1";
            // 
            // menuProject
            // 
            this.menuProject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemNewProject,
            this.menuitemOpenProject,
            this.toolStripMenuItem1,
            this.menuitemRecentlyOpenedProjects,
            this.toolStripMenuItem2,
            this.menuitemExit});
            this.menuProject.Name = "menuProject";
            this.menuProject.Size = new System.Drawing.Size(12, 20);
            // 
            // menuitemNewProject
            // 
            this.menuitemNewProject.Name = "menuitemNewProject";
            this.menuitemNewProject.Size = new System.Drawing.Size(67, 22);
            this.menuitemNewProject.Click += new System.EventHandler(this.MenuitemNewProjectClick);
            // 
            // menuitemOpenProject
            // 
            this.menuitemOpenProject.Name = "menuitemOpenProject";
            this.menuitemOpenProject.Size = new System.Drawing.Size(67, 22);
            this.menuitemOpenProject.Click += new System.EventHandler(this.MenuitemOpenProjectClick);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(64, 6);
            // 
            // menuitemRecentlyOpenedProjects
            // 
            this.menuitemRecentlyOpenedProjects.Name = "menuitemRecentlyOpenedProjects";
            this.menuitemRecentlyOpenedProjects.Size = new System.Drawing.Size(67, 22);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(64, 6);
            // 
            // menuitemExit
            // 
            this.menuitemExit.Name = "menuitemExit";
            this.menuitemExit.Size = new System.Drawing.Size(67, 22);
            this.menuitemExit.Click += new System.EventHandler(this.MenuitemExitClick);
            // 
            // menuFdh1
            // 
            this.menuFdh1.Name = "menuFdh1";
            this.menuFdh1.Size = new System.Drawing.Size(12, 20);
            this.menuFdh1.Visible = false;
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemHelp,
            this.menuitemAbout});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size(12, 20);
            // 
            // menuitemHelp
            // 
            this.menuitemHelp.Name = "menuitemHelp";
            this.menuitemHelp.Size = new System.Drawing.Size(67, 22);
            this.menuitemHelp.Click += new System.EventHandler(this.MenuitemHelpClick);
            // 
            // menuitemAbout
            // 
            this.menuitemAbout.Name = "menuitemAbout";
            this.menuitemAbout.Size = new System.Drawing.Size(67, 22);
            this.menuitemAbout.Click += new System.EventHandler(this.MenuitemAboutClick);
            // 
            // tabcontrolMain
            // 
            this.advancedTooltip.SetAdvancedTooltipClientDetected(this.tabcontrolMain, true);
            this.tabcontrolMain.Controls.Add(this.tabpageFdh1);
            this.tabcontrolMain.Controls.Add(this.tabpageFdh1NotConnected);
            this.tabcontrolMain.Controls.Add(this.tabpageDatabase);
            this.tabcontrolMain.Controls.Add(this.tabpageNoDatabase);
            this.tabcontrolMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabcontrolMain.Location = new System.Drawing.Point(0, 24);
            this.tabcontrolMain.Name = "tabcontrolMain";
            this.tabcontrolMain.PreSelectedTabPage = this.tabpageDatabase;
            this.tabcontrolMain.Size = new System.Drawing.Size(1056, 653);
            this.tabcontrolMain.TabIndex = 30;
            this.tabcontrolMain.TabPageBorders = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.tabcontrolMain.TabStripWidth = 200;
            this.tabcontrolMain.TabWidth = 195;
            // 
            // tabpageFdh1
            // 
            this.tabpageFdh1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabpageFdh1.Location = new System.Drawing.Point(201, 2);
            this.tabpageFdh1.Name = "tabpageFdh1";
            this.tabpageFdh1.Pinned = true;
            this.tabpageFdh1.Size = new System.Drawing.Size(855, 651);
            this.tabpageFdh1.TabIndex = 0;
            // 
            // tabpageFdh1NotConnected
            // 
            this.tabpageFdh1NotConnected.Controls.Add(this.linklabelFdh1NotConnectedStartFwUpdate);
            this.tabpageFdh1NotConnected.Controls.Add(this.labelFdh1NotConnected);
            this.tabpageFdh1NotConnected.Controls.Add(this.pictureboxFdh1NotConnected);
            this.tabpageFdh1NotConnected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabpageFdh1NotConnected.Location = new System.Drawing.Point(201, 2);
            this.tabpageFdh1NotConnected.Name = "tabpageFdh1NotConnected";
            this.tabpageFdh1NotConnected.Padding = new System.Windows.Forms.Padding(16);
            this.tabpageFdh1NotConnected.Pinned = true;
            this.tabpageFdh1NotConnected.Size = new System.Drawing.Size(855, 651);
            this.tabpageFdh1NotConnected.TabIndex = 4;
            // 
            // pictureboxFdh1NotConnected
            // 
            this.pictureboxFdh1NotConnected.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureboxFdh1NotConnected.Location = new System.Drawing.Point(16, 16);
            this.pictureboxFdh1NotConnected.Name = "pictureboxFdh1NotConnected";
            this.pictureboxFdh1NotConnected.Size = new System.Drawing.Size(32, 619);
            this.pictureboxFdh1NotConnected.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureboxFdh1NotConnected.TabIndex = 2;
            this.pictureboxFdh1NotConnected.TabStop = false;
            // 
            // tabpageDatabase
            // 
            this.tabpageDatabase.Controls.Add(this.dataBaseManagement);
            this.tabpageDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabpageDatabase.Location = new System.Drawing.Point(201, 2);
            this.tabpageDatabase.Name = "tabpageDatabase";
            this.tabpageDatabase.Padding = new System.Windows.Forms.Padding(3);
            this.tabpageDatabase.Pinned = true;
            this.tabpageDatabase.Size = new System.Drawing.Size(855, 651);
            this.tabpageDatabase.TabIndex = 1;
            // 
            // tabpageNoDatabase
            // 
            this.tabpageNoDatabase.Controls.Add(this.labelNoDatabase);
            this.tabpageNoDatabase.Controls.Add(this.pictureboxNoDatabase);
            this.tabpageNoDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabpageNoDatabase.Location = new System.Drawing.Point(201, 2);
            this.tabpageNoDatabase.Name = "tabpageNoDatabase";
            this.tabpageNoDatabase.Padding = new System.Windows.Forms.Padding(16);
            this.tabpageNoDatabase.Pinned = true;
            this.tabpageNoDatabase.Size = new System.Drawing.Size(855, 651);
            this.tabpageNoDatabase.TabIndex = 5;
            // 
            // pictureboxNoDatabase
            // 
            this.pictureboxNoDatabase.Location = new System.Drawing.Point(16, 16);
            this.pictureboxNoDatabase.Name = "pictureboxNoDatabase";
            this.pictureboxNoDatabase.Size = new System.Drawing.Size(32, 32);
            this.pictureboxNoDatabase.TabIndex = 0;
            this.pictureboxNoDatabase.TabStop = false;
            // 
            // dataBaseManagement
            // 
            this.dataBaseManagement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataBaseManagement.Location = new System.Drawing.Point(3, 3);
            this.dataBaseManagement.Name = "dataBaseManagement";
            this.dataBaseManagement.Size = new System.Drawing.Size(849, 645);
            this.dataBaseManagement.TabIndex = 0;
            // 
            // SingleControlHostForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1056, 677);
            this.Controls.Add(this.tabcontrolMain);
            this.Controls.Add(this.menuStrip);
            this.Name = "SingleControlHostForm";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SingleControlHostFormClosing);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabcontrolMain)).EndInit();
            this.tabcontrolMain.ResumeLayout(false);
            this.tabpageFdh1NotConnected.ResumeLayout(false);
            this.tabpageFdh1NotConnected.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxFdh1NotConnected)).EndInit();
            this.tabpageDatabase.ResumeLayout(false);
            this.tabpageNoDatabase.ResumeLayout(false);
            this.tabpageNoDatabase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxNoDatabase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
