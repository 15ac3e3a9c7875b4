/*
 * Provides a stand-alone host that loads a device application, creates and terminates its DTM,
 * runs functions and control modules, saves and loads persistent data and hands out service
 * connections, leaving the GUI to derived classes. Almost every operation is a pair: a public
 * Sequence_X method that packs its arguments and hands RunX to StartSequence, and a private RunX
 * method that CoRoutine re-enters at the ExecutionPosition where it last suspended. Because locals
 * do not survive a suspension, parameters are re-read from the context on each entry and any other
 * state is kept on the context's object stack. The shared state is the host state machine, the
 * fatal-error flag, the list of required services and the ApplicationLifetimeManager that
 * SetContainerForm creates, so SetContainerForm must run before any DTM, function or service
 * sequence. Child steps go to the lifetime manager, its StandAloneBusinessObject or the container,
 * and most steps assert that they run on the GUI thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;
using System.Collections.Specialized;
using System.Threading;

using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Services.Implementation;

using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types;
using PrireLin.Infrastructure.Threading;

using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.AbstractService;
using PrireLin.DataTypes;

namespace PrireLin.Components.StandAloneHost
{
  /// <summary>
  /// Base implementation for device hosts.
  /// Provides complete host functionality. Inheriting classes must implement GUI to
  /// manage application.
  /// </summary>
  public abstract class HostBase : MarshalByRefObject, IHost, IDisposable, IHostCallbacks
  {
    /// <summary>
    /// Record to keep track of required services, i.e. which service has been given to DA via connect.
    /// When components are initialized again, the ports are to be reconnected.
    /// There is currently no direct support for multiple servers. Anyway, maybe later if necessary.
    /// </summary>
    protected class RequiredServiceInformation
    {
      /// <summary>
      /// Alias of the port the service was requested for; together with Type it identifies one
      /// entry in the required-services list (see GetServiceServer).
      /// </summary>
      public readonly string PortAlias;
      /// <summary>
      /// Server object returned by the application; RunReleaseServices copies only the alias and
      /// the type, not this reference.
      /// </summary>
      public readonly IAbstractServer Server;
      /// <summary>
      /// Service interface type, as added by the request sequences: typeof(IDataAccessServer) or
      /// typeof(IBaseSubscriptionServer).
      /// </summary>
      public readonly Type Type;

      public RequiredServiceInformation(string portAlias, IAbstractServer server, Type type)
      {
        this.PortAlias = portAlias;
        this.Server = server;
        this.Type = type;
      }
    } // RequiredServiceInformation

    /// <summary>
    /// RunCreateDtm moves Uninitialized, Started or Terminated to Starting and then Started;
    /// RunTerminate moves any state to Terminating and then Terminated.
    /// </summary>
    public enum HostStateEnum
    {
      Uninitialized,
      Starting,
      Started,
      Terminating,
      Terminated,
      /// <summary>
      /// Alias with the same underlying value as Terminated, so comparisons treat both names as one
      /// state.
      /// </summary>
      Finished = Terminated
    } // HostState

    /// <summary>      
    /// Allows to switch off exit of process by user defined behaviour.
    /// This feature may be used for test purposes.
    /// </summary>
    protected bool ExitProcessOnFatalError
    {
      // Read only in RunCreateDtm, where false turns off the container exception handler's
      // ExitOnError before the application is loaded.
      get { return _exitProcessOnFatalError; }
      set { _exitProcessOnFatalError = value; }
    }
    /// <summary>
    /// Defaults to true; nothing in this class sets ExitOnError back to true once it has been
    /// switched off.
    /// </summary>
    private bool _exitProcessOnFatalError = true;

    /// <summary>
    /// Holds a RequiredServiceInformation for each successful service request; RunReleaseService
    /// removes single entries and RunReleaseServices clears it at termination.
    /// </summary>
    private readonly ArrayList _requiredServices = new ArrayList();
    /// <summary>
    /// Maps FunctionInstanceHandle to function name; RunExecuteFunction adds entries and
    /// RaiseFunctionFinished removes them.
    /// </summary>
    private readonly HybridDictionary _runningFunctions = new HybridDictionary();
    /// <summary>
    /// Handed to the lifetime manager both when a new application is initialized and when
    /// persistent data is set, so entries must be in place before a DTM is created.
    /// </summary>
    protected readonly Hashtable _commonModuleConfig = new Hashtable();

    /// <summary>
    /// Built lazily by the HostRuntimeInformation getter and then reused for the lifetime of the
    /// host.
    /// </summary>
    private HostRuntimeInformation _hostRuntimeInformation = null;
    /// <summary>
    /// Created in SetContainerForm; null before that and after Dispose, which is why several
    /// members check it first.
    /// </summary>
    private ApplicationLifetimeManager _applicationLifetimeManager;

    private readonly string _deviceApplicationFolder;
    private readonly string _completeHostPath;

    private PrireLin.DataTypes.EPrivateDialogSetting _privateDialogSetting;
    private System.Exception _fatalError = null;
    private HostRuntimeConfiguration _hostRuntimeConfiguration;

    /// <summary>
    /// New for each host instance and replaced on every RunLoadPersistentData; passed to the
    /// lifetime manager at DTM creation and used by HostSequenceDomain.
    /// </summary>
    private System.Guid _deviceInstanceGuid = Guid.NewGuid();

    private bool _isDisposed = false;
    private HostStateEnum _hostState = HostStateEnum.Uninitialized;
    private IContainerFormBase _container;
    /// <summary>
    /// Static, so it is shared by all HostBase instances in the process; the first instance that
    /// reads ResourceManager creates it.
    /// </summary>
    private static IResourceManager _resourceManager;

    /// <summary>
    /// The guid stored here is initialized everytime the DA is restarted.
    /// The guid may be used by the DA to
    /// </summary>
    public string HostSequenceDomain
    {
      get
      {
        DbC.Require(this, !_deviceInstanceGuid.Equals(Guid.Empty), "Device instance GUID not initialized");
        // Yields the guid in its default hyphenated form followed by ".Host", and so changes
        // whenever the guid is replaced.
        return _deviceInstanceGuid + ".Host";
      }
    }

    public IContainerFormBase Container
    {
      get { return _container; }
    }


    public Hashtable CommonModuleConfig
    {
      get { return _commonModuleConfig; }
    }

    public Control ContainerControl
    {
      get
      {
        // Fails the DbC check when SetContainerForm has not been called yet; the container must
        // also derive from Control.
        DbC.RequireMemberNotNull(this, _container);
        Control ctrl = _container as Control;
        DbC.Require(this, ctrl != null, "_container is no Control");
        return ctrl;
      }
    }

    public HostRuntimeInformation HostRuntimeInformation
    {
      get
      {
        // Computed once; the product assembly can be changed by overriding GetProductAssembly.
        if (_hostRuntimeInformation == null)
        {

          // GetEntryAssembly returns the 'root' of the device application. GetExecutingAssembly would only
          // return the idle part
          Assembly productAssembly = GetProductAssembly();
          // The product version comes from the assembly name's version, not from any file version
          // attribute.
          string productVersion = productAssembly.GetName().Version.ToString();
          DateTime productPdbAssemblyBuildTime = PrireLin.Infrastructure.Helper.ReflectionHelper.GetAssemblyBuildTime(productAssembly);
          // DateTime.MinValue is the marker for a missing build time, in which case the build time
          // of the assembly that contains HostBase is used instead.
          if (productPdbAssemblyBuildTime == DateTime.MinValue)
          {
            Log.Warn(this, "Product assembly " + productAssembly.GetName().Name + " does not carry AssemblyBuildTimeAttribute");
            // Base product file out standalone host version
            productPdbAssemblyBuildTime = PrireLin.Infrastructure.Helper.ReflectionHelper.GetAssemblyBuildTime(typeof(HostBase).Assembly);
          }
          // Combines the host directory, the device application folder, this host and the product
          // data that was resolved above.
          _hostRuntimeInformation = new HostRuntimeInformation(_completeHostPath, _deviceApplicationFolder, this,
                                                               productVersion, productPdbAssemblyBuildTime,
                                                               productAssembly);
        }

        return _hostRuntimeInformation;
      }
    }

    public HostRuntimeConfiguration HostRuntimeConfiguration
    {
      get { return _hostRuntimeConfiguration; }
    }

    public virtual string FileDialogFilter
    {
      // With the default extension the filter ends in "(*.pfp)|*.pfp": the text before "|" is
      // shown to the user and the text after it is the pattern, so overriding FileDialogExtension
      // changes both.
      get { return "Dordevel+Quadalio Persistency File (*." + FileDialogExtension + ")|*." + FileDialogExtension; }
    }

    public virtual string FileDialogExtension
    {
      get { return "pfp"; }
    }

    public HostStateEnum HostState
    {
      get { return _hostState; }
    }

    public bool IsDisposed
    {
      get { return _isDisposed; }
    }

    public IResourceManager ResourceManager
    {
      get
      {
        // Created once per process; the culture is set only at creation time, so later language
        // changes do not pass through here.
        if (_resourceManager == null)
        {
          // Reading HostRuntimeInformation here may build it; the runtime type name of the
          // concrete host is passed along with Guid.Empty as a string.
          _resourceManager = ApplicationLifetimeManager.GetResourceManager(HostRuntimeInformation, GetType().ToString(), Guid.Empty.ToString());
          _resourceManager.SetCurrentCulture(GetInitialLanguage());
        }
        return _resourceManager;
      }
    }


    /// <summary>
    /// Protected default constructor.
    /// </summary>
    /// <param name="deviceApplicationFolder">The path to the folder of the device application that belongs to
    /// the host.</param>
    protected HostBase(string deviceApplicationFolder)
      : this(Assembly.GetEntryAssembly().Location, deviceApplicationFolder)
    {
    }

    /// <summary>
    /// Protected default constructor.
    /// </summary>
    /// <param name="location">The file location of the specific Host.</param>
    /// <param name="deviceApplicationFolder">The path to the folder of the device application that belongs to
    /// the host.</param>
    protected HostBase(string location, string deviceApplicationFolder)
    {
      // force initialization of Services (implicit service registration)
      GuiThreadProxyFactory.Initialize();

      // Only the directory part of the location is kept; the log configuration file is resolved
      // relative to it.
      _completeHostPath = Path.GetDirectoryName(location);
      _deviceApplicationFolder = deviceApplicationFolder;
      // Initialize log
      Log.Initialize(Path.Combine(_completeHostPath, "log4netConfig.xml"));
      // The debug view is started only when the "StartDebugView" logger is enabled for Debug.
      if (Log.IsEnabledFor.Debug("StartDebugView"))
      {
        Components.GUI.NativeControls.DebugView.Start("MINEMEX Standalone Host " + typeof(HostBase).Assembly.GetName().Version);
      }

      // Only an unnamed thread is renamed, so constructing the host on a thread other than the GUI
      // thread names that thread instead.
      if (Thread.CurrentThread.Name == null)
        Thread.CurrentThread.Name = "StandaloneHostGuiThread";
    }



    /// <summary>
    /// Protected default constructor.
    /// </summary>
    protected HostBase()
      : this(AutomaticallyDetectDeviceApplicationFolder(Assembly.GetEntryAssembly().Location))
    {
    }

    /// <summary>
    /// Returns the first device application folder below the host location.
    /// </summary>
    protected static string AutomaticallyDetectDeviceApplicationFolder(string location)
    {
      // The search starts in the directory that contains the given file, not at the file itself.
      string completeHostPath = Path.GetDirectoryName(location);
      string deviceApplicationsPath = Path.Combine(completeHostPath, "DeviceApplications");
      // Matches subfolders of "DeviceApplications" whose names start with "Device."; a missing
      // "DeviceApplications" folder makes GetDirectories throw DirectoryNotFoundException.
      string[] deviceAps = Directory.GetDirectories(deviceApplicationsPath, "Device.*");
      // An empty match list makes this index throw IndexOutOfRangeException; with several matches
      // the result is whichever folder GetDirectories lists first, and the file-system order is
      // not guaranteed.
      return deviceAps[0]; // return the first device application
    }

    public void SetContainerForm(IContainerFormBase containerForm)
    {
      // A null container form fails the DbC check before any state is touched.
      DbC.RequireMemberNotNull(this, containerForm);

      _container = containerForm;

      // Each call creates a new configuration; its dirty events are forwarded through
      // RaiseDirtyNotification to this host's DirtyNotification subscribers.
      _hostRuntimeConfiguration = new HostRuntimeConfiguration();
      _hostRuntimeConfiguration.DirtyNotification += RaiseDirtyNotification;

      // The manager depends on the container and its exception handler, so the container is stored
      // first; fatal errors it reports are routed to _applicationLifetimeManager_OnFatalError.
      _applicationLifetimeManager = new ApplicationLifetimeManager(HostRuntimeInformation,
                                                                   _hostRuntimeConfiguration, _container, _container.ExceptionsHandler);
      _applicationLifetimeManager.OnFatalError += _applicationLifetimeManager_OnFatalError;

      GuiThreadInformation.RegisterGuiThread();
    }

    public event DirtyNotificationDelegate DirtyNotification;

    /// <summary>
    /// Forwards the event unchanged, keeping the configuration as sender rather than this host.
    /// </summary>
    protected void RaiseDirtyNotification(object sender, DirtyNotificationEventArgs e)
    {
      if (DirtyNotification != null)
        DirtyNotification(sender, e);
    }

    /// <summary>
    /// Raised after DTM creation. Usually used for form specific initializations etc.
    /// </summary>
    protected void RaiseDtmCreated()
    {
      // RunCreateDtm raises this at its end even when the child reported a failure.
      if (DtmCreated != null)
        DtmCreated(this, EventArgs.Empty);
    }

    /// <summary>
    /// Raised before DTM creation, so the container can reset itself.
    /// </summary>
    protected void RaiseResetContainer()
    {
      // RunCreateDtm raises this right after entering Starting and before the application is
      // initialized or loaded.
      if (ResetContainer != null)
        ResetContainer(this, EventArgs.Empty);
    }

    /// <summary>
    /// Override when the version and build time shown for the product must come from an assembly
    /// other than the entry assembly.
    /// </summary>
    protected virtual Assembly GetProductAssembly()
    {
      return Assembly.GetEntryAssembly();
    }

    // Common sequence handling

    private static void StartSequence(SequenceContext context, SequenceFunction function, object[] parameters)
    {
      // A null context starts a fresh sequence, while a context that has already finished and been
      // disposed is refused.
      if (context == null)
        context = new SequenceContext();
      if (context.IsDisposed())
        throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      // The RunX method later reads these parameters back by index from SequenceParameters, so the
      // array order must match its casts.
      context.ContextInformation.SequenceFunction = function;
      CoRoutine.ExecuteSequence(context, parameters);
    }

    private static void EnterSequence(SequenceContext context, int lastPosition)
    {
      // A negative position means the coroutine never started the sequence; a position above
      // lastPosition means it has already passed its last resume point. RunCreateDtm, for example,
      // passes 2 because it resumes at positions 1 and 2.
      if (context.ExecutionPosition < 0)
        throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      if (context.ExecutionPosition > lastPosition)
        throw new ExecutionFinishedException();
    }

    private static void BreakIfRequested(SequenceContext context)
    {
      // Breaks into the debugger only when the coroutine diagnostics ask for an automatic break on
      // this context.
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
        System.Diagnostics.Debugger.Break();
    }

    /// <summary>
    /// Yields and returns true if the sequence has to wait for the response at the given position.
    /// </summary>
    private static bool Suspend(SequenceContext context, int position)
    {
      // The caller must return at once when this yields true, because it is re-entered later at
      // the given position. When it yields false, BreakAfterYield is set and the caller carries on
      // within the same call.
      context.Yield();
      if (context.WaitForResponse(position))
        return true;
      context.BreakAfterYield = true;
      return false;
    }

    private static void LeaveSequence(SequenceContext context)
    {
      // Results set on the context before this point remain its outcome.
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    public void Sequence_CreateDtmFromPersistency(SequenceContext context, byte[] persistentData)
    {
      StartSequence(context, RunCreateDtmFromPersistency, new object[] { persistentData });
    }

    [SequenceImplementationFound]
    private void RunCreateDtmFromPersistency(SequenceContext context)
    {
      // Re-read on every entry, since a resumed call starts again at the top of the method.
      byte[] persistentData = (byte[])context.SequenceParameters[0];
      EnterSequence(context, 1);

      if (context.ExecutionPosition == 0)
      {
        BreakIfRequested(context);
        DbC.AssertCurrentThreadIsGuiThread(this);

        // DTM creation runs as a child sequence; position 1 is where this method resumes once the
        // child has finished.
        Sequence_CreateDtm(context.NewChild(), true, persistentData);
        if (Suspend(context, 1))
          return;
      }

      // Reached either directly, when the child finished without waiting, or on re-entry at
      // position 1.
      BreakIfRequested(context);
      DbC.AssertCurrentThreadIsGuiThread(this);
      LeaveSequence(context);
    }

    public void Sequence_CreateNewDtm(SequenceContext context)
    {
      StartSequence(context, RunCreateNewDtm, new object[0]);
    }

    [SequenceImplementationFound]
    private void RunCreateNewDtm(SequenceContext context)
    {
      EnterSequence(context, 1);

      if (context.ExecutionPosition == 0)
      {
        BreakIfRequested(context);
        DbC.AssertCurrentThreadIsGuiThread(this);

        // Same as the persistency path but without data, which makes RunCreateDtm initialize a
        // fresh application.
        Sequence_CreateDtm(context.NewChild(), false, null);
        if (Suspend(context, 1))
          return;
      }

      BreakIfRequested(context);
      DbC.AssertCurrentThreadIsGuiThread(this);
      LeaveSequence(context);
    }

    private void Sequence_CreateDtm(SequenceContext context, bool fromPersistency, byte[] persistentData)
    {
      StartSequence(context, RunCreateDtm, new object[] { fromPersistency, persistentData });
    }

    [SequenceImplementationFound]
    private void RunCreateDtm(SequenceContext context)
    {
      bool fromPersistency = (bool)context.SequenceParameters[0];
      byte[] persistentData = (byte[])context.SequenceParameters[1];
      // Two resume points: 1 after setting persistent data and 2 after initializing a new
      // application; both continue in the common tail below.
      EnterSequence(context, 2);

      if (context.ExecutionPosition == 0)
      {
        BreakIfRequested(context);
        DbC.AssertCurrentThreadIsGuiThread(this);

        // A DTM may be created first, recreated while running or created again after termination,
        // but not while a creation or termination is in progress.
        DbC.Assert(this, _hostState == HostStateEnum.Uninitialized || _hostState == HostStateEnum.Started ||
                         _hostState == HostStateEnum.Terminated,
                   "Calling CreateDTM is currently not allowed. Current state is: " + _hostState);
        // From here until Started, a second overlapping RunCreateDtm fails the assertion above.
        _hostState = HostStateEnum.Starting;

        RaiseResetContainer();

        // Passes the host's flag on to the container's handler for this and any later fatal error.
        if (!_exitProcessOnFatalError)
        {
          _container.ExceptionsHandler.ExitOnError = false;
        }

        if (fromPersistency)
        {
          // The module aliases from GetModuleAliases and the current instance guid go along with
          // the data.
          _applicationLifetimeManager.Sequence_SetPersistentData(context.NewChild(), persistentData,
                                                                 GetModuleAliases(), _deviceInstanceGuid, _commonModuleConfig);
          if (Suspend(context, 1))
            return;
        }
        else
        {
          _applicationLifetimeManager.Sequence_InitializeApplication(context.NewChild(), _deviceInstanceGuid, _commonModuleConfig);
          if (Suspend(context, 2))
            return;
        }
      }

      BreakIfRequested(context);
      DbC.AssertCurrentThreadIsGuiThread(this);

      // A failed child is treated as a fatal error, which sets HadFatalError and informs the
      // exception handler. DtmCreated is still raised and the state still becomes Started, but
      // later function executions are refused because of the fatal error.
      if (!context.ExecutionResult.IsSuccessful())
        _applicationLifetimeManager_OnFatalError("Host", context.ExecutionResult.Result.ResponseCode);
      RaiseDtmCreated();

      // Guards against the state having been changed, for example by a termination, while the
      // child was running.
      DbC.Assert(this, _hostState == HostStateEnum.Starting, "Host must be in state Starting");
      _hostState = HostStateEnum.Started;
      LeaveSequence(context);
    }

    public void Sequence_ExecuteFunction(SequenceContext context, string name)
    {
      StartSequence(context, RunExecuteFunction, new object[] { name });
    }

    [SequenceImplementationFound]
    private void RunExecuteFunction(SequenceContext context)
    {
      string name = (string)context.SequenceParameters[0];
      EnterSequence(context, 1);

      if (context.ExecutionPosition == 0)
      {
        BreakIfRequested(context);
        DbC.RequireParameterNotNull(this, name);
        DbC.AssertCurrentThreadIsGuiThread(this);

        // Outside Started or after a fatal error, the sequence finishes at once with a failure
        // result and no child is started.
        if (_hostState != HostStateEnum.Started || HadFatalError)
        {
          context.SetSequenceResult(new CoDIAException("Terminating or had fatal error"), null);
          LeaveSequence(context);
          return;
        }

        _applicationLifetimeManager.StandAloneBusinessObject.Sequence_ExecuteFunction(context.NewChild(), name);
        if (Suspend(context, 1))
          return;
      }

      BreakIfRequested(context);
      DbC.AssertCurrentThreadIsGuiThread(this);
      // The handle is expected as the child's first response parameter; a missing or differently
      // typed value counts as "not executed".
      FunctionInstanceHandle handle = context.ExecutionResult.Result.ResponseParameters[0] as FunctionInstanceHandle;
      if (handle != null)
      {
        context.SetSequenceResult(CoDIAException.Success, handle);
        // Recorded only on success; the same handle arriving twice overwrites its name.
        _runningFunctions[handle] = name;
      }
      else
      {
        context.SetSequenceResult(new CoDIAException("Function was not executed: " + name));
      }
      LeaveSequence(context);
    }

    public void Sequence_CancelFunction(SequenceContext context, FunctionInstanceHandle handle)
    {
      StartSequence(context, RunCancelFunction, new object[] { handle });
    }

    [SequenceImplementationFound]
    private void RunCancelFunction(SequenceContext context)
    {
      FunctionInstanceHandle handle = (FunctionInstanceHandle)context.SequenceParameters[0];
      EnterSequence(context, 1);

      if (context.ExecutionPosition == 0)
      {
        BreakIfRequested(context);
        DbC.RequireParameterNotNull(this, handle);

        DbC.AssertCurrentThreadIsGuiThread(this);

        // After a fatal error the sequence ends without calling the business object and without
        // setting a result.
        if (HadFatalError)
        {
          LeaveSequence(context);
          return;
        }

        // The child covers both the cancel and the wait for the function to finish, so resuming at
        // position 1 means the function has ended.
        _applicationLifetimeManager.StandAloneBusinessObject.Sequence_CancelFunctionAndWaitFinished(context.NewChild(), handle);
        if (Suspend(context, 1))
          return;
      }

      BreakIfRequested(context);
      DbC.AssertCurrentThreadIsGuiThread(this);
      LeaveSequence(context);
    }

    public void Sequence_CreateControlModule(SequenceContext context, FunctionIdentifier function,
                                             FunctionInstanceHandle handle, FunctionParameters parameter)
    {
      StartSequence(context, RunCreateControlModule, new object[] { function, handle, parameter });
    }

    [SequenceImplementationFound]
    private void RunCreateControlModule(SequenceContext context)
    {
      FunctionIdentifier function = (FunctionIdentifier)context.SequenceParameters[0];
      FunctionInstanceHandle handle = (FunctionInstanceHandle)context.SequenceParameters[1];
      FunctionParameters parameter = (FunctionParameters)context.SequenceParameters[2];
      Control ctrl = null;
      EnterSequence(context, 1);

      if (context.ExecutionPosition == 0)
      {
        BreakIfRequested(context);
        DbC.RequireParameterNotNull(this, function);
        DbC.RequireParameterNotNull(this, handle);

        DbC.AssertCurrentThreadIsGuiThread(this);

        // Passes this host so the manager can call back into it while the control module is being
        // created.
        _applicationLifetimeManager.Sequence_CreateControlModule(context.NewChild(), handle,
                                                                 function, parameter, this);
        if (Suspend(context, 1))
          return;
      }

      BreakIfRequested(context);
      // The child's result object must be a Control; otherwise a failure naming the function is
      // set. When it is a Control, no result is set here.
      ctrl = context.ExecutionResult.Result.ToObject() as Control;
      if (ctrl == null)
        context.SetSequenceResult(new CoDIAException("Control creation for function '" + function.FunctionName + "' failed!"));

      DbC.AssertCurrentThreadIsGuiThread(this);
      LeaveSequence(context);
    }

    public void Sequence_CloseControlModule(SequenceContext context, FunctionInstanceHandle handle)
    {
      StartSequence(context, RunCloseControlModule, new object[] { handle });
    }

    [SequenceImplementationFound]
    private void RunCloseControlModule(SequenceContext context)
    {
      FunctionInstanceHandle handle = (FunctionInstanceHandle)context.SequenceParameters[0];
      EnterSequence(context, 1);

      if (context.ExecutionPosition == 0)
      {
        BreakIfRequested(context);
        DbC.RequireParameterNotNull(this, handle);
        DbC.AssertCurrentThreadIsGuiThread(this);

        // Also passes this host, matching the creation call for the same handle.
        _applicationLifetimeManager.Sequence_CloseControlModule(context.NewChild(), handle, this);
        if (Suspend(context, 1))
          return;
      }

      BreakIfRequested(context);
      DbC.AssertCurrentThreadIsGuiThread(this);
      LeaveSequence(context);
    }

    public void Sequence_SavePersistentData(SequenceContext context, Stream stream)
    {
      StartSequence(context, RunSavePersistentData, new object[] { stream });
    }

    [SequenceImplementationFound]
    private void RunSavePersistentData(SequenceContext context)
    {
      Stream stream = (Stream)context.SequenceParameters[0];
      bool success = false;
      byte[] result = null;
      Exception exception = null;
      // Computed before EnterSequence changes the state; position 1 can only mean re-entry after
      // the GetPersistentData child.
      bool fetched = context.ExecutionPosition == 1;
      EnterSequence(context, 1);

      if (!fetched)
      {
        BreakIfRequested(context);
        DbC.AssertCurrentThreadIsGuiThread(this);
        // There is no manager before SetContainerForm or after Dispose; the sequence then fails at
        // once.
        if (_applicationLifetimeManager == null)
        {
          context.SetSequenceResult(new CoDIAException("Application not running"));
          LeaveSequence(context);
          return;
        }

        // While Started, fresh data is fetched from the application; otherwise the bytes cached in
        // the configuration's Persistency are used.
        if (_hostState == HostStateEnum.Started)
        {
          Sequence_GetPersistentData(context.NewChild());
          if (Suspend(context, 1))
            return;
          // Reached only when the child finished without suspending, so the block below reads its
          // result in this same call.
          fetched = true;
        }
        else if (_hostRuntimeConfiguration.Persistency.CachedData != null)
        {
          success = true;
          // The cached bytes are written as they are, without asking the application.
          result = _hostRuntimeConfiguration.Persistency.CachedData;
          // We assume that we always save the same state that we have cached before
          _hostRuntimeConfiguration.IsDirty = false;
        }
      }

      if (fetched)
      {
        BreakIfRequested(context);
        DbC.AssertCurrentThreadIsGuiThread(this);
        // On both paths into this block the bytes come from the child's first response parameter
        // and success from the child's result.
        result = (byte[])context.ExecutionResult.Result.ResponseParameters[0];
        success = context.ExecutionResult.IsSuccessful();
      }

      // When the host is not Started and nothing is cached, or the fetch failed, nothing is
      // written to the stream and no result is set here.
      if (success)
      {
        try
        {
          // The whole array is written at the stream's current position; the stream is neither
          // flushed nor closed here, so the caller keeps ownership.
          stream.Write(result, 0, result.Length);
          context.SetSequenceResult(CoDIAException.Success);
        }
        catch (Exception e)
        {
          exception = e;
          // Write failures are caught and reported as a failure with the exception attached, and
          // the sequence still finishes normally.
          context.SetSequenceResult(new CoDIAException("Error saving file"), exception);
        }
      }
      LeaveSequence(context);
    }

    /// <summary>
    /// Protected, so derived hosts can obtain the bytes without going through a stream.
    /// </summary>
    protected void Sequence_GetPersistentData(SequenceContext context)
    {
      StartSequence(context, RunGetPersistentData, new object[0]);
    }

    [SequenceImplementationFound]
    private void RunGetPersistentData(SequenceContext context)
    {
      byte[] result = null;
      EnterSequence(context, 1);

      if (context.ExecutionPosition == 0)
      {
        BreakIfRequested(context);
        DbC.AssertCurrentThreadIsGuiThread(this);
        if (HadFatalError)
        {
          // After a fatal error the application is not asked at all.
          context.SetSequenceResult(new CoDIAException("Had fatal error"));
          LeaveSequence(context);
          return;
        }

        _applicationLifetimeManager.Sequence_GetPersistentData(context.NewChild());
        if (Suspend(context, 1))
          return;
      }

      BreakIfRequested(context);
      DbC.AssertCurrentThreadIsGuiThread(this);
      // A failed child fails this assertion; after success the dirty flag is cleared, so fetching
      // the data alone marks the configuration as saved.
      DbC.AssertResponseSuccess(this, context, "Sequence_GetPersistentData failed");
      result = context.ExecutionResult.Result.ResponseParameters[0] as byte[];
      _hostRuntimeConfiguration.IsDirty = false;
      // The fetched bytes become the response parameter that RunSavePersistentData reads as
      // ResponseParameters[0].
      context.SetSequenceResult(CoDIAException.Success, result);
      LeaveSequence(context);
    }

    /// <summary>
    /// Defaults to an empty mapping; override to pass module aliases along with persistent data.
    /// </summary>
    protected virtual IDictionary GetModuleAliases()
    {
      return new Hashtable();
    }

    public void Sequence_LoadPersistentData(SequenceContext context, Stream stream)
    {
      StartSequence(context, RunLoadPersistentData, new object[] { stream });
    }

    [SequenceImplementationFound]
    private void RunLoadPersistentData(SequenceContext context)
    {
      Stream stream = (Stream)context.SequenceParameters[0];
      Exception exception = null;
      // Resume points: 1 after creating the DTM from the data, 2 after creating a new DTM when
      // reading failed.
      EnterSequence(context, 2);

      int position = context.ExecutionPosition;
      // On re-entry the read exception pushed before suspending is popped back; it is null when
      // reading succeeded.
      if (position != 0)
        exception = (Exception)context.PopObject();

      if (position == 0)
      {
        BreakIfRequested(context);
        DbC.AssertCurrentThreadIsGuiThread(this);

        DbC.RequireParameterNotNull(this, context);

        // Every load gets a new instance guid, so HostSequenceDomain differs per loaded document.
        _deviceInstanceGuid = Guid.NewGuid();

        byte[] persistentData = null;
        bool result = false;
        try
        {
          // Reads Length bytes starting at the stream's current position; a stream that cannot
          // report its length throws here and takes the failure path below.
          persistentData = new byte[stream.Length];
          stream.Read(persistentData, 0, (int)stream.Length);
          result = true;
        }
        catch (Exception e)
        {
          exception = e;
        }

        if (result)
        {
          // The bytes go to RunCreateDtmFromPersistency, which passes them on through RunCreateDtm
          // to the lifetime manager.
          Sequence_CreateDtmFromPersistency(context.NewChild(), persistentData);
          if (Suspend(context, 1))
          {
            // Pushed only when actually suspending, which keeps it in step with the pop at the
            // top; without a suspension the local and position are used directly.
            context.PushObject(exception);
            return;
          }
          position = 1;
        }
        else
        {
          // When the stream could not be read, a new DTM is created so the host still reaches
          // Started, and the read error is reported at the end.
          Sequence_CreateNewDtm(context.NewChild());
          if (Suspend(context, 2))
          {
            context.PushObject(exception);
            return;
          }
          position = 2;
        }
      }

      BreakIfRequested(context);
      DbC.AssertCurrentThreadIsGuiThread(this);
      // Position 1 succeeds unless the configuration reports persistency errors; position 2 always
      // ends with "Error reading file" and the captured exception.
      if (position == 1)
      {
        if (_hostRuntimeConfiguration.Persistency.HasPersistencyErrors)
          context.SetSequenceResult(new CoDIAException("Error loading file"));
      }
      else
      {
        context.SetSequenceResult(new CoDIAException("Error reading file"), exception);
      }
      LeaveSequence(context);
    }

    public PrireLin.DataTypes.EPrivateDialogSetting PrivateDialogSetting
    {
      get
      {
        // Once the application exists its business object holds the value in effect; before that,
        // the local copy is returned.
        if ((_applicationLifetimeManager != null) && (_applicationLifetimeManager.StandAloneBusinessObject != null))
          return _applicationLifetimeManager.StandAloneBusinessObject.PrivateDialogSetting;
        return _privateDialogSetting;
      }
      set
      {
        // Always stored locally as well, so a value set before SetContainerForm or DTM creation
        // can still be read back.
        _privateDialogSetting = value;

        if ((_applicationLifetimeManager != null) && (_applicationLifetimeManager.StandAloneBusinessObject != null))
          _applicationLifetimeManager.StandAloneBusinessObject.PrivateDialogSetting = value;
      }
    }

    /// <summary>
    /// Enables or disables communication to devices. This method can only be used between CreateDtm() and Terminate().
    /// </summary>
    /// <param name="enabled"></param>
    public void SetCommEnabled(bool enabled)
    {
      // Goes straight to the business object, so both the lifetime manager and its business object
      // must exist.
      _applicationLifetimeManager.StandAloneBusinessObject.SetCommEnabled(enabled);
    }


    public bool HadFatalError
    {
      // True once _applicationLifetimeManager_OnFatalError has stored a non-null reason.
      get { return !(_fatalError == null); }
    }

    public bool SetLanguage(int lcid)
    {
      // Outside Started, or without a manager, the language is left unchanged and false is
      // returned.
      if (_applicationLifetimeManager != null && _hostState == HostStateEnum.Started)
      {
        return _applicationLifetimeManager.SetLanguage(lcid);
      }
      return false;
    }

    public int[] GetSupportedLanguages()
    {
      if (_applicationLifetimeManager != null)
      {
        // Once a manager exists it answers; the static fallback below is used only before
        // SetContainerForm.
        return _applicationLifetimeManager.GetSupportedLanguages();
      }
      // After invoking SetContainerForm(), always use the line above.
      return StandAloneBusinessObject.StandAloneBusinessObjectImpl.StaticGetSupportedLanguages(HostRuntimeInformation);
    }

    public int GetInitialLanguage()
    {
      // Method is also called when DTM was not initialized.
      //
      // _applicationLifetimeManager.GetDirectlyInitializedLanguage()  <-- This only returns the language if the 
      //                                                                   DTM was loaded  
      // _applicationLifetimeManager.GetInitialLanguage()              <-- This method raises an exception if DTM 
      //                                                                   was not loaded
      if (_applicationLifetimeManager != null)
      {
        return _applicationLifetimeManager.GetInitialLanguage();
      }

      // Before SetContainerForm the initial language is chosen from the statically determined
      // supported languages.
      return StandAloneBusinessObject.StandAloneBusinessObjectImpl.GetInitialLanguage(StandAloneBusinessObject.StandAloneBusinessObjectImpl.StaticGetSupportedLanguages(HostRuntimeInformation));
    }

    public int GetLanguage()
    {
      // Unlike GetInitialLanguage there is no fallback here, so a manager must exist.
      return _applicationLifetimeManager.GetLanguage();
    }

    public event MenuDataChangedDelegate MenuDataChanged;

    public EUserCapabilities UserCapabilities
    {
      // Both accessors require a manager.
      get { return _applicationLifetimeManager.UserCapabilities; }
      set { _applicationLifetimeManager.UserCapabilities = value; }
    }

    public event UserCapabilitiesChangedDelegate UserCapabilitiesChanged;

    public event ShowProgressDelegate ShowProgress;

    public event EventHandler HideProgress;

    public event EventHandler ResetContainer;

    public event EventHandler DtmCreated;

    public bool SaveRequired
    {
      get
      {
        // Reports false before SetContainerForm because no configuration exists yet.
        if (_hostRuntimeConfiguration != null)
          return _hostRuntimeConfiguration.IsDirty;
        else
          return false;
      }
    }


    public void Sequence_Terminate(SequenceContext context)
    {
      StartSequence(context, RunTerminate, new object[0]);
    }

    [SequenceImplementationFound]
    private void RunTerminate(SequenceContext context)
    {
      // Resume points: 1 after releasing services, 2 after terminating the application.
      EnterSequence(context, 2);

      int position = context.ExecutionPosition;
      if (position == 0)
      {
        BreakIfRequested(context);
        DbC.AssertCurrentThreadIsGuiThread(this);

        // Entered from any state; the previous state is not checked.
        _hostState = HostStateEnum.Terminating;
        // Without a manager, position stays 0, both blocks below are skipped and the host goes
        // straight to Terminated.
        if (_applicationLifetimeManager != null)
        {
          Sequence_ReleaseServices(context.NewChild());
          if (Suspend(context, 1))
            return;
          // Setting the local lets the next block run in this same call when the child did not
          // suspend; on re-entry the position comes from the context.
          position = 1;
        }
        else
        {
          Log.Debug(this, "No need to terminate application: no application loaded");
        }
      }

      if (position == 1)
      {
        BreakIfRequested(context);
        DbC.AssertCurrentThreadIsGuiThread(this);
        Log.Debug(this, "Terminate application");
        // The manager's termination starts only after all services have been released.
        _applicationLifetimeManager.Sequence_Terminate(context.NewChild());
        if (Suspend(context, 2))
          return;
        position = 2;
      }

      if (position == 2)
      {
        BreakIfRequested(context);
        DbC.AssertCurrentThreadIsGuiThread(this);
        Log.Debug(this, "Application terminated");
      }

      // Guards against the state having been changed while the children were running.
      DbC.Assert(this, _hostState == HostStateEnum.Terminating, "Wrong hostState transition: Host must be in State.Terminating");
      _hostState = HostStateEnum.Terminated;
      LeaveSequence(context);
    }

    public void Sequence_ReleaseServices(SequenceContext context)
    {
      StartSequence(context, RunReleaseServices, new object[0]);
    }

    [SequenceImplementationFound]
    private void RunReleaseServices(SequenceContext context)
    {
      ArrayList requiredServices = null;
      int index = 0;
      EnterSequence(context, 1);

      // On re-entry the index is popped first and the list second, the reverse of the push order
      // further down.
      if (context.ExecutionPosition != 0)
      {
        index = (int)context.PopObject();
        requiredServices = (ArrayList)context.PopObject();

        BreakIfRequested(context);
        DbC.AssertCurrentThreadIsGuiThread(this);
        // Each release must have succeeded before moving on to the next entry.
        DbC.AssertResponseSuccess(this, context);
        index++;
      }
      else
      {
        BreakIfRequested(context);
        DbC.RequireParameterNotNull(this, context);

        // Nothing to release, or a fatal error has occurred: the sequence finishes without any
        // child, and recorded services are then left unreleased.
        if (HadFatalError || _requiredServices == null || _requiredServices.Count <= 0)
        {
          LeaveSequence(context);
          return;
        }

        // Only alias and type pairs are copied. The member list is cleared before any release, so
        // later RunReleaseService calls for these entries fail their Require, and new requests
        // made meanwhile do not disturb this loop.
        requiredServices = new ArrayList(_requiredServices.Count);
        foreach (RequiredServiceInformation serviceInfo in _requiredServices)
        {
          requiredServices.Add(new object[] { serviceInfo.PortAlias, serviceInfo.Type });
        }

        _requiredServices.Clear();
      }

      // With three entries the loop suspends once per release; on re-entry index 0 is popped,
      // raised to 1, and the loop goes on with entry 1.
      while (index < requiredServices.Count)
      {
        object[] portAliasTypePair = (object[])requiredServices[index];
        string portAlias = (string)portAliasTypePair[0];
        Type type = (Type)portAliasTypePair[1];
        // Released directly through the business object rather than through RunReleaseService,
        // since the member list is already empty.
        _applicationLifetimeManager.StandAloneBusinessObject.Sequence_ReleaseService(context.NewChild(), portAlias, type);
        if (Suspend(context, 1))
        {
          // The list is pushed first and the index second, matching the pop order on re-entry.
          context.PushObject(requiredServices);
          context.PushObject(index);
          return;
        }

        BreakIfRequested(context);
        DbC.AssertCurrentThreadIsGuiThread(this);

        DbC.AssertResponseSuccess(this, context);
        index++;
      }
      LeaveSequence(context);
    }

    public void Sequence_ReleaseService(SequenceContext context, string portAlias, Type type)
    {
      StartSequence(context, RunReleaseService, new object[] { portAlias, type });
    }

    [SequenceImplementationFound]
    private void RunReleaseService(SequenceContext context)
    {
      string portAlias = (string)context.SequenceParameters[0];
      Type type = (Type)context.SequenceParameters[1];
      EnterSequence(context, 1);

      if (context.ExecutionPosition == 0)
      {
        BreakIfRequested(context);
        DbC.RequireParameterNotNull(this, context);

        // The entry must exist, so releasing the same alias and type twice fails here.
        RequiredServiceInformation requiredService = GetServiceServer(portAlias, type);
        DbC.Require(this, requiredService != null, "Service already released: " + portAlias);

        // Removed before the response arrives, so the entry is gone even if the release later
        // fails its assertion.
        _requiredServices.Remove(requiredService);
        _applicationLifetimeManager.StandAloneBusinessObject.Sequence_ReleaseService(context.NewChild(), portAlias, type);
        if (Suspend(context, 1))
          return;
      }

      BreakIfRequested(context);
      DbC.AssertCurrentThreadIsGuiThread(this);
      DbC.AssertResponseSuccess(this, context);
      LeaveSequence(context);
    }

    public void ProvokeFatalError()
    {
      DbC.AssertCurrentThreadIsGuiThread(this);
      // Goes through the same path as a real fatal error, using the client id "TestEnvrionment".
      _applicationLifetimeManager_OnFatalError("TestEnvrionment", new CoDIAException("Artificially generated error"));
    }

    private void _applicationLifetimeManager_OnFatalError(string clientId, CoDIAException reason)
    {
      DbC.AssertCurrentThreadIsGuiThread(this);

      // Taken before the field is overwritten, so only the first error is passed to the handler as
      // the first one.
      bool isFirstFatalError = !HadFatalError;
      _fatalError = reason;

      // The reason becomes the inner exception, so the handler sees both the generic message and
      // the original cause.
      Exception ex = new InvalidOperationException(
        "Fatal error occured. The device application cannot be recovered and will be terminated.", reason);
      // ContainerControl requires that the container is a Control.
      _container.ExceptionsHandler.ProcessExceptionHandling(ContainerControl, MethodInfo.GetCurrentMethod(), ex, isFirstFatalError, false);
      // Derived hosts are notified after the exception handler has run.
      FatalErrorNotification(clientId, reason);
    }

    /// <summary>
    /// Does nothing by default; override to react to fatal errors.
    /// </summary>
    protected virtual void FatalErrorNotification(string clientId, CoDIAException reason)
    {
    }

    public void Dispose()
    {
      Dispose(true);
      // Set only after Dispose(true) returns, so IsDisposed is still false while a derived Dispose
      // runs.
      _isDisposed = true;
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Disposes internal members.
    /// Inheriting classes must dispose their specific members.
    /// </summary>
    /// <param name="disposing"></param>
    protected virtual void Dispose(bool disposing)
    {
      // With disposing false nothing is released.
      if (disposing)
      {
        if (_applicationLifetimeManager != null)
        {
          _applicationLifetimeManager.Dispose();
          // Cleared so a second Dispose skips the manager; SaveRequired and the null checks
          // elsewhere then behave as they did before SetContainerForm.
          _applicationLifetimeManager = null;
        }
      }
    }

    protected RequiredServiceInformation GetServiceServer(string portAlias, Type type)
    {
      foreach (RequiredServiceInformation requiredService in _requiredServices)
      {
        // Linear search matching both alias and type, so the same alias with different service
        // types gives separate entries.
        if (requiredService.PortAlias == portAlias && requiredService.Type == type)
          return requiredService;
      }
      return null;
    }

    /// <summary>
    /// Requests the Data Access Server from the running application.
    /// Must not be a web service, otherwise the application will not be able
    /// to use the services from other threads.
    /// </summary>
    /// <param name="portAlias">the alias opf the port the service is assigned to</param>
    public void Sequence_RequestDAService(SequenceContext context, string portAlias)
    {
      StartSequence(context, RunRequestDAService, new object[] { portAlias });
    }

    [SequenceImplementationFound]
    private void RunRequestDAService(SequenceContext context)
    {
      string portAlias = (string)context.SequenceParameters[0];
      EnterSequence(context, 1);

      if (context.ExecutionPosition == 0)
      {
        BreakIfRequested(context);
        // Allows only one data access server per port alias.
        RequiredServiceInformation requiredService = GetServiceServer(portAlias, typeof(IDataAccessServer));
        DbC.Require(this, requiredService == null, "Service already existant");

        // The client the application receives is wrapped twice: once in a proxy from
        // GuiThreadProxyFactory and then in GuiThreadProxyingDaClient.
        DataAccessClient daClientRealObject = new DataAccessClient();
        IDataAccessClient daClient = (IDataAccessClient) GuiThreadProxyFactory.CreateProxy(daClientRealObject, typeof(IDataAccessClient));
        GuiThreadProxyingDaClient daClientProxy = new GuiThreadProxyingDaClient(daClient);
        _applicationLifetimeManager.StandAloneBusinessObject.Sequence_RequestService(context.NewChild(), portAlias, typeof(IDataAccessServer), daClientProxy);
        if (Suspend(context, 1))
          return;
      }

      BreakIfRequested(context);
      DbC.AssertCurrentThreadIsGuiThread(this);
      DbC.AssertResponseSuccess(this, context);
      // notice the AbstractService on this level
      IDataAccessServer daServer = (IDataAccessServer) context.ExecutionResult.Result.ToObject();

      // store the connection for automatic release in Terminate
      _requiredServices.Add(new RequiredServiceInformation(portAlias, daServer, typeof(IDataAccessServer)));

      // The entry added just above is what RunReleaseServices later releases at termination.
      context.SetSequenceResult(CoDIAException.Success, daServer);
      LeaveSequence(context);
    }

    /// <summary>
    /// Requests a Base Subscription Server from the running application.
    /// Must not be a web service, otherwise the application will not be able
    /// to use the services from other threads.
    /// </summary>
    /// <param name="portAlias">the alias opf the port the service is assigned to</param>
    public void Sequence_RequestBSService(SequenceContext context, string portAlias, IBaseSubscriptionClient clientReal)
    {
      StartSequence(context, RunRequestBSService, new object[] { portAlias, clientReal });
    }

    [SequenceImplementationFound]
    private void RunRequestBSService(SequenceContext context)
    {
      string portAlias = (string)context.SequenceParameters[0];
      IBaseSubscriptionClient clientReal = (IBaseSubscriptionClient)context.SequenceParameters[1];
      EnterSequence(context, 1);

      if (context.ExecutionPosition == 0)
      {
        BreakIfRequested(context);
        // Allows only one base subscription server per port alias.
        DbC.Require(this, GetServiceServer(portAlias, typeof(IBaseSubscriptionServer)) == null, "Service already existant");

        // Unlike the data access request, the caller supplies the real client, which is wrapped in
        // the proxy and then in GuiThreadProxyingBsClient.
        IBaseSubscriptionClient bsClient = (IBaseSubscriptionClient) GuiThreadProxyFactory.CreateProxy(clientReal, typeof(IBaseSubscriptionClient));
        GuiThreadProxyingBsClient bsClientProxy = new GuiThreadProxyingBsClient(bsClient);
        _applicationLifetimeManager.StandAloneBusinessObject.Sequence_RequestService(context.NewChild(), portAlias, typeof(IBaseSubscriptionServer), bsClientProxy);
        if (Suspend(context, 1))
          return;
      }

      BreakIfRequested(context);
      DbC.AssertCurrentThreadIsGuiThread(this);
      DbC.AssertResponseSuccess(this, context);
      // notice the AbstractService on this level
      IBaseSubscriptionServer bsServer = (IBaseSubscriptionServer) context.ExecutionResult.Result.ToObject();

      // store the connection for automatic release in Terminate
      _requiredServices.Add(new RequiredServiceInformation(portAlias, bsServer, typeof(IBaseSubscriptionServer)));
      // As with the data access server, the stored entry lets termination release this connection.
      context.SetSequenceResult(CoDIAException.Success, bsServer);
      LeaveSequence(context);
    }

    /** @brief Capsulates calls the Container in GUI Thread context */
    public void Sequence_ShowInputDialog(SequenceContext context, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
    {
      StartSequence(context, RunShowInputDialog, new object[] { text, caption, buttons, icon, defaultButton });
    }

    [SequenceImplementationFound]
    private void RunShowInputDialog(SequenceContext context)
    {
      string text = (string)context.SequenceParameters[0];
      string caption = (string)context.SequenceParameters[1];
      MessageBoxButtons buttons = (MessageBoxButtons)context.SequenceParameters[2];
      MessageBoxIcon icon = (MessageBoxIcon)context.SequenceParameters[3];
      MessageBoxDefaultButton defaultButton = (MessageBoxDefaultButton)context.SequenceParameters[4];
      EnterSequence(context, 1);

      if (context.ExecutionPosition == 0)
      {
        BreakIfRequested(context);
        // The container shows the dialog and receives this host; no result is set at this level.
        Container.Sequence_ShowInputDialog(context.NewChild(), this, text, caption, buttons, icon, defaultButton);
        if (Suspend(context, 1))
          return;
      }

      BreakIfRequested(context);
      LeaveSequence(context);
    }

    /** @brief Capsulates calls the Container in GUI Thread context */
    public void Sequence_ShowErrorMessage(SequenceContext context, string text, string caption, MessageBoxIcon icon)
    {
      StartSequence(context, RunShowErrorMessage, new object[] { text, caption, icon });
    }

    [SequenceImplementationFound]
    private void RunShowErrorMessage(SequenceContext context)
    {
      string text = (string)context.SequenceParameters[0];
      string caption = (string)context.SequenceParameters[1];
      MessageBoxIcon icon = (MessageBoxIcon)context.SequenceParameters[2];
      EnterSequence(context, 1);

      if (context.ExecutionPosition == 0)
      {
        BreakIfRequested(context);
        // The container shows the message and receives this host; no result is set at this level.
        Container.Sequence_ShowErrorMessage(context.NewChild(), this, text, caption, icon);
        if (Suspend(context, 1))
          return;
      }

      BreakIfRequested(context);
      LeaveSequence(context);
    }

    /** @brief Capsulates calls the Container in GUI Thread context */
    public void Sequence_OpenGui(SequenceContext context, ControlInformation controlInfo, FunctionInstanceHandle handle)
    {
      StartSequence(context, RunOpenGui, new object[] { controlInfo, handle });
    }

    [SequenceImplementationFound]
    private void RunOpenGui(SequenceContext context)
    {
      ControlInformation controlInfo = (ControlInformation)context.SequenceParameters[0];
      FunctionInstanceHandle handle = (FunctionInstanceHandle)context.SequenceParameters[1];
      EnterSequence(context, 1);

      if (context.ExecutionPosition == 0)
      {
        BreakIfRequested(context);
        // The container opens the GUI for the given handle; this host only waits for the child to
        // finish.
        Container.Sequence_OpenGui(context.NewChild(), this, controlInfo, handle);
        if (Suspend(context, 1))
          return;
      }

      BreakIfRequested(context);
      LeaveSequence(context);
    }

    /** @brief Capsulates calls the Container in GUI Thread context */
    public void Sequence_CloseGui(SequenceContext context, ControlInformation controlInfo, FunctionInstanceHandle handle)
    {
      StartSequence(context, RunCloseGui, new object[] { controlInfo, handle });
    }

    [SequenceImplementationFound]
    private void RunCloseGui(SequenceContext context)
    {
      ControlInformation controlInfo = (ControlInformation)context.SequenceParameters[0];
      FunctionInstanceHandle handle = (FunctionInstanceHandle)context.SequenceParameters[1];
      EnterSequence(context, 1);

      if (context.ExecutionPosition == 0)
      {
        BreakIfRequested(context);
        // The container closes the GUI for the given handle; this host only waits for the child to
        // finish.
        Container.Sequence_CloseGui(context.NewChild(), this, controlInfo, handle);
        if (Suspend(context, 1))
          return;
      }

      BreakIfRequested(context);
      LeaveSequence(context);
    }

    public void RaiseUserCapabilitiesChanged(EUserCapabilities caps)
    {
      if (UserCapabilitiesChanged != null)
        UserCapabilitiesChanged(this, new UserCapabilitiesValueEventArgs(caps));
    }

    public void RaiseDirtyNotification(bool isDirty)
    {
      if (DirtyNotification != null)
        DirtyNotification(this, new DirtyNotificationEventArgs(isDirty));
    }

    public void RaiseHideProgress()
    {
      if (HideProgress != null)
        HideProgress(this, EventArgs.Empty);
    }

    public void RaiseShowProgress(string title, int min, int max, int current)
    {
      // The values are passed through unchanged; any range checks are up to the subscribers.
      if (ShowProgress != null)
        ShowProgress(this, new ShowProgressEventArgs(title, min, max, current));
    }

    public void RaiseMenuDataChanged(PrireLin.DataTypes.MenuDescriptor[] descriptor, PrireLin.DataTypes.FunctionDescriptor[] functions)
    {
      if (MenuDataChanged != null)
        MenuDataChanged(this, new MenuDataChangedEventArgs(descriptor, functions));
    }

    public void RaiseFunctionFinished(FunctionInstanceHandle functionHandle, FunctionResult functionResult)
    {
      // Only bookkeeping; removing a handle that is not present leaves the HybridDictionary
      // unchanged without throwing.
      _runningFunctions.Remove(functionHandle);
    }
  } // HostBase
}
