using System;
using System.Reflection;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;
using System.Windows.Forms;
using System.Threading;
using ALVATEC.OpcWizard;
using BrinoLin.Infrastructure.AssemblyUtils;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;


namespace ALVATEC.NorleRix
{
  /// <summary>
  /// This is the main entry class of the NorleRix application.
  /// </summary>
  public sealed class Entry
  {
    /// <summary>
    /// GUID which identifies the single running instance of the NorleRix.
    /// </summary>
    private const string NORLERIX_GUID = "C05FE8B0-1376-47f7-B4EF-707240BD6B35";

    private const string _deviceTypeId = "NorleRix";
    private const string _instanceId   = "SingleInstance";
    private IResourceManager _resourceManager;
    /// <summary>
    /// Message box provider for the modes that run without the main window; boxes are shown without
    /// a parent.
    /// </summary>
    private class SimpleMsgBoxProvider : IMsgBox
    {
  #region IMsgBox Members

      void IMsgBox.ShowMessageBox(string text, 
                                  string title, 
                                  MessageBoxButtons buttons, 
                                  MessageBoxIcon icon)
      {
        MessageBox.Show(text, title, buttons, icon);
      }

  #endregion
    }

    /// <summary>
    /// Used where no window needs refreshing, so change notifications are discarded.
    /// </summary>
    private class DummyChangeNotification : IChangeNotification
    {
  #region IChangeNotification Members

      void IChangeNotification.ChangeNotification()
      {
      }

  #endregion
    }

  /// <summary>
  /// Creates an instance of the class <c>Entry</c>.
  /// </summary>
    public Entry()
    {
      InitializeResources();
    }

    /// <summary>
    /// Initializes the resource language DLLs. This prepares access to the resources from all assemblies
    /// of the this Control Center installation. A resource language DLL is a DLL which contains only
    /// the resource data. The resource data is taken from the normal <c>.resX</c> files.
    /// </summary>
    private void InitializeResources()
    {
      AssemblyResolver resolver = new AssemblyResolver(new string[0]);

      //  Register our resource language DLLs search for this control center instance.
      
      bool rc = CodiaResourceManager.RegisterDeviceType(_deviceTypeId,     //  Device Type ID
                                                        _instanceId);      //  Instance

      DbC.Assert(this, rc == false, "RegisterDeviceType failed");

      // Every EmbeddedResX attribute on this assembly is registered under the same device type.
      // Registration must come before GetResourceManager below, so that one manager can resolve
      // strings from all the listed namespaces.
      foreach (EmbeddedResXAttribute attr in GetType().Assembly.GetCustomAttributes(typeof(EmbeddedResXAttribute), true))
      {
        CodiaResourceManager.RegisterResourceFile(_deviceTypeId,         //  Device Type ID
                                                  GetType().Assembly.ToString(),    //  Assembly Name
                                                  attr.ResourceNamespace);          //  Resource namespace
      }

      _resourceManager = CodiaResourceManager.GetResourceManager(_deviceTypeId,    //  Device Type ID
                                                                 _instanceId);     //  Instance
    }

    /// <summary>
    /// Shows the settings dialog of the NorleRix modally. This is the dialog shown if the program
    /// is started with the command line <tt>-settings</tt>.
    /// </summary>
    public void ShowSettingsDialog()
    {
      DeviceModel model = new DeviceModel(_resourceManager);
      model.AlwaysLoadFirewall = true;
      model.MsgBox = new SimpleMsgBoxProvider();
      model.ChangeNotificationTarget = new DummyChangeNotification();

      // Visual styles are enabled before the dialog is created, because controls created earlier
      // keep the old style.
      Application.EnableVisualStyles();
      Application.DoEvents();

      AlvatecSettingsDialog dlg = new AlvatecSettingsDialog(_resourceManager,
                                                    model,
                                                    model,
                                                    model);

      dlg.ShowInTaskbar = true;
      // The dialog is the settings provider, so it can only be attached after it has been
      // constructed around the model.
      model.SettingsProvider = dlg;

      Application.Run(dlg);
    }

