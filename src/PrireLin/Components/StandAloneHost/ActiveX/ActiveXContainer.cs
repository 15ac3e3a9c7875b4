/*
 * Hosts GUI controls from an ActiveXHost as tab pages inside a COM-visible WinForms user control,
 * and manages that host from start to shutdown. Setting Target starts initialization, either at
 * once or after a one-shot timer. Initialization loads persistent bytes, hands them to the host,
 * then asks the host to open the named GUI, whose control Sequence_OpenGui places in a new tab.
 * Each Sequence_ method is a resumable coroutine: ExecutionPosition picks the resume point, and
 * locals pushed before a yield are popped in reverse order on re-entry. Two counters share the
 * GUI: pending host actions disable the tab control, and open modal dialogs re-enable it. Dirty
 * notifications save through the host, throttled by PersistencyInterval, and shutdown cancels
 * every tab's function, saves, then terminates and disposes the host.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Text;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;

using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types;
using PrireLin.DataTypes;

using Timer = System.Threading.Timer;

namespace PrireLin.Components.StandAloneHost.ActiveX
{
    
    /// <summary>
    /// ActiveX control to be used by the containers that needs a DeviceApplicationHost
    /// Basically this control acts as the container for all GUI implementations
    /// It uses the given host to access the Services/Components.
    ///
    /// Access functions for internal host objects for derived classes.
    /// </summary>		
    [ComVisible(true)]
    public class ActiveXContainer : UserControl, IContainerFormBase, ISynchronizeInvoke, IObjectSafety
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;
        /// <summary>
        /// Holds one tab page per opened GUI control. It is disabled while host actions are pending
        /// and no modal dialog is open.
        /// </summary>
        protected AdvancedTabControl tabcontrolApplications;
        /// <summary>
        /// Progress animation shown until Sequence_OpenGui adds the first control, which hides and
        /// disables it.
        /// </summary>
        private APNGPictureBox pictureboxProgressAnimation;
        /// <summary>
        /// Shown by ShowRestartLink in place of the animation. Its click handler is virtual and
        /// empty in this class.
        /// </summary>
        private AdvancedLinkLabel linkLabelRestart;
        /// <summary>
        /// Created in the main constructor and set to null only at the end of
        /// Sequence_TerminateHost. OnHandleDestroyed, Dispose and the save timer callbacks test it
        /// for null before using it.
        /// </summary>
        private ActiveXHost _host;
        /// <summary>
        /// Function descriptors last received through MenuDataChanged. Sequence_OpenGui searches
        /// them by InternalName to find a tab caption and icon. HostOnResetContainer clears them.
        /// </summary>
        private FunctionDescriptor[] _functions;
        /// <summary>
        /// Set once Initialize has passed InitDataComplete, and cleared only by
        /// InitializationFailed. Initialize asserts it is false, so a second start while one is
        /// scheduled fails the contract check.
        /// </summary>
        private bool _initializeTimerRunning = false;
        /// <summary>
        /// Set at the first step of Sequence_InitializeNow and never cleared, so InitStarted stays
        /// true after initialization has run.
        /// </summary>
        private bool _initialized = false;

        // flag for shutdown process
        private bool _terminatingHost = false;

        /// <summary>
        /// Assigned once by the Target setter. While it is null, a later non-empty value can still
        /// start initialization.
        /// </summary>
        private string _target;

        // name of derived GUI
        private readonly string _guiName;

        // counter for pending host commands, suspend GUI until all have finished
        private uint _hostActionCounter = 0;
        // counter for modal dialogs, suspend GUI until all have finished
        private uint _modalDialogCounter = 0;
        /// <summary>
        /// Built from the runtime type's full name and assembly version, so a derived class reports
        /// under its own name.
        /// </summary>
        private readonly ExceptionsHandler _exceptionsHandler;
        /// <summary>
        /// Maps each AdvancedTabPage to the FunctionInstanceHandle of the function shown in it.
        /// Sequence_CloseGui searches it by value to find the page for a handle.
        /// </summary>
        private readonly Hashtable _functionInstanceHandles = new Hashtable();
        /// <summary>
        /// Native handle of the window that had focus when DisableGui ran. It is zero when nothing
        /// was focused or when the handle does not belong to a WinForms control.
        /// </summary>
        private IntPtr _cachedFocusControl = IntPtr.Zero;

        // timestamp when we last saved our persistent values
        private DateTime _lastSavingTime = DateTime.MinValue;
        // persistenc interval
        private TimeSpan _persistencyInterval;
        // some timer for persistency saving
        private Timer _saveTimer;
        // a save request is pending
        private bool _saveRequestPending;

        /// <summary>
        /// Request identifier of a termination sequence that is waiting for pending host actions;
        /// -1 means none. ResumeAfterHostAction continues that sequence when the action counter
        /// reaches zero.
        /// </summary>
        private int _terminateSequence = -1;

        /// <summary>
        /// ModalDialogManager instances currently shown. DialogHelper.InputDialogClosed removes
        /// each one, and termination forces the rest to shut down, newest first.
        /// </summary>
        readonly ArrayList _modalDialogs = new ArrayList();

        /// <summary>
        /// Initialization delay in milliseconds. Zero or a negative value makes Initialize run the
        /// sequence synchronously.
        /// </summary>
        private readonly int _delayedInitializationTimeoutMs;
        /// <summary>
        /// One-shot timer for delayed initialization. InitTimerElapsed disposes it and sets it to
        /// null.
        /// </summary>
        private Timer _initTimer;

        /// <summary>
        /// When not empty, prefixed to every message box caption by GetRealCaption.
        /// </summary>
        private string _errorMessageHostName;
        
        /// <summary>
        /// Creates no child controls and no host, so _host stays null and none of the host-related
        /// paths run.
        /// </summary>
        public ActiveXContainer()
        {
        }

        /// <summary>
        /// Uses a zero delay, so initialization runs synchronously on the thread that calls
        /// Initialize.
        /// </summary>
        public ActiveXContainer(string guiName) : this(guiName, 0)
        {
        }

        public ActiveXContainer(string guiName, int delayedInitializationTimeoutMs)
        {
            _guiName = guiName;
            _delayedInitializationTimeoutMs = delayedInitializationTimeoutMs;
            // The menu font is applied to the user control and again to the tab control once
            // InitializeComponent has created it.
            Font = SystemInformation.MenuFont;
            InitializeComponent();
            tabcontrolApplications.Font = SystemInformation.MenuFont;
            // Loads the embedded animation by its manifest resource name, which must match the
            // resource's namespace path exactly.
            Stream imageStream = typeof(ActiveXContainer).Assembly.GetManifestResourceStream("PrireLin.Components.StandAloneHost.Resources.progress-animation-small.apng");
            pictureboxProgressAnimation.Image = new APNG(imageStream);

            // The host receives this container and the location of the concrete (possibly derived)
            // type's assembly. All four host events are handled on the container.
            _host = new ActiveXHost(this, GetType().Assembly.Location);
            _host.ResetContainer += HostOnResetContainer;
            _host.DirtyNotification += DirtyNotification;
            _host.MenuDataChanged += HostOnMenuDataChanged;
            _host.OnFatalError += _host_OnFatalError;
            _exceptionsHandler = new ExceptionsHandler(GetType().FullName, GetType().Assembly.GetName().Version.ToString());
            // The restart link text comes from the host's resource manager, with "Reconnect"
            // supplied as the fallback text.
            linkLabelRestart.Text = _host.ResourceManager.GetString(
                "PrireLin.Components.StandAloneHost",
                "LabelActiveXReconnect",
                "ba4a1971-dd44-4fb7-81e9-537f0b385ad6",
                "Reconnect",
                "Background label message for ActiveX GUI reconnect link.");
            // Forces the window handle to be created, which the timer callbacks need for
            // InvokeRequired and BeginInvoke to marshal onto the GUI thread.
            CreateControl();
        }

        protected ActiveXHost Host
        {
            get { return _host; }
        }

        /// <summary>
        /// True once initialization has been scheduled or has run. It returns to false only if
        /// InitializationFailed runs before Sequence_InitializeNow sets _initialized.
        /// </summary>
        protected bool InitStarted
        {
            get
            {
                return _initialized || _initializeTimerRunning;
            }
        }

        protected string ErrorMessageHostName
        {
            get { return _errorMessageHostName; }
            set { _errorMessageHostName = value; }
        }

        /// <summary>
        /// Write-once trigger for initialization. Example: setting "" logs it and leaves _target
        /// null; a later "A" stores it and calls Initialize; a further "B" is ignored without a log
        /// entry.
        /// </summary>
        public string Target
        {
            get { return _target; }
            set
            {
                LogTrace.Method.Enter(this, "set_Target", value);
                if (_target == null)
                {
                    Log.Info(this, "Target set: \"" + value + "\".");
                    if (!string.IsNullOrEmpty(value))
                    {
                        _target = value;
                        LogTrace.Method.Call(this, "Initialize()");
                        Initialize();
                    }
                }
                LogTrace.Method.TerminateNormally(this, "set_Target");
            }
        }

        /// <summary>
        /// Every SequenceContext created here uses this domain, so it requires a host. After
        /// termination has nulled _host, any new sequence fails this contract check.
        /// </summary>
        protected string HostSequenceDomain
        {
            get
            {
                DbC.RequireMemberNotNull(this, _host);
                return _host.HostSequenceDomain;
            }
        }

        /// <summary>
        /// A zero interval makes PersistencyIntervalElapsed always true, so every dirty
        /// notification saves at once.
        /// </summary>
        protected TimeSpan PersistencyInterval
        {
            get { return _persistencyInterval; }
            set { _persistencyInterval = value; }
        }

        public ExceptionsHandler ExceptionsHandler
        {
            get { return _exceptionsHandler; }
        }

        /// <summary>
        /// Checks both that no cross-thread invoke is needed and that the thread is the GUI thread.
        /// Every sequence step that touches controls or counters calls it.
        /// </summary>
        public void AssertIsGuiThread()
        {
            DbC.Require(this, !InvokeRequired, "Not in GUI thread");
            DbC.AssertCurrentThreadIsGuiThread(this);
        }

        /// <summary>
        /// Overridden by derived classes to check whether a GUI can be created yet or not.
        /// </summary>
        protected virtual bool InitDataComplete()
        {
            return true;
        }

        /// <summary>
        /// Has to be called by derived class if initialization failed before InitializeNow() is called.
        /// </summary>
        protected void InitializationFailed()
        {
            _initializeTimerRunning = false;
        }

        /// <summary>
        /// Either starts the initialization sequence at once or arms the delay timer. With no delay
        /// it must run on the GUI thread, because Sequence_InitializeNow asserts that.
        /// </summary>
        protected void Initialize()
        {
            LogTrace.Method.Enter(this, "Initialize");
            if (!InitDataComplete())
            {
                LogTrace.Method.TerminateAbnormal(this, "Initialize()", "!InitDataComplete()");
                return;
            }
            Log.Info(this, "Initialize(): InitDataComplete()");
            // The flag is set after this check, so a second call before InitializationFailed fails
            // the contract.
            DbC.Assert(this, !_initializeTimerRunning, "Already initialized");
            _initializeTimerRunning = true;
            DbC.Assert(this, !_initialized, "Already initialized");

            if (_delayedInitializationTimeoutMs <= 0)
            {
                InitializeNow_StartSequence();
            }
            else
            {
                // Period Timeout.Infinite makes the timer fire once, on a thread-pool thread.
                _initTimer = new Timer(InitTimerElapsed, null, _delayedInitializationTimeoutMs, Timeout.Infinite);
            }
            LogTrace.Method.TerminateNormally(this, "Initialize()");
        }

        /// <summary>
        /// Runs on a thread-pool thread, disposes the one-shot timer, and moves the start of the
        /// sequence onto the GUI thread.
        /// </summary>
        private void InitTimerElapsed(object state)
        {
            // trigger GUI thread
            _initTimer.Dispose();
            _initTimer = null;
            if (InvokeRequired)
            {
                // BeginInvoke returns without waiting, so the timer thread does not block on the
                // GUI.
                BeginInvoke(new InitializeDelegate(InitializeNow_StartSequence));
            }
            else
            {
                InitializeNow_StartSequence();
            }
        }

        /// <summary>
        /// Starts a new top-level context. The sequence runs synchronously until its first child
        /// that does not finish at once.
        /// </summary>
        private void InitializeNow_StartSequence()
        {
            SequenceContext context = new SequenceContext(HostSequenceDomain);
            Sequence_InitializeNow(context);
        }

        /// <summary>
        /// Steps: position 0 loads persistent data; position 1 applies it and opens the GUI;
        /// position 2 re-enables the GUI. Persistency is the only local that is pushed on a yield
        /// and popped on resume.
        /// </summary>
        [SequenceImplementationFound]
        protected virtual void Sequence_InitializeNow(SequenceContext context)
        {
            byte[] persistency = null;
            int position = context.ExecutionPosition;

            // start of sequence
            if (position < 0)
            {
                // A negative position means the context was never started.
                throw new ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            // restore position
            if (position != 0)
            {
                // Entering from prior yielded position
                // Restore arguments, that were saved when yielding:
                persistency = (byte[]) context.PopObject();
            }

            // Position 3 or higher means the sequence already finished and cannot be resumed
            // again.
            if (position > 2)
            {
                throw new ExecutionFinishedException();
            }

            if (position == 0)
            {
                // coroutine initialisation position
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

                LogTrace.Method.Enter(this, "InitializeNow");
                DbC.Assert(this, !_initialized, "Already initialized");

                AssertIsGuiThread();

                // Set before the first yield, so InitStarted stays true even if the load later
                // fails and InitializationFailed is called.
                _initialized = true;

                // load persistent data
                LogTrace.Method.Call(this, "LoadPersistentData");
                persistency = null;
                // The base implementation only reports success. A derived class overrides it to
                // return the saved bytes as the first response parameter.
                Sequence_LoadPersistentData(context.NewChild());
                context.Yield();
                // WaitForResponse returns true when the child has not finished yet. The local is
                // saved and the sequence resumes later at position 1; otherwise execution falls
                // through in this same call.
                if (context.WaitForResponse(1))
                {
                    context.PushObject(persistency);
                    return;
                }
                context.BreakAfterYield = true;
                position = 1;
            }

            if (position == 1)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

                // A failed load leaves persistency null, so the GUI opens without restored state.
                if (context.ExecutionResult.IsSuccessful())
                {
                    persistency = (byte[])context.ExecutionResult.Result.ResponseParameters[0];
                }

                // Disables the GUI for the whole of opening. The matching ResumeAfterHostAction
                // runs only after Sequence_OpenGui on the host has finished.
                SuspendForHostAction();
                // An empty array is treated the same as no data, and SetPersistency is not called.
                if (persistency != null && persistency.Length > 0)
                {
                    LogTrace.Method.Call(this, "_host.SetPersistency");
                    _host.SetPersistency(persistency);
                }

                LogTrace.Method.Call(this, "_host.OpenGui");
                _host.Sequence_OpenGui(context.NewChild(), _guiName);
                context.Yield();
                if (context.WaitForResponse(2))
                {
                    context.PushObject(persistency);
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

            ResumeAfterHostAction();

            LogTrace.Method.TerminateNormally(this, "InitializeNow");
            //end of sequence / sequence finished
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished; 
        }

        /// <summary>
        /// Terminates the host synchronously before disposing designer components, pumping messages
        /// until the termination sequence finishes.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (_host != null)
                {
                    LogTrace.Method.Call(this, new LazyString(new object[] { "ActiveXContainer.Dispose" }), "TerminateHost");
                    TerminateHostAndWait();
                }

                if (components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Covers the handle being destroyed outside Dispose, for example when the ActiveX site
        /// tears down the window. It skips handle recreation and a shutdown already in progress.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_host != null && !Disposing && !IsDisposed && !_terminatingHost && !RecreatingHandle)
            {
                LogTrace.Method.Call(this, new LazyString(new object[] { "ActiveXContainer.OnHandleDestroyed" }), "TerminateHost");
                // do not rely on pump
                TerminateHostAndWait();
            }
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// The termination sequence resumes only through GUI-thread callbacks such as
        /// ContinueSequence and dialog-close events. The loop therefore pumps messages itself until
        /// the context reports it has finished.
        /// </summary>
        private void TerminateHostAndWait()
        {
            SequenceContext context = new SequenceContext(HostSequenceDomain);
            Sequence_TerminateHost(context);
            while (!context.IsFinished())
            {
                Application.DoEvents();
                // Keeps the wait cursor applied while host actions are pending, since message
                // pumping can reset it.
                WaitCursorTrigger();
                if (!context.IsFinished())
                {
                    // Sleeps 1 ms between polls so the wait does not spin the CPU.
                    Thread.Sleep(1);
                }
            }
        }

        /// <summary>
        /// Steps: position 1 after waiting for pending host actions, 2 after each function cancel,
        /// 3 after saving, 4 after host termination. Handles are pushed before the index, so the
        /// index is popped first.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_TerminateHost(SequenceContext context)
        {
            FunctionInstanceHandle[] functionHandles = null;
            int i = 0;
            int position = context.ExecutionPosition;

            // start of sequence
            if (position < 0)
            {
                throw new ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            // restore position
            if (position != 0)
            {
                // Entering from prior yielded position
                // Restore arguments, that were saved when yielding:
                i = (int)context.PopObject();
                functionHandles = (FunctionInstanceHandle[])context.PopObject();
            }

            if (position > 4)
            {
                throw new ExecutionFinishedException();
            }

            if (position == 0)
            {
                // coroutine initialisation position
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

                LogTrace.Method.Enter(this, "TerminateHost");

                AssertIsGuiThread();
                // Without a host there is nothing to shut down. The sequence finishes with an
                // error result and _terminatingHost stays false.
                if (_host == null)
                {
                    LogTrace.Method.TerminateAbnormal(this, "TerminateHost", "No Host");
                    context.SetSequenceResult(new CoDIAException("No host"));
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }

                // After a fatal host error the shutdown steps are skipped entirely. The host is
                // neither terminated nor disposed here.
                if (_host.HadFatalError)
                {
                    LogTrace.Method.TerminateAbnormal(this, "TerminateHost", "HadFatalError");
                    context.SetSequenceResult(new CoDIAException("Had fatal error"));
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }

                // From here on, the dialog sequences answer or suppress dialogs unless the host's
                // private dialog setting is None.
                _terminatingHost = true;

                if (_modalDialogs.Count > 0)
                {
                    Log.Info(this, string.Format("Forcing shutdown of {0} modal dialogs", _modalDialogs.Count));
                    // The loop ends only because each ForceShutDown leads to InputDialogClosed,
                    // which removes that dialog from the list.
                    while(_modalDialogs.Count > 0)
                    {
                        ((ModalDialogManager)_modalDialogs[_modalDialogs.Count - 1]).ForceShutDown();
                    }
                    Log.Info(this, string.Format("Modal dialogs closed ({0} remaining)", _modalDialogs.Count));
                }

                // Shutdown waits for running host actions. The request id is recorded so
                // ResumeAfterHostAction can continue this sequence at position 1 once the counter
                // reaches zero.
                if (_hostActionCounter > 0)
                {
                    Log.Info(this, "Host actions pending. Waiting with shutdown.");
                    _terminateSequence = context.RequestIdentifier;
                    context.Yield();
                    if (context.WaitForResponse(1))
                    {
                        context.PushObject(functionHandles);
                        context.PushObject(i);
                        return;
                    }
                    context.BreakAfterYield = true;
                    position = 1;
                }
                else
                {
                    Log.Info(this,  "No pending host actions. Starting shutdown.");
                }
            }

            if (position == 1)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                DbC.AssertCurrentThreadIsGuiThread(this);
                // now we are back in the GUI thread, way may continue without taking
                // special precautions.
                Log.Info(this,  "Host actions pending. Continuing shutdown.");
            }

            // Both the direct path and the resume after waiting take a fresh snapshot of the
            // handles. Copying them to an array lets Sequence_CloseGui remove entries from the
            // hashtable while the cancels run.
            if (position <= 1)
            {
                // Keeps the GUI disabled until shutdown ends. The matching ResumeAfterHostAction
                // runs after the host is disposed.
                SuspendForHostAction();
                // close all tabs
                functionHandles = new FunctionInstanceHandle[_functionInstanceHandles.Count];
                _functionInstanceHandles.Values.CopyTo(functionHandles, 0);
                i = 0;
            }
            else if (position == 2)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                DbC.AssertCurrentThreadIsGuiThread(this);
                // On resume at position 2, the cancel for functionHandles[i] has completed, so the
                // loop moves to the next index.
                i++;
            }

            if (position <= 2)
            {
                // One cancel runs per snapshot handle. Example: three tabs and the cancel for i=1
                // yields; on resume i=1 is popped, becomes 2, and the loop cancels the last
                // handle.
                while (i < functionHandles.Length)
                {
                    _host.Sequence_CancelFunction(context.NewChild(), functionHandles[i]);
                    context.Yield();
                    if (context.WaitForResponse(2))
                    {
                        context.PushObject(functionHandles);
                        context.PushObject(i);
                        return;
                    }
                    context.BreakAfterYield = true;
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    DbC.AssertCurrentThreadIsGuiThread(this);
                    i++;
                }

                // save tab order
                Sequence_SaveData(context.NewChild(), true);
                context.Yield();
                if (context.WaitForResponse(3))
                {
                    context.PushObject(functionHandles);
                    context.PushObject(i);
                    return;
                }
                context.BreakAfterYield = true;
                position = 3;
            }

            if (position == 3)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

                _host.Sequence_Terminate(context.NewChild());
                context.Yield();
                if (context.WaitForResponse(4))
                {
                    context.PushObject(functionHandles);
                    context.PushObject(i);
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

            // The host is released only after termination completes. Afterwards HostSequenceDomain
            // fails its contract, so no further sequences can start.
            _host.Dispose();
            _host = null;

            ResumeAfterHostAction();

            LogTrace.Method.TerminateNormally(this, "TerminateHost");
            context.SetSequenceResult(CoDIAException.Success);

            //end of sequence / sequence finished
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished; 
        }

        /// <summary>
        /// Starts a save sequence without waiting for it. Clean notifications are ignored.
        /// </summary>
        private void DirtyNotification(object sender, DirtyNotificationEventArgs e)
        {
            AssertIsGuiThread();
            if (e.IsDirty)
            {
                SequenceContext context = new SequenceContext(HostSequenceDomain);
                Sequence_SaveData(context, false);
            }
        }

        /// <summary>
        /// Example: with a 30 s interval and the last save at 10:00:00, a check at 10:00:20 returns
        /// false and one at 10:00:31 returns true.
        /// </summary>
        private bool PersistencyIntervalElapsed()
        {
            if (_persistencyInterval.TotalMilliseconds == 0)
            {
                return true;
            }
            return DateTime.Now - _lastSavingTime >= _persistencyInterval;
        }

        /// <summary>
        /// Saves now when forced, when nothing has been saved yet, or when the interval has
        /// elapsed. Otherwise it arms a single save timer; further dirty notices while one is
        /// pending do nothing.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_SaveData(SequenceContext context, bool saveImmediately)
        {
            TimeSpan timeToNextSave = default(TimeSpan);
            int position = context.ExecutionPosition;

            // start of sequence
            if (position < 0)
            {
                throw new ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            // restore position
            if (position != 0)
            {
                // Entering from prior yielded position
                // Restore arguments, that were saved when yielding:
                timeToNextSave = (TimeSpan) context.PopObject();
            }

            if (position > 1)
            {
                throw new ExecutionFinishedException();
            }

            if (position == 0)
            {
                // coroutine initialisation position
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

                AssertIsGuiThread();
                // When the host reports no save is needed, the sequence finishes without saving or
                // scheduling.
                if (_host.SaveRequired)
                {
                    if (saveImmediately || _lastSavingTime == DateTime.MinValue || PersistencyIntervalElapsed())
                    {
                        Sequence_DoSaveData(context.NewChild());
                        context.Yield();
                        if (context.WaitForResponse(1))
                        {
                            context.PushObject(timeToNextSave);
                            // The flag is kept in the parameters, not pushed, so it survives the
                            // yield.
                            context.SequenceParameters[0] = saveImmediately;
                            return;
                        }
                        context.BreakAfterYield = true;
                        position = 1;
                    }
                    else if (!_saveRequestPending)
                    {
                        DbC.Assert(this, _saveTimer == null, "SaveTimer should be null.");
                        _saveRequestPending = true;
                        // The remaining wait is clamped to the range 0 to the interval. Example:
                        // interval 30 s, last save 20 s ago, gives 10 000 ms; a negative value
                        // gives 0; a value above 30 000 ms is capped at 30 000.
                        timeToNextSave = _lastSavingTime + _persistencyInterval - DateTime.Now;
                        _saveTimer = new Timer(SaveTimerTick, null, Math.Min(Math.Max((int) timeToNextSave.TotalMilliseconds, 0),
                                                                             (int) _persistencyInterval.TotalMilliseconds),
                                               Timeout.Infinite);
                    }
                }
            }

            if (position == 1)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            }

            //end of sequence / sequence finished
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished; 
        }

        /// <summary>
        /// Runs on a thread-pool thread. It skips the save when the host is gone or has failed, and
        /// otherwise moves the save onto the GUI thread.
        /// </summary>
        private void SaveTimerTick(object state)
        {
            if (_host != null && !_host.HadFatalError)
            {
                // trigger GUI thread
                if (InvokeRequired)
                {
                    BeginInvoke(new SaveDataDelegate(SaveTimerElapsed));
                }
                else
                {
                    SaveTimerElapsed();
                }
            }
        }

        /// <summary>
        /// The state is checked again on the GUI thread because a direct save or termination may
        /// have run between the tick and this call.
        /// </summary>
        private void SaveTimerElapsed()
        {
            if (_host != null && !_host.HadFatalError)
            {
                AssertIsGuiThread();
                // A save that ran directly after the timer was armed has cleared this flag, so the
                // timer's save is dropped.
                if (_saveRequestPending)
                {
                    SequenceContext context = new SequenceContext(HostSequenceDomain);
                    Sequence_DoSaveData(context);
                }
            }
        }

        /// <summary>
        /// Cancels any pending timed save, then fetches persistency from the host and passes it to
        /// Sequence_StorePersistentData. The GUI stays disabled for both steps.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_DoSaveData(SequenceContext context)
        {
            byte[] persistency = null;
            int position = context.ExecutionPosition;

            // start of sequence
            if (position < 0)
            {
                throw new ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            // restore position
            if (position != 0)
            {
                // Entering from prior yielded position
                // Restore arguments, that were saved when yielding:
                persistency = (byte[])context.PopObject();
            }

            if (position > 2)
            {
                throw new ExecutionFinishedException();
            }

            if (position == 0)
            {
                // coroutine initialisation position
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

                AssertIsGuiThread();

                // Disposing the timer here stops a second, timed save after this one.
                if (_saveRequestPending)
                {
                    DbC.Assert(this, _saveTimer != null, "SaveTimer should NOT be null.");
                    _saveRequestPending = false;
                    _saveTimer.Dispose();
                    _saveTimer = null;
                }

                // The timestamp is taken when the save starts, so the next interval counts from
                // the start of this save rather than its end.
                _lastSavingTime = DateTime.Now;

                SuspendForHostAction();

                _host.Sequence_GetPersistency(context.NewChild());
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    context.PushObject(persistency);
                    return;
                }
                context.BreakAfterYield = true;
                position = 1;
            }

            if (position == 1)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

                // A failed fetch passes null to Sequence_StorePersistentData rather than skipping
                // the store step.
                persistency = null;
                if (context.ExecutionResult.IsSuccessful())
                {
                    persistency = (byte[])context.ExecutionResult.Result.ResponseParameters[0];
                }
                Sequence_StorePersistentData(context.NewChild(), persistency);
                context.Yield();
                if (context.WaitForResponse(2))
                {
                    context.PushObject(persistency);
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

            ResumeAfterHostAction();

            //end of sequence / sequence finished
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished; 
        }

        /// <summary>
        /// Base implementation discards the data. Derived classes override it to store the bytes
        /// and must finish the context.
        /// </summary>
        [SequenceImplementationFound]
        protected virtual void Sequence_StorePersistentData(SequenceContext context, byte[] data)
        {
            // start of sequence
            if (context.ExecutionPosition < 0)
            {
                throw new ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition > 0)
            {
                throw new ExecutionFinishedException();
            }

            // coroutine initialisation position
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

            DbC.RequireParameterNotNull(this, context);

            AssertIsGuiThread();
            //end of sequence / sequence finished
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Base implementation reports success without response parameters. Derived classes supply
        /// the bytes that Sequence_InitializeNow reads as the first parameter.
        /// </summary>
        [SequenceImplementationFound]
        protected virtual void Sequence_LoadPersistentData(SequenceContext context)
        {
            // start of sequence
            if (context.ExecutionPosition < 0)
            {
                throw new ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition > 0)
            {
                throw new ExecutionFinishedException();
            }

            // coroutine initialisation position
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

            DbC.RequireParameterNotNull(this, context);
            AssertIsGuiThread();
            context.SetSequenceResult(CoDIAException.Success);

            //end of sequence / sequence finished
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Places the host's control in a new tab and records which function handle belongs to that
        /// tab. It completes in one step, so any re-entry with a position above zero ends in
        /// ExecutionFinishedException.
        /// </summary>
        [SequenceImplementationFound]
        public void Sequence_OpenGui(SequenceContext context, IHost sender, ControlInformation controlInfo, 
            FunctionInstanceHandle handle)
        {
            // start of sequence
            if (context.ExecutionPosition < 0)
            {
                throw new ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            // restore position
            FunctionDescriptor tabFunction = null;
            FunctionDescriptor functionDescriptor;
            string tabCaption;
            Bitmap tabImage;
            AdvancedTabPage tabPage;
            if (context.ExecutionPosition != 0)
            {
                // Entering from prior yielded position
                // Restore arguments, that were saved when yielding:
                FunctionDescriptor[] functionDescriptors;
                int i;
                i = (int) context.PopObject();
                functionDescriptors = (FunctionDescriptor[]) context.PopObject();
                tabPage = (AdvancedTabPage) context.PopObject();
                tabImage = (Bitmap)context.PopObject();
                tabCaption = (string)context.PopObject();
                functionDescriptor = (FunctionDescriptor) context.PopObject();
                tabFunction = (FunctionDescriptor) context.PopObject();
            }

            if (context.ExecutionPosition > 0)
            {
                throw new ExecutionFinishedException();
            }

            // coroutine initialisation position
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

            AssertIsGuiThread();

            SuspendForHostAction();

            // The first descriptor whose InternalName equals the control's function name is used.
            // With no match, or no menu data, tabFunction stays null.
            tabFunction = null;
            if (_functions != null)
            {
                foreach(FunctionDescriptor desc in _functions)
                {
                    functionDescriptor = desc;
                    if (functionDescriptor.InternalName == controlInfo.FunctionName)
                    {
                        tabFunction = functionDescriptor;
                        break;
                    }
                }
            }

            // Without a descriptor the tab shows the raw function name and no image; otherwise
            // caption and icon are localized through the host's resource manager.
            tabCaption = controlInfo.FunctionName;
            tabImage = null;
            if (tabFunction != null)
            {
                tabCaption = _host.ResourceManager.GetString(tabFunction.Name);
                tabImage = _host.ResourceManager.GetImage(tabFunction.Icon);
            }

            tabPage = CreateTabPage(tabFunction, tabCaption, tabImage);
            DbC.Assert(this, tabPage != null, "No tab page was created!");
            controlInfo.Control.Dock = DockStyle.Fill;
            tabPage.Controls.Add(controlInfo.Control);
            // Keyed by tab page, so a handle is found again only by searching the values in
            // Sequence_CloseGui.
            _functionInstanceHandles[tabPage] = handle;
            // Balances the SuspendForHostAction above. During initialization the outer suspend is
            // still counted, so the GUI stays disabled until Sequence_InitializeNow resumes.
            ResumeAfterHostAction();

            // The animation is hidden only once, when the first GUI arrives.
            if (pictureboxProgressAnimation.Visible)
            {
                pictureboxProgressAnimation.Enabled = false;
                pictureboxProgressAnimation.Visible = false;
            }

            //end of sequence / sequence finished
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished; 
            return;
        }

        /// <summary>
        /// Default tab creation adds the page and selects it. An override must return a non-null
        /// page, because Sequence_OpenGui asserts it.
        /// </summary>
        protected virtual AdvancedTabPage CreateTabPage(FunctionDescriptor functionDescriptor, string tabCaption, Bitmap tabImage)
        {
            AdvancedTabPage tabPage = new AdvancedTabPage();
            tabPage.Text = tabCaption;
            tabPage.Image = tabImage;
            tabcontrolApplications.TabPages.Add(tabPage);
            tabcontrolApplications.SelectedTabPage = tabPage;
            return tabPage;
        }

        /// <summary>
        /// Removes and disposes the tab whose recorded handle equals the given one. An unknown
        /// handle leaves everything unchanged.
        /// </summary>
        [SequenceImplementationFound]
        public void Sequence_CloseGui(SequenceContext context, IHost sender, ControlInformation controlInfo, FunctionInstanceHandle handle)
        {
            // start of sequence
            if (context.ExecutionPosition < 0)
            {
                throw new ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            // restore position
            AdvancedTabPage tabPage = null;
            DictionaryEntry i;
            IDictionaryEnumerator enumerator;
            IDisposable disposable;
            if (context.ExecutionPosition != 0)
            {
                // Entering from prior yielded position
                // Restore arguments, that were saved when yielding:
                disposable = (IDisposable) context.PopObject();
                enumerator = (IDictionaryEnumerator) context.PopObject();
                i = (DictionaryEntry) context.PopObject();
                tabPage = (AdvancedTabPage) context.PopObject();
            }

            if (context.ExecutionPosition > 0)
            {
                throw new ExecutionFinishedException();
            }

            // coroutine initialisation position
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

            AssertIsGuiThread();
            tabPage = null;
            foreach (DictionaryEntry tabEntry in _functionInstanceHandles)
            {
                // Compared with Equals, so the handle type decides what counts as the same handle.
                if (tabEntry.Value.Equals(handle))
                {
                    tabPage = tabEntry.Key as AdvancedTabPage;
                    break;
                }
            }
            if (tabPage != null)
            {
                // The map entry is removed before the page is disposed, so no entry is left
                // pointing at a disposed page.
                _functionInstanceHandles.Remove(tabPage);
                tabcontrolApplications.TabPages.Remove(tabPage);
                tabPage.Dispose();
            }

            //end of sequence / sequence finished
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished; 
            return;
        }

        /// <summary>
        /// Only the first pending action disables the GUI, and not while a modal dialog is open,
        /// because the dialog needs the GUI enabled. Each call must be matched by one
        /// ResumeAfterHostAction.
        /// </summary>
        protected void SuspendForHostAction()
        {
            // _hostActionCounter: 0: no action pending
            // _hostActionCounter == 0: first action pending
            if (_hostActionCounter == 0 && _modalDialogCounter == 0)
            {
                DisableGui();
            }
            // _hostActionCounter++: another action pending
            _hostActionCounter++;
        }

        /// <summary>
        /// Remembers the focused window only when it belongs to a WinForms control, so EnableGui
        /// can return focus after the tab control is re-enabled.
        /// </summary>
        public void DisableGui()
        {
            _cachedFocusControl = Win32API.GetFocus();
            if (Control.FromHandle(_cachedFocusControl) == null)
            {
                _cachedFocusControl = IntPtr.Zero;
            }
            tabcontrolApplications.Enabled = false;
            Cursor = Cursors.WaitCursor;
        }


        /// <summary>
        /// Extra calls at zero are ignored. When the last action ends, the GUI is re-enabled unless
        /// a dialog is open, and a waiting termination sequence is continued.
        /// </summary>
        protected void ResumeAfterHostAction()
        {
            // _hostActionCounter == 1: last action pending
            // _hostActionCounter == 0: no action pending
            if (_hostActionCounter > 0)
            {
                // _hostActionCounter--: finish one action
                _hostActionCounter--;
                if (_hostActionCounter == 0)
                {
                    if (_modalDialogCounter == 0)
                    {
                        EnableGui();
                    }
                    if (_terminateSequence != -1)
                    {
                        // Cleared before continuing, so the termination sequence is resumed only
                        // once.
                        int seqNr = _terminateSequence;
                        _terminateSequence = -1;

                        CoRoutine.ContinueSequence(seqNr);
                    }
                }
            }
        }

        /// <summary>
        /// Re-enables the tab control, restores the cursor and focus, then forgets the cached
        /// handle.
        /// </summary>
        public void EnableGui()
        {
            tabcontrolApplications.Enabled = true;
            Cursor = Cursors.Default;
            RestoreFocusedControl(_cachedFocusControl);
            _cachedFocusControl = IntPtr.Zero;
        }

        /// <summary>
        /// Zero handle: focus is left as it is. No selected tab: the tab control gets focus.
        /// Otherwise the cached window gets focus back if it lies inside the selected page, else
        /// the page's first tab stop is selected.
        /// </summary>
        protected virtual void RestoreFocusedControl(IntPtr cachedFocusControl)
        {
            if (cachedFocusControl != IntPtr.Zero)
            {
                if (tabcontrolApplications.SelectedTabPage == null)
                {
                    tabcontrolApplications.Focus();
                }
                else
                {
                    for (Control control = Control.FromHandle(cachedFocusControl); control != null; control = control.Parent)
                    {
                        if (control == tabcontrolApplications.SelectedTabPage)
                        {
                            Win32API.SetFocus(cachedFocusControl);
                            return;
                        }
                    }
                    // Arguments: start before the first control, go forward, tab stops only,
                    // include nested controls, no wrap.
                    tabcontrolApplications.SelectedTabPage.SelectNextControl(null, true, true, true, false);
                }
            }
        }

        /// <summary>
        /// The local close is always cancelled. The page is removed only in Sequence_CloseGui.
        /// </summary>
        private void tabcontrolApplications_TabPageClosing(object sender, TabPageCancelEventArgs e)
        {
            e.Cancel = true;
            FunctionInstanceHandle functionHandle = (FunctionInstanceHandle)_functionInstanceHandles[e.TabPage];
            Sequence_TabPageClosing(new SequenceContext(HostSequenceDomain), functionHandle);
        }

        /// <summary>
        /// Cancels the tab's function on the host, keeping the GUI disabled until the cancel
        /// completes.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_TabPageClosing(SequenceContext context, FunctionInstanceHandle tabFunction)
        {
            int position = context.ExecutionPosition;

            // start of sequence
            if (position < 0)
            {
                throw new ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (position > 1)
            {
                throw new ExecutionFinishedException();
            }

            if (position == 0)
            {
                // coroutine initialisation position
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

                AssertIsGuiThread();
                SuspendForHostAction();
                _host.Sequence_CancelFunction(context.NewChild(), tabFunction);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    // The handle is kept in the parameters so it is available when the sequence
                    // resumes at position 1.
                    context.SequenceParameters[0] = tabFunction;
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

            ResumeAfterHostAction();

            //end of sequence / sequence finished
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Drops every tab, handle mapping and menu descriptor at once, so the next opened GUI
        /// starts without descriptors until MenuDataChanged delivers new ones.
        /// </summary>
        private void HostOnResetContainer(object sender, EventArgs e)
        {
            tabcontrolApplications.TabPages.Clear();
            _functionInstanceHandles.Clear();
            _functions = null;
        }

        /// <summary>
        /// Shows the wait cursor only while host actions are pending and no dialog is open,
        /// matching the state in which DisableGui applies.
        /// </summary>
        private void WaitCursorTrigger()
        {
            if (_hostActionCounter > 0 && _modalDialogCounter == 0)
            {
                Cursor = Cursors.WaitCursor;
            }
        }

        /// <summary>
        /// A null function list keeps the previous descriptors.
        /// </summary>
        private void HostOnMenuDataChanged(object sender, MenuDataChangedEventArgs e)
        {
            AssertIsGuiThread();
            if (e.Functions != null)
            {
                _functions = e.Functions;
            }
        }

        /// <summary>
        /// Example: with the host name "Device" and caption "Error", the result is "Device: Error".
        /// </summary>
        private string GetRealCaption(string caption)
        {
            if (!string.IsNullOrEmpty(_errorMessageHostName))
            {
                return _errorMessageHostName + ": " + caption;
            }
            return caption;
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        void IContainerFormBase.Sequence_ShowInputDialog(SequenceContext context, IHost sender, string text,
                                                     string caption, MessageBoxButtons buttons,
                                                     MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            Sequence_ShowInputDialogCore(context, sender, text, caption, buttons, icon, defaultButton);
        }

        /// <summary>
        /// During shutdown with a private dialog setting other than None, no dialog appears; the
        /// default button's result is returned at once. Otherwise a modal message box is shown, and
        /// its close continues this sequence with the chosen result.
        /// </summary>
        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_ShowInputDialogCore(
            SequenceContext context, IHost sender, string text, string caption, 
            MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            ModalDialogManager dialog = null;
            DialogHelper dialogHelper = null;
            DialogResult[] dialogResults = null;
            DialogResult result = DialogResult.None;
            MessageBoxDefaultButton defaultBtn = default(MessageBoxDefaultButton);
            object[] args = null;
            int position = context.ExecutionPosition;

            // start of sequence
            if (position < 0)
            {
                throw new ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            // restore position
            if (position != 0)
            {
                // Entering from prior yielded position
                // Restore arguments, that were saved when yielding:
                args = (object[])context.PopObject();
                defaultBtn = (MessageBoxDefaultButton)context.PopObject();
                result = (DialogResult)context.PopObject();
                dialogResults = (DialogResult[])context.PopObject();
                dialogHelper = (DialogHelper)context.PopObject();
                dialog = (ModalDialogManager)context.PopObject();
            }

            if (position > 1)
            {
                throw new ExecutionFinishedException();
            }

            if (position == 0)
            {
                // coroutine initialisation position
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

                AssertIsGuiThread();

                if (_terminatingHost && _host.PrivateDialogSetting != EPrivateDialogSetting.None)
                {
                    dialogResults = ModalDialogManager.GetDialogResultsFromMessageboxButtons(buttons);

                    result = DialogResult.None;
                    defaultBtn = defaultButton;
                    // Example: if buttons map to two results and Button3 is the default, the
                    // result stays DialogResult.None.
                    switch(defaultBtn)
                    {
                        case MessageBoxDefaultButton.Button1:
                            result = dialogResults[0];
                            break;
                        case MessageBoxDefaultButton.Button2:
                            if (dialogResults.Length >= 2)
                            {
                                result = dialogResults[1];
                            }
                            break;
                        case MessageBoxDefaultButton.Button3:
                            if (dialogResults.Length >= 3)
                            {
                                result = dialogResults[2];
                            }
                            break;
                    }
                    context.SetSequenceResult(CoDIAException.Success, result);
                }
                else
                {
                    // The DialogHelper is created before the box is shown. Its constructor counts
                    // the dialog and re-enables the GUI if host actions had disabled it.
                    dialog = new ModalDialogManager(this, _host.PrivateDialogSetting == EPrivateDialogSetting.None);
                    dialogHelper = new DialogHelper(context.RequestIdentifier, this);
                    // Registered so that termination can force the dialog closed.
                    _modalDialogs.Add(dialog);
                    dialog.ShowMessageBox(text, GetRealCaption(caption), buttons, icon, defaultButton,
                                          dialogHelper.InputDialogClosed);
                    context.Yield();
                    // The result is not set here. InputDialogClosed passes it through
                    // ContinueSequence when the sequence resumes at position 1.
                    if (context.WaitForResponse(1))
                    {
                        context.PushObject(dialog);
                        context.PushObject(dialogHelper);
                        context.PushObject(dialogResults);
                        context.PushObject(result);
                        context.PushObject(defaultBtn);
                        context.PushObject(args);
                        // The original arguments are stored in the parameters so the resumed call
                        // sees the same values.
                        context.SequenceParameters[0] = sender;
                        context.SequenceParameters[1] = text;
                        context.SequenceParameters[2] = caption;
                        context.SequenceParameters[3] = buttons;
                        context.SequenceParameters[4] = icon;
                        context.SequenceParameters[5] = defaultButton;
                        return;
                    }
                    context.BreakAfterYield = true;
                    position = 1;
                }
            }

            if (position == 1)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            }

            //end of sequence / sequence finished
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished; 
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        void IContainerFormBase.Sequence_ShowErrorMessage(SequenceContext context, IHost sender, string text, string caption,
                                                     MessageBoxIcon icon)
        {
            Sequence_ShowErrorMessageCore(context, sender, text, caption, icon);
        }

        /// <summary>
        /// Shows an OK-only message box and waits for it to close. During shutdown with a private
        /// dialog setting other than None, it shows nothing and finishes without setting a result.
        /// </summary>
        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_ShowErrorMessageCore(
            SequenceContext context, IHost sender, string text, string caption, MessageBoxIcon icon)
        {
            int seqNr = 0;
            DialogHelper dialogHelper = null;
            ModalDialogManager dialog = null;
            int position = context.ExecutionPosition;

            // start of sequence
            if (position < 0)
            {
                throw new ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            // restore position
            if (position != 0)
            {
                // Entering from prior yielded position
                // Restore arguments, that were saved when yielding:
                dialog = (ModalDialogManager)context.PopObject();
                dialogHelper = (DialogHelper)context.PopObject();
                seqNr = (int)context.PopObject();
            }

            if (position > 1)
            {
                throw new ExecutionFinishedException();
            }

            if (position == 0)
            {
                // coroutine initialisation position
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();

                AssertIsGuiThread();
                if (!_terminatingHost || _host.PrivateDialogSetting == EPrivateDialogSetting.None)
                {
                    seqNr = context.RequestIdentifier;
                    dialogHelper = new DialogHelper(seqNr, this);
                    dialog = new ModalDialogManager(this, _host.PrivateDialogSetting == EPrivateDialogSetting.None);
                    _modalDialogs.Add(dialog);
                    dialog.ShowMessageBox(text, GetRealCaption(caption), MessageBoxButtons.OK, icon,
                                          dialogHelper.InputDialogClosed);
                    context.Yield();
                    if (context.WaitForResponse(1))
                    {
                        context.PushObject(seqNr);
                        context.PushObject(dialogHelper);
                        context.PushObject(dialog);
                        context.SequenceParameters[0] = sender;
                        context.SequenceParameters[1] = text;
                        context.SequenceParameters[2] = caption;
                        context.SequenceParameters[3] = icon;
                        return;
                    }
                    context.BreakAfterYield = true;
                    position = 1;
                }
            }

            if (position == 1)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            }

            //end of sequence / sequence finished
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished; 
        }

        /// <summary>
        /// Ties one dialog to the sequence waiting for it and keeps the modal-dialog counter in
        /// step with the host-action counter, switching the GUI on or off at the 0/1 boundary.
        /// </summary>
        private class DialogHelper
        {
            readonly int requestId;
            readonly ActiveXContainer parent;

            public DialogHelper(int requestId, ActiveXContainer parent)
            {
                this.requestId = requestId;
                this.parent = parent;

                // The first dialog opened while host actions are pending re-enables the GUI, so
                // the dialog can be used.
                if (this.parent._modalDialogCounter == 0 && this.parent._hostActionCounter > 0)
                {
                    this.parent.EnableGui();
                }
                this.parent._modalDialogCounter++;
            }

            public void InputDialogClosed(object sender, DialogClosedEventArgs e)
            {
                parent._modalDialogs.Remove(sender);
                parent._modalDialogCounter--;
                // When the last dialog closes and host actions are still pending, the GUI goes
                // back to the disabled state.
                if (parent._modalDialogCounter == 0 && parent._hostActionCounter > 0)
                {
                    parent.DisableGui();
                }
                // With a real request id, the waiting sequence resumes with the dialog's result.
                // -1 means no sequence is waiting.
                if (requestId != -1)
                {
                    CoRoutine.ContinueSequence(requestId, CoDIAException.Success, e.DialogResult);
                }
            }
        }

        protected virtual void linkLabelRestart_Click(object sender, EventArgs e)
        {
        }

        protected void ShowStartAnimation()
        {
            pictureboxProgressAnimation.Visible = true;
            linkLabelRestart.Visible = false;
        }

        /// <summary>
        /// Clears the scheduling flag through InitializationFailed, then swaps the animation for
        /// the restart link. The link is brought to the front because all three child controls fill
        /// the same area.
        /// </summary>
        protected void ShowRestartLink()
        {
            InitializationFailed();
            pictureboxProgressAnimation.Visible = false;
            linkLabelRestart.Visible = true;
            linkLabelRestart.BringToFront();
        }

        /// <summary>
        /// Only the tabs are disabled. The host-action and dialog counters are left unchanged.
        /// </summary>
        private void _host_OnFatalError(string clientId, CoDIAException reason)
        {
            tabcontrolApplications.Enabled = false;
        }

        #region IObjectSafety Member

        /// <summary>
        /// Both IObjectSafety calls delegate to a new IObjectSafetyImpl instance each time, so no
        /// option state is kept between calls.
        /// </summary>
        long IObjectSafety.GetInterfaceSafetyOptions(ref Guid id, out int supportedOptions, out int enabledOptions)
        {
            return (new IObjectSafetyImpl()).GetInterfaceSafetyOptions(ref id, out supportedOptions, out enabledOptions);
        }

        long IObjectSafety.SetInterfaceSafetyOptions(ref Guid iid, int optionSetMask, int enabledOptions)
        {
            return (new IObjectSafetyImpl()).SetInterfaceSafetyOptions(ref iid, optionSetMask, enabledOptions);
        }

        #endregion

        /// <summary>
        /// Parameterless delegate types used to BeginInvoke the timer callbacks' work onto the GUI
        /// thread.
        /// </summary>
        private delegate void InitializeDelegate();
        private delegate void SaveDataDelegate();

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabcontrolApplications = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
            this.linkLabelRestart = new PrireLin.Components.GUI.NativeControls.AdvancedLinkLabel();
            this.pictureboxProgressAnimation = new PrireLin.Components.GUI.NativeControls.APNGPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.tabcontrolApplications)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxProgressAnimation)).BeginInit();
            this.SuspendLayout();
            // 
            // tabcontrolApplications
            // 
            this.tabcontrolApplications.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabcontrolApplications.Location = new System.Drawing.Point(0, 0);
            this.tabcontrolApplications.Name = "tabcontrolApplications";
            this.tabcontrolApplications.ShowCloseButton = true;
            this.tabcontrolApplications.ShowMenuButton = true;
            this.tabcontrolApplications.Size = new System.Drawing.Size(984, 568);
            this.tabcontrolApplications.TabIndex = 0;
            this.tabcontrolApplications.TabPageClosing += new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.TabPageCancelEventHandler(this.tabcontrolApplications_TabPageClosing);
            // 
            // linkLabelRestart
            // 
            this.linkLabelRestart.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelRestart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkLabelRestart.FontStyle = System.Drawing.FontStyle.Regular;
            this.linkLabelRestart.Location = new System.Drawing.Point(0, 0);
            this.linkLabelRestart.Name = "linkLabelRestart";
            this.linkLabelRestart.Size = new System.Drawing.Size(984, 568);
            this.linkLabelRestart.TabIndex = 1;
            this.linkLabelRestart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkLabelRestart.Visible = false;
            this.linkLabelRestart.Click += new System.EventHandler(this.linkLabelRestart_Click);
            // 
            // pictureboxProgressAnimation
            // 
            this.pictureboxProgressAnimation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureboxProgressAnimation.Location = new System.Drawing.Point(0, 0);
            this.pictureboxProgressAnimation.Name = "pictureboxProgressAnimation";
            this.pictureboxProgressAnimation.Size = new System.Drawing.Size(984, 568);
            this.pictureboxProgressAnimation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // ActiveXContainer
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pictureboxProgressAnimation);
            this.Controls.Add(this.tabcontrolApplications);
            this.Controls.Add(this.linkLabelRestart);
            this.Name = "ActiveXContainer";
            this.Size = new System.Drawing.Size(984, 568);
            ((System.ComponentModel.ISupportInitialize)(this.tabcontrolApplications)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxProgressAnimation)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
