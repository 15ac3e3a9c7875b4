/*
 * Runs a four-page wizard dialog that gives remote OPC clients DCOM access to this machine, can
 * change the account a local Windows service runs under, and offers a restart when it closes. The
 * constructor sets up the shared localized resources, the native DCOM helper and the list of
 * users. The real work happens in wizard1_BeforeSwitchPages whenever the wizard moves to the
 * finish page. It runs CheckUserValid, CheckUserPassword, ApplyDcomSettings and ChangeServiceUser
 * in that order and stops at the first one that returns false. ApplyDcomSettings sets _dcomChanged
 * and ChangeServiceUser may set _alvatecServiceUserChanged, and OpcWizard_Closing reads both flags
 * to decide whether to ask for a reboot.
 */
#region Using directives
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Security.Principal;
using System.Net;
using System.Runtime.InteropServices; // for the flags

using CristiPotlog.Controls;
using Microsoft.Win32;

using BrinoLin.Infrastructure.AssemblyUtils;
using BrinoLin.Infrastructure.Diagnostics;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Diagnostics.Logging;

using ALVATEC.DcomPermissions;
#endregion Using directives

namespace ALVATEC.OpcWizard
{
    /// <summary>
    /// Dialog for selecting your options and making the changes
    /// This Form is used for the first page. Then followed some pages for configuration.
    /// </summary>
    public sealed class OpcWizardDlg : System.Windows.Forms.Form
    {
        #region LocalizedString static instances

        /// <summary>
        /// Static, like the XP message below, because the static CheckOS reads it before any dialog
        /// exists. Each LocalizedString carries a resource table, a key, an id, a default text and
        /// a note for translators, and _resourceManager.GetString resolves it.
        /// </summary>
        private static readonly LocalizedString _msgBoxTitleError = new LocalizedString(
            "AlvatecOpcWizard.Strings", "MsgBoxTitleError", "07676d0a-faa0-4de9-9286-729c7a66781c",
            "OPC Remote Access Wizard - Error",
            "Title of an error message box shown by AlvatecOpcWizard");

        /// <summary>
        /// Caption of the Yes/No restart question that OpcWizard_Closing shows after a DCOM or
        /// service-account change.
        /// </summary>
        private LocalizedString _msgBoxTitleReboot = new LocalizedString(
            "AlvatecOpcWizard.Strings", "MsgBoxTitleReboot", "4d228171-5797-45a4-9ecb-691678f37d04",
            "OPC Remote Access Wizard - Restart required",
            "Title of the message box asking to restart the PC");

        private LocalizedString _msgBoxTitleAlvatecRestartRequired = new LocalizedString(
            "AlvatecOpcWizard.Strings", "MsgBoxTitleAlvatecRestartRequired", "11454731-c81b-40fe-83e8-d0dbe96e59a7",
            "OPC Remote Access Wizard - Restarting ALVATEC required",
            "Title of the message box asking to restart the ALVATEC service");

        private LocalizedString _msgBoxTextEmptyUserName = new LocalizedString(
            "AlvatecOpcWizard.Strings", "MmsgBoxTextEmptyUserName", "669bf71f-059c-4bc9-9da1-11b9bf333c16",
            "Empty user name. Please enter a user name for remote access or select anonymous access.",
            "Error message box that complains about an empty user name");

        /// <summary>
        /// Shared by CheckUserValid for the remote-access name and CheckUserPassword for the
        /// service-account name; both use DCOMPermissions.IsUserValid to decide.
        /// </summary>
        private LocalizedString _msgBoxTextUserUnknown = new LocalizedString(
            "AlvatecOpcWizard.Strings", "MsgBoxTextUserUnknown", "9ad47bfa-a71d-469e-a97d-27341d135b3d",
            "The user you have selected is unknown.",
            "Error message box: user unknown");

        /// <summary>
        /// Static for the same reason as the error title: only the static CheckOS uses it.
        /// </summary>
        private static LocalizedString _msgBoxTextWizardNeedsXp = new LocalizedString(
            "AlvatecOpcWizard.Strings", "MsgBoxTextWizardNeedsXp", "27c286cc-9175-4c19-a5f7-f1fe43670c8a",
            "Windows XP or above is needed to run the OPC Remote Access Wizard.",
            "Error message box for invalid windows version (older than XP)");

        /// <summary>
        /// Closing asks this Yes/No question; Yes makes it call ExitWindowsEx with the reboot flag.
        /// </summary>
        private LocalizedString _msgBoxTextRebootRequired = new LocalizedString(
            "AlvatecOpcWizard.Strings", "MsgBoxTextRebootRequired", "bb3c4cf1-23d7-4afa-b020-d9a861a2b81f",
            "The changes will not take effect until your computer is restarted. Restart your computer now?",
            "Message box text asking to restart the PC");

        private LocalizedString _msgBoxTextAlvatecRestartRequired = new LocalizedString(
            "AlvatecOpcWizard.Strings", "MsgBoxTextAlvatecRestartRequired", "0edac933-900b-4185-9cae-c88da365d734",
                                                                       "The changed user name will not take effect until the ALVATEC service is restarted. Restart ALVATEC service now?",
            "Message box text asking to restart the ALVATEC service");

        /// <summary>
        /// ApplyDcomSettings fills {0} through string.Replace rather than string.Format, so braces
        /// inside the exception message are copied as they are instead of causing a format error.
        /// </summary>
        private LocalizedString _msgBoxTextFirewallSetError = new LocalizedString(
            "AlvatecOpcWizard.Strings", "MsgBoxTextFirewallSetError", "dc1d048d-d478-4916-9288-a901dde83cfb",
            "Firewall settings could not be changed:\r\n\"{0}\"",
            "Error message box: changing firewall settings failed");

        private LocalizedString _msgBoxTextAlvatecOpcRegisterError = new LocalizedString(
            "AlvatecOpcWizard.Strings", "MsgBoxTextAlvatecOpcRegisterError", "22625a76-8a5e-4fb7-bc9d-b69879ef0477",
            "Registering ALVATEC OPC server failed.",
            "Error message box: registering OPC server part of ALVATEC failed");

        private LocalizedString _msgBoxTextAlvatecOpcUnregisterError = new LocalizedString(
            "AlvatecOpcWizard.Strings", "MsgBoxTextAlvatecOpcUnregisterError", "fde475c0-cd8c-4d58-a175-03aa6c5b82d2",
            "Unregistering ALVATEC OPC server failed.",
            "Error message box: unregistering OPC server part of ALVATEC failed");

        /// <summary>
        /// {0} is replaced with ANONYMOUS, the NETWORK SERVICE name or the chosen user name,
        /// depending on which DCOM step in ApplyDcomSettings failed.
        /// </summary>
        private LocalizedString _msgBoxTextAlvatecOpcAllowAccessFailed = new LocalizedString(
            "AlvatecOpcWizard.Strings", "MsgBoxTextAlvatecOpcAllowAccessFailed", "89ae4aac-32ef-4bdf-907c-33b0186dbf2d",
            "Changing access permissions for {0} failed.",
            "Error message box");

        /// <summary>
        /// Added on a new line after an access error; {0} becomes the code as decimal text, so code
        /// 5 gives "Error is 5.". The anonymous path adds it only for a nonzero last Win32 error,
        /// while the per-user path always adds it.
        /// </summary>
        private LocalizedString _errorIs = new LocalizedString(
            "AlvatecOpcWizard.Strings", "MsgErrorIs", "ccbe09d0-13b7-42bc-bc8c-3c44d60988cd",
            "Error is {0}.",
            "Error text if windows error is added (as int) to another error message");

        private LocalizedString _msgBoxTextAlvatecServiceNotInstalled = new LocalizedString(
            "AlvatecOpcWizard.Strings", "MsgBoxTextAlvatecServiceNotInstalled", "440c2a86-9f61-4d5b-8c89-1ab01a3dad43",
            "ALVATEC service is not installed.",
            "Error text shown if ALVATEC Service account shall be changed but service is not installed. This error text is normally not shown since the page shoulw be skipped in this case.");

        /// <summary>
        /// Checked only when a service account name is present; an empty name skips every password
        /// check in CheckUserPassword.
        /// </summary>
        private LocalizedString _msgBoxTextPasswordEmpty = new LocalizedString(
            "AlvatecOpcWizard.Strings", "MsgBoxTextPasswordEmpty", "fb7c532e-65b9-48b2-8bed-d2ad0af921f1",
            "Password is empty.",
            "Error text shown if password for ALVATEC service user account is empty.");

