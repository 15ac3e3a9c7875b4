using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ALVATEC.OpcWizard;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;

namespace ALVATEC.NorleRix
{
	/// <summary>
	/// Allows to execute an elevated task in a hidden UAC helper application.
	/// </summary>
	public class ElevationTasks
	{
		/// <summary>
		/// Looked up in the folder of this assembly; if no folder can be derived, the bare file
		/// name is used.
		/// </summary>
		private const string _exeFileUacHelper = "ALVATEC.UacHelper.exe";
		private readonly IMsgBox _msgBoxProvider;
		private readonly LocalizedString ERROR_EXECUTING_EXTERNAL_PROCESS =  new LocalizedString(
                          "NorleRix.Strings",
                          "ERROR_EXECUTING_EXTERNAL_PROCESS",          // Message token
                          "7da2f36d-2867-4c16-82e9-b011633a7032",      // CODIA GUID
                          "Error executing external process. Maybe you do not have sufficient rights.\r\n\r\n{0}",
                                                                      // Default value
                          "Error message shown if executing the elevated process fails.", 
                                                                      // Comment
                          new object[] {                              // Arguments to display in message
                                       });

		private readonly IResourceManager _resourceManager;
		private readonly IWin32Window _mainDlg;
    /// <summary>
    /// Both fields are volatile because the wait thread and the GUI thread read them. Both are
    /// non-null only while a task runs.
    /// </summary>
    private volatile ElevationInProgressDlg _elevationInProgressDialog = null;
    private volatile Process _currentElevationProcess = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="ElevationTasks"/> class.
		/// </summary>
		/// <param name="msgBoxProvider">The provider used to show message boxes.</param>
		/// <param name="resourceManager">The resource manager.</param>
		/// <param name="mainDlg">The parent window handle.</param>
		public ElevationTasks(IMsgBox        msgBoxProvider,
                          IResourceManager resourceManager,
                          IWin32Window     mainDlg)
		{
      _msgBoxProvider = msgBoxProvider;
			_resourceManager = resourceManager;
			_mainDlg = mainDlg;
		}

    /// <summary>
    /// Determines whether an elevated task is already running.
    /// </summary>
    public bool ElevatedTaskRunning
    {
      // True from the creation of the process until RunAndWait's finally block clears both fields.
      get { 
        return _elevationInProgressDialog != null 
            || _currentElevationProcess != null; 
      }
    }

    /// <summary>
    /// Activates the elevation process if already running.
    /// </summary>
    public void BringToFront()
    {
      // The field is copied first because RunAndWait may set it to null between the check and the
      // use.
      Process currentElevationProcess = _currentElevationProcess;
      if ((currentElevationProcess != null) && (!currentElevationProcess.HasExited))
      {
        try 
        {
          // Bringing the helper forward is best effort; any exception, for example when the
          // process has just exited, is ignored.
          SetForegroundWindow(currentElevationProcess.MainWindowHandle);
        } 
        catch(Exception)
        { 
        }
      }
    }

		/// <summary>
		/// Shows the settings dialog.
		/// </summary>
		public void ShowSettingsDialog()
		{
		  RunAndWait("-settings");
		}

    /// <summary>
    /// Shows the OPC wizard dialog.
    /// </summary>
    public void ShowOpcWizard()
    {
      if (OpcWizardDlg.CheckOS())
      {
        RunAndWait("-opcwizard");
      }
    }

		/// <summary>
		/// Starts the ALVATEC program as an elevated task.
		/// </summary>
		public void StartAlvatec()
		{
			RunAndWait("-startfds");
		}

		/// <summary>
		/// Stops the ALVATEC program as an elevated task.
		/// </summary>
		public void StopAlvatec()
		{
			RunAndWait("-stopfds");
		}

