/*
 * Runs a four-page wizard dialog that sets DCOM launch, activation and access permissions so
 * remote OPC clients can reach the local OPC servers. It can also register or unregister the OPC
 * server through an optional injected registrator, and can switch the Windows account a service
 * runs under. The real work happens in the BeforeSwitchPages handler when the wizard moves onto
 * the finished page: it validates the chosen user, checks the service password, applies DCOM and
 * firewall settings, changes the service account and records that account in the registry, and any
 * failure sends the wizard back. Localized texts come from one static resource manager built on
 * first use; the resource bundle named by the assembly attribute on this line is registered there.
 * When the dialog closes after DCOM or the service account changed, a reboot is offered unless
 * ShutdownRequest was called.
 */
[assembly: BrinoLin.Infrastructure.Localization.EmbeddedResX("ALVATEC.DcomWizard.AlvatecOpcWizard.Icons.resources")]
namespace ALVATEC.OpcWizard
  {
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Runtime.InteropServices;
  using System.Text;
  using System.Windows.Forms;
  using ALVATEC.DcomPermissions;
  using System.Security.Principal;
  using System.Net;
  using Microsoft.Win32;
  using System.ServiceProcess;

  using BrinoLin.Infrastructure;
  using BrinoLin.Infrastructure.AssemblyUtils;
  using BrinoLin.Infrastructure.DesignByContract;
  using BrinoLin.Infrastructure.Localization;
	using System.Security;

  /// <summary>
  /// Summary description for OpcWizard.
  /// </summary>
  public sealed class OpcWizardDlg : System.Windows.Forms.Form
    {
    #region Constants
    // REGKEYs and REGVALs


		/// <summary>
		/// Registry key in to that ALVATEC entries will be added
		/// </summary>
		public const string REGKEY_PF_SETTINGS = @"Software\Dordevel+Quadalio\ALVATEC\Settings";

		/// <summary>
		/// The name of the value that contains the Windows user under wich the
		/// ALVATEC is run as a service.
		/// </summary>
		public const string REGVAL_ALVATEC_SERVICE_USER = "AlvatecServiceUser";

		/// <summary>
		/// Together with _instanceId this identifies the resource manager; both are constants, so
		/// every dialog instance and the static CheckOS share the same manager.
		/// </summary>
		private const string _deviceTypeId = "AlvatecOpcWizard";
    private const string _instanceId = @"SingleInstance";

    // Wizard page indexes
    private const int _indexAuthType = 1;
    /// <summary>
    /// These indexes must match the order of wizard.Pages set in InitializeComponent: welcome 0,
    /// user or anonymous 1, service user 2, finished 3. Reordering the pages without changing these
    /// breaks the page-switch logic.
    /// </summary>
    private const int _indexServiceUser = 2;
    private const int _indexFinished = 3;

    /// <summary>
    /// Sentinel entry in the user combo meaning no user. CheckUserValid accepts it,
    /// ApplyDcomSettings then only applies the registration choice, and CheckUserPassword and
    /// ChangeServiceUser skip all work for it.
    /// </summary>
    private const string _userNone = @"<none>";

		/// <summary>
		/// Application ids passed to ElevateApp and RemoveAppSettings; ChangeApps grants on all
		/// three, while RemoveAppSettings resets only the first two.
		/// </summary>
		private const string AppClsid_AlvatecOpcDA =		"7B414A20-EF6E-44F7-8F0E-ECC9D7DD4A95";
		private const string AppClsid_AlvatecOpcAE =		"74DFD088-2A41-47BB-99E0-D665AAD1E581";
		private const string AppClsid_OpcEnum =			"13486D44-4821-11D2-A494-3CB306C10000";

		/// <summary>
		/// Fixed accounts granted preset permissions in ChangeApplicationDcomPermissions; the
		/// Network Service name also appears in the anonymous-path error message.
		/// </summary>
		private const string DefaultUserName_Adminstrator =	@"ADMINISTRATOR";
		private const string DefaultUserName_System =				@"SYSTEM";
		private const string DefaultUserName_NetworkService = @"NETWORK SERVICE";
		private const string DefaultUserName_DomainAdmins =		@"DOMAIN ADMINS";
    #endregion

    #region i18n
    /// <summary>
    /// Shared by all instances; assigned once inside the lock in InitializeResourceManager and read
    /// without a lock afterwards.
    /// </summary>
    private static IResourceManager _resourceManager = null;

    /// <summary>
    /// Volatile so a thread that takes the lock sees a value written by another thread; it is set
    /// before the registration work starts.
    /// </summary>
    private static volatile bool _resourcesInitialized = false;
    #endregion


    #region Members
    // true if the DCOM settings have been changed
    private bool _dcomChanged = false;

    /// <summary>
    /// Set only by ShutdownRequest; when true, OpcWizard_Closing does not ask about rebooting.
    /// </summary>
    private bool _hadShutdownRequest = false;

    /// <summary>
    /// Passed to the firewall helper; when the path is null or empty the firewall step in
    /// ApplyDcomSettings is skipped.
    /// </summary>
    private string _alvatecExePath = null;
    private string _alvatecExeName = null;

    /// <summary>
    /// May be null, in which case the constructor hides the three registration radio buttons and
    /// RegUnregAlvatecOpc does nothing.
    /// </summary>
    private IOpcRegistrator _opcRegistrator = null;

    // Flag for ALVATEC service user
    bool _alvatecServiceIsInstalled = false;
    /// <summary>
    /// Filled once in the constructor and used only to populate comboBoxUsers.
    /// </summary>
    private string[] _localUsers = null;
    /// <summary>
    /// Written through the out parameter of SetUserAccount; it adds the restart note to the
    /// finished page and also triggers the reboot prompt on closing.
    /// </summary>
    private bool _alvatecServiceUserChanged = false;
    private System.Windows.Forms.ComboBox comboBoxUsers;
    private CristiPotlog.Controls.WizardPage wizardPageServiceUser;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label labelUserName;
    private System.Windows.Forms.Label labelPassword;
    private System.Windows.Forms.Label labelPasswordConfirm;
    private System.Windows.Forms.TextBox textBoxPassword;
    private System.Windows.Forms.TextBox textBoxPasswordConfirm;
    private System.Windows.Forms.CheckBox checkBoxAllowAnonymous;

    /// <summary>
    /// Decides whether the service-user page is shown and whether the service account is changed,
    /// verified and recorded in the registry.
    /// </summary>
    private System.Windows.Forms.CheckBox checkBoxChangeAlvatecUser;
    #endregion

    #region Fields
    /// <summary>
    /// Disabled in the designer, so the user cannot edit it; it is filled from the combo text when
    /// moving to the service-user page, and CheckUserPassword and ChangeServiceUser read the
    /// account from here, not from the combo.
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

    private System.ComponentModel.Container components = null;

    /// <summary>
    /// User for whom DCOM access was last granted; set in ApplyDcomSettings for a named user,
    /// cleared on a failed grant, and written to the registry when the service account option is
    /// checked.
    /// </summary>
    private string _userName = "";
    #endregion



    #region i18n message boxes

    /// <summary>
    /// Each LocalizedString carries a section, key, id, default English text and a translator note;
    /// it is resolved through _resourceManager.GetString only when shown. Placeholders like {0} in
    /// these texts are filled with string.Replace, not string.Format.
    /// </summary>
    private LocalizedString _msgBoxTitleReboot = new LocalizedString(
      "AlvatecOpcWizard.Strings",
      "MsgBoxTitleReboot",
      "4d228171-5797-45a4-9ecb-691678f37d04",
      "OPC Remote Access Wizard - Restart required",
      "Title of the message box asking to restart the PC"
      );

    private LocalizedString _msgBoxTitleAlvatecRestartRequired = new LocalizedString(
      "AlvatecOpcWizard.Strings",
      "MsgBoxTitleAlvatecRestartRequired",
      "11454731-c81b-40fe-83e8-d0dbe96e59a7",
      "OPC Remote Access Wizard - Restarting ALVATEC required",
      "Title of the message box asking to restart the ALVATEC service"
      );

    private LocalizedString _msgBoxTextEmptyUserName = new LocalizedString(
        "AlvatecOpcWizard.Strings",
        "MmsgBoxTextEmptyUserName",
        "669bf71f-059c-4bc9-9da1-11b9bf333c16",
        "Empty user name. Please enter a user name for remote access or select anonymous access.",
        "Error message box that complains about an empty user name"
        );

    private LocalizedString _msgBoxTextUserUnknown = new LocalizedString(
        "AlvatecOpcWizard.Strings",
        "MsgBoxTextUserUnknown",
        "9ad47bfa-a71d-469e-a97d-27341d135b3d",
        "The user you have selected is unknown.",
        "Error message box: user unknown"
        );

    private LocalizedString _msgBoxTextRebootRequired = new LocalizedString(
        "AlvatecOpcWizard.Strings",
        "MsgBoxTextRebootRequired",
        "bb3c4cf1-23d7-4afa-b020-d9a861a2b81f",
        "The changes will not take effect until your computer is restarted. Restart your computer now?",
        "Message box text asking to restart the PC"
        );

    private LocalizedString _msgBoxTextAlvatecRestartRequired = new LocalizedString(
        "AlvatecOpcWizard.Strings",
        "MsgBoxTextAlvatecRestartRequired",
        "0edac933-900b-4185-9cae-c88da365d734",
        "The changed user name will not take effect until the ALVATEC service is restarted. Restart ALVATEC service now?",
        "Message box text asking to restart the ALVATEC service"
        );

    /// <summary>
    /// The {0} placeholder receives the exception message caught around the firewall call in
    /// ApplyDcomSettings.
    /// </summary>
    private LocalizedString _msgBoxTextFirewallSetError = new LocalizedString(
        "AlvatecOpcWizard.Strings",
        "MsgBoxTextFirewallSetError",
        "dc1d048d-d478-4916-9288-a901dde83cfb",
        "Firewall settings could not be changed:\r\n\"{0}\"",
        "Error message box: changing firewall settings failed"
        );

    private LocalizedString _msgBoxTextAlvatecOpcRegisterError = new LocalizedString(
        "AlvatecOpcWizard.Strings",
        "MsgBoxTextAlvatecOpcRegisterError",
        "22625a76-8a5e-4fb7-bc9d-b69879ef0477",
        "Registering ALVATEC OPC server failed.",
        "Error message box: registering OPC server part of ALVATEC failed"
        );

    private LocalizedString _msgBoxTextAlvatecOpcUnregisterError = new LocalizedString(
        "AlvatecOpcWizard.Strings",
        "MsgBoxTextAlvatecOpcUnregisterError",
        "fde475c0-cd8c-4d58-a175-03aa6c5b82d2",
        "Unregistering ALVATEC OPC server failed.",
        "Error message box: unregistering OPC server part of ALVATEC failed"
        );

    /// <summary>
    /// The {0} placeholder is replaced with ANONYMOUS, the Network Service name or the selected
    /// user, depending on which grant failed.
    /// </summary>
    private LocalizedString _msgBoxTextAlvatecOpcAllowAccessFailed = new LocalizedString(
        "AlvatecOpcWizard.Strings",
        "MsgBoxTextAlvatecOpcAllowAccessFailed",
        "89ae4aac-32ef-4bdf-907c-33b0186dbf2d",
        "Changing access permissions for {0} failed.",
        "Error message box"
        );

    /// <summary>
    /// Appended on a new line to another error text; {0} receives the Win32 error code as a decimal
    /// number.
    /// </summary>
    private LocalizedString _errorIs = new LocalizedString(
        "AlvatecOpcWizard.Strings",
        "MsgErrorIs",
        "ccbe09d0-13b7-42bc-bc8c-3c44d60988cd",
        "Error is {0}.",
        "Error text if windows error is added (as int) to another error message"
        );

    private LocalizedString _msgBoxTextAlvatecServiceNotInstalled = new LocalizedString(
				"AlvatecOpcWizard.Strings",
				"MsgBoxTextAlvatecServiceNotInstalled",
				"440c2a86-9f61-4d5b-8c89-1ab01a3dad43",
				"ALVATEC service is not installed.",
        "Error text shown if ALVATEC Service account shall be changed but service is not installed. This error text is normally not shown since the page shoulw be skipped in this case."
				);

    private LocalizedString _msgBoxTextPasswordEmpty = new LocalizedString(
				"AlvatecOpcWizard.Strings",
				"MsgBoxTextPasswordEmpty",
				"fb7c532e-65b9-48b2-8bed-d2ad0af921f1",
				"Password is empty.",
        "Error text shown if password for ALVATEC service user account is empty."
				);

    private LocalizedString _msgBoxTextPasswordNotEqual = new LocalizedString(
				"AlvatecOpcWizard.Strings",
				"MsgBoxTextPasswordNotEqual",
				"2e909b5d-0082-4f71-bd66-603f2a483cd7",
				@"The password does not match the password confirmation.",
        "Error text shown if password and pw-confirmation are not equal."
				);

    private LocalizedString _msgBoxTextUSerAnrPasswordNotVerified = new LocalizedString(
				"AlvatecOpcWizard.Strings",
				"MsgBoxTextUSerAnrPasswordNotVerified",
				"f361c235-1b47-4233-976d-82491ba4ff2c",
				@"Username and password could not be verified.",
        @"Error text shown if username and password couuld not be verified using LogonUser(LOGON32_LOGON_NETWORK)."
				);

    private LocalizedString _msgBoxTextChangeServiceUserNameFailed = new LocalizedString(
				"AlvatecOpcWizard.Strings",
				"MsgBoxTextChangeServiceUserNameFailed",
				"6dc13065-c1f5-4b91-af51-cf4c32dfe4f2",
				@"Failed to change the ALVATEC service user account:",
        @"Error text shown if changing the service user account failed."
				);

    /// <summary>
    /// Base text for the finished page; the page-switch handler rebuilds the description from this
    /// text each time, so the service-restart note is never added twice.
    /// </summary>
    LocalizedString _pageFinishedDescription = new LocalizedString(
				"AlvatecOpcWizard.Strings",
				"PageFinishedDescriptipon",
				"4b0bd076-327f-4f77-951e-0c746d51ffd9",
				"The OPC server on this computer is now configured to be accessed from remote OPC clients.\r\n\r\nRestarting Windows is required for the settings to take effect.",
				"Description (long) on the finished (last) page"
				);

    LocalizedString _pageFinishedDescriptionServiceUserChange = new LocalizedString(
				"AlvatecOpcWizard.Strings",
				"PageFinishedDescriptiponServiceUserChange",
				"bd6e7713-149f-4829-976a-53ad97442368",
				@"Restarting the ALVATEC service is required for the changed user account to take effect.",
				"Description (long) on the finish (last) page when the ALVATEC service user account has been changed"
				);


    /// <summary>
    /// Static, unlike the other texts, because CheckOS is static and can run before any dialog
    /// exists.
    /// </summary>
    private static LocalizedString _msgBoxTextWizardNeedsXp = new LocalizedString(
      "AlvatecOpcWizard.Strings",
      "MsgBoxTextWizardNeedsXp",
      "27c286cc-9175-4c19-a5f7-f1fe43670c8a",
      "Windows XP or above is needed to run the OPC Remote Access Wizard.",
      "Error message box for invalid windows version (older than XP)"
      );

    // A message box title for an error message
    private static LocalizedString _msgBoxTitleError = new LocalizedString(
      "AlvatecOpcWizard.Strings",
      "MsgBoxTitleError",
      "07676d0a-faa0-4de9-9286-729c7a66781c",
      "OPC Remote Access Wizard - Error",
      "Title of an error message box shown by AlvatecOpcWizard"
      );

    private LocalizedString _msgBoxTextErrorRestartAlvatec = new LocalizedString(
          "AlvatecOpcWizard.Strings",
          "MsgBoxTextErrorRestartAlvatec",
          "0e837afb-5b9f-4d2e-9eef-71e30bc040ba",
          @"Restarting ALVATEC service failed:",
      "Error text shown if restarting ALVATEC service failed."
          );
    #endregion

    /// <summary>
    /// Used to detect whether the service is installed and to change the account it runs under.
    /// </summary>
    AlvatecServiceCtrl _alvatecCtrl = new AlvatecServiceCtrl();

    /// <summary>
    /// true if the user requested to use anonymous access
    /// </summary>
    public bool AllowAnonymous
      {
      // Reads the checkbox directly, so the value is whatever the user last ticked; the designer
      // makes it checked, so anonymous access is the default path.
      get
        {
        return checkBoxAllowAnonymous.Checked;
        }
      set
        {
        checkBoxAllowAnonymous.Checked = value;
        }
      }

    /// <summary>
    /// Constructor: Initialize IOpcRegistrator with null
    /// </summary>
    /// <param name="alvatecExePath"></param>
    /// <param name="alvatecExeName"></param>
    public OpcWizardDlg(string alvatecExePath, string alvatecExeName)
      :
      this(alvatecExePath, alvatecExeName, null)
      {
      // do nothing
      }


    /// <summary>
    /// Constructor
    /// </summary>
    public OpcWizardDlg(string alvatecExePath, string alvatecExeName, IOpcRegistrator opcReg)
      {
      // The resource manager must exist before InitializeI18n runs at the end of the constructor.
      InitializeResourceManager();

      // Paired with DcomPermissionsManagedWrapper.Terminate in Dispose.
      DcomPermissionsManagedWrapper.Initialize();

      _alvatecExePath = alvatecExePath;
			_alvatecExeName = alvatecExeName;

      _opcRegistrator = opcReg;

      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();


      // Without a registrator the three registration radio buttons are hidden. None of them is
      // checked, so RegUnregAlvatecOpc does nothing.
      if (_opcRegistrator == null)
        {
        radioButtonAlvatecOpcNone.Visible = false;
        radioButtonAlvatecOpcReg.Visible = false;
        radioButtonAlvatecOpcUnreg.Visible = false;
        }
      else
        {
        // With a registrator present, the "do not register" option starts selected, so nothing is
        // registered or unregistered unless the user picks otherwise.
        radioButtonAlvatecOpcNone.Checked = true;
        }

      // Checked once here; the page-switch logic and both service methods rely on this cached
      // value and never check again.
      _alvatecServiceIsInstalled = _alvatecCtrl.IsServiceInstalled;

			_localUsers = DCOMPermissions.GetLocalUsers();

      //
      // Intialize users
      //
			comboBoxUsers.Items.Clear();
      // The combo is Sorted, so the sentinel is placed by sort order rather than staying first.
      comboBoxUsers.Items.Add(_userNone);
      foreach (string user in _localUsers)
        {
        comboBoxUsers.Items.Add(user);
        }

      // The current account is preselected. For example with the name PC1\bob and host name pc1, a
      // combo that holds bob gets bob selected; if bob is missing, PC1\bob is added. A name whose
      // first part is not the host, such as a domain account, is added whole.
      WindowsIdentity i = WindowsIdentity.GetCurrent();
      string curUserName = i.Name;

      // Add current user (if he is not already in the list)
      if (comboBoxUsers.Items.Contains(curUserName) == false)
        {
        // remove machine name and try again
        string machineName = Dns.GetHostName();
        string[] splitted = curUserName.Split('\\');
        // Host comparison ignores case through ToLower, since the identity and DNS host names may
        // differ in case.
        if ((2 == splitted.Length) && (splitted[0].ToLower() == machineName.ToLower()))
          {
          if (comboBoxUsers.Items.Contains(splitted[1]))
            {
            curUserName = splitted[1];
            // the user is in the list so we are done
            }
          else
            {
            // user is not in the list so add him explicitly
            comboBoxUsers.Items.Add(curUserName);
            }
          }
        else
          {
          // user is not in the list so add him explicitly
          comboBoxUsers.Items.Add(curUserName);
          }
        }

      // The name assigned here is now always an item of the combo, so the combo text starts as the
      // current user.
      comboBoxUsers.SelectedItem = curUserName;

      InitializeI18n();
      }


    /// <summary>
    /// Builds the shared resource manager once, under a lock on the type object so concurrent first
    /// calls do not register twice. Because the flag is set before the work, later calls skip
    /// straight to the final assertion.
    /// </summary>
    private static void InitializeResourceManager()
      {
      System.Type type = typeof(OpcWizardDlg);
      lock (type)
        {
        if (_resourcesInitialized == false)
          {
          _resourcesInitialized = true;

          // the following line just sets the AssemblyResolve-Event
          new AssemblyResolver();

          // Register device type
          bool success = CodiaResourceManager.RegisterDeviceType(_deviceTypeId, _instanceId);
          DbC.Assert(type, success == false, "RegisterDeviceType failed");

          System.Reflection.Assembly asm = type.Assembly;
          string asmName = asm.ToString();
          // Reads every EmbeddedResX attribute on this assembly, including the one at the top of
          // this file, and registers each named resource namespace under the shared device type.
          Object[] objectAttributes = asm.GetCustomAttributes(typeof(EmbeddedResXAttribute), true);
          foreach (EmbeddedResXAttribute attr in objectAttributes)
            {
            CodiaResourceManager.RegisterResourceFile(_deviceTypeId, asmName, attr.ResourceNamespace);
            }

          _resourceManager = CodiaResourceManager.GetResourceManager(_deviceTypeId, _instanceId);
          }

        // This assertion runs on every call, not only the first, so each caller checks that a
        // manager exists.
        DbC.Assert(type, _resourceManager != null, "Failed to initialize resource manager");
        }
      }

    /// <summary>
    /// Change text to language selected by user
    /// </summary>
    private void InitializeI18n()
      {
      // Replaces the designer texts with localized ones; each call passes section, key, id,
      // default text and a translator note, and the default text is used when no translation is
      // found.
      this.Text = _resourceManager.GetString
        (
           "AlvatecOpcWizard.Strings",
          "OpcWizardTitle",
          "1586f192-ce7a-4720-9ca1-df22f432c03c",
        "ALVATEC OPC Remote Access Wizard",
        "Title of the OPC Wizard main dialog"
        );

      wizardPageWelcome.Description = _resourceManager.GetString(
        "AlvatecOpcWizard.Strings",
        "PageWelcomeDsecription",
        "69afe868-f912-408f-97a7-227309006d1c",
        "This wizard configures the local PC to allow remote OPC clients to access the OPC server included in the Fieldbus Diagnostics Server.\r\n\r\nDCOM authentication settings need to be changed for this.",
        "Description (long) on the welcome page"
        );

      wizardPageWelcome.Title = _resourceManager.GetString(
        "AlvatecOpcWizard.Strings",
        "PageWelcomeTitle",
        "3353d229-9f20-4abc-b24a-977ace45b462",
        "Welcome to the ALVATEC OPC Remote Access Wizard",
        "Title of the welcome page"
        );

      // Uses the shared field so the page-switch handler can rebuild this description from the
      // same text.
      wizardPageFinished.Description = _resourceManager.GetString(_pageFinishedDescription);

      wizardPageFinished.Title = _resourceManager.GetString
        (
        "AlvatecOpcWizard.Strings",
        "PageFinishedTitle",
        "dd3ed5fe-7d0f-49e5-8e4b-f263ac6384f5",
        "OPC Remote Access Wizard finished successfully",
        "Title of the finished (last) page"
        );

      wizardPageUserOrAnonymous.Title = _resourceManager.GetString(
            "AlvatecOpcWizard.Strings",
            "Page2Title",
            "ecadcb24-0345-4eb8-97f4-677cc98f43a5",
            "Select user for remote access",
            "Title of the 2nd page (select user or group for remote access"
            );

      labelAllowRemoteAccessForUser.Text = _resourceManager.GetString(
            "AlvatecOpcWizard.Strings",
            "LabelAllowRemoteUserList",
            "4d9cf128-3dc2-49ef-bde7-35bf5f5123b7",
            "Allow remote access for this user:",
            "Lable over the drop down box"
            );

      labelRemoteUserDescription.Text = _resourceManager.GetString(
        "AlvatecOpcWizard.Strings",
        "LabelRemoteUserDescription",
        "1b0e7dec-c38a-43c4-a5eb-fc4cd6aab263",
        "To enable remote access for a local user please select the user from the list below. To enable remote access for a remote user (e.g. domain user) enter the name into the text box.\r\n\r\nThe selected user must have a password set.\r\n\r\n",
        "Description text on the 2nd page"
        );

      radioButtonAlvatecOpcNone.Text = _resourceManager.GetString(
        "AlvatecOpcWizard.Strings",
        "RadioButtonAlvatecOpcNone",
        "cc04f055-3f57-4651-a853-785f4c1ed2d4",
        "Do not register ALVATEC OPC server",
        "Radio button text"
        );

      radioButtonAlvatecOpcReg.Text = _resourceManager.GetString(
        "AlvatecOpcWizard.Strings",
        "RadioBuffonAlvatecOpcReg",
        "56a6c113-023a-43c7-ad23-fde21cad1d02",
        "Register ALVATEC OPC server",
        "Radio button text"
        );

      radioButtonAlvatecOpcUnreg.Text = _resourceManager.GetString(
        "AlvatecOpcWizard.Strings",
        "RadioButtonAlvatecOpcUnreg",
        "ff7608ae-dc94-4212-a9ce-203b89c76233",
        "Unregister ALVATEC OPC server",
        "Radio button text"
        );

      // Header and welcome images and the window icon are also taken from the resource manager,
      // overriding the designer resources.
      wizard.HeaderImage = _resourceManager.GetImage(
        "AlvatecOpcWizard.Icons",
        "ImageWizardHeader",
        "fe9661f6-38eb-4114-aa0c-d6fdaf4f476c",
        "Header image of the wizard (a DordevelQuadalio-Logo shown on the 2nd page)"
        );

      wizard.WelcomeImage = _resourceManager.GetImage(
        "AlvatecOpcWizard.Icons",
        "ImageWizardSplash",
        "0bd3e726-acf9-4152-aa38-57df62acb5e6",
        "Image shown on the welcome page of the wizard"
        );

      this.Icon = _resourceManager.GetIcon
        (
        "AlvatecOpcWizard.Icons",
        "WizardDialogIcon",
        "64f79813-626a-4a43-b27f-6c3dd4457292",
        "Icon of the wizard dialog"
        );
      }

    /// <summary>
    /// Returns the current IOpcRegistrator instance
    /// </summary>
    public IOpcRegistrator OpcRegistrator
      {
      get
        {
        return _opcRegistrator;
        }
      }

    #region checkOS

    /// <summary>
    /// Checks if the OS is supported
    /// </summary>
    public static bool CheckOS()
      {
      // Static and callable before any dialog exists, so it sets up the resource manager itself
      // before showing a localized error.
      InitializeResourceManager();

      if (Win32Environment.IsWindowsXPOrAbove == false)
        {
        string text = _resourceManager.GetString(_msgBoxTextWizardNeedsXp);
        string caption = _resourceManager.GetString(_msgBoxTitleError);
        MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
        }

      return true;
      }
    #endregion

    /// <summary>
    /// Switching between wizard pages
    /// This function decides which page will be shown next
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void wizard1_BeforeSwitchPages(object sender, CristiPotlog.Controls.Wizard.BeforeSwitchPagesEventArgs e)
      {

      // Moving forward from the user page onto the service-user page: if the service is missing or
      // the account option is unchecked, the target becomes the finished page, which then falls
      // into the finishing block below in the same call. Otherwise the service page shows the
      // combo's user.
      if ((e.OldIndex == OpcWizardDlg._indexAuthType) && (e.NewIndex == OpcWizardDlg._indexServiceUser))
        {
        // Switch from Anonymous/Specific user-Page to new page

        // Reset service user text box during forward and backward operation
        textBoxServiceUserName.Text = string.Empty;

        if (false == _alvatecServiceIsInstalled || false == checkBoxChangeAlvatecUser.Checked)
          {
          e.NewIndex = OpcWizardDlg._indexFinished;
          }
        else if (checkBoxChangeAlvatecUser.Checked)
          {
          // Copies whatever is in the combo, including a typed name or the sentinel, which
          // CheckUserPassword and ChangeServiceUser later treat as no change.
          textBoxServiceUserName.Text = comboBoxUsers.Text;
          }
        }

      // Entering the finished page runs the steps in a fixed order, each only if the earlier ones
      // succeeded. Failures in CheckUserValid or ApplyDcomSettings send the wizard to the user
      // page, while failures in CheckUserPassword or ChangeServiceUser keep it on the page it came
      // from (the user page when the service page was skipped). DCOM changes already applied are
      // not undone, so the next attempt applies them again.
      if (e.NewIndex == OpcWizardDlg._indexFinished)
        {
        // before switching to the last page do some work ...
        if (CheckUserValid())
          {
          if (CheckUserPassword())
            {
            if (ApplyDcomSettings())
              {
              if (ChangeServiceUser())
                {
                if (checkBoxChangeAlvatecUser.Checked)
                  {
                  // Records the DCOM user in the registry, not the service text box value, and
                  // adds the restart note only when SetUserAccount reported a real change.
                  SetServiceUserRegistryEntry(_userName);
                  string notice = _resourceManager.GetString(_pageFinishedDescription);

                  if (_alvatecServiceUserChanged == true)
                    {
                    notice += Environment.NewLine + Environment.NewLine + _resourceManager.GetString(this._pageFinishedDescriptionServiceUserChange);
                    }
                  this.wizardPageFinished.Description = notice;
                  }
                else
                  {
                  // Without the account option the registry value is overwritten with an empty
                  // string rather than removed.
                  ResetServiceUserRegistryEntry();
                }
              }
              else
                {
                e.NewIndex = e.OldIndex;
                }
              }
            else
              {
              e.NewIndex = OpcWizardDlg._indexAuthType;
              }
            }
          else
            {
            e.NewIndex = e.OldIndex;
            }
          }
        else
          {
          e.NewIndex = OpcWizardDlg._indexAuthType;
          }
        }
      }

    /// <summary>
    /// Shows an error with the localized standard error title.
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
    /// Change ALVATEC service user to selected user
    /// </summary>
    /// <returns></returns>
    private bool ChangeServiceUser()
      {

      if (_alvatecServiceIsInstalled == false)
        {
        ShowMsgBoxErr(_resourceManager.GetString(_msgBoxTextAlvatecServiceNotInstalled));
        // service is not installed, so just return true
        return true;
        }
      // An empty account name is passed to SetUserAccount as the anonymous choice, with the name
      // and password still passed along.
      bool allowAnonymous = false;
      string serviceUserName = textBoxServiceUserName.Text;
      string password = textBoxPassword.Text;

      // Nothing is changed when the option is off or either the service text box or the combo
      // holds the sentinel.
      if (false == checkBoxChangeAlvatecUser.Checked
          || serviceUserName == _userNone
          || comboBoxUsers.Text == _userNone)
        return true;

      if (serviceUserName == null || serviceUserName.Length == 0)
        {
        allowAnonymous = true;
        }

      // The log-on-as-service right is granted first; the account is switched only when that grant
      // returns 0, and either step's nonzero code ends in one error message.
      int errorCode = DCOMPermissions.AllowLocalUserToLogOnAsService(serviceUserName);
      if (errorCode == 0)
        {
        errorCode = this._alvatecCtrl.SetUserAccount(allowAnonymous, serviceUserName, password, out this._alvatecServiceUserChanged);
        }

      if (errorCode != 0)
        {
        // Win32Exception built from the code supplies the system message text for it, so the
        // message shows both the number and its text.
        Win32Exception wEx = new Win32Exception(errorCode);
        ShowMsgBoxErr(_resourceManager.GetString(_msgBoxTextChangeServiceUserNameFailed) + Environment.NewLine + errorCode + ": " + wEx.Message);
        }

      return (errorCode == 0);
      }

    /// <summary>
    /// Stores the account name in the settings key under the local machine hive, creating the key
    /// when it does not exist; null is stored as an empty string. Only SecurityException is caught,
    /// in which case the value is not written and the key is closed if it was opened.
    /// </summary>
    private void SetServiceUserRegistryEntry(string userName)
      {
      string s = userName;
      if (s == null)
        s = string.Empty;

      RegistryKey soft = null;
      try
        {
        soft = Registry.LocalMachine.OpenSubKey(REGKEY_PF_SETTINGS, true);

        if (soft == null)
          {
          soft = Registry.LocalMachine.CreateSubKey(REGKEY_PF_SETTINGS);
          }

        soft.SetValue(REGVAL_ALVATEC_SERVICE_USER, s);
        soft.Close();
        }
      catch (System.Security.SecurityException)
        {
        if (soft != null)
          soft.Close();
        }
      }

    /// <summary>
    /// Clears the stored account by writing an empty value through the same path.
    /// </summary>
    private void ResetServiceUserRegistryEntry()
      {
      SetServiceUserRegistryEntry(null);
      }

    /// <summary>
    /// Check if the user name entered in the combo box is valid
    /// </summary>
    /// <returns></returns>
    private bool CheckUserValid()
      {
      // The combo is editable, so the text can be a typed name not in the list, such as a domain
      // user; it is checked against the system rather than the list.
      string userName = comboBoxUsers.Text;

      if (userName == _userNone)
        {
        // allowed result
        return true;
        }
      if (userName == null || userName.Length == 0)
        {
        ShowMsgBoxErr(_resourceManager.GetString(_msgBoxTextEmptyUserName));
        return false;
        }

      if (DCOMPermissions.IsUserValid(userName) == false)
        {
        ShowMsgBoxErr(_resourceManager.GetString(_msgBoxTextUserUnknown));
        return false;
        }

      return true;
      }

    /// <summary>
    /// Verifies the service account only when the account option is on and the service is
    /// installed; every other case passes.
    /// </summary>
    private bool CheckUserPassword()
      {
      if (false == checkBoxChangeAlvatecUser.Checked || false == _alvatecServiceIsInstalled)
        return true;

      string userName = textBoxServiceUserName.Text;

      if (userName == _userNone)
        return true;

      // An empty name skips all checks and passes. Otherwise the order is: account exists,
      // password not empty, password equals its confirmation exactly and with case, then a real
      // logon test.
      if (userName != null && userName.Length > 0)
        {
        if (DCOMPermissions.IsUserValid(userName) == false)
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

        string passwordConfirmation = textBoxPasswordConfirm.Text;

        if (string.Equals(password, passwordConfirmation) == false)
          {
          ShowMsgBoxErr(_resourceManager.GetString(_msgBoxTextPasswordNotEqual));
          return false;
          }

        if (CheckUserCredentials(userName, password) == false)
          {
          ShowMsgBoxErr(_resourceManager.GetString(_msgBoxTextUSerAnrPasswordNotVerified));
          return false;
          }
        }

      return true;
      }

    private bool ApplyDcomSettings()
      {
      // Uses the combo text, which can differ from the service text box when the user typed after
      // leaving the first page.
      string userName = comboBoxUsers.Text;

      // For the sentinel only the registration choice is applied; DCOM, firewall and _dcomChanged
      // are left untouched, so no reboot is offered for this path.
      if (userName == _userNone)
        {
        RegUnregAlvatecOpc();
        return true;
        }

      // The anonymous path grants machine-wide defaults and then grants the selected user. After
      // that it removes the per-application settings of the two ALVATEC servers, so they fall back to
      // those defaults.
      if (AllowAnonymous)
        {
        if (DCOMPermissions.AllowAnonymousAccess() == false)
          {
          string msg = _resourceManager.GetString(_msgBoxTextAlvatecOpcAllowAccessFailed).Replace("{0}", "ANONYMOUS");
          // Reads the error left by the last platform call made with SetLastError; the code line
          // is appended only when it is nonzero.
          int err = Marshal.GetLastWin32Error();
          if (err != 0)
            {
            msg += "\r\n" + _resourceManager.GetString(this._errorIs).Replace("{0}", err.ToString());
            }

          ShowMsgBoxErr(msg);
          return false;
          }

        if (false == DCOMPermissions.AllowDefaultForInteractiveSystemNetwork())
          {
          string msg = _resourceManager.GetString(_msgBoxTextAlvatecOpcAllowAccessFailed).Replace("{0}", DefaultUserName_NetworkService);

          int err = Marshal.GetLastWin32Error();
          if (err != 0)
            {
            msg += "\r\n" + _resourceManager.GetString(this._errorIs).Replace("{0}", err.ToString());
            }

          ShowMsgBoxErr(msg);
          return false;
          }

        // Set before the grant so the error text can name the user, and cleared again when the
        // grant fails.
        _userName = userName;
        bool success = DCOMPermissions.AllowAccessForUser(_userName);

        if (false == success)
          {
          string msg = _resourceManager.GetString(_msgBoxTextAlvatecOpcAllowAccessFailed).Replace("{0}", _userName);
          int err = Marshal.GetLastWin32Error();
          if (err != 0)
            {
            msg += "\r\n" + _resourceManager.GetString(this._errorIs).Replace("{0}", err.ToString());
            }
          ShowMsgBoxErr(msg);
          _userName = string.Empty;
          return false;
          }

        RemoveAppSettings();
        }
      else
        {
        _userName = userName;
        // Named-user path: the preset permission set is applied to the fixed accounts and to this
        // user; a nonzero code stops further grants and is always shown.
        uint err = ChangeApplicationDcomPermissions(_userName);
        if (err != 0)
          {
          string msg = _resourceManager.GetString(_msgBoxTextAlvatecOpcAllowAccessFailed).Replace("{0}", _userName)
            + "\r\n"
            + _resourceManager.GetString(this._errorIs).Replace("{0}", err.ToString());
          ShowMsgBoxErr(msg);
          _userName = string.Empty;
          return false;
          }
        }

      // The firewall is changed only when an executable path was given; any exception becomes a
      // localized error and stops before _dcomChanged is set.
      if (_alvatecExePath != null && _alvatecExePath.Length > 0)
          {
        try
            {
          AlvatecFirewallHelper.SetAlvatecFirewallSettings(_alvatecExePath, _alvatecExeName, true);
          }
        catch (Exception e)
          {
          ShowMsgBoxErr(_resourceManager.GetString(_msgBoxTextFirewallSetError).Replace("{0}", e.Message));
          return false;
          }
        }

      // Set only after all grants and the firewall step succeeded, so the closing prompt offers a
      // reboot.
      _dcomChanged = true;

      RegUnregAlvatecOpc();

      return true;
      }

    /// <summary>
    /// Applies grants in a fixed order and returns the first nonzero code, skipping all later
    /// steps. Triples are launch, activate, access: Administrator gets full launch and activate but
    /// local access only; System gets local launch and activate with full access; Network Service
    /// gets access only; Domain Admins and the chosen user get activate and access.
    /// </summary>
    private uint ChangeApplicationDcomPermissions(string userName)
      {
      uint commonError = ChangeApps(DefaultUserName_Adminstrator, LocalRemote.LocalAndRemote, LocalRemote.LocalAndRemote, LocalRemote.LocalOnly);

      if (commonError == 0)
        {
        commonError = ChangeApps(DefaultUserName_System, LocalRemote.LocalOnly, LocalRemote.LocalOnly, LocalRemote.LocalAndRemote);
        }

      if (commonError == 0)
        {
        commonError = ChangeApps(DefaultUserName_NetworkService, LocalRemote.Nothing, LocalRemote.Nothing, LocalRemote.LocalAndRemote);
        }

      if (commonError == 0)
        {
        ChangeApps(DefaultUserName_DomainAdmins, LocalRemote.Nothing, LocalRemote.LocalAndRemote, LocalRemote.LocalAndRemote);
        }

      if (commonError == 0)
        {
        commonError = ChangeApps(userName, LocalRemote.Nothing, LocalRemote.LocalAndRemote, LocalRemote.LocalAndRemote);
        }

      if (commonError == 0)
        {
        // On top of the access from ChangeApps, the chosen user also gets full launch, activate
        // and access on the enumerator only.
        commonError = DCOMPermissions.ElevateApp(true, userName, LocalRemote.LocalAndRemote, LocalRemote.LocalAndRemote, LocalRemote.LocalAndRemote, AppClsid_OpcEnum);
        }

      if (commonError == 0)
        {
        DCOMPermissions.ElevateApp(true, DefaultUserName_DomainAdmins, LocalRemote.LocalAndRemote, LocalRemote.LocalAndRemote, LocalRemote.LocalAndRemote, AppClsid_OpcEnum);
        }

      if (commonError == 0)
        {
        // Runs last and only if every earlier counted step returned 0.
        commonError = DCOMPermissions.SetForceGuest(false);
        }

      return commonError;
      }

    /// <summary>
    /// Applies one permission triple for one account to the AE server, then the DA server, then the
    /// enumerator, stopping at the first nonzero code, which is returned; 0 means all three
    /// succeeded.
    /// </summary>
    private uint ChangeApps(string userName, LocalRemote launchPermissions, LocalRemote activatePermissions, LocalRemote accessPermissions)
      {
      uint res = DCOMPermissions.ElevateApp(true, userName, launchPermissions, activatePermissions, accessPermissions, AppClsid_AlvatecOpcAE);
      if (res == 0)
        {
        res = DCOMPermissions.ElevateApp(true, userName, launchPermissions, activatePermissions, accessPermissions, AppClsid_AlvatecOpcDA);
        if (res == 0)
          {
          res = DCOMPermissions.ElevateApp(true, userName, launchPermissions, activatePermissions, accessPermissions, AppClsid_OpcEnum);
          }
        }

      return res;
      }

    /// <summary>
    /// Only the two ALVATEC servers are reset. The OPC enumerator keeps its per-application settings.
    /// </summary>
    private void RemoveAppSettings()
      {
      DCOMPermissions.RemoveAppSettings(AppClsid_AlvatecOpcAE, true, true);
      DCOMPermissions.RemoveAppSettings(AppClsid_AlvatecOpcDA, true, true);
      }

    /// <summary>
    /// Acts on whichever radio button is checked: register, unregister, or nothing for the none
    /// option. Returns false after showing a message when the registrator call fails, and true when
    /// there is no registrator.
    /// </summary>
    private bool RegUnregAlvatecOpc()
      {
      if (_opcRegistrator != null)
        {
        if (radioButtonAlvatecOpcReg.Checked)
          {
          if (_opcRegistrator.Register() == false)
            {
            ShowMsgBoxErr(_resourceManager.GetString(_msgBoxTextAlvatecOpcRegisterError));
            return false;
            }
          }
        else
          {
          if (radioButtonAlvatecOpcUnreg.Checked)
            {
            if (_opcRegistrator.Unregister() == false)
              {
              ShowMsgBoxErr(_resourceManager.GetString(_msgBoxTextAlvatecOpcUnregisterError));
              return false;
              }
            }
          }
        }

      return true;
      }


    /// <summary>
    /// Informs the wizard to omit the reboot dialog box
    /// </summary>
    public void ShutdownRequest()
      {
      // Lets the caller suppress the reboot question, for example when the system is already
      // shutting down.
      _hadShutdownRequest = true;
      }


    /// <summary>
    /// Is called when the program exits
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OpcWizard_Closing(object sender, System.ComponentModel.CancelEventArgs e)
      {
      // The prompt appears when DCOM settings or the service account changed. The closing is never
      // cancelled, so the form closes whatever the answer or the reboot result.
      if (_dcomChanged || _alvatecServiceUserChanged)
        {
        if (_hadShutdownRequest == false)
          {
          // DCOM settings have been changed so ask if the user is going to restart the system
          DialogResult result = MessageBox.Show(_resourceManager.GetString(_msgBoxTextRebootRequired),
            _resourceManager.GetString(_msgBoxTitleReboot),
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Question);

          // The process token needs the shutdown privilege before ExitWindowsEx can reboot; the
          // reason flags mark the reboot as application maintenance.
          if (result == DialogResult.Yes)
            {
            // restart the system
            // We have to adjust the token privileges to shutdown the system now
            DCOMPermissions.AdjustTokenPrivilegesToAllowReboot();

                // EWX_REBOOT, SHTDN_REASON_MAJOR_APPLICATION | SHTDN_REASON_MINOR_MAINTENANCE
                bool ret = Win32API.ExitWindowsEx((uint)Win32API.ExitWindowsFlags.EWX_REBOOT, (uint)Win32API.ExitWindowsReasonMajor.SHTDN_REASON_MAJOR_APPLICATION | (uint)Win32API.ExitWindowsReasonMinor.SHTDN_REASON_MINOR_MAINTENANCE);
            if (ret == false)
              {
              // a problem occured so inform the user
              int err = Marshal.GetLastWin32Error();
              string msg = null;
              // These two codes select the insufficient-rights text; any other code is shown in
              // the generic text.
              if ((err == 1314) || (err == 5))
                {
                msg = _resourceManager.GetString(
                  "AlvatecOpcWizard.Strings",
                  "MsgRestartingWindowsFailed_NoRights",
                  "b130f018-72c4-4fb9-93e7-20cd0d4ad873",
                  "Restarting Windows failed because of insufficient rights. Please restart manually for the changes to take effect.",
                  "Messagebox text shown when restarting windows failed because of insufficient rights.");
                }
              else
                {
                msg = _resourceManager.GetString(
                  "AlvatecOpcWizard.Strings",
                  "MsgRestartingWindowsFailed",
                  "305944e1-ec59-4d2f-94e6-579763d9123d",
                  "Restarting Windows failed, please restart manually for the changes to take effect.\r\nError code is {0}.",
                  "Messagebox text shown when restarting windows failed (unkown error).").Replace("{0}", err.ToString());
                }

              MessageBox.Show(msg, _resourceManager.GetString(_msgBoxTitleError),
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
              }
            }
          }
        }
      }

    #region Check user credentials

    /// <summary>
    /// Check if the specified user name and pw are correct
    /// </summary>
    /// <param name="userName"></param>
    /// <param name="password"></param>
    /// <returns></returns>
    private bool CheckUserCredentials(string userName, string password)
      {
      // Splits a name like DOM\alice into user alice and domain DOM; a plain name like alice gets
      // a null domain. With more than one backslash only the first two parts are used.
      string[] fragments = userName.Split('\\');

      string user = fragments.Length > 1 ? fragments[1] : userName;
      string domain = fragments.Length > 1 ? fragments[0] : null;

      IntPtr token;
      // A network logon is enough to verify the password; the token is closed at once since only
      // success matters.
      bool success = Win32API.LogonUser(user, domain, password, Win32API.LogonType.LOGON32_LOGON_NETWORK,
        Win32API.LogonProvider.LOGON32_PROVIDER_DEFAULT, out token);

      if (success)
        {
        Win32API.CloseHandle(token);
        }

      return success;
      }
    #endregion



    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
      {
      // Terminate is paired with Initialize in the constructor and runs only on the disposing
      // path, after the designer components are released.
      if (disposing)
        {
        if (components != null)
          {
          components.Dispose();
          }
        DcomPermissionsManagedWrapper.Terminate();
        }
      base.Dispose(disposing);
      }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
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
                " server included in the Fieldbus Diagnostics Server.\n\nDCOM authentication settin" +
                "gs need to be changed for this.";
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
            this.label1.Text = "Please enter the password for the windows user account that the ALVATEC service is run" +
                " under.";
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
    #endregion

    }
  }