        /// <summary>
        /// The comparison uses String.Equals, which is ordinal and case-sensitive, so "Secret" and
        /// "secret" count as different.
        /// </summary>
        private LocalizedString _msgBoxTextPasswordNotEqual = new LocalizedString(
            "AlvatecOpcWizard.Strings", "MsgBoxTextPasswordNotEqual", "2e909b5d-0082-4f71-bd66-603f2a483cd7",
            "The password does not match the password confirmation.",
            "Error text shown if password and pw-confirmation are not equal.");

        /// <summary>
        /// Shown when CheckUserCredentials, a network logon with the entered name and password,
        /// returns false.
        /// </summary>
        private LocalizedString _msgBoxTextUSerAnrPasswordNotVerified = new LocalizedString(
            "AlvatecOpcWizard.Strings", "MsgBoxTextUSerAnrPasswordNotVerified", "f361c235-1b47-4233-976d-82491ba4ff2c",
            "Username and password could not be verified.",
            "Error text shown if username and password couuld not be verified using LogonUser(LOGON32_LOGON_NETWORK).");

        /// <summary>
        /// ChangeServiceUser puts the numeric error code and the system message for it on the next
        /// line.
        /// </summary>
        private LocalizedString _msgBoxTextChangeServiceUserNameFailed = new LocalizedString(
            "AlvatecOpcWizard.Strings", "MsgBoxTextChangeServiceUserNameFailed", "6dc13065-c1f5-4b91-af51-cf4c32dfe4f2",
            "Failed to change the ALVATEC service user account:",
            "Error text shown if changing the service user account failed.");

        /// <summary>
        /// InitializeI18n also places this on the finish page, and the page-switch handler rebuilds
        /// the finish description from it when the service account option is checked.
        /// </summary>
        private LocalizedString _pageFinishedDescription = new LocalizedString(
            "AlvatecOpcWizard.Strings", "PageFinishedDescriptipon", "4b0bd076-327f-4f77-951e-0c746d51ffd9",
            "The OPC server on this computer is now configured to be accessed from remote OPC clients.\r\n\r\nRestarting Windows is required for the settings to take effect.",
            "Description (long) on the finished (last) page");

        /// <summary>
        /// Added after a blank line only when SetUserAccount reported a change through its out
        /// argument.
        /// </summary>
        private LocalizedString _pageFinishedDescriptionServiceUserChange = new LocalizedString(
            "AlvatecOpcWizard.Strings", "PageFinishedDescriptiponServiceUserChange", "bd6e7713-149f-4829-976a-53ad97442368",
            "Restarting the ALVATEC service is required for the changed user account to take effect.",
            "Description (long) on the finish (last) page when the ALVATEC service user account has been changed");

        private LocalizedString _msgBoxTextErrorRestartAlvatec = new LocalizedString(
                                                    "AlvatecOpcWizard.Strings", "MsgBoxTextErrorRestartAlvatec", "0e837afb-5b9f-4d2e-9eef-71e30bc040ba",
                                   "Restarting ALVATEC service failed:",
                                    "Error text shown if restarting ALVATEC service failed.");

        #endregion PFLocalizedStrings static instances

        #region constructors for OpcWizardDlg

        /// <summary>
        /// Same as the three-argument constructor with a null registrator, so the register and
        /// unregister options are hidden.
        /// </summary>
        public OpcWizardDlg(string alvatecExePath, string alvatecExeName) : this(alvatecExePath, alvatecExeName, null)
        {
        }

        /// <summary>
        /// When opcReg is null the register radios are hidden and none is checked, so
        /// RegUnregAlvatecOpc never acts.
        /// </summary>
        public OpcWizardDlg(string alvatecExePath, string alvatecExeName, IOpcRegistrator opcReg)
        {
            // Has to run before InitializeI18n and before any message box, because both read the
            // static _resourceManager; calls after the first one only repeat the final assertion.
            InitializeResourceManager();            // lets get some resources ...

            // We need a managed protxy so we can access our native functions
            ALVATEC.DcomPermissions.DcomPermissionsManagedWrapper.Initialize();

            // Path and name are kept for ApplyDcomSettings, which changes firewall settings only
            // when the path is non-empty.
            _alvatecExePath = alvatecExePath;
            _alvatecExeName = alvatecExeName;
            _opcRegistrator = opcReg;

            // Creates every control; the radio buttons and the combo box are touched only after
            // this call.
            InitializeComponent();
            if (_opcRegistrator == null)
            {
                // in this case disable ALVATEC OPC server registration opetions
                this.radioButtonAlvatecOpcNone.Visible = false;
                this.radioButtonAlvatecOpcReg.Visible = false;
                this.radioButtonAlvatecOpcUnreg.Visible = false;
            }
            else
            {
                // With "none" checked, RegUnregAlvatecOpc takes neither branch unless the user
                // picks register or unregister.
                this.radioButtonAlvatecOpcNone.Checked = true;
            }

            // Read once and cached. The skip test for the service-account page, CheckUserPassword
            // and ChangeServiceUser all use this value instead of asking again.
            _alvatecServiceIsInstalled = _alvatecCtrl.IsServiceInstalled;

            // add local users to the service user list
            _localUsers = ALVATEC.DcomPermissions.DCOMPermissions.GetLocalUsers();

            // at first insert '<none>'
            comboBoxUsers.Items.Clear();
            comboBoxUsers.Items.Add(_userNone);
            // then add local Windows users
            foreach (string localUser in _localUsers)
            {
                comboBoxUsers.Items.Add(localUser);
            }

            // pre-select current user
            WindowsIdentity user = WindowsIdentity.GetCurrent();
            string userName = user.Name;

            // Example: identity MYPC\bob on host mypc with bob in the list selects bob; identity
            // CORP\alice that is not in the list is added and selected as CORP\alice. Host names
            // are compared case-insensitively through ToLower.
            if (!comboBoxUsers.Items.Contains(userName))
            {
                // this is the case if a Windows localuser is logged on
                // is named <currentPc>\<user> and not simply <user>
                // so first we strip our the PC name
                string currentPc = Dns.GetHostName();
                string[] t = userName.Split('\\');
                // Needs exactly one backslash, a matching host and a listed bare name; a name with
                // no backslash or with more than one goes to the else branch and is added
                // unchanged.
                if ((2 == t.Length) && (t[0].ToLower() == currentPc.ToLower()) && comboBoxUsers.Items.Contains(t[1]))
                {
                    userName = t[1];
                }
                else
                {
                    // anyway, if not present add this user to the list
                    comboBoxUsers.Items.Add(userName);
                }
            }
            // Selecting the item also sets comboBoxUsers.Text, which every later check reads as
            // the remote-access user. The user can still type a different name over it.
            comboBoxUsers.SelectedItem = userName;

            // Runs last because it overwrites texts and images on controls that
            // InitializeComponent created.
            InitializeI18n();
        }

        /// <summary>
        /// Static and guarded, so the constructor and the static CheckOS can both call it in any
        /// order and only the first call registers anything.
        /// </summary>
        private static void InitializeResourceManager()
        {
            // Locking on the type object keeps two threads from registering at once. The flag is
            // set before the work starts, so a later call skips registration and goes straight to
            // the assertion.
            lock (typeof(OpcWizardDlg))
            {
                if (!_resourcesInitialized)
                {
                    // Set first, so an exception during registration still counts as initialized
                    // for later calls.
                    _resourcesInitialized = true;

                    // pull in assembly resolver...
                    new AssemblyResolver(new string[] { });

                    // register device type
                    bool ok = CodiaResourceManager.RegisterDeviceType(
                                                 "AlvatecOpcWizard", // device id
                                                 "SingleInstance" // instance id
                                                 );
                    DbC.Assert(typeof(OpcWizardDlg), !ok, "RegisterDeviceType failed");

                    // register strings and icons (embedded resx)
                    Type t = typeof(OpcWizardDlg);

                    // The assembly's display name is the location passed for each embedded
                    // resource file.
                    Assembly assembly = t.Assembly;
                    string assemblyStr = assembly.ToString();

                    object[] attributes =
                     assembly.GetCustomAttributes(
                      typeof(EmbeddedResXAttribute), true);

                    // Every EmbeddedResXAttribute on this assembly adds one resource namespace
                    // under the same device id, so strings and icons from several resx files
                    // resolve through one manager.
                    foreach (EmbeddedResXAttribute attribute
                                                    in attributes)
                    {
                        CodiaResourceManager.RegisterResourceFile(
                                                     "AlvatecOpcWizard",  // device id
                                                     assemblyStr,
                                                     attribute.ResourceNamespace);
                    }

                   // The device and instance ids here are the same literals used for registration
                   // above; the manager is stored statically and shared by every dialog in the
                   // process.
                   _resourceManager = CodiaResourceManager.GetResourceManager(
                                                                "AlvatecOpcWizard",  // device id
                                                                "SingleInstance" // instance id
                                                               );

               }
                // we assume that the resources have been initialized now
                DbC.Assert(typeof(OpcWizardDlg), _resourceManager != null,
                                                 "Failed to initialize resource manager");
            }
        }