    /// <summary>
    /// Runs on the background thread. Closing the dialog after the helper exits ends ShowDialog in
    /// RunAndWait.
    /// </summary>
    private void StartWaitProcessExit()
    {
      DbC.RequireMemberNotNull(this, _currentElevationProcess);
      DbC.RequireMemberNotNull(this, _elevationInProgressDialog);

      _currentElevationProcess.WaitForExit();
      // The field is copied because the finally block in RunAndWait may clear it at any time.
      ElevationInProgressDlg elevationInProgressDialog = _elevationInProgressDialog;
      if (elevationInProgressDialog != null)
      {
        try
        {
          elevationInProgressDialog.BeginInvoke(new MethodInvoker(elevationInProgressDialog.Close));
        }
        catch (InvalidOperationException)
        {
          // The dialog has already been closed and its handle destroyed.
        }
      }
    }

    /// <summary>
    /// Calls an elevation process with a command line. A progress dialog
    /// is shown until the elevated task has finished.
    /// </summary>
    /// <param name="argument">The argument to start the UAC helper with.</param>
    private void RunAndWait(string argument)
    {
      // Only one elevated task may run at a time; callers can check ElevatedTaskRunning first.
      DbC.Require(this, _currentElevationProcess == null, "Already executing an elevated process");
      DbC.Require(this, _elevationInProgressDialog == null, "Already executing an elevated process");
      
      Cursor previousCursor = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;

      try
      {
        // the UAC helper is located in the same folder as the main app.
				
        string assemblyPath = Assembly.GetExecutingAssembly().CodeBase.Replace("file:///",
          "").Replace("file:///",
          "").Replace("/",
          "\\");

        string assemblyFolder = Path.GetDirectoryName(assemblyPath);
				
        string uacHelper = assemblyFolder != null ? Path.Combine(assemblyFolder, _exeFileUacHelper) : _exeFileUacHelper;

        _currentElevationProcess = new Process();
        _currentElevationProcess.StartInfo.FileName = uacHelper;
        _currentElevationProcess.StartInfo.Arguments = argument;
        // The process and the dialog both exist before the wait thread starts, as its
        // preconditions require.
        _currentElevationProcess.Start();

        _elevationInProgressDialog = new ElevationInProgressDlg(_resourceManager);

        //  Start a background thread which waits until the helper process has stopped.
        //  It then closes the elevation progress dialog.
        Thread waitProcessExit = new Thread(StartWaitProcessExit);
        // A background thread, so a helper that never exits does not keep this application alive.
        waitProcessExit.IsBackground = true;
        waitProcessExit.Name = "WaitProcessExit";
        // The thread starts once the dialog is shown, so its handle exists when the thread closes it.
        _elevationInProgressDialog.Shown += delegate { waitProcessExit.Start(); };

        // Each time the progress dialog is activated, the helper's window is raised in front of
        // it.
        _elevationInProgressDialog.Activated += new EventHandler(_elevationInProgressDialog_Activated);
        _elevationInProgressDialog.StartPosition = FormStartPosition.CenterParent;
        
        _elevationInProgressDialog.ShowDialog(_mainDlg);

        // If the dialog closed while the helper still runs, the helper is killed.
        if (!_currentElevationProcess.HasExited)
        {
          _currentElevationProcess.Kill();
        }

        Cursor.Current = previousCursor;
      }
      catch (Exception x)
      {
        string message = ((string)_resourceManager.GetString(ERROR_EXECUTING_EXTERNAL_PROCESS)).Replace(
                      "{0}", 
                      x.Message);

        _msgBoxProvider.ShowMessageBox(message,
                                    (string)_resourceManager.GetString(DeviceModel.MSG_BOX_ERROR_TITLE),
                                    MessageBoxButtons.OK,
		  								                      MessageBoxIcon.Error);

      }
      finally
      {
        Cursor.Current = previousCursor;
        // Both fields are reset even after a failure, so the next RunAndWait passes its
        // preconditions.
        _elevationInProgressDialog = null;
        _currentElevationProcess = null;
      }
		}

		void _elevationInProgressDialog_Activated(object sender,
		                                          EventArgs e)
		{
			BringToFront();
		}

    [DllImport("User32",
      EntryPoint = "SetForegroundWindow")]
    private static extern bool SetForegroundWindow(System.IntPtr hwnd);
  }
}
