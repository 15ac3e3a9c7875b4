using System;
using System.IO;
using BrinoLin.Infrastructure.AsynchronousExecution;
using System.Windows.Forms;
using PrireLin;
using PrireLin.Components;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using System.ComponentModel;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.ShellControls;
using PrireLin.DataTypes;
using System.Threading;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;
using System.Reflection;
using BrinoLin.Infrastructure.Logging;

namespace PrireLin.Components.StandAloneHost
{
    ///<summary>
    ///Base class for main containter form of activated host
    ///</summary>
    ///<category>19 - Host Infrastructure</category>
    public class ContainerFormBase : System.Windows.Forms.Form, IContainerFormBase
    {
        #region private members
        private const int WINDOW_WIDTH = 1040;
        private const int WINDOW_HEIGHT = 717;

        private System.ComponentModel.IContainer components = null;
        protected readonly IHost _host = null;
        private nint _cachedFocusControl;
        private uint _disableCounter = 0;
        private uint _modalDialogCounter = 0;
        private string _mainWindowTitleBase;
        protected string _currentFileName = null;
        private bool _useMainWindowTitleAsMsgBoxTitle = false;

        protected bool _enableAutoSave = true;
        protected readonly string[] _commandLineArgs;

        private readonly PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types.ExceptionsHandler _exceptionsHandler 
            = new PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types.ExceptionsHandler();
        #endregion

        protected ContainerFormBase()
        {
            // The font is set before InitializeComponent so the designer scaling is based on the
            // system menu font.
            this.Font = SystemInformation.MenuFont;
            InitializeComponent();

            // This overrides the designer ClientSize with a fixed outer window size.
            this.Width = WINDOW_WIDTH;
            this.Height = WINDOW_HEIGHT;
        }