        #endregion constructors for OpcWizardDlg

        #region Language

        /// <summary>
        /// Replaces the designer's fixed captions and images with localized lookups. Each lookup
        /// passes table, key, id, default text and a note for translators.
        /// </summary>
        private void InitializeI18n()
        {
            // main dialog : set title
            Text = _resourceManager.GetString(
               "AlvatecOpcWizard.Strings",
               "OpcWizardTitle",
               "1586f192-ce7a-4720-9ca1-df22f432c03c",
               "ALVATEC OPC Remote Access Wizard",
               "Title of the OPC Wizard main dialog"
               );

            // wizard welcome page: set description
            wizardPageWelcome.Description = _resourceManager.GetString(
               "AlvatecOpcWizard.Strings",
               "PageWelcomeDsecription",
               "69afe868-f912-408f-97a7-227309006d1c",
               "This wizard configures the local PC to allow remote OPC clients to access the OPC server included in the Fieldbus Diagnostics Server.\r\n\r\nDCOM authentication settings need to be changed for this.",
               "Description (long) on the welcome page"
            );

            // wizard welcome page: set title
            wizardPageWelcome.Title = _resourceManager.GetString(
                "AlvatecOpcWizard.Strings",
                "PageWelcomeTitle",
                "3353d229-9f20-4abc-b24a-977ace45b462",
                "Welcome to the ALVATEC OPC Remote Access Wizard",
                "Title of the welcome page"
            );

            // last wizard page: set description
            wizardPageFinished.Description = _resourceManager.GetString(_pageFinishedDescription);

            // last wizard page: set title
            wizardPageFinished.Title = _resourceManager.GetString(
               "AlvatecOpcWizard.Strings",
               "PageFinishedTitle",
               "dd3ed5fe-7d0f-49e5-8e4b-f263ac6384f5",
               "OPC Remote Access Wizard finished successfully",
               "Title of the finished (last) page"
           );

            // 2nd wizard page: set title
            wizardPageUserOrAnonymous.Title = _resourceManager.GetString(
               "AlvatecOpcWizard.Strings",
               "Page2Title",
               "ecadcb24-0345-4eb8-97f4-677cc98f43a5",
               "Select user for remote access",
               "Title of the 2nd page (select user or group for remote access"
           );

            // 2nd wizard page: label over the drop down box
            labelAllowRemoteAccessForUser.Text = _resourceManager.GetString(
               "AlvatecOpcWizard.Strings",
               "LabelAllowRemoteUserList",
               "4d9cf128-3dc2-49ef-bde7-35bf5f5123b7",
               "Allow remote access for this user:",
               "Lable over the drop down box"
           );

            // 2nd wizard page: description text
            labelRemoteUserDescription.Text = _resourceManager.GetString(
               "AlvatecOpcWizard.Strings",
               "LabelRemoteUserDescription",
               "1b0e7dec-c38a-43c4-a5eb-fc4cd6aab263",
               "To enable remote access for a local user please select the user from the list below. To enable remote access for a remote user (e.g. domain user) enter the name into the text box.\r\n\r\nThe selected user must have a password set.\r\n\r\n",
               "Description text on the 2nd page"
           );
            // 2nd wizard page: radio button text
            radioButtonAlvatecOpcNone.Text = _resourceManager.GetString(
               "AlvatecOpcWizard.Strings",
               "RadioButtonAlvatecOpcNone",
               "cc04f055-3f57-4651-a853-785f4c1ed2d4",
               "Do not register ALVATEC OPC server",
               "Radio button text"
           );

            // 2nd wizard page: radio button text
            radioButtonAlvatecOpcReg.Text = _resourceManager.GetString(
               "AlvatecOpcWizard.Strings",
               "RadioBuffonAlvatecOpcReg",
               "56a6c113-023a-43c7-ad23-fde21cad1d02",
               "Register ALVATEC OPC server",
               "Radio button text"
           );
            // 2nd wizard page: radio button text
            radioButtonAlvatecOpcUnreg.Text = _resourceManager.GetString(
               "AlvatecOpcWizard.Strings",
               "RadioButtonAlvatecOpcUnreg",
               "ff7608ae-dc94-4212-a9ce-203b89c76233",
               "Unregister ALVATEC OPC server",
               "Radio button text"
           );


            // Header and welcome images come from the icon table and replace the images
            // InitializeComponent loaded from the form's own resources.
            wizard.HeaderImage =
                _resourceManager.GetImage(
                  "AlvatecOpcWizard.Icons",
                  "ImageWizardHeader", "fe9661f6-38eb-4114-aa0c-d6fdaf4f476c",
                  "Header image of the wizard (a DordevelQuadalio-Logo shown on the 2nd page)"
                );

            // wizard welcome page image
            wizard.WelcomeImage =
                _resourceManager.GetImage(
                  "AlvatecOpcWizard.Icons",
                  "ImageWizardSplash", "0bd3e726-acf9-4152-aa38-57df62acb5e6",
                  "Image shown on the welcome page of the wizard"
                );

            // main dialog icon
            Icon =
                _resourceManager.GetIcon(
                  "AlvatecOpcWizard.Icons",
                  "WizardDialogIcon", "64f79813-626a-4a43-b27f-6c3dd4457292",
                  "Icon of the wizard dialog"
                );
        }

        #endregion Language

        #region public interface

        /// <summary>
        /// Mirrors checkBoxAllowAnonymous, which the designer checks by default. ApplyDcomSettings
        /// reads it to choose between the anonymous path and the per-user path.
        /// </summary>
        public bool AllowAnonymous
        {
            get
            {
                return this.checkBoxAllowAnonymous.Checked;
            }
            set
            {
                this.checkBoxAllowAnonymous.Checked = value;
            }
        }

        /// <summary>
        /// Null when the dialog was built without a registrator; RegUnregAlvatecOpc then does
        /// nothing.
        /// </summary>
        public IOpcRegistrator OpcRegistrator
        {
            get
            {
                return _opcRegistrator;
            }
        }

