/*
 * Keeps the settings and live status that a control center shows for a server process run as a
 * Windows service. Settings are persisted under a key in HKEY_LOCAL_MACHINE, and status comes from
 * the service controller, a SOAP call, DNS and the firewall helper. Changes arrive through
 * IChangeNotification.ChangeNotification, which pulls a whole Settings object from
 * SettingsProvider and writes each differing field to the settings key, the service start mode,
 * the Run key or the firewall. A worker thread started by Start re-reads the registry, queries the
 * service, restarts a service this instance started, and refreshes COM ports, IP addresses, lock
 * holders and firewall state about once a second, notifying ChangeNotificationTarget whenever a
 * value differs. MsgBox, SettingsProvider and ChangeNotificationTarget must be assigned before
 * Start or any change, because errors and updates go to them directly, and _information and
 * _settings are read and written by both the worker and interface callers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using System.ServiceProcess;
using BrinoLin.Infrastructure.Localization;
using ALVATEC.OpcWizard;
using ALVATECServer;
using Server = System.Web.Services.Protocols;

namespace ALVATEC.NorleRix
{
    public class DeviceModel : IDataProvider, ISettingsProvider, IChangeNotification, IAlvatecStartStop, IAlvatecInformation
    {
        #region Message box queries
        /// <summary>
        /// Shared message box titles; the remaining strings below are instance fields turned into
        /// text through _resourceManager only when a message is built.
        /// </summary>
        public static LocalizedString MSG_BOX_ERROR_TITLE = new LocalizedString("NorleRix.Strings",
            "GenericError_MsgBoxTitle", "5511a52c-ecd8-41cc-97d4-3975e1911db7",
            "NorleRix - Error", "Default title of an error message box.");
        public static LocalizedString MSG_BOX_INFORMATION_TITLE = new LocalizedString("NorleRix.Strings",
            "GenericInfo_MsgBoxTitle", "7d356b0e-4e85-4ae2-9f68-6c3fd45cea9a",
            "NorleRix - Information", "Default title of an information message box.");
        private readonly LocalizedString ALVATEC_NOT_RUNNING = new LocalizedString("NorleRix.Strings",
            "ALVATEC_NOT_RUNNING", "f5135de6-57b5-44bc-9a66-18045cee9b8c",
            "ALVATEC is not running.", "ALVATEC is not running.");
        private readonly LocalizedString ALVATEC_NO_PORTS_USED = new LocalizedString("NorleRix.Strings",
            "ALVATEC_NO_PORTS_USED", "12bb98a9-6e2d-4d64-9ccc-722ed1c48e88",
            "No ports configured.", "No ports configured.");
        /// <summary>
        /// The {0} placeholder is filled with string.Replace, not String.Format, both where the
        /// port test fails and where the server exits with code 2.
        /// </summary>
        private readonly LocalizedString ALVATEC_START_ERROR_PORT = new LocalizedString("NorleRix.Strings",
            "ALVATEC_START_ERROR_PORT", "ee4b23ca-7cb8-48ba-86f8-fba39b6ea081",
            "Could not start ALVATEC at port {0}.\r\nPlease check your system configuration or check if another process uses this port.",
            "SOAP TCP port is busy.");
        private readonly LocalizedString NOT_LOCKED = new LocalizedString("NorleRix.Strings",
            "NOT_LOCKED", "069de14a-6ca1-4bc2-9ae2-793b73e7ba25",
            "not locked", "No SOAP client locked the ALVATEC.");
        /// <summary>
        /// Used only as a prefix: the text ends with blank lines and is concatenated in front of
        /// the REGISTRY_FAIL_OPEN text.
        /// </summary>
        private readonly LocalizedString TRY_SAVE_FAILED = new LocalizedString("NorleRix.Strings",
            "TRY_SAVE_FAILED", "ec931b12-4bda-4beb-a547-da105ea10c21",
            "Trying to save settings to registry:\r\n\r\n",
            "Trying to save settings failed");
        private readonly LocalizedString REGISTRY_FAIL_OPEN = new LocalizedString("NorleRix.Strings",
            "REGISTRY_FAIL_OPEN", "21f07765-7bb5-43f6-a55e-1c8d75ec1e2e",
            "Can't open or create registry key:\r\n\"{0}\"\r\n\r\nPlease re-run setup or check if this key exists " +
            "and if you have the rights to access it.\r\n\r\nCan't save settings.",
            "Can't save settings (registry access error)");
        #endregion

        #region LocalizedStrings
        private readonly LocalizedString MSG_BOX_TEXT_ALVATEC_SETTINGCHANGED_FAILED
            = new LocalizedString("NorleRix.Strings", "MSG_BOX_TEXT_ALVATEC_SETTINGCHANGED_FAILED",
            "5854a7ac-a080-430c-8dd5-745eb3c5d12c", "Could not send the changed settings to ALVATECServer.\r\n" +
            " Please restart ALVATECServer for the new settings to take effect.",
            "Informing the ALVATEC of new settings failed");
        private readonly LocalizedString ALVATEC_SERVICE_NORIGHTS
            = new LocalizedString("NorleRix.Strings", "ALVATEC_SERVICE_NORIGHTS",
            "9e6b849c-f10b-4e3e-a452-0a50c1cc6bfa", "Failed to modify ALVATEC service startup settings.\r\n" +
            "Please re-run setup or make sure you have enough rights to modify the registry key" +
            "\r\nHKEY_LOCAL_MACHINE\\{0}",
            "Modfying service settings in registry failed");
        /// <summary>
        /// The text ends with an opening quote; SaveAlvatecFirewallSettings appends the exception
        /// message, the closing quote and the stack trace.
        /// </summary>
        private readonly LocalizedString MSG_BOX_TEXT_FIREWALL_SET_ERROR
            = new LocalizedString("NorleRix.Strings", "MSG_BOX_TEXT_FIREWALL_SET_ERROR",
            "fa4101b1-4d72-493a-9819-e21ece4f45ab", "Firewall settings could not be changed:\r\n\"",
            "Firewall settings could not be changed");
        private readonly LocalizedString TRY_SAVE_SOAP_PORT_FAILED
            = new LocalizedString("NorleRix.Strings", "TRY_SAVE_SOAP_PORT_FAILED",
            "504f509e-d242-433c-938e-a77e7707cded",
            "Trying to write SOAP port to registry:\r\n\r\n", "Trying to write SOAP port to registry failed");

        private readonly LocalizedString MSG_BOX_TEXT_ALVATEC_ERROR_START
            = new LocalizedString("NorleRix.Strings", "MSG_BOX_TEXT_ALVATEC_ERROR_START",
            "ee57dacd-7e99-4c2f-a0a6-61643f4b0a3e", "ALVATEC could not be started for following reason:\r\n\"{0}\".",
            "ALVATEC could not be started");
        #endregion

        /// <summary>
        /// Minimum gap between unforced firewall reads in LoadFwSlow; with the worker ticking every
        /// 50 ms, about 100 ticks pass between such reads when no one waits.
        /// </summary>
        private const int _fwSlowIntervalMs = 5000;
        /// <summary>
        /// Every persisted setting lives under this HKLM key, and the worker also reads the
        /// usedComPorts and lockedBy values from it.
        /// </summary>
        private const string SettingsRegistryKey = AlvatecConst.RegistrySettings.REGKEY_PF_SETTINGS;

        private readonly BrinoLin.Infrastructure.Localization.IResourceManager _resourceManager;
        /// <summary>
        /// All service queries, start, stop and restart go through this controller, and it also
        /// supplies the exe path and name for the firewall helper.
        /// </summary>
        private readonly AlvatecCtrl _alvatecCtrl;
        /// <summary>
        /// Created lazily by the Alvatec property; GetAlvatecStatus sets its Url and Timeout before
        /// each use.
        /// </summary>
        private ALVATECServer.ALVATEC _alvatec;
        private IMsgBox _msgBox;
        private ISettingsProvider _settingsProvider;
        private IChangeNotification _changeNotificationTarget;
        /// <summary>
        /// The status snapshot handed out through IDataProvider.Information; the worker replaces
        /// its arrays with new ones rather than changing them in place, which is what lets the
        /// change checks compare old and new references.
        /// </summary>
        private readonly Information _information = new Information();
        /// <summary>
        /// Replaced wholesale by SettingsChanged but filled in place by LoadSettings_NoFw, which is
        /// why the worker clones it before reloading.
        /// </summary>
        private Settings _settings = new Settings();
        private Thread _updateThread;
        /// <summary>
        /// Set only by Start and Stop; the worker loop, GetAlvatecStatus and several error paths
        /// check it to stop doing work once the worker is told to end.
        /// </summary>
        private volatile bool _running;
        /// <summary>
        /// While positive, every GetCheckBoxFirewall call reads the firewall even when not forced.
        /// </summary>
        private volatile int _numFwListeners = 0;
        /// <summary>
        /// Makes the very first GetCheckBoxFirewall call read the firewall even when nothing forces
        /// it.
        /// </summary>
        private bool _fwInitialized;
        /// <summary>
        /// Starts at MinValue so the first LoadFwSlow call sees a huge elapsed time and reads at
        /// once.
        /// </summary>
        private DateTime _lastFwSlow = DateTime.MinValue;
        /// <summary>
        /// Auto-reset event released at the end of every GetCheckBoxFirewall call, whether or not
        /// it actually read, to wake a caller blocked in WaitForFirewallSettings.
        /// </summary>
        private readonly AutoResetEvent _fwEvent = new AutoResetEvent(false);
        /// <summary>
        /// Number of callers blocked in WaitForFirewallSettings; while positive, LoadFwSlow forces
        /// a firewall read on every worker tick.
        /// </summary>
        private volatile int _numFwWaiting;
        private bool _alwaysLoadFirewall;
        /// <summary>
        /// Process handle returned by _alvatecCtrl.Start, kept only so RestartAlvatecIfNotRunning
        /// can read its ExitCode; dropped by both stop methods.
        /// </summary>
        private Process _alvatecProcess;
        /// <summary>
        /// Volatile because StartAlvatec sets it on the caller's thread and the worker clears it.
        /// </summary>
        private volatile bool _fastCheckAlvatecStatus;
        /// <summary>
        /// Result of the last IsRunning query in GetAlvatecStatus; it gates the COM port and lock
        /// reads and the restart check.
        /// </summary>
        private bool _isAlvatecServerRunning;
        /// <summary>
        /// True while this instance has started the server and keeps it alive; the worker restarts
        /// the service only while this is set.
        /// </summary>
        private bool _isAlvatecServerStarted;

        /// <summary>
        /// Only defaults are set here; registry values are loaded when ChangeNotificationTarget is
        /// assigned or LoadNow is called. DefaultSettings already queries the firewall helper for
        /// the exception state.
        /// </summary>
        public DeviceModel(BrinoLin.Infrastructure.Localization.IResourceManager resourceManager)
        {
            _resourceManager = resourceManager;
            this._alvatecCtrl = new AlvatecServiceCtrl();
            DefaultSettings();
        }

        public IMsgBox MsgBox
        {
            get { return _msgBox; }
            set { _msgBox = value; }
        }

        public ISettingsProvider SettingsProvider
        {
            get { return _settingsProvider; }
            set { _settingsProvider = value; }
        }

        /// <summary>
        /// Assigning the target loads the registry and firewall state at once, so MsgBox must
        /// already be set: a missing settings key is reported through _msgBox.
        /// </summary>
        public IChangeNotification ChangeNotificationTarget
        {
            get { return _changeNotificationTarget; }
            set
            {
                // dodgy: possible race condition if the update thread uses _changeNotification 
                // before we reach the call to LoadSettings
                _changeNotificationTarget = value;
                // The forced firewall read inside LoadSettings can call the new target's
                // ChangeNotification before this setter returns.
                LoadSettings();
                CopySettingsToInfo();
            }
        }

        public bool AlwaysLoadFirewall
        {
            get { return _alwaysLoadFirewall; }
            set { _alwaysLoadFirewall = value; }
        }

        /// <summary>
        /// Creates the SOAP proxy on first use and reuses it for every later status query.
        /// </summary>
        private ALVATECServer.ALVATEC Alvatec
        {
            get { return _alvatec ?? (_alvatec = new ALVATECServer.ALVATEC()); }
        }

        #region IDataProvider

        /// <summary>
        /// Reloads registry values and a forced firewall read, then mirrors the three server fields
        /// into _information.
        /// </summary>
        void IDataProvider.LoadNow()
        {
            LoadSettings();
            CopySettingsToInfo();
        }

        /// <summary>
        /// Only ReadTimeout, SoapPort and StartupType are mirrored; the other Information fields
        /// belong to the worker. TestBindSoapPort and GetAlvatecStatus take the port from
        /// _information, so they use the port copied here.
        /// </summary>
        private void CopySettingsToInfo()
        {
            _information.Alvatec.ReadTimeout = _settings.Alvatec.ReadTimeout;
            _information.Alvatec.SoapPort = _settings.Alvatec.SoapPort;
            _information.Alvatec.StartupType = _settings.Alvatec.StartupType;
        }

        /// <summary>
        /// Information starts with status InTransition and empty arrays, so the first worker pass
        /// sees differences and fires notifications. Information and Settings get different startup
        /// types here; the next CopySettingsToInfo makes them match.
        /// </summary>
        private void DefaultSettings()
        {
            _information.Alvatec.ReadTimeout = AlvatecConst.DefaultModbusReadTimeout;
            _information.Alvatec.SoapClients = new string[0];
            _information.Alvatec.SoapPort = AlvatecConst.DefaultSoapPort;
            _information.Alvatec.StartupType = EnumAlvatecStartupType.WithWindows;
            _information.Alvatec.Status = EnumAlvatecStatus.InTransition;
            _information.Alvatec.UsedComPorts = new string[0];
            _information.System.Hostname = String.Empty;
            _information.System.IpAddresses = new string[0];

            //Settings Default Values
            _settings.ControlCenter.StartMinimized = false;
            _settings.ControlCenter.StartWithWindows = false;
            //AlvatecSettings
            _settings.Alvatec.ReadTimeout = AlvatecConst.DefaultModbusReadTimeout;
            _settings.Alvatec.SoapPort = AlvatecConst.DefaultSoapPort;
            _settings.Alvatec.StartupType = EnumAlvatecStartupType.WithControlCenter;
            // The firewall flag starts from the exception state actually found on the system, not
            // from a fixed default.
            _settings.Alvatec.AdjustFirewallForAlvatec = AlvatecFirewallHelper.IsAlvatecFirewallExceptionEnabled(_alvatecCtrl.GetExePath(), _alvatecCtrl.GetExeName());
            _settings.Alvatec.AlvatecHostName = "localhost";
        }

        /// <summary>
        /// Calling Start twice has no effect. ChangeNotificationTarget is called directly here and
        /// by the worker, so it must be set beforehand.
        /// </summary>
        public void Start()
        {
            if (!_running)
            {
                _running = true;
                _updateThread = new Thread(UpdateThreadFn);
                _updateThread.Name = "DeviceModelWorkerThread";
                _updateThread.Start();
                _changeNotificationTarget.ChangeNotification();
            }
        }

        /// <summary>
        /// Clearing _running makes the worker leave its loop after the current step or 50 ms sleep;
        /// Join blocks the caller until that happens.
        /// </summary>
        public void Stop()
        {
            if (_running)
            {
                _running = false;
                if (_updateThread != null)
                {
                    _updateThread.Join();
                    _updateThread = null;
                }
            }
        }
        
        /// <summary>
        /// Re-copies the settings fields on every read and returns the live instance the worker
        /// keeps updating, not a copy.
        /// </summary>
        Information IDataProvider.Information
        {
            get
            {
                CopySettingsToInfo();
                return _information;
            }
        }

        ControlCenterSettings IDataProvider.ControlCenterSettings
        {
            get
            {
                return _settings.ControlCenter;
            }
        }

        bool IDataProvider.IsElevationRequired
        {
            get { return false; }
        }
        #endregion

        #region ISettingsProvider
        /// <summary>
        /// Returns the live _settings object; if SettingsProvider is this same instance,
        /// ChangeNotification compares the object with itself and only the firewall step acts.
        /// </summary>
        Settings ISettingsProvider.Settings
        {
            get { return _settings; }
        }
        #endregion

        #region ISettingsProvider
        /// <summary>
        /// Paired with RemoveFwListener. Without a listener, and with AlwaysLoadFirewall off, the
        /// unforced calls from LoadFwSlow skip the read after the first one.
        /// </summary>
        void ISettingsProvider.AddFwListener()
        {
            _numFwListeners++;
        }

        void ISettingsProvider.RemoveFwListener()
        {
            _numFwListeners--;
        }

        /// <summary>
        /// Blocks the caller until the next GetCheckBoxFirewall call on another thread. Raising
        /// _numFwWaiting makes the running worker force a read within about one 50 ms tick; while
        /// the worker is stopped, only some other GetCheckBoxFirewall call releases the wait.
        /// </summary>
        void ISettingsProvider.WaitForFirewallSettings()
        {
            // If we update the firewall setting on every refresh then
            // there is no need to wait for the firewall settings
            if (_alwaysLoadFirewall)
            {
                return;
            }

            try
            {
                // Reset comes first so a Set left over from an earlier read cannot release this
                // wait before a fresh read has happened.
                _fwEvent.Reset();
                _numFwWaiting++;
                _fwEvent.WaitOne();
            }
            finally
            {
                _numFwWaiting--;
            }
        }
        #endregion

        #region IChangeNotification
        /// <summary>
        /// Pulls the complete settings object from SettingsProvider, so SettingsProvider must be
        /// set before any notification arrives.
        /// </summary>
        void IChangeNotification.ChangeNotification()
        {
            SettingsChanged(_settingsProvider.Settings);
        }

        /// <summary>
        /// _settings is swapped before any save, and the helpers that use SaveSettings read from
        /// _settings. If only ReadTimeout changes from 300 to 500, SaveModbusTimeout writes 500 and
        /// also rewrites Port and AlvatecHostname from the new object, then tells the running
        /// server.
        /// </summary>
        private void SettingsChanged(Settings newSettings)
        {
            Settings oldSettings = _settings;
            _settings = newSettings;

            // comparison not complete! we use code readability instead of efficiency here.
            // if everything breaks at runtime for example for newly added settings
            // then completing the comparison may help.
            ControlCenterSettings ccOld = oldSettings.ControlCenter;
            ControlCenterSettings ccNew = newSettings.ControlCenter;
            if (ccOld.StartMinimized != ccNew.StartMinimized)
            {
                SaveStartMinimized(ccNew.StartMinimized);
            }
            if (ccOld.StartWithWindows != ccNew.StartWithWindows)
            {
                SaveStartWithWin(ccNew.StartWithWindows);
            }

            AlvatecSettings alvatecOld = oldSettings.Alvatec;
            AlvatecSettings alvatecNew = newSettings.Alvatec;
            if (alvatecOld.ReadTimeout != alvatecNew.ReadTimeout)
            {
                SaveModbusTimeout(alvatecNew.ReadTimeout);
            }
            if (alvatecOld.SoapPort != alvatecNew.SoapPort)
            {
                SaveSoapPort(alvatecNew.SoapPort); // updates SOAP port in registry
            }
            if (alvatecOld.StartupType != alvatecNew.StartupType)
            {
                SaveAlvatecStartupRadio(alvatecNew.StartupType);
            }
            if (alvatecOld.AlvatecHostName != alvatecNew.AlvatecHostName)
            {
                SaveAlvatecHostname(alvatecNew.AlvatecHostName);
            }
            // Runs on every notification, not only on change. SaveAlvatecFirewallSettings then
            // re-reads the firewall state and overwrites AdjustFirewallForAlvatec with what the system
            // really allows.
            SaveAlvatecFirewallSettings(alvatecNew.AdjustFirewallForAlvatec);
        }

        /// <summary>
        /// After SettingsChanged, _settings already holds the new hostname; SaveSettings persists
        /// it along with port and timeout, and the running server is told.
        /// </summary>
        private void SaveAlvatecHostname(string alvatecHostName)
        {
            _settings.Alvatec.AlvatecHostName = alvatecHostName;
            SaveSettings();
            InformAlvatecServiceSettingsChanged();
        }

        /// <summary>
        /// Creates the settings key if it is missing. The bool is stored as 0 or 1 under
        /// StartMinimize, which LoadSettings_NoFw reads back with Convert.ToBoolean. A
        /// SecurityException is handled like a missing key: a warning is shown and nothing is
        /// written.
        /// </summary>
        private void SaveStartMinimized(bool value)
        {
            RegistryKey key;
            try
            {
                key = Registry.LocalMachine.OpenSubKey(SettingsRegistryKey, true);
                if (key == null)
                {
                    key = Registry.LocalMachine.CreateSubKey(SettingsRegistryKey);
                }
            }
            catch (SecurityException)
            {
                key = null;
            }
            if (key == null)
            {
                var msg = _resourceManager.GetString(TRY_SAVE_FAILED) 
                    + _resourceManager.GetString(REGISTRY_FAIL_OPEN).Replace("{0}", SettingsRegistryKey);
                var title = _resourceManager.GetString(MSG_BOX_ERROR_TITLE);
                _msgBox.ShowMessageBox(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return; //failed to write
            }
            key.SetValue("StartMinimize", System.Convert.ToInt32(value));
            key.Close();
        }
        /// <summary>
        /// Case-insensitive check for any value named ALVATEC under the machine Run key. Missing rights
        /// count as not enabled.
        /// </summary>
        private bool GetStartCCWithWin()
        {
            bool startWithWin = false;
            RegistryKey key;
            try
            {
                key = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
            }
            catch (SecurityException)
            {
                key = null;
            }
            if (key != null)
            {
                string[] nameStartupElements = key.GetValueNames();
                foreach (string strElementName in nameStartupElements)
                {
                    if (strElementName.ToLower() == "ALVATEC".ToLower())
                    {
                        startWithWin = true;
                        break;
                    }
                }
                key.Close();
            }
            return startWithWin;
        }

        /// <summary>
        /// Adds or removes the ALVATEC value in the machine Run key and then makes sure the
        /// settings key exists. DeleteValue is called with false, so disabling when no value is
        /// present does not throw.
        /// </summary>
        private void SaveStartWithWin(bool enabled)
        {
            const string alvatecWinRunKeyname = "ALVATEC";
            RegistryKey key;
            try
            {
                key = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
            }
            catch (SecurityException)
            {
                key = null;
            }
            if (key == null)
            {
                var msg = this._resourceManager.GetString(this.TRY_SAVE_FAILED) 
                    + this._resourceManager.GetString(REGISTRY_FAIL_OPEN).Replace("{0}", SettingsRegistryKey);
                var title = this._resourceManager.GetString(MSG_BOX_ERROR_TITLE);
                this._msgBox.ShowMessageBox(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return; //failed to write
            }
            if (enabled)
            {
                string curFilePath, fullPath;
                // The server exe is expected beside the running executable: for C:\Tools\cc.exe
                // the Run value becomes "C:\Tools\ALVATEC.exe", quoted so paths with spaces
                // survive. A null directory, as for a root path, leaves only the bare file name.
                curFilePath = Path.GetDirectoryName(Application.ExecutablePath);
                fullPath = curFilePath != null ? Path.Combine(curFilePath, "ALVATEC.exe") : "ALVATEC.exe";
                key.SetValue(alvatecWinRunKeyname, "\"" + fullPath + "\"");
            }
            else
            {
                key.DeleteValue(alvatecWinRunKeyname, false);
            }
            key.Close();

            // Make sure the settings key of the NorleRix exists
            try
            {
                key = Registry.LocalMachine.OpenSubKey(SettingsRegistryKey, true);
                if (key == null)
                {
                    key = Registry.LocalMachine.CreateSubKey(SettingsRegistryKey);
                }
            }
            catch (SecurityException)
            {
                key = null;
            }
            if (key == null)
            {
                var msg = this._resourceManager.GetString(REGISTRY_FAIL_OPEN).Replace("{0}", SettingsRegistryKey);
                var title = this._resourceManager.GetString(MSG_BOX_ERROR_TITLE);
                this._msgBox.ShowMessageBox(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return; //failed to write
            }
            key.Close();
        }

        /// <summary>
        /// changes the value of the modbus timeout in the registry and server
        /// </summary>
        /// <param name="timeout">the timeout for the modbus</param>
        private void SaveModbusTimeout(int timeout)
        {
            _settings.Alvatec.ReadTimeout = timeout;
            SaveSettings();
            InformAlvatecServiceSettingsChanged();
        }

        /// <summary>
        /// Only a running server is told; when it is stopped, nothing is sent. Any exception from
        /// IsRunning or SettingChanged becomes an information box asking for a restart, and the
        /// registry values already written stay as they are.
        /// </summary>
        private void InformAlvatecServiceSettingsChanged()
        {
            try
            {
                if (_alvatecCtrl.IsRunning())
                {
                    _alvatecCtrl.SettingChanged();
                }
            }
            catch (Exception)
            {
                var msg = this._resourceManager.GetString(MSG_BOX_TEXT_ALVATEC_SETTINGCHANGED_FAILED);
                var title = this._resourceManager.GetString(MSG_BOX_INFORMATION_TITLE);
                this._msgBox.ShowMessageBox(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Maps the startup type to the service Start value: WithWindows gives Automatic, anything
        /// else gives Manual. Only an actual difference is written. On missing rights, while the
        /// worker runs, the setting falls back to what the registry says, and that value is what
        /// goes into StartALVATECAutomatic.
        /// </summary>
        private void SaveAlvatecStartupRadio(EnumAlvatecStartupType startupType)
        {
            int intStartupDesired;
            // Stays 0 when the service key cannot be read or has no Start value; 0 is neither
            // Automatic (2) nor Manual (3), so the fallback in the catch block picks Manually.
            int intStartupAct = 0;
            if (startupType == EnumAlvatecStartupType.WithWindows)
            {
                intStartupDesired = System.Convert.ToInt32(ServiceStartMode.Automatic);
            }
            else
            {
                intStartupDesired = System.Convert.ToInt32(ServiceStartMode.Manual);
            }

            RegistryKey key;
            try
            {
                // Opened read-only first, and write access is requested only when the value
                // differs, so an unchanged start mode needs no write rights.
                key = Registry.LocalMachine.OpenSubKey("System\\CurrentControlSet\\Services\\ALVATECService");
                if (key != null)
                {
                    // A missing Start value converts to 0 here, which always differs from the
                    // desired value and leads to a write.
                    intStartupAct = System.Convert.ToInt32(key.GetValue("Start"));
                    key.Close();
                    if (intStartupAct != intStartupDesired)
                    {
                        key = Registry.LocalMachine.OpenSubKey("System\\CurrentControlSet\\Services\\ALVATECService", true);
                        if (key != null)
                        {
                            key.SetValue("Start", intStartupDesired);
                            key.Close();
                        }
                    }
                }
            }
            catch (SecurityException)
            {
                var msg = _resourceManager.GetString(ALVATEC_SERVICE_NORIGHTS).Replace("{0}", "System\\CurrentControlSet\\Services\\ALVATECService");
                var title = _resourceManager.GetString(MSG_BOX_ERROR_TITLE);
                _msgBox.ShowMessageBox(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // With the worker stopped, the method returns before StartALVATECAutomatic is
                // written.
                if (!_running)
                {
                    return;
                }
                if (intStartupAct == System.Convert.ToInt32(ServiceStartMode.Automatic))
                {
                    _settings.Alvatec.StartupType = EnumAlvatecStartupType.WithWindows;
                    startupType = EnumAlvatecStartupType.WithWindows;
                }
                else
                {
                    _settings.Alvatec.StartupType = EnumAlvatecStartupType.Manually;
                    startupType = EnumAlvatecStartupType.Manually;
                }
            }

            // This step runs whether or not the service key was changed, so StartALVATECAutomatic
            // records either the request or the fallback taken from the registry.
            try
            {
                key = Registry.LocalMachine.OpenSubKey(SettingsRegistryKey, true);
                if (key == null)
                {
                    key = Registry.LocalMachine.CreateSubKey(SettingsRegistryKey);
                }
            }
            catch (SecurityException)
            {
                key = null;
            }
            if (key == null)
            {
                var msg = _resourceManager.GetString(TRY_SAVE_FAILED) 
                    + _resourceManager.GetString(REGISTRY_FAIL_OPEN).Replace("{0}", SettingsRegistryKey);
                var title = _resourceManager.GetString(MSG_BOX_ERROR_TITLE);
                _msgBox.ShowMessageBox(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return; //failed to write
            }
            // Stored as the enum's integer value; LoadSettings_NoFw validates it with
            // Enum.IsDefined when reading it back.
            key.SetValue("StartALVATECAutomatic", (int)startupType);
            key.Close();
        }


        /// <summary>
        /// Applies the request and then always forces a firewall read, copying
        /// FirewallAllowsSoapRemoteAccess back into the settings. A request that the system does
        /// not accept therefore does not persist in _settings. When the firewall is disabled, that
        /// flag keeps its previous value, because GetCheckBoxFirewall leaves it unchanged in that
        /// case.
        /// </summary>
        private void SaveAlvatecFirewallSettings(bool allow)
        {
            try
            {
                AlvatecFirewallHelper.SetAlvatecFirewallSettings(_alvatecCtrl.GetExePath(), _alvatecCtrl.GetExeName(), allow);
            }
            catch (Exception ex)
            {
                var msg = this._resourceManager.GetString(MSG_BOX_TEXT_FIREWALL_SET_ERROR) + ex.Message 
                    + "\".\n" + ex.StackTrace;
                var title = this._resourceManager.GetString(MSG_BOX_ERROR_TITLE);
                this._msgBox.ShowMessageBox(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            GetCheckBoxFirewall(true);
            _settings.Alvatec.AdjustFirewallForAlvatec = _information.System.FirewallAllowsSoapRemoteAccess;
        }

        /// <summary>
        /// Persists Port, ReadTimeout and AlvatecHostname from the current _settings in one pass;
        /// each caller sets the value it changed before calling.
        /// </summary>
        private void SaveSettings()
        {
            RegistryKey key;
            try
            {
                key = Registry.LocalMachine.OpenSubKey(SettingsRegistryKey, true);
                if (key == null)
                {
                    key = Registry.LocalMachine.CreateSubKey(SettingsRegistryKey);
                }
            }
            catch (SecurityException)
            {
                key = null;
            }
            if (key == null)
            {
                var msg = _resourceManager.GetString(TRY_SAVE_FAILED) +
                          _resourceManager.GetString(REGISTRY_FAIL_OPEN).Replace("{0}", SettingsRegistryKey);
                var title = _resourceManager.GetString(MSG_BOX_ERROR_TITLE);
                _msgBox.ShowMessageBox(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return; //failed to write
            }
            key.SetValue("Port", (int)_settings.Alvatec.SoapPort);
            key.SetValue("ReadTimeout", System.Convert.ToInt32(_settings.Alvatec.ReadTimeout));
            // An empty or null hostname removes the value, so the next load falls back to
            // "localhost".
            if (string.IsNullOrEmpty(_settings.Alvatec.AlvatecHostName))
            {
                key.DeleteValue("AlvatecHostname", false);
            }
            else
            {
                key.SetValue("AlvatecHostname", _settings.Alvatec.AlvatecHostName);
            }
            key.Close();
        }

        // checks if the Port value has to be updated
        // or if it is already in the registry in case the ALVATEC
        // uses the default values. Both cases return true.
        // other (exceptional) cases like when the registry
        // can't be accessed are returning false.
        private bool SaveSoapPort(UInt16 soapPort)
        {
            RegistryKey key;

            try
            {
                // First a read-only check, so a port that is already stored needs no write rights.
                key = Registry.LocalMachine.OpenSubKey(SettingsRegistryKey);
                if (key != null)
                {
                    object val = key.GetValue("Port");
                    key.Close();
                    // Compares string forms: a stored DWORD 8080 and a requested 8080 both give
                    // "8080", and the method returns without writing.
                    if ((val != null) && (val.ToString().Equals(soapPort.ToString(CultureInfo.InvariantCulture))))
                    {
                        return true; //ALVATEC is already configured with this port value
                    }
                    if (val == null && soapPort == AlvatecConst.DefaultSoapPort)
                    {
                        // if port is not in registry, but default value is given,
                        // this is give back true as well, because at least the 
                        // access to the SOAP port of the ALVATEC should work fine.
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                _msgBox.ShowMessageBox("Exception " + ex.GetType() + "\nMsg: " + ex.Message + "\n" 
                    + ex.StackTrace, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
            try
            {
                key = Registry.LocalMachine.OpenSubKey(SettingsRegistryKey, true);
                if (key == null)
                {
                    key = Registry.LocalMachine.CreateSubKey(SettingsRegistryKey);
                }
            }
            catch (SecurityException)
            {
                key = null;
            }
            if (key == null)
            {
                // The only false result: the key could not be opened or created with write access,
                // which StartAlvatec reports as a failed port save.
                return false;
            }
            key.SetValue("Port", (int)soapPort);
            key.Close();
            return true;
        }
        /// <summary>
        /// reads the settings from the registry
        /// not very efficient
        /// </summary>

        private void LoadSettings_NoFw()
        {
            // A SecurityException leaves key null and takes the same path as a missing key: a
            // warning, with _settings left unchanged.
            RegistryKey key = null;
            try
            {
                key = Registry.LocalMachine.OpenSubKey(SettingsRegistryKey);
            }
            catch (SecurityException)
            {
            }
            if (key == null)
            {
                string msg = _resourceManager.GetString(REGISTRY_FAIL_OPEN).Replace("{0}", SettingsRegistryKey);
                string title = _resourceManager.GetString(MSG_BOX_ERROR_TITLE);
                _msgBox.ShowMessageBox(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // StartWithWindows comes from the machine Run key, not from the settings key.
            _settings.ControlCenter.StartWithWindows = GetStartCCWithWin();
            // A missing StartMinimize value counts as false.
            _settings.ControlCenter.StartMinimized = System.Convert.ToBoolean(key.GetValue("StartMinimize", false));

			// A missing value converts to 0, which is valid only if 0 is a defined member of
			// EnumAlvatecStartupType.
			int startupType = System.Convert.ToInt32(key.GetValue("StartALVATECAutomatic"));
			if (Enum.IsDefined(typeof(EnumAlvatecStartupType),startupType))
			{
				_settings.Alvatec.StartupType = (EnumAlvatecStartupType)startupType;
			}
			else
			{
				// Unknown stored numbers fall back to WithControlCenter, the same default
				// DefaultSettings uses.
				_settings.Alvatec.StartupType = EnumAlvatecStartupType.WithControlCenter;
			}

            // using defaults as fallback in case of corrupted registry data.
            // the registry entries are read from the registry, if this fails
            // the ALVATEC dafaults are taken which are:
            // soapPort = 25061 and ReadTimeout = 300
            _settings.Alvatec.SoapPort = System.Convert.ToUInt16(key.GetValue("Port", AlvatecConst.DefaultSoapPort));
            _settings.Alvatec.ReadTimeout = System.Convert.ToInt32(key.GetValue("ReadTimeout", AlvatecConst.DefaultModbusReadTimeout));
            // A non-string value under AlvatecHostname gives null here. SaveSettings then deletes the
            // value.
            _settings.Alvatec.AlvatecHostName = key.GetValue("AlvatecHostname", "localhost") as string;
            key.Close();
        }

        /// <summary>
        /// Used by the ChangeNotificationTarget setter and LoadNow; unlike the worker path, it
        /// always forces a firewall read.
        /// </summary>
        private void LoadSettings()
        {
            LoadSettings_NoFw();
            GetCheckBoxFirewall(true);
        }

        /// <summary>
        /// Reads all settings; the firewall settings (slow) only from time to time
        /// </summary>
        private void LoadSettings_FwSlow()
        {
            LoadSettings_NoFw();
            LoadFwSlow();
        }

        /// <summary>
        /// A waiting caller gets a forced read at once; otherwise an unforced read runs once the
        /// interval has passed. _lastFwSlow is also set after the read, so the interval counts from
        /// the end of a slow read: a read taking 2 s is followed by the next one about 7 s after it
        /// began.
        /// </summary>
        private void LoadFwSlow()
        {
            if (_numFwWaiting > 0)
            {
                _lastFwSlow = DateTime.Now;
                GetCheckBoxFirewall(true);
                _lastFwSlow = DateTime.Now;
            }
            else if ((DateTime.Now - _lastFwSlow).TotalMilliseconds > _fwSlowIntervalMs)
            {
                _lastFwSlow = DateTime.Now;
                GetCheckBoxFirewall(false);
                _lastFwSlow = DateTime.Now;
            }
        }

        /// <summary>
        /// Each outer pass does one full refresh, then sleeps 20 ticks of 50 ms, about one second
        /// in total. Each tick serves StartAlvatec's fast-check flag and the firewall timer.
        /// </summary>
        private void UpdateThreadFn()
        {
            while (_running)
            {
                try
                {
                    // The clone is needed because the reload below writes into the same _settings
                    // object; without it the comparison could never see a registry change.
                    Settings oldSettings = _settings.Clone();
                    LoadSettings_FwSlow();
                    if (!object.Equals(oldSettings, _settings))
                    {
                        _changeNotificationTarget.ChangeNotification();
                    }

                    // Status goes first because the restart check and the COM port and lock reads
                    // depend on _isAlvatecServerRunning set there.
                    GetAlvatecStatus();
                    RestartAlvatecIfNotRunning();
                    GetUsedComPorts();
                    // Called between the slower steps so that a start requested from StartAlvatec is
                    // reflected without waiting for the whole refresh.
                    FastCheckAlvatecStatus();
                    GetIPAddresses();
                    FastCheckAlvatecStatus();
                    GetLockedBy();
                    FastCheckAlvatecStatus();

                }
                catch (Exception ex)
                {
                    // Any exception in a refresh, for example a DNS failure, is shown and the loop
                    // carries on with the next pass.
                    _msgBox.ShowMessageBox(ex.Message, _resourceManager.GetString(MSG_BOX_ERROR_TITLE),
                                          MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Division of Sleep interval into smaller pieces allow quicker reaction when 
                // Stop is called.
                for (int i = 0; i < 1000 / 50; i++)
                {
                    Thread.Sleep(50);
                    if (!_running)
                        break;
                    try
                    {
                        FastCheckAlvatecStatus();
                    }
                    catch (Exception ex)
                    {
                        _msgBox.ShowMessageBox(ex.Message, _resourceManager.GetString(MSG_BOX_ERROR_TITLE),
                                              MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // Called every tick so that a caller in WaitForFirewallSettings gets a fresh
                    // read within about 50 ms.
                    LoadFwSlow();
                }
            }
        }

        /// <summary>
        /// One-shot flag set by StartAlvatec. The flag is cleared before the status query, so a request
        /// that arrives during the query is kept for the next check.
        /// </summary>
        private void FastCheckAlvatecStatus()
        {
            if (_fastCheckAlvatecStatus)
            {
                _fastCheckAlvatecStatus = false;
                GetAlvatecStatus();
            }
        }

        /// <summary>
        /// Shows the server's COM ports from the semicolon-separated usedComPorts value, trimmed,
        /// with blank entries dropped. For " COM1; ;COM3 " the result is COM1 and COM3. An empty or
        /// missing value gives the no-ports text, a missing key or error gives an empty list, and a
        /// stopped server gives the not-running text.
        /// </summary>
        private void GetUsedComPorts()
        {
            Array copy = _information.Alvatec.UsedComPorts;
            if (_isAlvatecServerRunning)
            {
                try
                {
                    RegistryKey key = Registry.LocalMachine.OpenSubKey(SettingsRegistryKey, false);
                    if (key != null)
                    {
                        string usedComPorts = System.Convert.ToString(key.GetValue("usedComPorts", string.Empty));
                        key.Close();
                        if (usedComPorts == string.Empty)
                        {
                            _information.Alvatec.UsedComPorts = new string[] { _resourceManager.GetString(ALVATEC_NO_PORTS_USED) };
                        }
                        else
                        {
                            string[] comPortsArray = usedComPorts.Split(';');
                            ArrayList safetyComPortsArray = new ArrayList();
                            foreach (string curComPort in comPortsArray)
                            {
                                string comport = curComPort.Trim();
                                if (comport.Length > 0)
                                {
                                    safetyComPortsArray.Add(comport);
                                }
                            }
                            _information.Alvatec.UsedComPorts = safetyComPortsArray.ToArray(typeof (String)) as string[];
                        }
                    }
                    else
                    {
                        _information.Alvatec.UsedComPorts = new string[0];
                    }
                }
                catch (Exception)
                {
                    _information.Alvatec.UsedComPorts = new string[0];
                }

            }
            else
            {
                _information.Alvatec.UsedComPorts = new string[] { _resourceManager.GetString(ALVATEC_NOT_RUNNING) };
            }
            // Compares against the array held before this call; since the field is always given a
            // new array, any change in content triggers a notification.
            if (!ArrayHelper.ArrayEquals(copy, _information.Alvatec.UsedComPorts))
            {
                _changeNotificationTarget.ChangeNotification();
            }
        }

        private bool TestBindSoapPort()
        {
            IPAddress ipAddress = IPAddress.Parse("127.0.0.1");
            int port = _information.Alvatec.SoapPort;
            Socket listener =
                new Socket(AddressFamily.InterNetwork,  SocketType.Stream,  ProtocolType.Tcp);
            IPEndPoint localEndPoint = new IPEndPoint(ipAddress, port);
            try
            {
                listener.Bind(localEndPoint);
                listener.Listen(10);
                listener.Close();
                return true;
            }
            catch (SocketException ex)
            {
                _isAlvatecServerStarted = false;
                string msg = _resourceManager.GetString(ALVATEC_START_ERROR_PORT).Replace("{0}", _information.Alvatec.SoapPort.ToString(CultureInfo.InvariantCulture)
                    + ":\n\"" + ex.Message);
                _msgBox.ShowMessageBox(msg, _resourceManager.GetString(MSG_BOX_ERROR_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                GetAlvatecStatus();
                return false;
            }

        }

        private void GetAlvatecStatus()
        {
            if (!_running)
                return;

            EnumAlvatecStatus oldStatus = _information.Alvatec.Status;
            _isAlvatecServerRunning = _alvatecCtrl.IsRunning();
            if (_isAlvatecServerRunning)
            {
                _information.Alvatec.Status = EnumAlvatecStatus.Running;
                try
                {
                    ((Server.WebClientProtocol)Alvatec).Url = "http://127.0.0.1:" + _information.Alvatec.SoapPort.ToString(CultureInfo.InvariantCulture);
                    ((Server.WebClientProtocol)Alvatec).Timeout = 50;
                    // Url and Timeout are set just before this call, so a changed SoapPort in
                    // _information takes effect at once, and the 50 ms timeout limits how long the
                    // worker waits for an answer.
                    ALVATECStatus status = Alvatec.GetStatus();
                    if (ALVATECStatus.OK != status)
                    {
                        _information.Alvatec.Status = EnumAlvatecStatus.SoapFailure;
                    }
                }
                catch
                {
                    _information.Alvatec.Status = EnumAlvatecStatus.SoapFailure;
                }
            }
            else
            {
                _information.Alvatec.Status = EnumAlvatecStatus.ServiceNotRunning;
            }
            if (oldStatus != _information.Alvatec.Status)
            {
                _changeNotificationTarget.ChangeNotification();
            }
        }

        /// <summary>
        /// Restarts the service only when this instance started it, through StartAlvatec, and it is no
        /// longer running. A server exit code of 2 is reported as the port problem before the
        /// restart is tried. If reading ExitCode throws, for example because the process has not
        /// exited, that exception is ignored.
        /// </summary>
        private void RestartAlvatecIfNotRunning()
        {
            // _isAlvatecServerRunning comes from the GetAlvatecStatus call just before this one in
            // the worker pass.
            if (!_isAlvatecServerRunning && _isAlvatecServerStarted)
            {
                if (_alvatecProcess != null)
                {
                    try
                    {
                        if (_alvatecProcess.ExitCode == 2)
                        {
                            // Show message, it seems Port was busy and could not start properly.
                            var msg = this._resourceManager.GetString(ALVATEC_START_ERROR_PORT).Replace("{0}", _information.Alvatec.SoapPort.ToString(CultureInfo.InvariantCulture));
                            var title = this._resourceManager.GetString(MSG_BOX_ERROR_TITLE);
                            this._msgBox.ShowMessageBox(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            if (!_running)
                            {
                                return;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // The restart runs even after the port message while the worker runs, and it is
                // tried again on every pass, about once a second, while the service stays down and
                // the flag stays set.
                _alvatecCtrl.Restart();
            }
        }

        /// <summary>
        /// The hostname is refreshed even when the worker is stopped; addresses are resolved only
        /// while it runs. Exceptions from DNS reach the worker's catch block.
        /// </summary>
        private void GetIPAddresses()
        {
            string oldHostname = _information.System.Hostname;
            Array copy = _information.System.IpAddresses;

            string hostName = Dns.GetHostName();
            _information.System.Hostname = hostName;

            if (_running)
            {
                IPHostEntry hostEntry = Dns.GetHostEntry(hostName);
                ArrayList ips = new ArrayList();
                foreach (IPAddress ip in hostEntry.AddressList)
                {
                    string ipStr = ip.ToString();
                    if (ipStr.Contains(":")) //Contains(':') - Not available in .NET 1.1
                        continue;
                    ips.Add(ipStr);
                }
                _information.System.IpAddresses = (string[])ips.ToArray(typeof(string));
            }

            if (oldHostname != _information.System.Hostname
                || !ArrayHelper.ArrayEquals(copy, _information.System.IpAddresses))
            {
                _changeNotificationTarget.ChangeNotification();
            }
        }

        /// <summary>
        /// Lists lock holders from the lockedBy value: each semicolon-separated entry keeps its
        /// text before the first colon, without trimming, and entries that are blank are dropped.
        /// For "clientA:x;clientB:y" the result is clientA and clientB. A missing value, the
        /// literal "noone", a missing key or an error all give the not-locked text.
        /// </summary>
        private void GetLockedBy()
        {
            Array copy = _information.Alvatec.SoapClients;

            if (_isAlvatecServerRunning)
            {
                string notLocked = _resourceManager.GetString(NOT_LOCKED);
                try
                {
                    RegistryKey key = Registry.LocalMachine.OpenSubKey(SettingsRegistryKey, false);
                    if (key != null)
                    {
                        string lockedBy = System.Convert.ToString(key.GetValue("lockedBy", "noone"));
                        key.Close();
                        if (lockedBy == "noone")
                        {
                            _information.Alvatec.SoapClients = new string[] { notLocked };
                        }
                        else
                        {
                            string[] lockInfoForClientArray = lockedBy.Split(';');
                            char[] indexOfSplitLockInfo = { ':' };
                            ArrayList noDuplicateSoapClients = new ArrayList();
                            foreach (string curSelection in lockInfoForClientArray)
                            {
                                string[] splitLockInfo = curSelection.Split(indexOfSplitLockInfo,2);
                                if ((splitLockInfo.Length > 0) && (splitLockInfo[0] != null) && (splitLockInfo[0].Trim().Length > 0))
                                {
                                    noDuplicateSoapClients.Add(splitLockInfo[0]);
                                }
                            }
                            _information.Alvatec.SoapClients = noDuplicateSoapClients.ToArray(typeof (String)) as string[];
                        }
                    }
                    else
                    {
                        _information.Alvatec.SoapClients = new string[] { notLocked };
                    }
                }
                catch (Exception)
                {
                    _information.Alvatec.SoapClients = new string[] { notLocked };
                }
            }
            else
            {
                _information.Alvatec.SoapClients = new string[] { _resourceManager.GetString(ALVATEC_NOT_RUNNING) };
            }
            if (!ArrayHelper.ArrayEquals(copy, _information.Alvatec.SoapClients))
            {
                _changeNotificationTarget.ChangeNotification();
            }
        }

        /// <summary>
        /// Reads only when there are listeners, on the first call, when forced, or with
        /// AlwaysLoadFirewall set. Any exception counts as a disabled firewall. The event is set at
        /// the end even when the read is skipped, so any call releases a waiter.
        /// </summary>
        private void GetCheckBoxFirewall(bool force)
        {
            if (_numFwListeners > 0 || !_fwInitialized || force || _alwaysLoadFirewall)
            {
                // Set before the read, so a read that throws still counts as the first one.
                _fwInitialized = true;
                bool oldIsEnabled = _information.System.FirewallEnabled;
                bool oldAlvatecIsEnabled = _information.System.FirewallAllowsSoapRemoteAccess;
                try
                {
                    if (AlvatecFirewallHelper.IsFirewallEnabled)
                    {
                        _information.System.FirewallEnabled = true;
                        _information.System.FirewallAllowsSoapRemoteAccess = 
                            AlvatecFirewallHelper.IsAlvatecFirewallExceptionEnabled(_alvatecCtrl.GetExePath(), 
                            _alvatecCtrl.GetExeName());
                    }
                    else
                    {
                        _information.System.FirewallEnabled = false;
                    }
                }
                catch (Exception)
                {
                    _information.System.FirewallEnabled = false;
                }
                if (oldIsEnabled != _information.System.FirewallEnabled ||
                    oldAlvatecIsEnabled != _information.System.FirewallAllowsSoapRemoteAccess)
                {
                    _changeNotificationTarget.ChangeNotification();
                }
            }
            _fwEvent.Set();
        }
        #endregion

        #region IAlvatecStartStop
        /// <summary>
        /// Does nothing if the service already runs. _isAlvatecServerStarted is set before the attempt,
        /// so an error or a later exit of the process leads to a restart. Each failure path clears
        /// the flag again.
        /// </summary>
        void IAlvatecStartStop.StartAlvatec()
        {
            Cursor.Current = Cursors.WaitCursor; //set wait cursor
            bool isServiceRunning = _alvatecCtrl.IsRunning();
            if (!isServiceRunning)
            {
                // save port value to the registry and give the ALVATEC
                // a chance to start up at all. If the port value
                // was not changed, it is not resaved to the registry
                // and the ALVATEC starts up the usual way.
                _isAlvatecServerStarted = true;
                try
                {
                    // A false result means the port could not be written, and the flag is cleared
                    // below; a true result also covers a port that was already stored or is the
                    // default.
                    if (SaveSoapPort(
                        System.Convert.ToUInt16(_settings.Alvatec.SoapPort)))
                    {
                        // ALVATEC Server does not show any error messages in case the port
                        // is busy, therfore we check it before we start the alvatec.
                        if (!TestBindSoapPort())
                        {
                            // TestBindSoapPort has already cleared the flag, shown the message and
                            // refreshed the status.
                            return;
                        }

                        // The process handle is kept so a later exit code of 2 can be reported as
                        // the port problem.
                        _alvatecProcess = _alvatecCtrl.Start();
                    }
                    else
                    {
                        var msg = this._resourceManager.GetString(TRY_SAVE_SOAP_PORT_FAILED) 
                            + this._resourceManager.GetString(REGISTRY_FAIL_OPEN).Replace("{0}", SettingsRegistryKey);
                        var title = this._resourceManager.GetString(MSG_BOX_ERROR_TITLE);
                        this._msgBox.ShowMessageBox(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this._isAlvatecServerStarted = false;
                        if (this._running)
                        {
                            GetAlvatecStatus();
                        }
                        return;
                    }
                }
                catch (Exception ex)
                {
                    this._isAlvatecServerStarted = false;

                    var exceptionStr = ex.Message;
                    if (ex.InnerException != null)
                        exceptionStr += Environment.NewLine + ex.InnerException.Message;
                    var msg = this._resourceManager.GetString(MSG_BOX_TEXT_ALVATEC_ERROR_START).Replace("{0}", exceptionStr);
                    var title = this._resourceManager.GetString(MSG_BOX_ERROR_TITLE);
                    this._msgBox.ShowMessageBox(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // While the worker runs, execution falls through to the fast-check flag so the
                    // failed state is shown quickly.
                    if (!this._running)
                        return;
                }
                // The worker picks this up within about one 50 ms tick and queries the status
                // outside the normal one-second refresh.
                _fastCheckAlvatecStatus = true;
            }
        }

        /// <summary>
        /// Clears _isAlvatecServerStarted first so the worker does not restart the service it is being
        /// asked to stop.
        /// </summary>
        void IAlvatecStartStop.StopAlvatec()
        {
            Cursor.Current = Cursors.WaitCursor; //set wait cursor
            _isAlvatecServerStarted = false;
            try
            {
                _alvatecCtrl.Stop();
            }
            catch (Exception ex)
            {
                var title = this._resourceManager.GetString(MSG_BOX_ERROR_TITLE);
                this._msgBox.ShowMessageBox(ex.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // The handle is dropped even when Stop throws, so no stale exit code is read later.
            _alvatecProcess = null;
            if (this._running)
            {
                GetAlvatecStatus();
            }
        }

        /// <summary>
        /// Stops the server at exit only when this instance started it and the startup type is not
        /// WithWindows. With WithControlCenter after StartAlvatec, StopAtExit runs; with
        /// WithWindows the service keeps running. Both fields are cleared first so the worker does
        /// not restart it during shutdown.
        /// </summary>
        void IAlvatecStartStop.StopAlvatecAtExit()
        {
            bool doStopAlvatecAtExit = _settings.Alvatec.StartupType != EnumAlvatecStartupType.WithWindows
                                   && _isAlvatecServerStarted;
            Cursor.Current = Cursors.WaitCursor; //set wait cursor
            _isAlvatecServerStarted = false;
            _alvatecProcess = null;
            if (doStopAlvatecAtExit)
            {
                _alvatecCtrl.StopAtExit();
            }
        }

        bool IAlvatecStartStop.IsRunning
        {
            // Asks the controller on every read instead of using the worker's cached
            // _isAlvatecServerRunning.
            get { return _alvatecCtrl.IsRunning(); }
        }
        #endregion

        #region IAlvatecInformation
        /// <summary>
        /// These three members pass straight through to the service controller.
        /// </summary>
        string IAlvatecInformation.GetExeName()
        {
            return _alvatecCtrl.GetExeName();
        }

        string IAlvatecInformation.GetExePath()
        {
            return _alvatecCtrl.GetExePath();
        }

        string IAlvatecInformation.GetDefaultExePath()
        {
            return _alvatecCtrl.GetDefaultExePath();
        }
        #endregion
    }
}