        public ContainerFormBase(IHost host, params string[] args) : this()
        {
            _commandLineArgs = args;
            _host = host;
            // Every change to the host's dirty state refreshes the window title, including the
            // trailing " *".
            _host.DirtyNotification += new DirtyNotificationDelegate(this.HostDirtyNotification);

            // The host assembly must be built for x86. Other architectures fail this assertion
            // when the form is constructed.
            DbC.Assert(this, host.GetType().Assembly.GetName().ProcessorArchitecture == System.Reflection.ProcessorArchitecture.X86, 
                "Northwind standalone hosts must be compiled for x86 architecture");
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #region standard gui host stuff
        /// <summary>
        /// Called when a new GUI should be opened. 
        /// Throws an exception if the current state of the host does not allow opening another dialog. 
        /// Default implementation, does nothing, so if you need to disable opening new dialogs 
        /// you need to (re)implement this.
        /// </summary>
        public virtual void CheckOpenNewGui()
        {
        }

        /// <summary>
        /// Called when the communication state should be changed. 
        /// Throws an exception if the current state of the host does not allow changing the communication state. 
        /// Default implementation, does nothing, so if you need to disable opening new dialogs 
        /// you need to (re)implement this.
        /// </summary>
        public virtual void CheckSetCommAllowed()
        {
        }

        /// <summary>
        /// Sequence CloseGui
        /// </summary>
        /// <param name="context">the context of the executed sequence, must be created empty and only used for exactly one execution</param>
        /// <param name="sender">The source of the event</param>
        /// <param name="controlInfo">Name of the user interface element</param>
        /// <param name="handle">Handle of the function that was executed</param>
        public virtual void Sequence_CloseGui(SequenceContext context, IHost sender, PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types.ControlInformation controlInfo, BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle handle)
        {
            return;
        }

        /// <summary>
        /// Sequence OpenGui
        /// </summary>
        /// <param name="context">the context of the executed sequence, must be created empty and only used for exactly one execution</param>
        /// <param name="sender">The source of the event</param>
        /// <param name="controlInfo">Name of the user interface element</param>
        /// <param name="handle">Handle of the function that was executed</param>
        public virtual void Sequence_OpenGui(SequenceContext context, IHost sender, PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types.ControlInformation controlInfo, BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.FunctionInstanceHandle handle)
        {
            return;
        }

        /// <summary>
        /// Closes the topmost visible GUI, needed f.e. by the scripting host function
        /// </summary>
        public virtual void CloseVisibleGui()
        {
        }

        /// <summary>
        /// Bring the specified GUI to the front, this is needed (f.e.) by the scripting host to emulate the CloseVisibleGui function. 
        /// IMPORTANT: Only visible GUIs shall be added to the list and be able to be brought to the front by calling this function
        /// </summary>
        /// <param name="name">Name of the GUI to show</param>
        public virtual void BringGuiFront(string name)
        {
            DbC.AssertCurrentThreadIsGuiThread(this);
            Log.Warn(this, "BringGuiFront call detected - but this is not implemented in current host");
        }

        /// <summary>
        /// Returns a list of all visibile GUIs, needed (f.e.) by the the scripting host to emulate the CloseVisibleGui function. 
        /// IMPORTANT: Only visible GUIs shall be added to the list and be able to be brought to the front by calling this function
        /// </summary>
        /// <returns>List of open GUIs</returns>
        public virtual string[] GetOpenGuiList()
        {
            DbC.AssertCurrentThreadIsGuiThread(this);
            Log.Warn(this, "GetOpenGuiList call detected - but this is not implemented in current host");
            // Returns null rather than an empty array, so callers must check for null.
            return null;
        }

        #endregion

        /// <summary>
        /// The instance of the ExceptionsHandler class that is used for handling exceptions in UI thread
        /// </summary>
        public PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types.ExceptionsHandler ExceptionsHandler
        {
            get { return _exceptionsHandler; }
        }

        /// <summary>
        /// Retrieves the command line argument specifier, e.g. for the "-Profile=Test" it returns "-Profile"
        /// </summary>
        /// <param name="arg">whole argument string, e.g. "-Profile=Test"</param>
        /// <returns>argument specifier, e.g. "-Profile"</returns>
        protected virtual string GetArgumentSpecifier(string arg)
        {
            // For "-Profile" with no '=', the whole argument is returned.
            if (arg.IndexOf('=') < 0) return arg;
            else return arg.Split('=')[0];
        }

        /// <summary>
        /// Retrieves the command line argument value, e.g. for the "-Profile=Test" it returns "Test"
        /// </summary>
        /// <param name="arg">whole argument string, e.g. "-Profile=Test"</param>
        /// <returns>argument value, e.g. "Test"</returns>
        protected virtual string GetArgumentValue(string arg)
        {
            // A missing '=' is a contract violation here, unlike GetArgumentSpecifier, which then
            // returns the whole argument.
            DbC.Require(this, arg.IndexOf('=') >= 0, "Wrong argument syntax in '" + arg + "', no '=' found!");
            // Only the text between the first and second '=' is returned. For "-A=b=c" the result
            // is "b".
            return arg.Split('=')[1];
        }

        private void HostDirtyNotification(object sender, DirtyNotificationEventArgs e)
        {
            this.UpdateWindowTitle();
        }

        /// <summary>
        /// Sequence CloseApplication
        /// </summary>
        /// <param name="context">the context of the executed sequence, must be created empty and only used for exactly one execution</param>
        protected virtual void Sequence_CloseApplication(SequenceContext context)
        {
        }

        #region Load / Save Event handling
        /// <summary>
        /// Called before any data is saved, can be used to prepare any data that needs to be stored
        /// </summary>
        protected virtual void OnPreSavePersistency() 
        {
        }

        /// <summary>
        /// Called when the data could be saved
        /// </summary>
        /// <param name="successful">true, if saving was successful</param>
        protected virtual void OnPostSavePersistency(bool successful) 
        {
        }
        
        /// <summary>
        /// Called before any data is loaded, can be used to close all guis and stop communication for example
        /// </summary>
        protected virtual void OnPreLoadPersistency() 
        {
        }

        /// <summary>
        /// Returns a string with the allowed filters for subclasses
        /// </summary>
        /// <returns></returns>
        protected virtual string GetFileDialogFilter()
        {
            return _host.FileDialogFilter;
        }

        /// <summary>
        /// Returns a string with the file dialog extension for subclasses
        /// </summary>
        /// <returns>the default extension with the leading dot</returns>
        protected virtual string GetFileDialogExtension()
        {
            return _host.FileDialogExtension;
        }

        /// <summary>
        /// Called when comm is enabled / disabled
        /// </summary>
        /// <param name="enabled"></param>
        protected virtual void CommEnabledChanged(bool enabled)
        {
        }
        #endregion

        #region protected members
        /// <summary>
        /// SetFocus returns the previously focused handle, or zero on failure. In both the
        /// zero-handle case and the failure case focus falls back to the form itself.
        /// </summary>
        protected virtual void RestoreFocusedControl(nint cachedFocusControl)
        {
            nint prevFocusControl = IntPtr.Zero;

            if (cachedFocusControl != IntPtr.Zero)
                prevFocusControl = Win32API.SetFocus(cachedFocusControl);
                
            if (prevFocusControl == IntPtr.Zero)
                this.Focus();
        }

        protected EPrivateDialogSetting PrivateDialogSetting 
        {
            get { return _host.PrivateDialogSetting; }
            set { _host.PrivateDialogSetting = value; }
        }

        protected virtual bool IsModified
        {
            get { return _host.SaveRequired; }
        }

        protected bool UseMainWindowTitleAsMsgBoxTitle
        {
            get { return _useMainWindowTitleAsMsgBoxTitle; }
            set { _useMainWindowTitleAsMsgBoxTitle = value; }
        }

        protected void ProvokeFatalError()
        {
            DbC.AssertCurrentThreadIsGuiThread(this);
            _host.ProvokeFatalError();
        }

        protected bool SetLanguage(int lcid)
        {
            DbC.AssertCurrentThreadIsGuiThread(this);
            return _host.SetLanguage(lcid);
        }

        protected void SetUserCapabilities(EUserCapabilities caps)
        {
            DbC.AssertCurrentThreadIsGuiThread(this);
            _host.UserCapabilities = caps;
        }

        /// <summary>
        /// Each call creates a fresh sequence context, since a context may serve only one
        /// execution.
        /// </summary>
        protected void ExecuteFunction(string name)
        {
            DbC.AssertCurrentThreadIsGuiThread(this);
            SequenceContext context = new SequenceContext(_host.HostSequenceDomain);
            this.Sequence_ExecuteFunction(context, name);
        }

        protected virtual void UpdateWindowTitle()
        {
            // With auto-save disabled the title shows only the base text, without the file name or
            // the modified marker. Example: with base "Tool", file "a.prj" and unsaved changes,
            // the title reads "Tool - a.prj *".
            if (_enableAutoSave)
            {
                string windowText = _mainWindowTitleBase;
                if (!String.IsNullOrEmpty(_currentFileName))
                    windowText += " - " + _currentFileName;

                if (IsModified)
                    windowText += " *";

                this.Text = windowText;
            }
            else
            {
                this.Text = _mainWindowTitleBase;
            }
        }

        /// <summary>
        /// This runs as a coroutine, so every Yield waits for the child sequence it started before
        /// going on. The GUI stays disabled the whole time, and the close and terminate steps run
        /// before the save question is asked.
        /// </summary>
        protected void Sequence_TerminateApplicationAndSaveIfModified(SequenceContext context)
        {
            SaveState state;
            string filename;
            FileStream fs;

            DisableGui();
            this.Sequence_CloseApplication(context.NewChild());
            context.Yield();

            _host.Sequence_Terminate(context.NewChild());
            context.Yield();

            if (this.IsModified)
            {
                // Cancel is not offered here because the application is terminating anyway. Only
                // Yes leads to a save.
                state = this.AskToSave(false);
                if (state == SaveState.Saved)
                {
                    filename = _currentFileName;
                    // With no current file name the user is asked for one. If that dialog is
                    // cancelled, nothing is saved and shutdown goes on.
                    if (String.IsNullOrEmpty(filename))
                        filename = GetFileNameFromUser(DialogType.Save);

                    if (!String.IsNullOrEmpty(filename))
                    {
                        // File.Create truncates any existing file before the host writes the new
                        // data.
                        fs = File.Create(filename);
                        _host.Sequence_SavePersistentData(context.NewChild(), fs);
                        context.Yield();

                        fs.Close();
                        fs.Dispose();
                    }
                }
            }

            // This balances the DisableGui at the start of the sequence. An exception thrown
            // before it leaves the counter raised.
            EnableGui();
        }

        /// <summary>
        /// Save all persistent data with the current filename or open a SaveAs dialog, if there is no filename present
        /// </summary>
        /// <param name="isExplicitSaveAs">True if a Save As Dialog should be opened to ask for the filename. The current filename is not verified in this case.</param>
        /// <returns>True if saving is successful.</returns>
        protected bool SavePersistency(bool isExplicitSaveAs)
        {
            // Both null and empty names count as "no file yet" and fall through to the Save As
            // dialog.
            if (isExplicitSaveAs || _currentFileName == null || _currentFileName.Length <= 0)
            {
                return SavePersistencyWithFileDialog();
            }
            else
            {
                // The sequence finishes asynchronously, so true here means only that saving was
                // started. Failure is reported later in SavePersistency_OnExecutionFinished.
                this.SavePersistency(_currentFileName);
                return true;
            }
        }

        /// <summary>
        /// Opens a Save As Dialog and saves the data in an xml file.
        /// </summary>
        /// <returns>True if saving is successful.</returns>
        private bool SavePersistencyWithFileDialog()
        {
            string fileName = GetFileNameFromUser(DialogType.Save);
            // GetFileNameFromUser returns null when the dialog is cancelled, so a cancelled Save
            // As returns false.
            if (fileName != null)
            {
                this.SavePersistency(fileName);
                return true;
            }
            else
            {
                return false;
            }
        }

        protected void SavePersistency(string filename)
        {
            SequenceContext context = new SequenceContext(_host.HostSequenceDomain);
            // The handler removes itself and disposes the context, so each context serves exactly
            // one save.
            context.OnExecutionFinished += new SequenceContext.OnExecutionFinishedEventHandler(SavePersistency_OnExecutionFinished);
            this.Sequence_SavePersistency(context, filename);
        }

        protected void LoadPersistencyWithDialog()
        {
            string fileName = GetFileNameFromUser(DialogType.Open);
            if (fileName != null)
            {
                this.LoadPersistency(fileName);
            }
        }

        protected void LoadPersistency(string filename)
        {
            SequenceContext context = new SequenceContext(_host.HostSequenceDomain);
            // The finish handler sets or clears _currentFileName from the sequence result and then
            // refreshes the title.
            context.OnExecutionFinished += new SequenceContext.OnExecutionFinishedEventHandler(LoadPersistency_OnExecutionFinished);
            this.Sequence_LoadPersistency(context, filename);
        }

        protected string WindowTitleBase
        {
            get { return _mainWindowTitleBase; }
            set
            {
                // Setting the same value again skips the title refresh.
                if (value != _mainWindowTitleBase)
                {
                    _mainWindowTitleBase = value;
                    UpdateWindowTitle();
                }
            }
        }

        protected string GetFileNameFromUser(DialogType type)
        {
            FileDialog openDialog;
            switch (type)
            {
                case DialogType.Open:
                    openDialog = new OpenFileDialog();
                    break;
                case DialogType.Save:
                    openDialog = new SaveFileDialog();
                    break;
                default:
                    DbC.Fail(this, "Unknown Dialog Type passed to ShowDialog method: " + type);
                    // The assertion failure is reported first. Callers that test for null would
                    // treat this empty string as a chosen file name.
                    return "";
            }

            // initialize files dialog
            openDialog.DefaultExt = GetFileDialogExtension();
            // Together with DefaultExt, this appends the host extension when the user types a name
            // without one.
            openDialog.AddExtension = true;
            openDialog.Filter = GetFileDialogFilter();

            DialogResult result = openDialog.ShowDialog(this);

            if (result == DialogResult.OK)
                return openDialog.FileName;
            else return null;
        }

        protected void SetCommEnabled(bool enabled)
        {
            DbC.AssertCurrentThreadIsGuiThread(this);
            // This may throw to veto the change, in which case neither the host nor
            // CommEnabledChanged is told.
            this.CheckSetCommAllowed();

            _host.SetCommEnabled(enabled);
            this.CommEnabledChanged(enabled);
        }

        protected void ShowAboutDialog(Assembly versionInfoAssembly)
        {
            AboutBox aboutBox = new AboutBox(versionInfoAssembly);
            aboutBox.ShowDialog();
        }

        protected void ShowAboutDialog()
        {
            AboutBox aboutBox = new AboutBox(Assembly.GetEntryAssembly());
            aboutBox.ShowDialog();
        }
        #endregion

        #region private members
        protected enum DialogType
        {
            Open, Save
        };

        public enum SaveState
        {
            NotModified = 0,
            Saved = 1,
            Cancelled = 2,
            Discarded = 3,
            Error = 4
        };

        protected bool IsModalDialogActive()
        {
            // Dialogs opened through DialogHelper are counted here, so that check answers first
            // without touching reflection or the window style.
            if (_modalDialogCounter > 0)
                return true;

            // Two or more nested message loops on this thread mean some modal window, even one not
            // shown through this class, is running its own loop. The count is read through
            // reflection on a non-public Windows Forms type and field, so it depends on those
            // members keeping their names.
            Type type = typeof(System.Windows.Forms.Application).GetNestedType("ThreadContext", BindingFlags.NonPublic);
            object threadContext = type.InvokeMember("FromCurrent", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.InvokeMethod, null, null, new object[] { });
            FieldInfo info = type.GetField("messageLoopCount", BindingFlags.NonPublic | BindingFlags.Instance);
            if ((int)info.GetValue(threadContext) > 1)
            {
                return true;
            }

            // This mask tests the disabled bit of the window style, so a form disabled by any
            // caller also counts as blocked by a modal dialog.
            return ((Win32API.GetWindowLong(this.Handle, Win32API.GWL_STYLE).ToInt32() & 0x08000000) != 0);
        }

        private void ContainerForm_Activated(object sender, EventArgs e)
        {
            // executed only one time, when application has been initialized
            this.Activated -= new System.EventHandler(this.ContainerForm_Activated);
            // A title set before the first activation is kept. Otherwise the designer text becomes
            // the base.
            if (_mainWindowTitleBase == null)
                _mainWindowTitleBase = this.Text;
        }

        protected SaveState AskToSave(bool allowCancel)
        {
            // When private dialogs are not shown, no box appears at all and the data is treated as
            // discarded.
            if (this.PrivateDialogSetting == EPrivateDialogSetting.ShowPrivateDialogs)
            {
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                if (allowCancel)
                    buttons = MessageBoxButtons.YesNoCancel;

                DialogResult result = MessageBox.Show(this, "Data has been modified. Do you want to save changes?", 
                    _useMainWindowTitleAsMsgBoxTitle ? _mainWindowTitleBase : "Saving Data", buttons);

                if(result == DialogResult.Cancel)
                    return SaveState.Cancelled;
                if (result == DialogResult.Yes)
                    return SaveState.Saved;
            }

            // No and a suppressed dialog both end up here as Discarded.
            return SaveState.Discarded;
        }

        public void WaitCursorTrigger()
        {
            // The wait cursor is shown only while the GUI is disabled by background work and no
            // modal dialog is open.
            if (_disableCounter > 0 && _modalDialogCounter == 0)
                this.Cursor = Cursors.WaitCursor;
        }

        /// <summary>
        /// Calls nest, and only the outermost call with no modal dialog open actually disables the
        /// form. Every call must be matched by exactly one EnableGui.
        /// </summary>
        public void DisableGui()
        {
            if (_disableCounter == 0 && _modalDialogCounter == 0)
                this.DoDisableGui();

            _disableCounter++;
        }

        protected void DoDisableGui()
        {
            // The native focus handle is kept so the same child control can be focused again when
            // the form is re-enabled.
            _cachedFocusControl = Win32API.GetFocus();

            this.Enabled = false;
            this.Cursor = Cursors.WaitCursor;

        }

        public void EnableGui()
        {
            // The counter is unsigned, so an EnableGui without a matching DisableGui wraps it to
            // the maximum value and leaves the form permanently disabled.
            _disableCounter--;
            if (_disableCounter == 0 && _modalDialogCounter == 0)
                DoEnableGui();
        }

        protected void DoEnableGui()
        {
            this.Enabled = true;

            this.RestoreFocusedControl(_cachedFocusControl);
            _cachedFocusControl = IntPtr.Zero;

            this.Cursor = Cursors.Default;
        }

        protected bool IsGuiDisabled()
        {
            if (_disableCounter > 0 || _modalDialogCounter > 0)
                return true;

            return false;
        }

        class DialogHelper
        {
            private readonly int requestId;
            private readonly ContainerFormBase parent;

            public DialogHelper(int requestId, ContainerFormBase parent)
            {
                this.requestId = requestId;
                this.parent = parent;

                // check for EnableGui trigger in modal dialog
                if (parent._modalDialogCounter == 0 && parent._disableCounter > 0)
                    parent.DoEnableGui();

                // While this counter is above zero, DisableGui and EnableGui only change
                // _disableCounter and never touch the form itself.
                parent._modalDialogCounter++;
            }

            public void InputDialogClosed(object sender, DialogClosedEventArgs e)
            {
                // When the last modal dialog closes, any disable that is still pending is applied
                // again. For example, with a disable count of 2 and a modal count of 1, closing
                // the dialog brings the modal count to 0 and greys the form out once more.
                parent._modalDialogCounter--;
                if (parent._modalDialogCounter == 0 && parent._disableCounter > 0)
                    parent.DoDisableGui();

                // This resumes the yielded sequence that owns this request id and passes it the
                // button the user chose. It runs only after the counters are restored, so the
                // resumed code sees the correct GUI state.
                CoRoutine.ContinueSequence(requestId, CoDIAException.Success, e.DialogResult);
            }
        }
        #endregion

        #region standard scada host stuff
        /// <summary>
        /// Executes the function with the given name while the GUI is disabled
        /// </summary>
        /// <param name="context">the context of the executed sequence, must be created empty and only used for exactly one execution</param>
        /// <param name="name">The name of the function to execute</param>
        protected void Sequence_ExecuteFunction(SequenceContext context, string name)
        {
            // The check runs before the GUI is disabled, so a throw here leaves the disable count
            // unchanged.
            CheckOpenNewGui();
            this.DisableGui();
            _host.Sequence_ExecuteFunction(context.NewChild(), name);
            context.Yield();

            this.EnableGui();
        }

        /// <summary>
        /// Displays a message box with specified text, caption, buttons, icon, and default button. 
        /// </summary>
        /// <param name="context">The context of the executed sequence, must be created empty and only used for exactly one execution</param>
        /// <param name="text">The text to display in the message box</param>
        /// <param name="caption">The text to display in the title bar of the message box</param>
        /// <param name="buttons">One of the MessageBoxButtons values that specifies which buttons to display in the message box</param>
        /// <param name="icon">One of the MessageBoxIcon values that specifies which icon to display in the message box</param>
        /// <param name="defaultButton">One of the MessageBoxDefaultButton values that specifies the default button for the message box</param>
        [SynchronousExecutionAllowed]
        public virtual void Sequence_ShowInputDialog(SequenceContext context, IHost sender, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            DbC.Assert(this, !this.InvokeRequired, "ShowInputDialog has to be called from GUI thread");
            DbC.AssertCurrentThreadIsGuiThread(this);

            // Whether the box is really shown depends on the private dialog setting. Either way
            // the closed handler must fire to resume the sequence.
            ModalDialogManager manager = new ModalDialogManager(this, this.PrivateDialogSetting == EPrivateDialogSetting.ShowPrivateDialogs);
            // Creating the helper raises the modal counter. It is lowered again only in
            // InputDialogClosed.
            DialogHelper dialogHelper = new DialogHelper(context.RequestIdentifier, this);
    
            manager.ShowMessageBox(text, caption, buttons, icon, defaultButton, new DialogClosedEventHandler(dialogHelper.InputDialogClosed));

            // The sequence stays suspended here until InputDialogClosed continues it with the
            // dialog result.
            context.Yield();

            // Checked again because the coroutine resumes after yielding and must still be on the
            // GUI thread.
            DbC.AssertCurrentThreadIsGuiThread(this);
        }

        /// <summary>
        /// Displays a message box with specified text, caption, and icon. 
        /// </summary>
        /// <param name="context">The context of the executed sequence, must be created empty and only used for exactly one execution</param>
        /// <param name="text">The text to display in the message box</param>
        /// <param name="caption">The text to display in the title bar of the message box</param>
        /// <param name="icon">One of the MessageBoxIcon values that specifies which icon to display in the message box</param>
        [SynchronousExecutionAllowed]
        public virtual void Sequence_ShowErrorMessage(SequenceContext context, IHost sender, string text, string caption, MessageBoxIcon icon)
        {
            DbC.Assert(this, !this.InvokeRequired, "ShowErrorMessage has to be called from GUI thread");
            DbC.AssertCurrentThreadIsGuiThread(this);

            ModalDialogManager manager = new ModalDialogManager(this, this.PrivateDialogSetting == EPrivateDialogSetting.ShowPrivateDialogs);
            DialogHelper dialogHelper = new DialogHelper(context.RequestIdentifier, this);

            manager.ShowMessageBox(text, caption, MessageBoxButtons.OK, icon, new DialogClosedEventHandler(dialogHelper.InputDialogClosed));

            context.Yield();

            DbC.AssertCurrentThreadIsGuiThread(this);
        }

        /// <summary>
        /// Saves the persistent data to the file
        /// </summary>
        /// <param name="context">the context of the executed sequence, must be created empty and only used for exactly one execution</param>
        /// <param name="filename">The file name of the file to save the persistent data</param>
        protected void Sequence_SavePersistency(SequenceContext context, string filename)
        {
            FileStream fs;

            DbC.AssertCurrentThreadIsGuiThread(this);

            this.DisableGui();
            OnPreSavePersistency();

            // File.Create truncates the target first, so a failed save can leave the file empty or
            // partly written.
            fs = File.Create(filename);
            _host.Sequence_SavePersistentData(context.NewChild(), fs);
            context.Yield();

            // The stream is closed before the result is checked, so the file handle is released
            // whether or not the save succeeded.
            fs.Close();
            if (context.ExecutionResult.IsSuccessful())
            {
                // The file name becomes response parameter 0, which
                // SavePersistency_OnExecutionFinished reads as the new current file.
                context.SetSequenceResult(CoDIAException.Success, filename);
            }

            // The post-save hook runs even on failure and receives the outcome.
            OnPostSavePersistency(context.ExecutionResult.IsSuccessful());
            EnableGui();
        }

        /// <summary>
        /// Loads the persistent data from the file
        /// </summary>
        /// <param name="context">the context of the executed sequence, must be created empty and only used for exactly one execution</param>
        /// <param name="filename">The file name of the file to load the persistent data</param>
        protected void Sequence_LoadPersistency(SequenceContext context, string filename)
        {
            SaveState saveState;
            string saveFileName;
            FileStream saveStream, loadStream;
            ExecutionResult subExecutionResult;
         
            DbC.AssertCurrentThreadIsGuiThread(this);
 
            this.DisableGui();
            this.OnPreLoadPersistency();

            // Open GUIs are closed before the modified check, so their pending changes are already
            // reflected in IsModified.
            Sequence_CloseApplication(context.NewChild());
            context.Yield();

            if (this.IsModified)
            {
                saveState = this.AskToSave(true);
                // Cancel ends the sequence early. EnableGui is called first so the disable count
                // stays balanced.
                if (saveState == SaveState.Cancelled)
                {
                    this.EnableGui();
                    return;
                }
                else if (saveState == SaveState.Saved)
                {
                    saveFileName = _currentFileName;
                    if (saveFileName == null || saveFileName.Length <= 0)
                        saveFileName = GetFileNameFromUser(DialogType.Save);

                    // A cancelled Save As dialog skips the save, and loading continues anyway, so
                    // the unsaved changes are lost.
                    if (!String.IsNullOrEmpty(saveFileName))
                    {
                        saveStream = File.Create(saveFileName);
                        _host.Sequence_SavePersistentData(context.NewChild(), saveStream);
                        context.Yield();

                        saveStream.Close();
                        saveStream.Dispose();
                    }
                }
            }

            loadStream = File.OpenRead(filename);
            _host.Sequence_LoadPersistentData(context.NewChild(), loadStream);
            context.Yield();

            loadStream.Close();
            loadStream.Dispose();
            // The load result is captured now because running the "Default" function replaces the
            // context's execution result.
            subExecutionResult = context.ExecutionResult;
            // The "Default" function runs whether or not the load succeeded. Success or failure is
            // decided only by the captured load result.
            _host.Sequence_ExecuteFunction(context.NewChild(), "Default");
            context.Yield();

            if (subExecutionResult.IsSuccessful())
            {
                context.SetSequenceResult(CoDIAException.Success, filename);
            }
            else
            {
                // The failure result is passed on so the finish handler can show an exception
                // message from parameter 0.
                context.SetSequenceResult(subExecutionResult.Result);
            }

            EnableGui();
        }

        void SavePersistency_OnExecutionFinished(SequenceContext context)
        {
            if (!context.ExecutionResult.IsSuccessful())
                MessageBox.Show(this, "Saving data failed!", _useMainWindowTitleAsMsgBoxTitle ? _mainWindowTitleBase : "Saving Data failed",
                    MessageBoxButtons.OK);
            else
            {
                // On success parameter 0 holds the file name set in Sequence_SavePersistency.
                string filename = (string)context.ExecutionResult.Result.ResponseParameters[0];
                _currentFileName = filename;
                this.UpdateWindowTitle();
            }

            // unregister events
            context.OnExecutionFinished -= new SequenceContext.OnExecutionFinishedEventHandler(SavePersistency_OnExecutionFinished);
            context.Dispose();
        }

        void LoadPersistency_OnExecutionFinished(SequenceContext context)
        {
            if (context.ExecutionResult.IsSuccessful())
            {
                string filename = (string)context.ExecutionResult.Result.ResponseParameters[0];
                _currentFileName = filename;
            }
            else
            {
                // An exception is shown to the user only when it arrives as the first response
                // parameter. Otherwise a generic message appears.
                if (context.ExecutionResult.Result.ResponseParameters.Length > 0 && context.ExecutionResult.Result.ResponseParameters[0] is Exception)
                {
                    Exception e = (Exception)context.ExecutionResult.Result.ResponseParameters[0];
                    MessageBox.Show(this, "Loading data failed!" + Environment.NewLine + e.Message, _useMainWindowTitleAsMsgBoxTitle ? _mainWindowTitleBase : "Loading data failed", MessageBoxButtons.OK);
                }
                else
                    MessageBox.Show(this, "Loading data failed!", _useMainWindowTitleAsMsgBoxTitle ? _mainWindowTitleBase : "Loading data failed", MessageBoxButtons.OK);

                // After a failed load the current file name is cleared, so the next save asks for
                // a name.
                _currentFileName = null;
            }

            // unregister events
            context.OnExecutionFinished -= new SequenceContext.OnExecutionFinishedEventHandler(LoadPersistency_OnExecutionFinished);
            context.Dispose();

            // The title refresh comes last so it reflects the updated file name and dirty state.
            this.UpdateWindowTitle();
        }

        /// <summary>
        /// Basic setup and run of gui application
        /// </summary>
        public virtual void Run()
        {
            DbC.RequireMemberNotNull(this, _host);
            // The host must know this form before the message loop starts.
            _host.SetContainerForm(this);

            // Attach the UI exception event to the event handler.
            Application.ThreadException += new ThreadExceptionEventHandler( Application_ThreadException );

            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.UnhandledException += new UnhandledExceptionEventHandler( CurrentDomain_UnhandledException );

            try
            {
                // This blocks until the main form closes. Exceptions that escape the loop are
                // handled below.
                System.Windows.Forms.Application.Run(this);
            }
            catch (Exception e)
            {
                Log.Fatal(this, "Exeception in Host GUI thread caught: ", e);
                ExceptionsHandler.ProcessExceptionHandling(this, System.Reflection.MethodBase.GetCurrentMethod(),
                    e, true, false);
            }
        }

        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Log.Fatal(this, "Exception in Host GUI thread caught: ", e.Exception);
            ExceptionsHandler.ProcessExceptionHandling(this, System.Reflection.MethodBase.GetCurrentMethod(),
                e.Exception, true, false);
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not derive from Exception, in which case ex is null when it is
            // logged and handled.
            Exception ex = e.ExceptionObject as Exception;
            Log.Fatal(this, "Unhandled exception in caught: ", ex);
            ExceptionsHandler.ProcessExceptionHandling(this, System.Reflection.MethodBase.GetCurrentMethod(),
                ex, true, false);
        }

        #endregion

        #region component design
        // *** the following series of components were added by Win32Form designer ***
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ContainerFormBase));
            this.SuspendLayout();
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(872, 561);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ContainerForm";
            this.Text = "Northwind Stand Alone Host";
            this.Activated += new System.EventHandler(this.ContainerForm_Activated);
            this.ResumeLayout(false);
        }

        #endregion


    }
}