        /// <summary>
        /// Can be called before a dialog is created, because it sets up the shared resources
        /// itself. On systems older than XP it shows a stop box and returns false; otherwise it
        /// returns true without showing anything.
        /// </summary>
        public static bool CheckOS()
        {
            InitializeResourceManager();
            // check OS: must at least be XP
            if (!Win32Environment.IsWindowsXPOrAbove)
            {
                // Both strings are static fields, which is what lets this static method use them.
                string text = _resourceManager.GetString(_msgBoxTextWizardNeedsXp);
                string title = _resourceManager.GetString(_msgBoxTitleError);
                MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }

        #endregion public interface

        #region wizard event handlers

        /// <summary>
        /// Runs before each page change. It can send the wizard elsewhere by assigning e.NewIndex;
        /// pages are 0 welcome, 1 user choice, 2 service account, 3 finished.
        /// </summary>
        private void wizard1_BeforeSwitchPages(object sender, Wizard.BeforeSwitchPagesEventArgs e)
        {
            // Only a forward step from the user page to the service-account page matches. The name
            // box is cleared and refilled each time, so going back and choosing another user
            // updates it.
            if ((1 == e.OldIndex) && (2 == e.NewIndex))
            {
                // remove old text
                textBoxServiceUserName.Text = string.Empty;
                // Example: service installed, option checked, combo shows bob, so page 2 shows
                // bob. Otherwise NewIndex becomes 3, and the next test, a separate if rather than
                // an else, applies the settings right away.
                if (_alvatecServiceIsInstalled && checkBoxChangeAlvatecUser.Checked)
                {
                    // assume that the user might want to change service user account to the sam user that he has selected for
                    // remote usage.
                    textBoxServiceUserName.Text = comboBoxUsers.Text;
                }
                else
                {
                    // skip that page
                    e.NewIndex = 3;
                }
            }

            // Settings are applied on any move to the finish page, whether through the skip above
            // or through Next on page 2. Each check shows its own message box, and a failure
            // rewrites e.NewIndex so the wizard stays where it is or goes back to the user page.
            if (3 == e.NewIndex)
            {
                // apply changes
                if (CheckUserValid())          // we check that the user is a known user and not empty (empty needs 'anonymous' to be set)
                {
                    if (CheckUserPassword())       // we check that the user has a password
                    {
                        if (ApplyDcomSettings())   // change the DCOM settings
                        {
                            if (ChangeServiceUser())   // change the ALVATEC user account
                            {
                                // Runs only after every step has succeeded. _userName holds the
                                // remote-access user recorded by ApplyDcomSettings, the same text
                                // that was copied into the service-account box.
                                if (checkBoxChangeAlvatecUser.Checked)
                                {
                                    SetServiceUserRegistryEntry(_userName);
                                    // add info to last page
                                    string msg = _resourceManager.GetString(_pageFinishedDescription);
                                    // _alvatecServiceUserChanged is the out value from SetUserAccount.
                                    // The extra restart note is added only when that call reported
                                    // a change.
                                    if(_alvatecServiceUserChanged)
                                    {
                                        msg = msg + Environment.NewLine + Environment.NewLine + _resourceManager.GetString(_pageFinishedDescriptionServiceUserChange);
                                    }
                                    // Replaces the text that InitializeI18n set, so a later pass
                                    // through this code does not append the extra note twice.
                                    wizardPageFinished.Description = msg;
                                }
                                else
                                {
                                    // ALVATEC should run under service user account (System) by default
                                    ResetServiceUserRegistryEntry();
                                }
                            }
                            else
                            {
                                // fail: stay on page 2
                                e.NewIndex = e.OldIndex;
                            }
                        }
                        else
                        {
                            // fail : stay on page 2
                            e.NewIndex = 1;
                        }
                    }
                    else
                    {
                        // invalid password : stay on page 2
                        e.NewIndex = e.OldIndex;
                    }
                }
                else
                {
                    // invalid user : stay on page 2
                    e.NewIndex = 1;
                }
            }
        }


        #endregion wizard event handlers

        #region private methods

        /// <summary>
        /// Uses the localized error title; the two-argument overload shows a modal OK box with the
        /// error icon, which blocks until the user dismisses it.
        /// </summary>
        private void ShowMsgBoxErr(string text)
        {
            ShowMsgBoxErr(text, _resourceManager.GetString(_msgBoxTitleError));
        }

        private void ShowMsgBoxErr(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Changes the user account that the alvatec service runs under.
        /// </summary>
        /// <remarks>
        /// Calls alvatec control to change the user account, do not flak out because of NOT priviliged user for privileged services!
        /// </remarks>
        /// <returns></returns>
        private bool ChangeServiceUser()
        {
            if (!_alvatecServiceIsInstalled)
            {
                ShowMsgBoxErr(_resourceManager.GetString(_msgBoxTextAlvatecServiceNotInstalled));
                return true;
            }

            // change service user: call alvatec control:
            bool logOnAsSystem = false;             // set to true if you want to set service user account to 'LocalSystem'
            // The account comes from the disabled service-account box, filled from the combo box
            // during the page switch, and the password comes from the box that CheckUserPassword
            // already checked.
            string userName = textBoxServiceUserName.Text;
            string password = textBoxPassword.Text;


            if (!checkBoxChangeAlvatecUser.Checked || (userName == _userNone) || (comboBoxUsers.Text == _userNone))
            {
                // nothing to do . Alvatec runs as local system
                return true;
            }


            // An empty account name sets logOnAsSystem, which asks SetUserAccount for the system
            // account instead of a named user.
            if(userName == null || userName.Length == 0)
            {
                logOnAsSystem = true;
            }

            // Grants the log-on-as-service right first. SetUserAccount runs only when that call
            // returned 0, and a nonzero code from either call takes the same error path.
            int errCode = DCOMPermissions.AllowLocalUserToLogOnAsService(userName);
            if(0 == errCode)
            {
               // The out argument writes _alvatecServiceUserChanged directly; the finish-page text
               // and OpcWizard_Closing both read it later.
               errCode = _alvatecCtrl.SetUserAccount(logOnAsSystem, userName, password, out _alvatecServiceUserChanged);
            }

            if (errCode != 0)
            {
                // Win32Exception looks up the system message for the code. For code 5 the box
                // shows the heading, then "5: " followed by the access-denied text.
                Win32Exception ex = new Win32Exception(errCode);
                ShowMsgBoxErr(_resourceManager.GetString(_msgBoxTextChangeServiceUserNameFailed) + Environment.NewLine + errCode.ToString() + ": " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stores the account name as a string value under a writable key in HKEY_LOCAL_MACHINE and
        /// creates the key when it is missing; a null name is stored as an empty string.
        /// </summary>
        private void SetServiceUserRegistryEntry(string userName)
        {
            string uname = userName;
            if (uname == null)
            {
                uname = string.Empty;
            }

            RegistryKey pfKey = null;
            try
            {
                // Opening for write needs administrative rights. A SecurityException is swallowed
                // after the key is closed, so the wizard goes on without the entry.
                pfKey = Registry.LocalMachine.OpenSubKey(REGKEY_PF_SETTINGS, true);
                if (pfKey == null)
                {
                    pfKey = Registry.LocalMachine.CreateSubKey(REGKEY_PF_SETTINGS);
                }
                // SetValue with a string stores it as a plain string value, replacing any earlier
                // value of the same name.
                pfKey.SetValue(REGVAL_ALVATEC_SERVICE_USER, uname);
                pfKey.Close();
            }
            catch (System.Security.SecurityException)
            {
                if (null != pfKey)
                {
                    pfKey.Close();
                }
            }
        }
        /// <summary>
        /// Writes an empty value rather than deleting it; this is used when the service account
        /// option is off.
        /// </summary>
        private void ResetServiceUserRegistryEntry()
        {
            SetServiceUserRegistryEntry(null);
        }

        /// <summary>
        /// Checks if user name is valid.
        /// </summary>
        /// <returns></returns>
        private bool CheckUserValid()
        {
            // Reads the combo box text, so a typed name is checked the same way as one picked from
            // the list.
            string userName = comboBoxUsers.Text;
            if (userName == _userNone)
            {
                return true;    // none <=> anonymous
            }

            if (userName == null || userName.Length == 0)
            {
                ShowMsgBoxErr(_resourceManager.GetString(_msgBoxTextEmptyUserName));
                return false;
            }

            // IsUserValid decides whether the name resolves to a known account; an unknown name
            // sends the wizard back to the user page.
            if (!DCOMPermissions.IsUserValid(userName))
            {
                ShowMsgBoxErr(_resourceManager.GetString(_msgBoxTextUserUnknown));
                return false;
            }

            return true;        // user is valid
        }

        /// <summary>
        /// Checks if user password is valid.
        /// </summary>
        /// <returns></returns>
        private bool CheckUserPassword()
        {
            // Nothing to check when the account is not being changed or the service is absent;
            // this is the same condition that skips the service-account page.
            if (!checkBoxChangeAlvatecUser.Checked || !_alvatecServiceIsInstalled)
            {
                return true;        // no change
            }

            string userName = textBoxServiceUserName.Text;
            if (userName == _userNone)
            {
                return true;    // this can not happen!
            }

            // A non-empty name must be known, have a non-empty password, match the confirmation
            // and pass a network logon, checked in that order; the first failure shows its message
            // and returns false.
            if (userName != null && userName.Length > 0)      // Service user account has been set. Ta choose LocalSystem account leave empty
            {
                if (!DCOMPermissions.IsUserValid(userName))
                {
                    ShowMsgBoxErr(_resourceManager.GetString(_msgBoxTextUserUnknown));
                    return false;
                }
                string password = textBoxPassword.Text;
                if (password == null || password.Length == 0)
                {
                    ShowMsgBoxErr(_resourceManager.GetString(_msgBoxTextPasswordEmpty));
                    return false;
                }
                string passwordConfim = textBoxPasswordConfirm.Text;
                if (!String.Equals(password, passwordConfim))
                {
                    ShowMsgBoxErr(_resourceManager.GetString(_msgBoxTextPasswordNotEqual));
                    return false;
                }
                // The logon happens only after the cheaper checks have passed.
                if (!CheckUserCredentials(userName, password))
                {
                    ShowMsgBoxErr(_resourceManager.GetString(_msgBoxTextUSerAnrPasswordNotVerified));
                    return false;
                }
            }

            return true;        // user's password is valid
        }

        /// <summary>
        /// Changes Registry according to settings configured.
        /// </summary>
        private bool ApplyDcomSettings()
        {
            // Uses the combo box text, not the service-account box, as the remote-access user.
            string userName = comboBoxUsers.Text;
            if (userName == _userNone)
            {
                RegUnregAlvatecOpc();
                return true;            // do not allow anything: change nothing
            }

            // Anonymous path: machine-wide anonymous access first, then defaults for the built-in
            // accounts, then access for the selected user. Each failure names the affected account
            // in its message and returns false.
            if (AllowAnonymous)
            {
                // check if everything went ok, if not show error box and return false
                if (!DCOMPermissions.AllowAnonymousAccess())
                {
                    string errMsg = _resourceManager.GetString(_msgBoxTextAlvatecOpcAllowAccessFailed).Replace("{0}", "ANONYMOUS");
                    // Reads the last Win32 error and adds it only when nonzero, so a failure that
                    // left no code shows just the first sentence.
                    int idummy = Marshal.GetLastWin32Error();
                    if (0 != idummy)
                    {
                        errMsg += Environment.NewLine + _resourceManager.GetString(_errorIs).Replace("{0}", idummy.ToString());
                    }
                    ShowMsgBoxErr(errMsg);
                    return false;
                }
                if (!DCOMPermissions.AllowDefaultForInteractiveSystemNetwork())
                {
                    string errMsg = _resourceManager.GetString(_msgBoxTextAlvatecOpcAllowAccessFailed).Replace("{0}", DefaultUserName_NetworkService);
                    int idummy = Marshal.GetLastWin32Error();
                    if (0 != idummy)
                    {
                        errMsg += Environment.NewLine + _resourceManager.GetString(_errorIs).Replace("{0}", idummy.ToString());
                    }
                    ShowMsgBoxErr(errMsg);
                    return false;
                }
                // since Anonymous access is allowed reset ALVATEC OPC server access permission to a concrete user (remove key completely)
                _userName = userName;       // user name set to e.g. ANONYMOUS, required for firewall settings
                // _userName is set before the call so the error text can name it; it is cleared
                // again if the call fails.
                bool ret = DCOMPermissions.AllowAccessForUser(_userName);
                if (!ret)
                {
                    string errMsg = _resourceManager.GetString(_msgBoxTextAlvatecOpcAllowAccessFailed).Replace("{0}", _userName);
                    int idummy = Marshal.GetLastWin32Error();
                    if (0 != idummy)
                    {
                        errMsg += Environment.NewLine + _resourceManager.GetString(_errorIs).Replace("{0}", idummy.ToString());
                    }
                    ShowMsgBoxErr(errMsg);
                    // Cleared so that _userName keeps a name only once that name's permissions
                    // have been set.
                    _userName = String.Empty;
                    return false;
                }

                // also remove the appid keys (cosmetics. overrides the DcomLaunchPermission setting, we have to do this, but we just do it to be ale to clean the
                // registry at the end of the wizard (RemoveAppSettings())
                RemoveAppSettings();
            }
            else
            {
                // anonymous access is disabled: allow access for a specific user (set the permissions for the specific user)
                _userName = userName;           // user name set to Windows account
                // Per-user path. A nonzero DCOM code is always added to the message, unlike the
                // anonymous path, which adds a code only when one is present.
                uint errCode = this.ChangeApplicationDcomPermissions(_userName);
                if(errCode != 0)
                {
                    string errMsg = _resourceManager.GetString(_msgBoxTextAlvatecOpcAllowAccessFailed).Replace("{0}", _userName) 
                                        + Environment.NewLine 
                                            + _resourceManager.GetString(_errorIs).Replace("{0}", errCode.ToString());
                    ShowMsgBoxErr(errMsg);
                    _userName = String.Empty;
                    return false;
                }
            }

            // if ALVATEC path supplied: change the firewall settings for ALVATEC
            if(_alvatecExePath != null && _alvatecExePath.Length > 0)
            {
                // The firewall step runs only after the DCOM step has succeeded. Any exception
                // from the helper is shown with its message and returns false; the DCOM changes
                // already made stay in place and _dcomChanged stays unset.
                try
                {
                    AlvatecFirewallHelper.SetAlvatecFirewallSettings(_alvatecExePath,_alvatecExeName, true);
                }
                catch (Exception ex)
                {
                    ShowMsgBoxErr(_resourceManager.GetString(_msgBoxTextFirewallSetError).Replace("{0}", ex.Message));
                    return false;
                }
            }

            // Set only after the DCOM and firewall steps have passed; registration runs afterwards
            // and shows its own message box if it fails.
            _dcomChanged = true;
            RegUnregAlvatecOpc();

            return true;
        }


        /// <summary>
        /// Changes the permissions for the AlvatecOpc applications regading
        /// to the give user.
        /// </summary>
        /// <remarks> If (0 == errCode) the operations has succeeded. 
        ///           Otherwise HRESULTs are documented in winerrors.h (not in <see cref="Window.ERROR"/>!)
        ///           which means e.g. that HRESULT 0x80010105 (-2147417851) means 'The server process could not be started
        ///           because the configured identity is incorrect. Check the username and password.'
        ///          </remarks>
        /// <param name="userName"></param>
        /// <returns></returns>
        private uint ChangeApplicationDcomPermissions(string userName)
        {
            // Each later step runs only while errCode is still 0, so the first nonzero ElevateApp
            // code is returned. If the SYSTEM step fails, for example, NETWORK SERVICE, the
            // selected user, OpcEnum and SetForceGuest are never touched.
            uint errCode = 0; // 0 means OK

            // Arguments go launch, activate, access: administrators get remote launch and activate
            // but only local access on all three app IDs.
            errCode = ChangeApps(DefaultUserName_Adminstrator,
                                    ALVATEC.DcomPermissions.LocalRemote.DCOM_AL_REMOTE, 
                                    ALVATEC.DcomPermissions.LocalRemote.DCOM_AL_REMOTE,
                                    ALVATEC.DcomPermissions.LocalRemote.DCOM_AL_LOCAL);
            if (0 == errCode)
                errCode = ChangeApps(DefaultUserName_System,
                                        ALVATEC.DcomPermissions.LocalRemote.DCOM_AL_LOCAL, 
                                        ALVATEC.DcomPermissions.LocalRemote.DCOM_AL_LOCAL,
                                        ALVATEC.DcomPermissions.LocalRemote.DCOM_AL_REMOTE);
            if (0 == errCode)
                                            // DCOM_AL_REMOTE!!! The NetworkService should not call ourself via DCOM (instead it
                                            // is used to call the frame grabber)
                errCode = ChangeApps(DefaultUserName_NetworkService,
                                        ALVATEC.DcomPermissions.LocalRemote.DCOM_AL_NONE, 
                                        ALVATEC.DcomPermissions.LocalRemote.DCOM_AL_NONE,
                                        ALVATEC.DcomPermissions.LocalRemote.DCOM_AL_REMOTE);
            // The result of the domain-admins step is thrown away, so errCode still holds the
            // NETWORK SERVICE result and the following steps go ahead even if this one failed.
            if (0 == errCode)
            {
                // ignore error for Domain admins, shall only allow remote access
                ChangeApps(DefaultUserName_DomainAdmins,
                                ALVATEC.DcomPermissions.LocalRemote.DCOM_AL_NONE, 
                                ALVATEC.DcomPermissions.LocalRemote.DCOM_AL_REMOTE,
                                ALVATEC.DcomPermissions.LocalRemote.DCOM_AL_REMOTE);
            }

            // The selected user gets no launch right but remote activate and access on both server
            // app IDs and on OpcEnum.
            if (0 == errCode)
                errCode = ChangeApps(userName,    
                                        ALVATEC.DcomPermissions.LocalRemote.DCOM_AL_NONE, 
                                        ALVATEC.DcomPermissions.LocalRemote.DCOM_AL_REMOTE,
                                        ALVATEC.DcomPermissions.LocalRemote.DCOM_AL_REMOTE);

            // OpcEnum alone is set again for the user, this time with remote launch as well as
            // remote activate and access.
            if(0 == errCode)
            {
                // change OpcEnum application permission
                errCode = ALVATEC.DcomPermissions.DCOMPermissions.ElevateApp(true, userName,
                                           ALVATEC.DcomPermissions.LocalRemote.DCOM_AL_REMOTE,          // launch permissions: local and remote
                                           ALVATEC.DcomPermissions.LocalRemote.DCOM_AL_REMOTE,          // activate permissions: local and remote
                                           ALVATEC.DcomPermissions.LocalRemote.DCOM_AL_REMOTE,          // access permissions: local and remote
                                           AppClsid_OpcEnum);
            }
            // The result of this domain-admins call on OpcEnum is not assigned, so it cannot stop
            // the next step.
            if(0 == errCode)
            {
                // remote access for admin's only
                ALVATEC.DcomPermissions.DCOMPermissions.ElevateApp(true, DefaultUserName_DomainAdmins,
                                           ALVATEC.DcomPermissions.LocalRemote.DCOM_AL_REMOTE,          // launch permissions: local and remote
                                           ALVATEC.DcomPermissions.LocalRemote.DCOM_AL_REMOTE,          // activate permissions: local and remote
                                           ALVATEC.DcomPermissions.LocalRemote.DCOM_AL_REMOTE,          // access permissions: local and remote
                                           AppClsid_OpcEnum);
            }
            if (0 == errCode)
            {
                // SetForceGuest(false) runs last; its code becomes the method's result.
                errCode = ALVATEC.DcomPermissions.DCOMPermissions.SetForceGuest(false);
            }
            return errCode;
        }

        // subfunction of ChangeApplicationDcomPermissions
#region applications access rights
        private UInt32 ChangeApps(string userName,
                                  ALVATEC.DcomPermissions.LocalRemote launchPermissions,
                                  ALVATEC.DcomPermissions.LocalRemote activatePermissions,
                                  ALVATEC.DcomPermissions.LocalRemote accessPermissions)
        {
            // Applies the same three rights to the AE server, the DA server and OpcEnum in that
            // order and stops at the first nonzero code, which is returned unchanged.
            UInt32 errCode  = ALVATEC.DcomPermissions.DCOMPermissions.ElevateApp(true, userName,
                                              launchPermissions,   // launch permissions: local and remote
                                              activatePermissions, // activate permissions: local and remote
                                              accessPermissions,   // access permissions: local and remote
                                              AppClsid_AlvatecOpcAE);
            if (0 == errCode)
            {
                errCode = ALVATEC.DcomPermissions.DCOMPermissions.ElevateApp(true, userName,
                                              launchPermissions,   // launch permissions: local and remote
                                              activatePermissions, // activate permissions: local and remote
                                              accessPermissions,   // access permissions: local and remote
                                              AppClsid_AlvatecOpcDA);
                if (0 == errCode)
                {
                    errCode = ALVATEC.DcomPermissions.DCOMPermissions.ElevateApp(true, userName,
                                                                 launchPermissions,   // launch permissions: local and remote
                                                                 activatePermissions, // activate permissions: local and remote
                                                                 accessPermissions,   // access permissions: local and remote
                                                                 AppClsid_OpcEnum);
                }
            }
            return errCode;
        }

        /// <summary>
        /// Removes the stored settings for the two server app IDs, not for OpcEnum; the results of
        /// both calls are not read.
        /// </summary>
        private void RemoveAppSettings()
        {
            ALVATEC.DcomPermissions.DCOMPermissions.RemoveAppSettings(AppClsid_AlvatecOpcAE, true, true);
            ALVATEC.DcomPermissions.DCOMPermissions.RemoveAppSettings(AppClsid_AlvatecOpcDA, true, true);
        }
#endregion applications access rights


        /// <summary>
        /// Does something only when a registrator exists and register or unregister is checked; the
        /// "none" option goes through both branches and returns true.
        /// </summary>
        private bool RegUnregAlvatecOpc()
        {
            // (un) register ALVATEC OPC server
            if(_opcRegistrator != null)
            {
                if(this.radioButtonAlvatecOpcReg.Checked)
                {
                    if(! _opcRegistrator.Register())
                    {
                        ShowMsgBoxErr(_resourceManager.GetString(_msgBoxTextAlvatecOpcRegisterError));
                        return false;
                    }
                }
                else if(this.radioButtonAlvatecOpcUnreg.Checked)
                {
                    if(! _opcRegistrator.Unregister())
                    {
                        ShowMsgBoxErr(_resourceManager.GetString(_msgBoxTextAlvatecOpcUnregisterError));
                        return false;
                    }
                }
            }
            return true;
        }
        public void ShutdownRequest()
        {
            // Never cleared, so once set, no restart prompt appears for the rest of this dialog's
            // life.
            _hadShutdownRequest = true;
        }

        #region OpcWizard_Closing
        /// <summary>
        /// Called when the dialog window receives the WM_CLOSE message.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpcWizard_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The prompt appears only when something was changed and no shutdown request has
            // arrived. e.Cancel is never set, so the dialog closes whatever the answer.
            if (_dcomChanged || _alvatecServiceUserChanged)
            {
                if (!_hadShutdownRequest)
                {
                    // normally we need a reboot. Do not ran if user reclicked finish
                    DialogResult result = MessageBox.Show(_resourceManager.GetString(_msgBoxTextRebootRequired),
                                            _resourceManager.GetString(_msgBoxTitleReboot),
                                              MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        // Adjusts the process token first so that ExitWindowsEx can use the
                        // shutdown privilege.
                        DCOMPermissions.AdjustTokenPrivilegesToAllowReboot();

                        bool success;

                        // we only can run this if we have the appropriate permissions. To allow that we use the managed wrapper Init/Term /DcomPermissions) (which calls Win32API.StartElevation())
                        // which also adjusts the token privilegues. Not doing so results in ERROR_NOT_ALL_ASSIGNED!
                        // ewx == 0x00000002    Shuts down and restarts the system.
                        // reason 0x00040001    major: application, minor: maintenance
                        success = Win32API.ExitWindowsEx(
                                                            Win32API.EWX_REBOOT,
                                                            0x00040001
                                                        );
                        // On failure the last Win32 error chooses the message: rights errors get a
                        // fixed text, and any other code is put into {0}.
                        if (false == success)
                        {
                            string msg;
                            int gla = Marshal.GetLastWin32Error();
                            if(gla == Win32API.ERROR_PRIVILEGE_NOT_HELD || gla == Win32API.ERROR_ACCESS_DENIED)        // 1314, 5
                            {
                                 msg = _resourceManager.GetString(
                                    "AlvatecOpcWizard.Strings",
                                    "MsgRestartingWindowsFailed_NoRights",
                                    "b130f018-72c4-4fb9-93e7-20cd0d4ad873",
                                    "Restarting Windows failed because of insufficient rights. Please restart manually for the changes to take effect.",
                                    "Messagebox text shown when restarting windows failed because of insufficient rights."
                                );
                            }
                            else
                            {
                                // message depending on the error code
                                 msg = _resourceManager.GetString(
                                    "AlvatecOpcWizard.Strings",
                                    "MsgRestartingWindowsFailed",
                                    "305944e1-ec59-4d2f-94e6-579763d9123d",
                                    "Restarting Windows failed, please restart manually for the changes to take effect.\r\nError code is {0}.",
                                    "Messagebox text shown when restarting windows failed (unkown error)."
                                ).Replace("{0}", gla.ToString());
                            }

                            // Shown with the error title and a stop icon; the dialog still closes
                            // afterwards.
                            MessageBox.Show(msg, _resourceManager.GetString(_msgBoxTitleError), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                }
            }
        }

#endregion

        /// <summary>
        /// Splits on backslashes: DOMAIN\bob gives domain DOMAIN and name bob, bob alone gives a
        /// null domain, and a\b\c gives domain a and name b, dropping c.
        /// </summary>
        bool CheckUserCredentials(string userName, string password)
        {
            IntPtr hToken;
            string[] userDomain = userName.Split('\\');
            string name;
            string domain;
            if (userDomain.Length > 1)
            {
                name = userDomain[1];
                domain = userDomain[0];
            }
            else
            {
                name = userName;
                domain = null;
            }

            // A network logon only tests the credentials; the token it produces is not used for
            // anything else.
            bool loggedOn = Win32API.LogonUser(
                                  name,
                                  domain,
                                  password,
                                  Win32API.LogonType.LOGON32_LOGON_NETWORK,
                                  Win32API.LogonProvider.LOGON32_PROVIDER_DEFAULT,
                                  out hToken
                       );
            // The handle is closed only on success, because a failed logon leaves no token to
            // close.
            if (loggedOn)
            {
                Win32API.CloseHandle(hToken);
            }

            return loggedOn;
        }

        #endregion private methods

        #region dispose

        /// <summary>
        /// Terminate balances the Initialize call in the constructor and runs only when the dialog
        /// is disposed explicitly, not from a finalizer.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
                ALVATEC.DcomPermissions.DcomPermissionsManagedWrapper.Terminate();
            }
            base.Dispose( disposing );
        }

        #endregion dispose

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the controls and wires the page-switch and closing handlers. Pages.AddRange lists
        /// welcome, user, service account and finished in that order, matching the indices the
        /// switch handler tests.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpcWizardDlg));
            this.wizard = new CristiPotlog.Controls.Wizard();
            this.wizardPageUserOrAnonymous = new CristiPotlog.Controls.WizardPage();
            this.checkBoxAllowAnonymous = new System.Windows.Forms.CheckBox();
            this.radioButtonAlvatecOpcNone = new System.Windows.Forms.RadioButton();
            this.comboBoxUsers = new System.Windows.Forms.ComboBox();
            this.labelAllowRemoteAccessForUser = new System.Windows.Forms.Label();
            this.labelRemoteUserDescription = new System.Windows.Forms.Label();
            this.radioButtonAlvatecOpcReg = new System.Windows.Forms.RadioButton();
            this.radioButtonAlvatecOpcUnreg = new System.Windows.Forms.RadioButton();
            this.checkBoxChangeAlvatecUser = new System.Windows.Forms.CheckBox();
            this.wizardPageWelcome = new CristiPotlog.Controls.WizardPage();
            this.wizardPageFinished = new CristiPotlog.Controls.WizardPage();
            this.wizardPageServiceUser = new CristiPotlog.Controls.WizardPage();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelUserName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelPasswordConfirm = new System.Windows.Forms.Label();
            this.textBoxPasswordConfirm = new System.Windows.Forms.TextBox();
            this.textBoxServiceUserName = new System.Windows.Forms.TextBox();
            this.wizard.SuspendLayout();
            this.wizardPageUserOrAnonymous.SuspendLayout();
            this.wizardPageServiceUser.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard
            // 
            this.wizard.Controls.Add(this.wizardPageWelcome);
            this.wizard.Controls.Add(this.wizardPageFinished);
            this.wizard.Controls.Add(this.wizardPageServiceUser);
            this.wizard.Controls.Add(this.wizardPageUserOrAnonymous);
            this.wizard.HeaderImage = ((System.Drawing.Image)(resources.GetObject("wizard.HeaderImage")));
            this.wizard.Location = new System.Drawing.Point(0, 0);
            this.wizard.Name = "wizard";
            this.wizard.Pages.AddRange(new CristiPotlog.Controls.WizardPage[] {
            this.wizardPageWelcome,
            this.wizardPageUserOrAnonymous,
            this.wizardPageServiceUser,
            this.wizardPageFinished});
            this.wizard.Size = new System.Drawing.Size(496, 365);
            this.wizard.TabIndex = 0;
            this.wizard.WelcomeImage = ((System.Drawing.Image)(resources.GetObject("wizard.WelcomeImage")));
            this.wizard.BeforeSwitchPages += new CristiPotlog.Controls.Wizard.BeforeSwitchPagesEventHandler(this.wizard1_BeforeSwitchPages);
            // 
            // wizardPageUserOrAnonymous
            // 
            this.wizardPageUserOrAnonymous.Controls.Add(this.checkBoxAllowAnonymous);
            this.wizardPageUserOrAnonymous.Controls.Add(this.radioButtonAlvatecOpcNone);
            this.wizardPageUserOrAnonymous.Controls.Add(this.comboBoxUsers);
            this.wizardPageUserOrAnonymous.Controls.Add(this.labelAllowRemoteAccessForUser);
            this.wizardPageUserOrAnonymous.Controls.Add(this.labelRemoteUserDescription);
            this.wizardPageUserOrAnonymous.Controls.Add(this.radioButtonAlvatecOpcReg);
            this.wizardPageUserOrAnonymous.Controls.Add(this.radioButtonAlvatecOpcUnreg);
            this.wizardPageUserOrAnonymous.Controls.Add(this.checkBoxChangeAlvatecUser);
            this.wizardPageUserOrAnonymous.Location = new System.Drawing.Point(0, 0);
            this.wizardPageUserOrAnonymous.Name = "wizardPageUserOrAnonymous";
            this.wizardPageUserOrAnonymous.Size = new System.Drawing.Size(428, 208);
            this.wizardPageUserOrAnonymous.TabIndex = 14;
            this.wizardPageUserOrAnonymous.Title = "Select user for remote access";
            // 
            // checkBoxAllowAnonymous
            // 
            this.checkBoxAllowAnonymous.Checked = true;
            this.checkBoxAllowAnonymous.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAllowAnonymous.Location = new System.Drawing.Point(56, 192);
            this.checkBoxAllowAnonymous.Name = "checkBoxAllowAnonymous";
            this.checkBoxAllowAnonymous.Size = new System.Drawing.Size(328, 24);
            this.checkBoxAllowAnonymous.TabIndex = 11;
            this.checkBoxAllowAnonymous.Text = "Allow Anonymous access";
            // 
            // radioButtonAlvatecOpcNone
            // 
            this.radioButtonAlvatecOpcNone.Location = new System.Drawing.Point(40, 240);
            this.radioButtonAlvatecOpcNone.Name = "radioButtonAlvatecOpcNone";
            this.radioButtonAlvatecOpcNone.Size = new System.Drawing.Size(200, 24);
            this.radioButtonAlvatecOpcNone.TabIndex = 10;
            this.radioButtonAlvatecOpcNone.Text = "Do not register ALVATEC OPC server";
            // 
            // comboBoxUsers
            // 
            this.comboBoxUsers.Location = new System.Drawing.Point(40, 168);
            this.comboBoxUsers.Name = "comboBoxUsers";
            this.comboBoxUsers.Size = new System.Drawing.Size(352, 21);
            this.comboBoxUsers.Sorted = true;
            this.comboBoxUsers.TabIndex = 8;
            // 
            // labelAllowRemoteAccessForUser
            // 
            this.labelAllowRemoteAccessForUser.Location = new System.Drawing.Point(40, 152);
            this.labelAllowRemoteAccessForUser.Name = "labelAllowRemoteAccessForUser";
            this.labelAllowRemoteAccessForUser.Size = new System.Drawing.Size(352, 24);
            this.labelAllowRemoteAccessForUser.TabIndex = 9;
            this.labelAllowRemoteAccessForUser.Text = "Allow remote access for this user:";
            // 
            // labelRemoteUserDescription
            // 
            this.labelRemoteUserDescription.Location = new System.Drawing.Point(40, 72);
            this.labelRemoteUserDescription.Name = "labelRemoteUserDescription";
            this.labelRemoteUserDescription.Size = new System.Drawing.Size(368, 80);
            this.labelRemoteUserDescription.TabIndex = 2;
            this.labelRemoteUserDescription.Text = resources.GetString("labelRemoteUserDescription.Text");
            // 
            // radioButtonAlvatecOpcReg
            // 
            this.radioButtonAlvatecOpcReg.Location = new System.Drawing.Point(40, 264);
            this.radioButtonAlvatecOpcReg.Name = "radioButtonAlvatecOpcReg";
            this.radioButtonAlvatecOpcReg.Size = new System.Drawing.Size(200, 24);
            this.radioButtonAlvatecOpcReg.TabIndex = 10;
            this.radioButtonAlvatecOpcReg.Text = "Register ALVATEC OPC server";
            // 
            // radioButtonAlvatecOpcUnreg
            // 
            this.radioButtonAlvatecOpcUnreg.Location = new System.Drawing.Point(40, 288);
            this.radioButtonAlvatecOpcUnreg.Name = "radioButtonAlvatecOpcUnreg";
            this.radioButtonAlvatecOpcUnreg.Size = new System.Drawing.Size(200, 24);
            this.radioButtonAlvatecOpcUnreg.TabIndex = 10;
            this.radioButtonAlvatecOpcUnreg.Text = "Unregister ALVATEC OPC server";
            // 
            // checkBoxChangeAlvatecUser
            // 
            this.checkBoxChangeAlvatecUser.Location = new System.Drawing.Point(56, 216);
            this.checkBoxChangeAlvatecUser.Name = "checkBoxChangeAlvatecUser";
            this.checkBoxChangeAlvatecUser.Size = new System.Drawing.Size(328, 24);
            this.checkBoxChangeAlvatecUser.TabIndex = 11;
            this.checkBoxChangeAlvatecUser.Text = "Execute ALVATEC under the selected account";
            // 
            // wizardPageWelcome
            // 
            this.wizardPageWelcome.Description = "This wizard configures the local PC to allow remote OPC clients to access the OPC" +
    " server included in the Fieldbus Diagnostics Server.\n\nDCOM authentication settings" +
    " need to be changed for this.";
            this.wizardPageWelcome.Location = new System.Drawing.Point(0, 0);
            this.wizardPageWelcome.Name = "wizardPageWelcome";
            this.wizardPageWelcome.ShowBackButton = false;
            this.wizardPageWelcome.Size = new System.Drawing.Size(496, 317);
            this.wizardPageWelcome.Style = CristiPotlog.Controls.WizardPageStyle.Welcome;
            this.wizardPageWelcome.TabIndex = 10;
            this.wizardPageWelcome.Title = "Welcome to the ALVATEC OPC Remote Access Wizard";
            // 
            // wizardPageFinished
            // 
            this.wizardPageFinished.Description = "The OPC server on this computer is now configured to be accessed from remote OPC " +
    "clients.\n\nRestarting Windows is required for the settings to take effect.";
            this.wizardPageFinished.Location = new System.Drawing.Point(0, 0);
            this.wizardPageFinished.Name = "wizardPageFinished";
            this.wizardPageFinished.ShowFinishButton = true;
            this.wizardPageFinished.Size = new System.Drawing.Size(496, 317);
            this.wizardPageFinished.Style = CristiPotlog.Controls.WizardPageStyle.Finish;
            this.wizardPageFinished.TabIndex = 13;
            this.wizardPageFinished.Title = "OPC Remote Access Wizard finished successfully";
            // 
            // wizardPageServiceUser
            // 
            this.wizardPageServiceUser.Controls.Add(this.textBoxPassword);
            this.wizardPageServiceUser.Controls.Add(this.labelUserName);
            this.wizardPageServiceUser.Controls.Add(this.label1);
            this.wizardPageServiceUser.Controls.Add(this.labelPassword);
            this.wizardPageServiceUser.Controls.Add(this.labelPasswordConfirm);
            this.wizardPageServiceUser.Controls.Add(this.textBoxPasswordConfirm);
            this.wizardPageServiceUser.Controls.Add(this.textBoxServiceUserName);
            this.wizardPageServiceUser.Location = new System.Drawing.Point(0, 0);
            this.wizardPageServiceUser.Name = "wizardPageServiceUser";
            this.wizardPageServiceUser.Size = new System.Drawing.Size(428, 208);
            this.wizardPageServiceUser.TabIndex = 15;
            this.wizardPageServiceUser.Title = "Enter password for user account";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(144, 176);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(256, 20);
            this.textBoxPassword.TabIndex = 16;
            // 
            // labelUserName
            // 
            this.labelUserName.Location = new System.Drawing.Point(40, 144);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(104, 21);
            this.labelUserName.TabIndex = 15;
            this.labelUserName.Text = "Account:";
            this.labelUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(40, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(368, 56);
            this.label1.TabIndex = 3;
            this.label1.Text = "Please enter the password for the windows user account that the ALVATEC service is ru" +
    "n under.";
            // 
            // labelPassword
            // 
            this.labelPassword.Location = new System.Drawing.Point(40, 176);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(104, 20);
            this.labelPassword.TabIndex = 15;
            this.labelPassword.Text = "Password:";
            this.labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPasswordConfirm
            // 
            this.labelPasswordConfirm.Location = new System.Drawing.Point(40, 208);
            this.labelPasswordConfirm.Name = "labelPasswordConfirm";
            this.labelPasswordConfirm.Size = new System.Drawing.Size(104, 20);
            this.labelPasswordConfirm.TabIndex = 15;
            this.labelPasswordConfirm.Text = "Confirm Password:";
            this.labelPasswordConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxPasswordConfirm
            // 
            this.textBoxPasswordConfirm.Location = new System.Drawing.Point(144, 208);
            this.textBoxPasswordConfirm.Name = "textBoxPasswordConfirm";
            this.textBoxPasswordConfirm.PasswordChar = '*';
            this.textBoxPasswordConfirm.Size = new System.Drawing.Size(256, 20);
            this.textBoxPasswordConfirm.TabIndex = 16;
            // 
            // textBoxServiceUserName
            // 
            this.textBoxServiceUserName.Enabled = false;
            this.textBoxServiceUserName.Location = new System.Drawing.Point(144, 144);
            this.textBoxServiceUserName.Name = "textBoxServiceUserName";
            this.textBoxServiceUserName.Size = new System.Drawing.Size(256, 20);
            this.textBoxServiceUserName.TabIndex = 16;
            // 
            // OpcWizardDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.wizard.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(496, 365);
            this.Controls.Add(this.wizard);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpcWizardDlg";
            this.Text = "ALVATEC OPC Remote Access Wizard";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OpcWizard_Closing);
            this.wizard.ResumeLayout(false);
            this.wizardPageUserOrAnonymous.ResumeLayout(false);
            this.wizardPageServiceUser.ResumeLayout(false);
            this.wizardPageServiceUser.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        #region private data

        /// <summary>
        /// Volatile flag read and set inside the lock in InitializeResourceManager; like
        /// _resourceManager it is shared by every dialog in the process.
        /// </summary>
        private static volatile bool _resourcesInitialized = false;
        /// <summary>
        /// Set once by InitializeResourceManager and used by every string, image and icon lookup,
        /// including the one in the static CheckOS.
        /// </summary>
        private static IResourceManager _resourceManager;

        /// <summary>
        /// Together with _alvatecServiceUserChanged, this decides whether closing offers a restart.
        /// </summary>
        private bool _dcomChanged;        // true if dcom changes succeeded
        private bool _hadShutdownRequest; // true if we were in shutdown (then no restart required)

        private string _alvatecExePath;         // path of the executable
        private string _alvatecExeName;         // executable name
        private IOpcRegistrator _opcRegistrator;    // (native com) registration object, may be null
        private bool _alvatecServiceIsInstalled; // true if the service is installed on the machine
        /// <summary>
        /// Local account names from GetLocalUsers, copied into the combo box once in the
        /// constructor.
        /// </summary>
        private string[] _localUsers;
        private bool _alvatecServiceUserChanged;    // true if the ALVATEC service user account has been changed
        private System.Windows.Forms.ComboBox comboBoxUsers;
        private CristiPotlog.Controls.WizardPage wizardPageServiceUser;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelPasswordConfirm;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.TextBox textBoxPasswordConfirm;
        private System.Windows.Forms.CheckBox checkBoxAllowAnonymous;
        private System.Windows.Forms.CheckBox checkBoxChangeAlvatecUser;
        /// <summary>
        /// Disabled in the designer, so it is only filled when the wizard moves from page 1 to page
        /// 2.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxServiceUserName;
        private System.Windows.Forms.RadioButton radioButtonAlvatecOpcNone;
        private System.Windows.Forms.RadioButton radioButtonAlvatecOpcReg;
        private System.Windows.Forms.RadioButton radioButtonAlvatecOpcUnreg;

        private CristiPotlog.Controls.Wizard wizard;
        private System.Windows.Forms.Label labelAllowRemoteAccessForUser;
        private System.Windows.Forms.Label labelRemoteUserDescription;
        private CristiPotlog.Controls.WizardPage wizardPageWelcome;
        private CristiPotlog.Controls.WizardPage wizardPageFinished;
        private CristiPotlog.Controls.WizardPage wizardPageUserOrAnonymous;

        private System.ComponentModel.Container components;


        /// <summary>
        /// Created with the form before the constructor body runs, which reads IsServiceInstalled
        /// from it; SetUserAccount is later called through it.
        /// </summary>
        AlvatecServiceCtrl _alvatecCtrl = new AlvatecServiceCtrl();

        /// <summary>
        /// Remote-access user recorded by ApplyDcomSettings and later written to the registry; it
        /// is empty after a failed permission change.
        /// </summary>
        private string _userName = "";

#region constants

        /// <summary>
        /// Relative to HKEY_LOCAL_MACHINE; SetServiceUserRegistryEntry writes
        /// REGVAL_ALVATEC_SERVICE_USER under it.
        /// </summary>
        public const string REGKEY_PF_SETTINGS = @"Software\Dordevel+Quadalio\ALVATEC\Settings";
        public const string REGVAL_ALVATEC_SERVICE_USER = @"AlvatecServiceUser";

        /// <summary>
        /// Compared by exact, case-sensitive string equality in every check, so a typed
        /// "&lt;NONE&gt;" is treated as an ordinary user name.
        /// </summary>
        private const string _userNone = "<none>";

        // needed for Localizer
        // Tokens to access resources
        private const string _deviceTypeId = "AlvatecOpcWizard";
        /// <summary>
        /// These equal the literal device and instance ids passed in InitializeResourceManager.
        /// </summary>
        private const string _instanceId = "SingleInstance";


        // application GUIDs
        private const string AppClsid_AlvatecOpcDA = "7B414A20-EF6E-44F7-8F0E-ECC9D7DD4A95";
        /// <summary>
        /// App IDs passed to ElevateApp and RemoveAppSettings as bare strings without braces.
        /// </summary>
        private const string AppClsid_AlvatecOpcAE = "74DFD088-2A41-47BB-99E0-D665AAD1E581";
        private const string AppClsid_OpcEnum  = "13486D44-4821-11D2-A494-3CB306C10000";

        /// <summary>
        /// Account names passed to ElevateApp; the NETWORK SERVICE name also fills the error text
        /// in ApplyDcomSettings.
        /// </summary>
        private const string DefaultUserName_Adminstrator = "ADMINISTRATOR";
        private const string DefaultUserName_System = "SYSTEM";
        private const string DefaultUserName_NetworkService = "NETWORK SERVICE";
        private const string DefaultUserName_DomainAdmins = "DOMAIN ADMINS";

        // wizard page indices
        const int _indexAuthType = 1;
        /// <summary>
        /// Match the page order in InitializeComponent; wizard1_BeforeSwitchPages uses the literal
        /// numbers 1, 2 and 3 instead of these constants.
        /// </summary>
        const int _indexServiceUser = 2;
        const int _indexFinished = 3;

#endregion constants

#endregion private data
    }
}
