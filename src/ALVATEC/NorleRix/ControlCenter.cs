/*
 * Runs the tray-resident main window that shows the ALVATEC service state and lets the user start
 * or stop it, edit settings, run the OPC wizard, import a configuration file and copy list
 * entries. Status updates arrive through IChangeNotification.ChangeNotification, possibly on
 * another thread, and are marshalled to the GUI thread, where GetStatus renders them and enables
 * the start and stop commands to match. Closing only hides the window. The shared _shutDown flag,
 * set by Shutdown or by a session-end query, lets the form really close and turns the dialog and
 * message entry points into no-ops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.ServiceProcess;
using System.Web.Services;
using System.Windows.Forms;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using ALVATEC.OpcWizard;
using ALVATECServer;
using PrireLin.Components.GUI.NativeControls;
using AlleLix;

namespace ALVATEC.NorleRix
{
    public sealed partial class ControlCenter : Form, IChangeNotification, IMsgBox,
                                        ISettingsProvider
    {
        /// <summary>
        /// Lets ChangeNotification hand a status snapshot to GetStatus through BeginInvoke.
        /// </summary>
        private delegate void StatusDelegate(Information info);

        /// <summary>
        /// Lets IMsgBox.ShowMessageBox queue ShowMessageBoxDelegated onto the GUI thread through
        /// BeginInvoke.
        /// </summary>
        private delegate void ShowMessageBoxDelegate(string text, string title,
                                                     MessageBoxButtons buttons,
                                                     MessageBoxIcon icon);

        #region IMsgBox Members

        /// <summary>
        /// Callers on any thread can use this: off the GUI thread the box is queued with
        /// BeginInvoke and the caller returns at once without waiting for it. Once _shutDown is
        /// set, requests are dropped so that no box opens on a closing form.
        /// </summary>
        void IMsgBox.ShowMessageBox(String text, String title,
                                   MessageBoxButtons buttons,
                                   MessageBoxIcon icon)
        {
            if (false == _shutDown)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new ShowMessageBoxDelegate(ShowMessageBoxDelegated),
                                text, title, buttons, icon);
                }
                else
                {
                    ShowMessageBoxDelegated(text, title, buttons, icon);
                }
            }
        }

        /// <summary>
        /// Always runs on the GUI thread, and uses this form as the owner of the message box.
        /// </summary>
        private void ShowMessageBoxDelegated(string text, string title, 
                                             MessageBoxButtons buttons, 
                                             MessageBoxIcon icon)
        {
            MessageBox.Show(this, text, title, buttons, icon);
        }

        /// <summary>
        /// Only the shown import code calls this helper, and always from click handlers on the GUI
        /// thread, so it shows the box directly without marshalling.
        /// </summary>
        private void ShowErrorMessageBox(string text)
        {
            MessageBox.Show(this, text, _resourceManager.GetString(DeviceModel.MSG_BOX_ERROR_TITLE), 
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        #endregion

        #region ISettingsProvider Members

        /// <summary>
        /// Gives the settings of the settings dialog while it is open, and null when no dialog is
        /// open or shutdown has begun. This works because ShowSettings keeps _dlgSettings set for
        /// as long as the dialog runs modally.
        /// </summary>
        Settings ISettingsProvider.Settings
        {
            get
            {
                return _dlgSettings != null && !_shutDown ? ((ISettingsProvider) _dlgSettings).Settings : null;
            }
        }
        
        /// <summary>
        /// This form implements the firewall-listener members as empty no-ops.
        /// </summary>
        void ISettingsProvider.AddFwListener()
        {}

        void ISettingsProvider.RemoveFwListener()
        {}

        void ISettingsProvider.WaitForFirewallSettings()
        {}

        #endregion

        /// <summary>
        /// Equals WM_USER + 1, handled in WndProc as a request to shut down.
        /// </summary>
        private const int ALVATEC_SHUTDOWN_MSG = 0x401;
        /// <summary>
        /// The Windows message sent to ask whether the session may end.
        /// </summary>
        private const int WM_QUERYENDSESSION = 0x11;
        private readonly IResourceManager _resourceManager;
        /// <summary>
        /// Non-null only while the About dialog is open or being torn down; ShowAbout and
        /// ShowSettings use this to keep the two dialogs exclusive.
        /// </summary>
        private About _dlgAbout;
        /// <summary>
        /// Non-null while the settings dialog is open in this process. The elevated settings path
        /// never sets it.
        /// </summary>
        private AlvatecSettingsDialog _dlgSettings;
        /// <summary>
        /// Non-null while the OPC wizard runs in this process, so Shutdown can ask it to stop
        /// before disposing it.
        /// </summary>
        private OpcWizardDlg _opcWizard;

        private readonly IAlvatecInformation _alvatecInfo;
        private readonly IAlvatecStartStop _alvatecCtrl;
        private bool _shutDown; // infos if controlcenter is currently shutting down or not
        private Icon _iconRed;
        private Icon _iconGreen;
        private readonly IChangeNotification _changeNotifier;
        private readonly IDataProvider _dataProvider;
        private readonly ISettingsProvider _settingsProvider;

        /// <summary>
        /// Set by Initialize when the settings ask for a minimized start. NorleRix_Activated
        /// consumes it once to hide the window on its first activation.
        /// </summary>
        private bool _hideOnStart;
        private readonly ElevationTasks _elevation;

        /// <summary>
        /// Form size as laid out by InitializeComponent. OpenGui restores it every time the window
        /// is reopened.
        /// </summary>
        private readonly int _height;
        private readonly int _width;

        #region GUI controls

        private TextBox textBoxHostName;
        private ListBox listBoxIPAddresses;
        private TextBox textBoxSoapPort;
        private TextBox textBoxAlvatecStartupType;
        private TextBox textBoxReadTimeout;
        private ListBox listBoxSoapClients;

        private Button buttonHide;
        private Button buttonExit;
        private NotifyIcon notifyIcon;
        private ListBox listBoxComPorts;

        private Seperator seperator1;
        private AdvancedPanel advancedPanelTop;
        private AdvancedLabel labelSoapPort;
        private AdvancedLabel labelAlvatecStartupType;
        private AdvancedLabel labelReadTimeout;
        private AdvancedLabel labelSoapClients;
        private AdvancedLabel labelComPorts;
        private GroupingSection groupingSectionAlvatecInformation;
        private GroupingSection groupingSectionSystemInformation;
        private AdvancedLabel labelHostname;
        private AdvancedLabel labelIpAddresses;

        #endregion GUI controls

        #region Constructor

        /// <summary>
        /// The form stores its collaborators, creates the elevation helper, builds the controls and
        /// then localizes them. The size is captured between those two steps, so _height and _width
        /// hold the designer layout before any text is replaced.
        /// </summary>
        public ControlCenter(IResourceManager resourceManager, IAlvatecInformation alvatecInfo, 
                             IAlvatecStartStop alvatecCtrl, IChangeNotification changeNotifier,
                             IDataProvider dataProvider, ISettingsProvider settingsProvider)
        {
            // to guarantee code compatiblity across 
            // different display DPI settings.
            AutoScaleMode = AutoScaleMode.None;
            // Set before InitializeComponent so that the controls created there start from the
            // system menu font.
            Font = System.Windows.Forms.SystemInformation.MenuFont;

            _resourceManager = resourceManager;
            _alvatecInfo = alvatecInfo;
            _alvatecCtrl = alvatecCtrl;
            _changeNotifier = changeNotifier;
            _dataProvider = dataProvider;
            _settingsProvider = settingsProvider;
            // Created before InitializeComponent because OpenGui and the dialog methods read
            // ElevatedTaskRunning.
            _elevation = new ElevationTasks(this, _resourceManager, this);

            InitializeComponent();
            _height = Size.Height;
            _width = Size.Width;
            // Must follow InitializeComponent, because it writes into the controls created there
            // and loads the icons that Initialize and GetStatus use.
            InitializeGuiI18n();
        }
        #endregion

        [System.Security.Permissions.PermissionSet
        (System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            // Each message, handled here or not, still reaches base.WndProc below, so default
            // processing is kept.
            switch (m.Msg)
            {
                // Only sets the flag, so that the Closing events raised while the session ends are
                // no longer cancelled into a hide.
                case WM_QUERYENDSESSION:
                    // stopping TCP/IP connections before session end may take a very long time, so
                    // really shutdown PC app, don't hide it
                    _shutDown = true;
                    break;
                case ALVATEC_SHUTDOWN_MSG:
                    // Off Windows (Mono's X11 driver) WM_USER + 1 is the toolkit's own mouse-enter
                    // message, and no other process can post to this window.
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    {
                        Shutdown();
                    }
                    break;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Runs from the Load event on the GUI thread. It shows the green tray icon first, and
        /// GetStatus may then switch it to red. After that it records a minimized start and, unless
        /// shutdown has already begun, starts ALVATEC when the startup type is WithControlCenter.
        /// </summary>
        private void Initialize()
        {
            DbC.Assert(this, !InvokeRequired, "Not in GUI thread");
            notifyIcon.Icon = _iconGreen;

            GetStatus(_dataProvider.Information);

            ControlCenterSettings settings = _dataProvider.ControlCenterSettings;
            Information info = _dataProvider.Information;
            if (settings.StartMinimized)
            {
                _hideOnStart = true;
            }
            // A session-end query can arrive before Load, and in that case ALVATEC is not started.
            if (_shutDown)
            {
                return;
            }
            if (info.Alvatec.StartupType == EnumAlvatecStartupType.WithControlCenter)
            {
                StartAlvatec();
            }
        }

        /// <summary>
        /// Makes the list box show the non-empty strings in newItems while leaving entries that are
        /// already present in place, so their position and selection survive. Old entries are
        /// matched one-for-one against the new ones. For example, with the list [A, B] and newItems
        /// [B, C, ""], the empty string is dropped, A is removed, B stays and C is appended, and
        /// the method returns true. It returns true only if something was added, because removals
        /// cannot break the order of a sorted list.
        /// </summary>
        private bool UpdateListStatus(IEnumerable<String> newItems, ListBox listBox)
        {
            // remove null items:
            for (int i = listBox.Items.Count - 1; i >= 0; i--)
            {
                if (listBox.Items[i] == null)
                {
                    listBox.Items.RemoveAt(i);
                }
            }
            // remove doublettes:
            ArrayList newItemsArrayList = new ArrayList();
            foreach (String newItem in newItems)
            {
                if (false == string.IsNullOrEmpty(newItem))
                {
                    newItemsArrayList.Add(newItem);
                }
            }
            // Each old item found in the new list takes one matching entry out of
            // newItemsArrayList. What is left there after the loop is what still has to be added.
            ArrayList itemsToRemove = new ArrayList();
            foreach (object oldItem in listBox.Items)
            {
                if(newItemsArrayList.Contains(oldItem))
                {
                    newItemsArrayList.Remove(oldItem);
                }
                else
                {
                    itemsToRemove.Add(oldItem);
                }
            }

            bool isSomethingAdded = false;
            // remove deprecated items:
            foreach (object oldItem in itemsToRemove)
            {
                listBox.Items.Remove(oldItem);
            }
            // add new items:
            foreach (object newItem in newItemsArrayList)
            {
                isSomethingAdded = true;
                listBox.Items.Add(newItem);
            }

            return isSomethingAdded;
        }

        /// <summary>
        /// Re-creates the COM port list in the order given by ComPortStringComparer. The items are
        /// copied into an array, the list is cleared, and the sorted strings are added back. Items
        /// that are not strings become null through the as cast and are skipped when the list is
        /// refilled.
        /// </summary>
        private void SortComPortListBox()
        {
            int size = listBoxComPorts.Items.Count;
            IComparer comPortComparer = new ComPortStringComparer();
            string[] items = new string[size];
            for (int i = 0; i < size; i++)
            {
                items[i] = listBoxComPorts.Items[i] as string;
            }
            listBoxComPorts.Items.Clear();
            Array.Sort(items, comPortComparer);
            foreach (string item in items)
            {
                if (item != null)
                {
                    listBoxComPorts.Items.Add(item);
                }
            }
        }

        private void LoadStatus()
        {
            GetStatus(_dataProvider.Information);
        }

        /// <summary>
        /// Maps the startup type to its localized label for the read-only text box. Unknown values
        /// trigger a DbC failure and yield an empty string.
        /// </summary>
        private string StartupType2String(EnumAlvatecStartupType startupType)
        {
            switch (startupType)
            {
                case EnumAlvatecStartupType.Manually:
                    return _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "RADIO_ALVATEC_STARTUP_MANUAL", "a7ab08a2-3bd2-4236-938f-3c89ba553951", "Start manually", "Label after the radio button 'Start manually'"));
                case EnumAlvatecStartupType.WithControlCenter:
                    return _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "RADIO_ALVATEC_STARTUP_CONTROLCENTER", "0484b180-c073-4142-b76d-d586d5fd785c", "Start with Control Center", "Label after the radio button 'Start with Control Center'"));
                case EnumAlvatecStartupType.WithWindows:
                    return _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "RADIO_ALVATEC_STARTUP_AUTOMATIC", "8974187e-4f8b-4865-a391-54b0e4cb9a2a", "Start with Windows", "Label after the radio button 'Start with Windows'"));
                default:
                    DbC.Fail(this, "not implemented: " + startupType);
                    return string.Empty;
            }
        }

        /// <summary>
        /// Localized unit appended to the read timeout; for example, a timeout of 500 is shown as
        /// "500 ms".
        /// </summary>
        private readonly LocalizedString UNIT_MS = new LocalizedString("NorleRix.Strings", "UNIT_MS", "88336a6f-afe9-420a-bf9e-ef475c08b2b2", "ms", "The unit of miliseconds in short form.");

        /// <summary>
        /// Renders one Information snapshot into the form and must run on the GUI thread. Numbers
        /// are formatted with the invariant culture. The COM port list is re-sorted only when new
        /// ports appeared. The status switch then sets the start and stop toolbar and tray items
        /// together and, for most states, the tray icon, tray tooltip and status bar text as well.
        /// </summary>
        private void GetStatus(Information info)
        {
            textBoxSoapPort.Text = info.Alvatec.SoapPort.ToString(CultureInfo.InvariantCulture);
            textBoxAlvatecStartupType.Text = StartupType2String(info.Alvatec.StartupType);
            textBoxReadTimeout.Text = info.Alvatec.ReadTimeout.ToString(CultureInfo.InvariantCulture) + " " + _resourceManager.GetString(UNIT_MS);

            textBoxHostName.Text = info.System.Hostname;

            UpdateListStatus(info.Alvatec.SoapClients, listBoxSoapClients);
            // Sorting runs only when UpdateListStatus reports an addition, because the removals
            // alone keep the existing order.
            if(UpdateListStatus(info.Alvatec.UsedComPorts, listBoxComPorts))
            {
                SortComPortListBox();
            }
            UpdateListStatus(info.System.IpAddresses, listBoxIPAddresses);

            switch (info.Alvatec.Status)
            {
                // Disables both start and stop and changes the texts but keeps the current tray
                // icon.
                case EnumAlvatecStatus.Error:
                    toolStartAlvatec.Enabled = false;
                    menuItemStartAlvatec.Enabled = false;
                    toolStopAlvatec.Enabled = false;
                    menuItemStopAlvatec.Enabled = false;
                    notifyIcon.Text =_resourceManager.GetString(new LocalizedString("NorleRix.Strings", "NotifyIconAlvatecRunningSoapPending", "d2f6b982-e273-4030-ab39-d4944fe718e4", "ALVATEC is running", "Status shown as text of the notifyIcon if ALVATEC was started but SOAP connection has not yet been established."));
                    statusPanelText.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "StatusBarAlvatecRunningSoapPending", "4d7ee62c-5bb6-4093-bfd9-14f8354353c6", "ALVATEC is running, SOAP connection pending...", "Status shown in the status bar if ALVATEC was started but SOAP connection has not yet been established."));
                    break;
                // While the service is changing state, both commands are disabled and the icon and
                // texts stay as they were.
                case EnumAlvatecStatus.InTransition:
                    toolStartAlvatec.Enabled = false;
                    menuItemStartAlvatec.Enabled = false;
                    toolStopAlvatec.Enabled = false;
                    menuItemStopAlvatec.Enabled = false;
                    break;
                // Both not-running states allow only Start and show the red icon.
                case EnumAlvatecStatus.ServiceNotRunning:
                case EnumAlvatecStatus.Idle:
                    toolStartAlvatec.Enabled = true;
                    menuItemStartAlvatec.Enabled = true;
                    toolStopAlvatec.Enabled = false;
                    menuItemStopAlvatec.Enabled = false;
                    notifyIcon.Icon = _iconRed;
                    notifyIcon.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "NotifyIconAlvatecNotRunning", "30f25469-b0db-4525-8451-e08989a17b7e", "ALVATEC is not running", "Status shown as text of the notifyIcon if ALVATEC is not running."));
                    statusPanelText.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "StatusBarAlvatecNotRunning", "fa3ef1c8-3a46-4895-9802-2d5e2d5ad7b1", "ALVATEC is not running", "Status shown in the status bar if ALVATEC is not running."));
                    break;
                // A SOAP failure is shown like a running service, so only Stop is allowed and the
                // icon is green.
                case EnumAlvatecStatus.Running:
                case EnumAlvatecStatus.SoapFailure:
                    toolStartAlvatec.Enabled = false;
                    menuItemStartAlvatec.Enabled = false;
                    toolStopAlvatec.Enabled = true;
                    menuItemStopAlvatec.Enabled = true;
                    notifyIcon.Icon = _iconGreen;
                    notifyIcon.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "NotifyIconAlvatecRunning", "25b753e4-b5bb-4308-9309-538c4c9560a8", "ALVATEC is running", "Status shown as text of the notifyIcon if ALVATEC is running."));
                    statusPanelText.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "StatusBarAlvatecRunning", "db6faf73-7c0a-4040-bd70-59310a22d184", "ALVATEC is running", "Status shown in the status bar if ALVATEC is running."));
                    break;
            }
        }

        #region Shutfdown
        /// <summary>
        /// Runs on the GUI thread from the Exit button, the tray Exit item or the shutdown message,
        /// and does nothing after its first run. The flag is set before anything else so that
        /// Closing no longer cancels and the dialog and message entry points return early. The
        /// About dialog and the OPC wizard are then torn down and the tray icon is hidden before
        /// ALVATEC is stopped. Close and Application.Exit come last.
        /// </summary>
        private void Shutdown()
        {
            DbC.Assert(this, !InvokeRequired, "Not in GUI thread");
            if (false == _shutDown) // Alt-F4 may lead to a second call to Shutdown()
            {
                _shutDown = true; // don't allow Show() anymore

                if (null != _dlgAbout)
                {
                    // Disposing the modal About dialog closes it, and nulling the field tells
                    // ShowAbout, once its ShowDialog returns, not to dispose it a second time.
                    _dlgAbout.Dispose();
                    _dlgAbout = null;
                }
                if (null != _opcWizard)
                {
                    _opcWizard.ShutdownRequest();
                    _opcWizard.Dispose();
                    _opcWizard = null;
                }
                // Hidden before the possibly slow stop, so the tray icon no longer offers
                // commands.
                notifyIcon.Visible = false;
                // stopping TCP/IP connections before session end may take a very long time, so
                // really shutdown PC app, don't hide it
                try
                {
                    _alvatecCtrl.StopAlvatecAtExit();
                } 
                catch(System.Exception e)
                {
                    string caption = _resourceManager.GetString(DeviceModel.MSG_BOX_ERROR_TITLE);
                    MessageBox.Show(this, e.Message, caption);
                }
                // Because _shutDown is already true, NorleRix_Closing allows this close instead of
                // hiding the window.
                Close();
                Application.Exit();
            }
        }
        #endregion

        /// <summary>
        /// Opens About modally, but only when neither About nor Settings is open and no elevated
        /// task runs. If About is already open, it is restored and activated instead.
        /// </summary>
        private void ShowAbout()
        {
            if (_shutDown)
            {
                return;
            }
            if (null == _dlgAbout && null == _dlgSettings && !_elevation.ElevatedTaskRunning)
            {
                OpenGui();
                _dlgAbout = new About(_resourceManager);
                _dlgAbout.StartPosition = FormStartPosition.CenterParent;
                _dlgAbout.ShowDialog(this);

                // optional processing
                if (null == _dlgAbout)
                {
                    return;
                }
                _dlgAbout.Dispose();
                _dlgAbout = null;
            }
            else
            {
                if (null != _dlgAbout)
                {
                    _dlgAbout.WindowState = FormWindowState.Normal;
                    _dlgAbout.Activate();
                }
            }

        }

        /// <summary>
        /// Used before the elevated tasks. GetStatus, called through LoadStatus afterwards,
        /// re-enables the commands that the new status allows.
        /// </summary>
        private void DisableAlvatecStartStopControls()
        {
            menuItemStartAlvatec.Enabled = false;
            menuItemStopAlvatec.Enabled = false;
            toolStartAlvatec.Enabled = false;
            toolStopAlvatec.Enabled = false;
        }

        private void DisableInfo()
        {
            toolInfo.Enabled = false;
            menuItemInfo.Enabled = false;
        }

        private void EnableInfo()
        {
            toolInfo.Enabled = true;
            menuItemInfo.Enabled = true;
        }

        /// <summary>
        /// Opens the settings under the same exclusivity rules as ShowAbout. When UAC elevation is
        /// required, the elevation helper shows them while the start, stop and info commands are
        /// disabled, and the data is then reloaded and redisplayed. Otherwise the settings dialog
        /// opens modally in this process. Either way, the status is refreshed afterwards.
        /// </summary>
        private void ShowSettings()
        {
            if (_shutDown)
            {
                return;
            }
            if (null == _dlgAbout && null == _dlgSettings && !_elevation.ElevatedTaskRunning)
            {
                if (VistaTools.IsUacElevationRequired())
                {
                    DisableAlvatecStartStopControls();
                    DisableInfo();
                    _elevation.ShowSettingsDialog();
                    // Reloads the data before LoadStatus, because settings changed in the elevated
                    // task are not otherwise visible to this process.
                    _dataProvider.LoadNow();
                    EnableInfo();
                    LoadStatus();
                }
                else
                {
                    OpenGui();
                    _dlgSettings = new AlvatecSettingsDialog(_resourceManager, _changeNotifier, _settingsProvider, _dataProvider);
                    _dlgSettings.StartPosition = FormStartPosition.CenterParent;
                    _dlgSettings.ShowDialog(this);
                }
                GetStatus(_dataProvider.Information);
                // In the elevated branch no dialog was created and the method ends here. In the
                // local branch the dialog is disposed and the field cleared so that ShowAbout and
                // ShowSettings allow dialogs again.
                if (null == _dlgSettings)
                {
                    return;
                }
                _dlgSettings.Dispose();
                _dlgSettings = null;
            }
            else
            {
                if (null != _dlgSettings)
                {
                    _dlgSettings.WindowState = FormWindowState.Normal;
                    _dlgSettings.Activate();
                    }
            }
        }

        /// <summary>
        /// Runs the OPC wizard, either elevated, like ShowSettings, or as a modal dialog in this
        /// process. OpcWizardDlg.CheckOS gates both paths.
        /// </summary>
        private void ShowOpcWizard()
        {
            if (_shutDown)
            {
                return;
            }
            if(false == OpcWizardDlg.CheckOS())
            {
                // OpcWizardDlg.CheckOS does the error handling
                return;
            }
            DbC.Assert(this, null == _opcWizard, "Wizard is already running");
            if (null == _opcWizard)
            {
                if (VistaTools.IsUacElevationRequired())
                {
                    DisableAlvatecStartStopControls();
                    DisableInfo();
                    _elevation.ShowOpcWizard();
                    _dataProvider.LoadNow();
                    EnableInfo();
                    LoadStatus();
                }
                else
                {
                    _opcWizard = new OpcWizardDlg(_alvatecInfo.GetExePath(), _alvatecInfo.GetExeName());
                    _opcWizard.ShowDialog();
                    // Shutdown may have requested a stop and disposed and nulled the wizard while
                    // it was shown.
                    if (null == _opcWizard)
                    {
                        return;
                    }
                    _opcWizard.Dispose();
                    _opcWizard = null;
                }
            }
        }

        /// <summary>
        /// Closing is cancelled and the window hidden unless shutdown has begun. This is why the
        /// Hide button, which just calls Close, and the window's close box only send the form to
        /// the tray.
        /// </summary>
        private void NorleRix_Closing(Object sender, CancelEventArgs e)
        {
            DbC.Assert(this, !InvokeRequired, "Not in GUI thread");
            if (_shutDown) // allow close
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
                if (Visible)
                {
                    Hide(); // slideout is menu command exit
                }
            }
        }

        #region other Events

        private void buttonExit_Click(object sender, EventArgs e)
        {
            Shutdown();
        }

        private void buttonHide_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Click Handlers
        private void NorleRix_Load(object sender, EventArgs e)
        {
            Initialize();
        }

        /// <summary>
        /// Double-clicking the tray icon brings the window back.
        /// </summary>
        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            OpenGui();
        }

        /// <summary>
        /// Shows, restores and activates the window and resets it to its designer size. If an
        /// elevated task is running, its window is brought to the front so it stays on top of this
        /// one.
        /// </summary>
        private void OpenGui()
        {
            Activate();
            Show();
            WindowState = FormWindowState.Normal;
#pragma warning disable 612,618
            Size = new Size(_width, _height);
#pragma warning restore 612,618

            if (null != _elevation && _elevation.ElevatedTaskRunning)
            {
                _elevation.BringToFront();
            }
        }

        private void menuItemOpen_Click(object sender, EventArgs e)
        {
             OpenGui();
        }

        private void menuItemStartAlvatec_Click(object sender, EventArgs e)
        {
            StartAlvatec();
        }

        private void menuItemStopAlvatec_Click(object sender, EventArgs e)
        {
            StopAlvatec();
        }

        private void menuItemInfo_Click(object sender, EventArgs e)
        {
            ShowAbout();
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            Shutdown();
        }

        /// <summary>
        /// On the first activation after a minimized start the window is hidden, and the flag is
        /// cleared so later activations are left alone.
        /// </summary>
        private void NorleRix_Activated(object sender, EventArgs e)
        {
            if (Visible && _hideOnStart)
            {
                _hideOnStart = false;
                Hide();
            }
        }
        #endregion

        #region IChangeNotification Members
        /// <summary>
        /// Can be called from any thread once the window handle exists. The information is read right
        /// away, and GetStatus is then marshalled to the GUI thread without waiting.
        /// </summary>
        void IChangeNotification.ChangeNotification()
        {
            // Until the window handle exists no call can be marshalled to the GUI thread; Load
            // then shows the current status.
            if (false == _shutDown && IsHandleCreated)
            {
                // Read on the calling thread, so GetStatus on the GUI thread works on this
                // snapshot rather than reading the provider again.
                Information info = _dataProvider.Information;
                if (InvokeRequired)
                {
                    BeginInvoke(new StatusDelegate(GetStatus), info);
                }
                else
                {
                    GetStatus(info);
                }
            }
        }

        #endregion

        private void toolSettings_Click(object sender, EventArgs e)
        {
            ShowSettings();
        }

        private void toolStartAlvatec_Click(object sender, EventArgs e)
        {
            StartAlvatec();
        }

        private void toolStopAlvatec_Click(object sender, EventArgs e)
        {
            StopAlvatec();
        }

        private void toolOpcWizard_Click(object sender, EventArgs e)
        {
            ShowOpcWizard();
        }

        private void toolInfo_Click(object sender, EventArgs e)
        {
            ShowAbout();
        }

        /// <summary>
        /// Start and stop only send the request. The resulting status reaches the form later
        /// through ChangeNotification.
        /// </summary>
        private void StartAlvatec()
        {
            _alvatecCtrl.StartAlvatec();
        }

        private void StopAlvatec()
        {
            _alvatecCtrl.StopAlvatec();
        }

        /// <summary>
        /// Clearing the selection when focus leaves keeps a selection only in the focused list,
        /// which is the list GetSelectedListBoxItem reads.
        /// </summary>
        private void listBoxSoapClients_Leave(object sender, EventArgs e)
        {
            listBoxSoapClients.SelectedIndex = -1;
        }

        private void listBoxIPAddresses_Leave(object sender, EventArgs e)
        {
            listBoxIPAddresses.SelectedIndex = -1;
        }

        private void listBoxComPorts_Leave(object sender, EventArgs e)
        {
            listBoxComPorts.SelectedIndex = -1;
        }

        /// <summary>
        /// Returns the selected entry of whichever of the three lists has focus, or null when none
        /// of them has focus. With focus but no selection, Convert.ToString turns the null item
        /// into an empty string, which callers treat the same as null.
        /// </summary>
        private String GetSelectedListBoxItem()
        {
            ListBox source = null;
            if (listBoxComPorts.Focused)
            {
                source = listBoxComPorts;
            }
            else if (listBoxIPAddresses.Focused)
            {
                source = listBoxIPAddresses;
            }
            else if (listBoxSoapClients.Focused)
            {
                source = listBoxSoapClients;
            }
            return source != null ? Convert.ToString(source.SelectedItem) : null;
        }

        /// <summary>
        /// Copies the selected entry, asking the clipboard to keep the data after the application
        /// exits. Failures are reported with the exception message put in place of the {0}
        /// placeholder.
        /// </summary>
        private void menuItemCopyToClipboard_Click(object sender, EventArgs e)
        {
            String text = GetSelectedListBoxItem();

            if (false == String.IsNullOrEmpty(text))
            {
                try
                {
                    Clipboard.SetDataObject(text, true);
                }
                catch(Exception exception)
                {
                    String messageText = _resourceManager.GetString(_msgBoxTextErrorAccessingClipboard).Replace("{0}", exception.Message);
                    String caption = _resourceManager.GetString(DeviceModel.MSG_BOX_ERROR_TITLE);
                    MessageBox.Show(this, messageText, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private readonly LocalizedString _msgBoxTextErrorAccessingClipboard = new LocalizedString("NorleRix.Strings", "ErrorAccessingClipboard_MsgBoxText", "461c9607-17e3-438c-9a25-fef34f4a3207", "ErrorAccessingClipboard:\r\n{0}", "Text of message box shown if setting new data to clipboard fails.");

        /// <summary>
        /// Enables the copy item only when the focused list has a non-empty selection.
        /// </summary>
        private void contextMenuStripCopyToClipboard_Opening(object sender, CancelEventArgs e)
        {
            String text = GetSelectedListBoxItem();
            
            if (false == String.IsNullOrEmpty(text))
            {
                menuItemCopyToClipboard.Enabled = true;
            }
            else
            {
                menuItemCopyToClipboard.Enabled = false;
            }
        }

        // ReSharper disable InconsistentNaming
        private readonly LocalizedString _msgBoxTextErrorLoadFile = new LocalizedString("NorleRix.Strings", "ErrorImportConfig", "df011226-071d-4703-87fb-696ce2ba8470", "Error loading the selected file:\r\n{0}", "Loading the config.xml file failed.");
        /// <summary>
        /// Used both when the file cannot be converted and when any exception escapes ImportConfig.
        /// </summary>
        private readonly LocalizedString _msgBoxTextErrorLoadFileInternal = new LocalizedString("NorleRix.Strings", "ErrorImportConfigInternal", "19e53d06-cfaa-4baa-ae69-23ffb6736151", "Internal error while loading the selected file:\r\n{0}", "Loading the config.xml file failed.");
        private readonly LocalizedString _msgBoxTextErrorConnectAlvatec = new LocalizedString("NorleRix.Strings", "ErrorConnectAlvatec", "32ca924c-b715-42de-a34d-75940968d603", "Error connecting to ALVATEC:\r\n{0}", "SOAP connection to ALVATEC failed while importing config.xml.");
        private readonly LocalizedString _msgBoxTextErrorConfigImport = new LocalizedString("NorleRix.Strings", "ErrorConfigImport", "7f800f4a-c507-4f74-baa1-3031531e7293", "Configuration cannot be imported:\r\n{0}", "MessageBox shown to inform the user that the config.xml has NOT been imported successfully.");
        private readonly LocalizedString _msgBoxTextConfigImportOk = new LocalizedString("NorleRix.Strings", "ConfigImportOk", "41d45529-eaa4-43fc-8e61-07575d1ecd66", "Configuration has been imported successfully.", "MessageBox shown to inform the user that the config.xml has been imported successfully.");
        private readonly LocalizedString _msgBoxTextErrorAlvatecNotRunning = new LocalizedString("NorleRix.Strings", "ErrorAlvatecNotRunning", "899ff147-e823-49b1-9586-4fbd4a74f776", "ALVATEC service must be running to import a configuration.", "MessageBox shown when the user tries to import a config.xml file when the ALVATEC service is not running.");
        // ReSharper restore InconsistentNaming

        private void toolImportConfig_Click(object sender, EventArgs e)
        {
            // A configuration import needs a running service. Otherwise only the error box is
            // shown.
            if (_alvatecCtrl.IsRunning)
            {
                OpenFileDialog openFileDlg = new OpenFileDialog();
                openFileDlg.CheckFileExists = true;
                openFileDlg.CheckPathExists = true;
                if(DialogResult.OK == openFileDlg.ShowDialog())
                {
                    ImportConfig(openFileDlg.FileName);
                }
            }
            else
            {
                ShowErrorMessageBox(_resourceManager.GetString(_msgBoxTextErrorAlvatecNotRunning));
            }
        }

        /// <summary>
        /// Reads the file into an AlleLix configuration, converts it to the server type and hands
        /// it to SetConfigInProgressDlg, which uses the SOAP port shown in the text box. The result
        /// is judged in this order: a SOAP exception, then a client id of 0, then a non-zero
        /// SetConfiguration result, and only then success. Any exception along the way is reported
        /// as an internal load error with its message.
        /// </summary>
        private void ImportConfig(String fileName)
        {
            try
            {
                AlleLix.ALVATECConfig config = TopologyConverter.CreateALVATECConfigFromFile(fileName);
                if (null != config)
                {
                    ALVATECServer.ALVATECConfig alvatecConfig = ConvertAlleLix.ConvertPF2Alvatec(config);
                    if (null != alvatecConfig)
                    {
                        // The wait cursor covers the modal connection dialog, and the previous
                        // cursor is restored after it returns.
                        Cursor currentCursor = Cursor.Current;
                        Cursor.Current = Cursors.WaitCursor;
                        SetConfigInProgressDlg connector = new SetConfigInProgressDlg(_resourceManager, alvatecConfig, textBoxSoapPort.Text);
                        connector.StartPosition = FormStartPosition.CenterParent;
                        connector.ShowDialog(this);
                        Cursor.Current = currentCursor;
                        if (null == connector.SoapException)
                        {
                            if (0 != connector.ClientId)
                            {
                                if (0 == connector.SetConfigurationResult)
                                {
                                    MessageBox.Show(this, 
                                                    _resourceManager.GetString(_msgBoxTextConfigImportOk), 
                                                    _resourceManager.GetString(DeviceModel.MSG_BOX_INFORMATION_TITLE), 
                                                    MessageBoxButtons.OK, 
                                                    MessageBoxIcon.Information);
                                }
                                else
                                {
                                    // The result is shown in hexadecimal. For example, 255 becomes
                                    // "0xFF", followed by ": " and the name of the mapped
                                    // exception code unless that mapping yields Success.
                                    AlvatecExceptionCode alvatecExceptionCode = AlvatecError.GetAlvatecException(connector.SetConfigurationResult);
                                    String errorCodeString = "0x" + connector.SetConfigurationResult.ToString("X");
                                    if (AlvatecExceptionCode.Success != alvatecExceptionCode)
                                    {
                                        errorCodeString += ": " + alvatecExceptionCode;
                                    }
                                    ShowErrorMessageBox(_resourceManager.GetString(_msgBoxTextErrorConfigImport).Replace("{0}", errorCodeString));
                                }
                            }
                            else
                            {
                                // A zero client id is reported as a connection error with the text
                                // "0".
                                ShowErrorMessageBox(_resourceManager.GetString(_msgBoxTextErrorConnectAlvatec).Replace("{0}", "0"));
                            }
                        }
                        else
                        {
                            ShowErrorMessageBox(_resourceManager.GetString(_msgBoxTextErrorConnectAlvatec).Replace("{0}", connector.SoapException.Message));
                        }
                    }
                    else
                    {
                        ShowErrorMessageBox(_resourceManager.GetString(_msgBoxTextErrorLoadFileInternal).Replace("{0}", fileName));
                    }
                }
                else
                {
                    ShowErrorMessageBox(_resourceManager.GetString(_msgBoxTextErrorLoadFile).Replace("{0}", fileName));
                }
            }
            catch(Exception exception)
            {
                ShowErrorMessageBox(_resourceManager.GetString(_msgBoxTextErrorLoadFileInternal).Replace("{0}", exception.Message));
            }
        }

        /// <summary>
        /// Replaces the designer texts and images with localized resources. The settings and OPC
        /// wizard buttons get the UAC-overlay variants when elevation is required. The green and
        /// red icons loaded here are the ones Initialize and GetStatus later put in the tray, and
        /// the tray menu items reuse the toolbar images.
        /// </summary>
        private void InitializeGuiI18n()
        {
            Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "ControlCenterDlgTitle", "2a72b68b-0f34-40cd-9252-e9eea7e4a91d", "NorleRix", "Title of the main dialog of NorleRix"));
            toolStartAlvatec.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "ToolStartAlvatec", "3cd43910-b1a9-4c72-9300-8318205a0cec", "Start ALVATEC", "Label of the toolbar button 'Start ALVATEC'"));
            toolStopAlvatec.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "ToolStopAlvatec", "1a4292bf-3289-4150-936e-66fb4233ff71", "Stop ALVATEC", "Label of the toolbar button 'Stop ALVATEC'"));
            toolSettings.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "ToolEditSettings", "8bc30252-1e09-48d1-87d4-b26c6f1d044b", "Settings...", "Label of the toolbar button 'Edit Settings'"));
            toolOpcWizard.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "ToolOpcWizard", "5a65f6fb-f0b5-452f-87c0-5d49fb7fb16a", "OPC Remote Access...", "Label of the toolbar button 'OPC Remote Access'"));
            toolImportConfig.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "ToolImportConfig", "11E3FA37-638C-4195-B2CB-6BC547933D6B", "Import Config...", "Label of the toolbar button 'Import Config'"));
            toolToolsMenu.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "ToolToolsMenu", "51028E91-4F0E-4682-BDC4-9C3FFF11429D", "Tools", "Label of the toolbar dropdown menu 'Tools'"));
            toolInfo.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "ToolInfo", "564d901a-f430-42b3-bd8a-634f51405545", "Info...", "Label of toolbar button info"));
            groupingSectionAlvatecInformation.HeaderCaption.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "SectionAlvatecInformation", "eec55c9b-9580-4269-aaba-099b028b79d5", "ALVATEC Information", "Label of the section 'ALVATEC Information' of the main dialog"));
            groupingSectionSystemInformation.HeaderCaption.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "SectionSystemInformation", "10e99dd2-ca68-46a3-8b27-7c66b428abd6", "System Information", "Label of the section 'System Information' of the main dialog"));
            labelSoapPort.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "LabelSoapPort", "2403ed6a-5d64-4125-dravevio9-128614e84208", "TCP port:", "Label 'TCP port'"));
            labelAlvatecStartupType.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "LabelAlvatecStartupType", "09d765a4-856d-4b7d-8040-5bdd427954fb", "Startup Type:", "Label 'Startup Type'"));
            labelReadTimeout.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "LabelReadTimeout", "93f2baed-850d-45a5-869d-30b2291b8c44", "Read timeout:", "Label 'read timeout'"));
            labelSoapClients.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "LabelSoapClients", "15d146b7-8f0f-4347-909f-2d48cbf41d16", "Diagnostic Manager clients:", "Label 'Diagnostic Manager clients'"));
            labelComPorts.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "LabelComPorts", "74382bcb-db12-4117-ba63-444cfe04ec35", "Currently used ALVATEC ports:", "Label 'Currently used ALVATEC ports'"));
            labelHostname.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "LabelHostname", "c6e58b21-3efa-4943-bd9a-375304c102f5", "Hostname:", "Label 'Hostname'"));
            labelIpAddresses.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "LabelIpAddresses", "20eafb7a-429a-43d4-a9fa-d48ec114a65c", "IP Addresses:", "Label 'IP Addresses'"));
            buttonExit.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "ButtonExit", "a3cc29af-b646-4a85-b84a-a433efdbb2cd", "Exit", "Caption of the button 'Exit'"));
            buttonHide.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "ButtonHide", "ea7fdf3d-63e8-4772-a637-a15ed98645e4", "Hide", "Caption of the button 'Hide'"));
            menuItemCopyToClipboard.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "MenuItemCopyToClipboard", "dbb9f8d3-1a4b-4384-acc8-ca510978bc90", "Copy to clipboard", "Menu item 'Copy to clipboard'"));
            menuItemOpen.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "MenuItemOpen", "e5b4e8a2-146d-4f49-a513-a15f65bdfbe2", "Open NorleRix", "Menu item 'Open NorleRix'"));
            menuItemStartAlvatec.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "MenuItemStartAlvatec", "1d84715a-15ec-4b89-88c3-815b4222ad18", "Start ALVATEC", "Menu item 'Start ALVATEC'"));
            menuItemStopAlvatec.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "MenuItemStopAlvatec", "ea032fee-fd3c-48ae-b9fa-6077bc8b1fe5", "Stop ALVATEC", "Menu item 'Stop ALVATEC'"));
            menuItemInfo.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "MenuItemInfo", "10322420-40e3-4662-bfa4-97a873cd9ead", "Info", "Menu item 'info'"));
            menuItemExit.Text = _resourceManager.GetString(new LocalizedString("NorleRix.Strings", "MenuItemExit", "4121c581-fafb-4910-ae29-a7547e309738", "Exit", "Menu item 'Exit'"));

            if (VistaTools.IsUacElevationRequired())
            {
                toolSettings.Image = (Image)_resourceManager.GetImage("NorleRix.Icons", "ImageToolbarEditSettingsUac", "d42b9a78-6bd5-4c45-a5ca-8ce80cd353ff", "Image for the toolbar button 'Edit Settings' (with UAC overlay)");
                toolOpcWizard.Image = (Image)_resourceManager.GetImage("NorleRix.Icons", "ImageToolbarOpcWizardUac", "a0e651bf-0973-4519-8359-3f23da0d587b", "Image for the toolbar button 'OPC Wizard' (with UAC overlay)");
            }
            else
            {
                toolSettings.Image = (Image)_resourceManager.GetImage("NorleRix.Icons", "ImageToolbarEditSettings", "9f2cccfe-8f3e-4490-980d-d0d59ff30c79", "Image for the toolbar button 'Edit Settings'");
                toolOpcWizard.Image = (Image)_resourceManager.GetImage("NorleRix.Icons", "ImageToolbarOpcWizard", "4ec3bc18-9994-4c40-8a83-0662eddeca38", "Image for the toolbar button 'OPC Wizard'");
            }

            toolStartAlvatec.Image = (Image)_resourceManager.GetImage("NorleRix.Icons", "ImageToolbarStartAlvatec", "49988e65-9acd-436d-b35d-d5546befd4d8", "Image for the toolbar button 'Start ALVATEC'");
            toolStopAlvatec.Image = (Image)_resourceManager.GetImage("NorleRix.Icons", "ImageToolbarStopAlvatec", "1a196314-f935-484c-b73f-114708f2430f", "Image for the toolbar button 'Stop ALVATEC'");
            toolToolsMenu.Image = (Image)_resourceManager.GetImage("NorleRix.Icons", "ImageToolbarTools", "9f00cb65-2e25-45b2-8736-8fca803e807a");
            toolImportConfig.Image = (Image)_resourceManager.GetImage("NorleRix.Icons", "ImageToolbarImportConfig", "5e463428-bf6e-443f-8f4d-2e3e9afe0b50");
            toolInfo.Image = (Image)_resourceManager.GetImage("NorleRix.Icons", "ImageToolbarInfo", "9b41e5b7-1e79-4f82-a650-54bff45eaa87", "Image for the toolbar button 'Info'");

            _iconGreen = _resourceManager.GetIcon("NorleRix.Icons", "AlvatecIconGreen", "9e8601f6-28dd-4524-838c-77386246e20b", "Small green ALVATEC icon (for tray icon and dialog icons)");
            _iconRed = _resourceManager.GetIcon("NorleRix.Icons", "AlvatecIconRed", "fb9fcb4d-7f4a-44ff-8beb-739ff4c0a7e6", "Small red ALVATEC icon (for tray icon and dialog icons)");
            // The form icon stays green, while only the tray icon follows the service state.
            Icon = _iconGreen;
            menuItemOpen.Image = _iconGreen.ToBitmap();
            menuItemStartAlvatec.Image = (Image)toolStartAlvatec.Image;
            menuItemStopAlvatec.Image = (Image)toolStopAlvatec.Image;
            menuItemInfo.Image = (Image)toolInfo.Image;
            menuItemCopyToClipboard.Image = (Image)_resourceManager.GetImage("NorleRix.Icons", "ImageMenuCopy", "d03a469e-42dc-4768-9845-c7dfba200ccb");
        }
    }
}