    /// <summary>
    /// Show the OPC-DA wizard dialog. 
    /// </summary>
    public void ShowOpcWizard()
    {
      // When CheckOS fails, the wizard is not shown and no message is given.
      if (OpcWizardDlg.CheckOS())
      {
        AlvatecCtrl        alvatecCtrl = new AlvatecServiceCtrl();
        OpcWizardDlg   wizardDlg = new OpcWizardDlg(
								    alvatecCtrl.GetExePath(), 
									alvatecCtrl.GetExeName());
        Application.Run(wizardDlg);
      }
    }

    /// <summary>
    /// Starts the ALVATEC program.
    /// </summary>
    public void StartAlvatec()
    {
      DeviceModel model = new DeviceModel(_resourceManager);

      model.MsgBox = new SimpleMsgBoxProvider();
      model.ChangeNotificationTarget = new DummyChangeNotification();
      // Each start or stop call builds a fresh model with no window attached, so any messages
      // appear as unparented boxes.
      IAlvatecStartStop alvatec = model;

      DbC.RequireMemberNotNull(this, alvatec);
      
      alvatec.StartAlvatec();
    }
    
    /// <summary>
    /// Stops the ALVATEC program. The stop command can take some time.
    /// </summary>
    public void StopAlvatec()
    {
      DeviceModel model = new DeviceModel(_resourceManager);
      model.MsgBox = new SimpleMsgBoxProvider();
      model.ChangeNotificationTarget = new DummyChangeNotification();
      IAlvatecStartStop alvatec = model;

      DbC.RequireMemberNotNull(this, alvatec);
      
      alvatec.StopAlvatec();
    }

    /// <summary>
    /// Starts the NorleRix main application. This is the default mode. It
    /// opens the main dialog of the NorleRix which allows you to configure the program
    /// and to view any errors. It allows to start and stop the service if the admin rights
    /// are available.
    /// </summary>
    public void Start()
    {    
      Thread.CurrentThread.Name = "GuiThread";

      // The single-instance object is disposed when Start returns, whatever the outcome.
      using(SingleProgramInstance oSingleProgramInstance = new SingleProgramInstance(NORLERIX_GUID))
      {
        if(oSingleProgramInstance.IsSingleInstance)
        {
          DeviceModel model = null;
          try
          {
            model = new DeviceModel(_resourceManager);
            Application.EnableVisualStyles();
            Application.DoEvents();

            // the main window is closed by the CloseApp message
            ControlCenter dlg = new ControlCenter(_resourceManager,
                                                  model,
                                                  model,
                                                  model,
                                                  model,
                                                  model);
            
            // The dialog takes all three roles. They are wired before model.Start, so anything the
            // model reports while starting reaches the dialog.
            model.MsgBox = dlg;
            model.SettingsProvider = dlg;
            model.ChangeNotificationTarget = dlg;

            model.Start();

            Application.Run(dlg);
          }
          catch(ObjectDisposedException)
          {
          }
          finally
          {  
            // Stop runs however Run ends, including after a swallowed ObjectDisposedException. The
            // null check covers a failing DeviceModel constructor.
            if (model != null)
            {
              model.Stop();
            }
          }
        }
        else
        {
          // A second instance first tries to bring the running one forward and only shows the
          // warning if that fails.
          if (false == oSingleProgramInstance.RaiseOtherProcess())
          {
            MessageBox.Show(null,
                            _resourceManager.GetString(new LocalizedString(
                              "NorleRix.Strings",
                              "OtherInstanceAlreadyRunning_MsgBoxText",       // Message token
                              "7559c605-b492-4dc5-a1a7-72eef44e7587",         // CODIA GUID
                              "Another instance of NorleRix is already running.",
                                                                              // Default value
                              "Text of message box shown if another instance of NorleRix is already running.",
                                                                              // Comment
                              new object[] {                                  // Arguments to display in message
                                           })),
                            _resourceManager.GetString(new LocalizedString(
                              "NorleRix.Strings",
                              "GenericError_MsgBoxTitle",                     // Message token
                              "693b0ffa-4dd5-4c11-a375-4c612507a9b8",         // CODIA GUID
                              "NorleRix - Error",                   // Default value
                              "Default title of an error message box.",       // Comment
                              new object[] {                                  // Arguments to display in message
                                           })),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
          }
        }
      }
    }
  }
}
