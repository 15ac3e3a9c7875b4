/*
 * Gives the framework a device model whose offline dataset and online device model each hold a
 * Settings container with a device IP address, and routes communication through an Ethernet tunnel
 * addressed by that IP. Each lifecycle sequence has the same three parts: the overridden entry
 * method checks the SequenceContext, stores a SequenceFunction delegate to a proxy in it and
 * starts the coroutine runner. The proxy then unpacks the stored parameters and calls the matching
 * Impl method. Only module activation does real work: it may replace the offline IP address with a
 * value from the current user's registry. Open, close and transaction requests are wrapped in
 * tunnel objects that carry the IP address from the online model or the offline dataset.
 */
using System;

using BrinoLin.Frameworks.DeviceApplicationModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using CoDIA;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;


using PrireLin.Services.Application.StartStopServerService;

using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.ProtocolSpecific.Ethernet;
using PrireLin.Services.Application.Licensing.LicensingService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.BaseModules;
using BrinoLin.Infrastructure.Exceptions;

using Briririx.ZenraFenComm.DeviceModel.Structure;

namespace Briririx.ZenraFenComm.DeviceModel
{
  /// <summary>
  /// Provides an interface to a device/machine including a dataset and communication services.
  /// This port is used when the device/machine described by the model or replaced device/machine is online.
  /// </summary>
  [RequiredService("HostData", typeof(IBaseSubscriptionServer))] // Dataset for offline configuration of the DTM
  [RequiredService("Messaging", typeof(IMessagingServer))] 
  [RequiredService("FunctionManager", typeof(IBaseSubscriptionServer))] 
  [OptionallyRequiredService("Licensing", typeof(ILicensingServer))]  
  [OptionallyRequiredService("Licensing", typeof(IBaseSubscriptionServer))]  
  [RequiredService("FunctionManager", typeof(IFunctionExecutionServer))]

  [OptionallyDynamicRequiredService("ParametersAdapter", typeof(IStartStopServerServer))]
  [DynamicRequiredService("Communication", typeof(IDeviceModelCommunicationServer))]
  [DynamicRequiredService("PassthroughCommunication", typeof(IDeviceModelCommunicationServer))]
  [DynamicRequiredService("Communication", typeof(IDeviceParameterMonitoringServer))]

  public class StaticMainPort : DeviceModelStaticMainPortBase
  {
    /// <summary>
    /// Provides read-only access to the replaced/offline dataset (shortcut).
    /// </summary>
    public SystemOfflineDeviceModel Dataset { get { return base.Dataset as SystemOfflineDeviceModel; } }

    /// <summary>
    /// Provides read-only access to the device/online dataset (shortcut).
    /// </summary>
    public SystemOnlineDeviceModel OnlineDeviceModel { get { return base.OnlineDeviceModel as SystemOnlineDeviceModel; } }


    /// <summary>
    /// Defines which class will be used for the dataset (Datamodel = Dataset + Online Device Model).
    /// </summary>
    public StaticMainPort() : base(typeof(SystemOnlineDeviceModel)) { }


    /// <summary>
    /// Called during Initialization(). This gives you the opportunity to modify 
    /// the dataset after either creation or persistence has been set. 
    /// If persistence is being set this method is not called. 
    /// </summary>
    protected override void Initialize()
    {
    }

    /// <summary>
    /// Retrieves references to the services this module requires.
    /// The container is NOT available before the application has been properly initialized. 
    /// </summary>
    protected override void InitializeServicesRequest(RequiredServices requiredServices)
    {
      base.InitializeServicesResponse();
    }



    /// <summary>
    /// Called when the dataset's persistence is set; the help file name is written after the base
    /// handling on every call, so any help file name loaded with the dataset is replaced by the
    /// value built here.
    /// </summary>
    public override void OnPersistenceSet()
    {
      // The base handling runs first, so the assignment below is the last write to HelpFileName in
      // this method.
      base.OnPersistenceSet();

      // Builds the help file name as a localized string from the
      // "ZenraFenComm.DeviceModel.Strings" resource set and the "HELPFILE" key, with a literal PDF
      // file name passed alongside; the empty object array supplies no format arguments.
      this.Dataset.EnvironmentInformation.HelpFileName.Value = new LocalizedStringValue("ZenraFenComm.DeviceModel.Strings", "HELPFILE", "084ccc31-5aed-455d-8adc-397cf341c277", "tdoct0919_eng.pdf", "Filename of help file", new object[] { });
    }

    #region Sequence_ActivateModule
    /// <summary>
    /// The delegate that Sequence_ActivateModule stores in the context points to this proxy, and
    /// the coroutine runner calls it; the proxy only forwards the context to the Impl method,
    /// because this sequence takes no arguments.
    /// </summary>
    [SequenceImplementationFound()]
    private void Sequence_ActivateModule_Proxy_AF6F4F54(SequenceContext context)
    {
      object[] parameters = context.SequenceParameters;
      Sequence_ActivateModule_Impl_AF6F4F54(context);
    }

    /// <summary>
    /// Entry point for module activation; the other sequence entry points below follow the same
    /// pattern, differing only in their proxy and their parameter array. The actual work happens
    /// later, when CoRoutine.ExecuteSequence calls the proxy through the delegate.
    /// </summary>
    protected override void Sequence_ActivateModule(SequenceContext context)
    {
      BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction function = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_ActivateModule_Proxy_AF6F4F54);
      // A null context is replaced by a fresh one so the sequence can still start; that context is
      // local, so in this case the caller cannot read its state or result afterwards.
      if (context == null)
      {
        context = new SequenceContext();
      }
      // A context whose sequence has finished and been disposed cannot be reused; the caller must
      // pass a new context or null.
      if (context.IsDisposed())
      {
        throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      }
      // The runner gets the function to execute from the context information, so the delegate must
      // be stored here before ExecuteSequence is called.
      context.ContextInformation.SequenceFunction = function;
      object[] parameters = new object[] { };
      // Starts the coroutine with an empty parameter array, matching a proxy that reads no
      // arguments.
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
    }

    private void Sequence_ActivateModule_Impl_AF6F4F54(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
    {
      // The body is a single step, so only ExecutionPosition 0 runs it: a negative position means
      // the sequence was never started, and a positive one is rejected further down as already
      // finished.
      if (context.ExecutionPosition < 0)
      {
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
      }
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      // this is the start of sequence execution
      // process the sequence from this point
      if (context.ExecutionPosition > 0)
      {
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
      }

      // Lets the framework's automatic-breakpoint diagnostics stop an attached debugger at the
      // start of the sequence body whenever ProcessAtomaticBreak returns true for this context.
      if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }

      string registryFolderpath;
      Microsoft.Win32.RegistryKey adm2Key;
      string currentIpAddress;
      string registryIpAddress;
      // this is the start of method implementation

      if (ModuleConfig.Contains("RegistryOverridePath"))
      {
        // Reads the registry path from the module configuration only when the
        // "RegistryOverridePath" entry exists; without that entry the dataset is left as it is.
        registryFolderpath = GetConfigAttribute("RegistryOverridePath");

        // The path is opened under HKEY_CURRENT_USER; OpenSubKey with a single argument opens the
        // key read-only and returns null if the key does not exist.
        adm2Key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(registryFolderpath);

        // If the configured key is missing, nothing is logged and the dataset IP address keeps its
        // current value.
        if (adm2Key != null)
        {
          // Use online settings or replaced device settings if nothing in the registry (but registry is available)
          currentIpAddress = Dataset.Settings.IpAddress.Value;
          // The current dataset value is used as the default, so a missing "IpAddress" value gives
          // two equal strings and no change; Convert.ToString also turns a non-string registry
          // value into text before the comparison.
          registryIpAddress = Convert.ToString(adm2Key.GetValue("IpAddress", currentIpAddress));

          // The strings are compared with ordinal equality; for example, dataset "A" with registry
          // "B" leads to a warning log and an overwrite with "B", while a registry value of "A"
          // causes neither.
          if (registryIpAddress != currentIpAddress)
          {
            Log.Warn(this, "Read device IP address from registry: " + registryIpAddress, null);

            // Dirty notification is turned off around the write, so the persistence manager does
            // not report this registry-driven change as a modification of the dataset.
            this.ModuleDatasetManager.PersistenceManager.DisableDirtyNotification();

            // Set dataset to registry data
            Dataset.Settings.IpAddress.Value = registryIpAddress;

            // Turns dirty notification back on right after the single write, so later edits to the
            // dataset are reported again.
            this.ModuleDatasetManager.PersistenceManager.EnableDirtyNotification();
          }

          // Close registry
          adm2Key.Close();
        }
      }

      // Marks the sequence finished; unlike DeviceIdentification and IsDeviceDataChanged, this
      // body sets no sequence result on the context.
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
      // this is the end of method implementation
    }
    #endregion

    #region Sequence_DeactivateModule
    /// <summary>
    /// Proxy for the deactivation sequence; it forwards only the context, because the entry method
    /// stores an empty parameter array.
    /// </summary>
    [SequenceImplementationFound()]
    private void Sequence_DeactivateModule_Proxy_BFDE6385(SequenceContext context)
    {
      object[] parameters = context.SequenceParameters;
      Sequence_DeactivateModule_Impl_BFDE6385(context);
    }

    /// <summary>
    /// Same entry pattern as Sequence_ActivateModule, with the delegate pointing to the
    /// deactivation proxy.
    /// </summary>
    protected override void Sequence_DeactivateModule(SequenceContext context)
    {
      BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction function = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_DeactivateModule_Proxy_BFDE6385);
      if (context == null)
      {
        context = new SequenceContext();
      }
      if (context.IsDisposed())
      {
        throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      }
      context.ContextInformation.SequenceFunction = function;
      object[] parameters = new object[] { };
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
    }

    /// <summary>
    /// The body only moves through the position checks, the optional debugger break and the Running
    /// and Finished states; module deactivation does no other work here.
    /// </summary>
    private void Sequence_DeactivateModule_Impl_BFDE6385(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
    {
      if (context.ExecutionPosition < 0)
      {
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
      }
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      // this is the start of sequence execution
      // process the sequence from this point
      if (context.ExecutionPosition > 0)
      {
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
      }

      if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }

      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }
    #endregion



    #region Sequence_ActivateOfflineServices
    /// <summary>
    /// Proxy for activating the offline services; it passes only the context on to the Impl method.
    /// </summary>
    [SequenceImplementationFound()]
    private void Sequence_ActivateOfflineServices_Proxy_8EDB8717(SequenceContext context)
    {
      object[] parameters = context.SequenceParameters;
      Sequence_ActivateOfflineServices_Impl_8EDB8717(context);
    }

    /// <summary>
    /// Same entry pattern as the other sequences, with no parameters.
    /// </summary>
    protected override void Sequence_ActivateOfflineServices(SequenceContext context)
    {
      BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction function = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_ActivateOfflineServices_Proxy_8EDB8717);
      if (context == null)
      {
        context = new SequenceContext();
      }
      if (context.IsDisposed())
      {
        throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      }
      context.ContextInformation.SequenceFunction = function;
      object[] parameters = new object[] { };
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
    }

    /// <summary>
    /// Runs the standard position and state handling only; no offline service is started here.
    /// </summary>
    private void Sequence_ActivateOfflineServices_Impl_8EDB8717(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
    {
      if (context.ExecutionPosition < 0)
      {
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
      }
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      // this is the start of sequence execution
      // process the sequence from this point
      if (context.ExecutionPosition > 0)
      {
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
      }

      if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }

      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }
    #endregion

    #region Sequence_DeactivateOfflineServices
    /// <summary>
    /// Proxy for deactivating the offline services; it passes only the context.
    /// </summary>
    [SequenceImplementationFound()]
    private void Sequence_DeactivateOfflineServices_Proxy_2764A58A(SequenceContext context)
    {
      object[] parameters = context.SequenceParameters;
      Sequence_DeactivateOfflineServices_Impl_2764A58A(context);
    }

    /// <summary>
    /// Same entry pattern, with the delegate pointing to the offline-services deactivation proxy.
    /// </summary>
    protected override void Sequence_DeactivateOfflineServices(SequenceContext context)
    {
      BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction function = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_DeactivateOfflineServices_Proxy_2764A58A);
      if (context == null)
      {
        context = new SequenceContext();
      }
      if (context.IsDisposed())
      {
        throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      }
      context.ContextInformation.SequenceFunction = function;
      object[] parameters = new object[] { };
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
    }

    /// <summary>
    /// Runs only the standard position and state handling for the sequence.
    /// </summary>
    private void Sequence_DeactivateOfflineServices_Impl_2764A58A(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
    {
      if (context.ExecutionPosition < 0)
      {
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
      }
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      // this is the start of sequence execution
      // process the sequence from this point
      if (context.ExecutionPosition > 0)
      {
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
      }

      if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }

      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }
    #endregion

    #region Sequence_DeviceIdentification
    /// <summary>
    /// Unlike the parameterless proxies, this one needs its arguments back from the context before
    /// it can call the Impl method.
    /// </summary>
    [SequenceImplementationFound()]
    private void Sequence_DeviceIdentification_Proxy_76A5F092(SequenceContext context)
    {
      object[] parameters = context.SequenceParameters;
      // The arguments are read by index in the order the entry method packed them: communication
      // server, connection count, open parameters. Because the int is unboxed directly, the second
      // slot must hold a boxed int or an InvalidCastException is thrown.
      Sequence_DeviceIdentification_Impl_76A5F092(context, (PrireLin.Frameworks.DataObjects.Communication.IExplicitDataObjectCommunicationServer)parameters[0], (int)parameters[1], (BrinoLin.Services.Application.Communication.CommunicationManagementService.OpenRequestParameters)parameters[2]);
    }

    /// <summary>
    /// The three arguments cannot be passed to the delegate directly, so they travel inside the
    /// sequence parameter array; if this signature changes, the array below and the casts in the
    /// proxy must change together.
    /// </summary>
    public override void Sequence_DeviceIdentification(SequenceContext context, PrireLin.Frameworks.DataObjects.Communication.IExplicitDataObjectCommunicationServer explicitComm, int numberOfOpenConnections, BrinoLin.Services.Application.Communication.CommunicationManagementService.OpenRequestParameters parameters)
    {
      BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction function = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_DeviceIdentification_Proxy_76A5F092);
      if (context == null)
      {
        context = new SequenceContext();
      }
      if (context.IsDisposed())
      {
        throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      }
      context.ContextInformation.SequenceFunction = function;
      // The element order here sets the indexes that the proxy uses in its casts.
      object[] sequenceParameters = new object[] { explicitComm, numberOfOpenConnections, parameters };
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, sequenceParameters);
    }

    /// <summary>
    /// Reports CoDIAException.Success as the sequence result without reading any of its arguments
    /// or contacting the device, so identification succeeds whenever the body runs.
    /// </summary>
    private void Sequence_DeviceIdentification_Impl_76A5F092(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, PrireLin.Frameworks.DataObjects.Communication.IExplicitDataObjectCommunicationServer explicitComm, int numberOfOpenConnections, BrinoLin.Services.Application.Communication.CommunicationManagementService.OpenRequestParameters parameters)
    {
      if (context.ExecutionPosition < 0)
      {
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
      }
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      // this is the start of sequence execution
      // process the sequence from this point
      if (context.ExecutionPosition > 0)
      {
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
      }

      if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }

      // this is the start of method implementation
      context.SetSequenceResult(CoDIAException.Success);

      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
      // this is the end of method implementation
    }
    #endregion

    #region Sequence_ActivateOnlineServices
    /// <summary>
    /// Proxy for activating the online services; it forwards only the context.
    /// </summary>
    [SequenceImplementationFound()]
    private void Sequence_ActivateOnlineServices_Proxy_D7EA5A28(SequenceContext context)
    {
      object[] parameters = context.SequenceParameters;
      Sequence_ActivateOnlineServices_Impl_D7EA5A28(context);
    }

    /// <summary>
    /// Same entry pattern, with an empty parameter array.
    /// </summary>
    protected override void Sequence_ActivateOnlineServices(SequenceContext context)
    {
      BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction function = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_ActivateOnlineServices_Proxy_D7EA5A28);
      if (context == null)
      {
        context = new SequenceContext();
      }
      if (context.IsDisposed())
      {
        throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      }
      context.ContextInformation.SequenceFunction = function;
      object[] parameters = new object[] { };
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
    }

    /// <summary>
    /// Runs only the standard position and state handling; no online service is started here.
    /// </summary>
    private void Sequence_ActivateOnlineServices_Impl_D7EA5A28(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
    {
      if (context.ExecutionPosition < 0)
      {
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
      }
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      // this is the start of sequence execution
      // process the sequence from this point
      if (context.ExecutionPosition > 0)
      {
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
      }

      if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }

      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }
    #endregion

    #region Sequence_DeactivateOnlineServices
    /// <summary>
    /// Proxy for deactivating the online services; it forwards only the context.
    /// </summary>
    [SequenceImplementationFound()]
    private void Sequence_DeactivateOnlineServices_Proxy_81F619CF(SequenceContext context)
    {
      object[] parameters = context.SequenceParameters;
      Sequence_DeactivateOnlineServices_Impl_81F619CF(context);
    }

    /// <summary>
    /// Same entry pattern, with the delegate pointing to the online-services deactivation proxy.
    /// </summary>
    protected override void Sequence_DeactivateOnlineServices(SequenceContext context)
    {
      BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction function = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_DeactivateOnlineServices_Proxy_81F619CF);
      if (context == null)
      {
        context = new SequenceContext();
      }
      if (context.IsDisposed())
      {
        throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      }
      context.ContextInformation.SequenceFunction = function;
      object[] parameters = new object[] { };
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
    }

    /// <summary>
    /// Runs only the standard position and state handling for the sequence.
    /// </summary>
    private void Sequence_DeactivateOnlineServices_Impl_81F619CF(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
    {
      if (context.ExecutionPosition < 0)
      {
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
      }
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      // this is the start of sequence execution
      // process the sequence from this point
      if (context.ExecutionPosition > 0)
      {
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
      }

      if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }

      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }
    #endregion



    /// <summary>
    /// Copies only the IP address from the offline dataset to the online model; the Tag setting is
    /// not copied. Until this runs, the request builders below that read the online model use
    /// whatever IP address it held before.
    /// </summary>
    public override void CopyCommunicationSettingsFromOfflineToOnlineDeviceModel()
    {
      this.OnlineDeviceModel.Settings.IpAddress.Value = this.Dataset.Settings.IpAddress.Value;
    }

    #region Sequence_IsDeviceDataChanged
    /// <summary>
    /// Proxy for the data-comparison sequence; it forwards only the context.
    /// </summary>
    [SequenceImplementationFound()]
    private void Sequence_IsDeviceDataChanged_Proxy_269566D3(SequenceContext context)
    {
      object[] parameters = context.SequenceParameters;
      Sequence_IsDeviceDataChanged_Impl_269566D3(context);
    }

    /// <summary>
    /// Same entry pattern; the result is delivered through the context rather than as a return
    /// value.
    /// </summary>
    protected override void Sequence_IsDeviceDataChanged(SequenceContext context)
    {
      BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction function = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_IsDeviceDataChanged_Proxy_269566D3);
      if (context == null)
      {
        context = new SequenceContext();
      }
      if (context.IsDisposed())
      {
        throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      }
      context.ContextInformation.SequenceFunction = function;
      object[] parameters = new object[] { };
      BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
    }

    /// <summary>
    /// The body has a single path, so every run reports Success with EDeviceDataState.Equal,
    /// whatever the device or the dataset holds.
    /// </summary>
    private void Sequence_IsDeviceDataChanged_Impl_269566D3(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
    {
      if (context.ExecutionPosition < 0)
      {
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
      }
      context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
      // this is the start of sequence execution
      // process the sequence from this point
      if (context.ExecutionPosition > 0)
      {
        throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
      }

      if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
      {
        System.Diagnostics.Debugger.Break();
      }

      // The second argument goes into the sequence result next to the status code, and it is where
      // the caller finds the comparison outcome.
      context.SetSequenceResult(CoDIAException.Success , DeviceModelStaticMainPortBase.EDeviceDataState.Equal);

      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }
    #endregion


    /// <summary>
    /// Wraps the framework's open parameters in Ethernet tunnel parameters addressed with the
    /// online model's IP address, then stores them in a context dictionary under "EthernetTunnel".
    /// </summary>
    public override DeviceModelCommunicationOpenRequestParameters GetOpenRequestParameters(BrinoLin.Services.Application.Communication.CommunicationManagementService.OpenRequestParameters originalParameters)
    {
      EthernetTunnelOpenRequestParameters ethernetTunnelParameters = new EthernetTunnelOpenRequestParameters(OnlineDeviceModel.Settings.IpAddress.Value, originalParameters);

      PrireLin.DataTypes.ContextDictionary paramDictionary = new PrireLin.DataTypes.ContextDictionary();
      // Both close overloads below use the same "EthernetTunnel" key, so open and close requests
      // carry their tunnel parameters under one name.
      paramDictionary.Add("EthernetTunnel", ethernetTunnelParameters);

      return new DeviceModelCommunicationOpenRequestParameters(paramDictionary);
    }

    /// <summary>
    /// Builds close parameters the same way as the open parameters, using the online IP address and
    /// passing on the original close parameters; the handle is not used.
    /// </summary>
    public override DeviceModelCommunicationCloseRequestParameters GetCloseRequestParameters(BrinoLin.Services.Application.Communication.CommunicationManagementService.CloseRequestParameters originalParameters, ConnectionHandle handle)
    {
      EthernetTunnelCloseRequestParameters ethernetTunnelParameters = new EthernetTunnelCloseRequestParameters(OnlineDeviceModel.Settings.IpAddress.Value, originalParameters);

      PrireLin.DataTypes.ContextDictionary paramDictionary = new PrireLin.DataTypes.ContextDictionary();
      paramDictionary.Add("EthernetTunnel", ethernetTunnelParameters);

      return new DeviceModelCommunicationCloseRequestParameters(paramDictionary);
    }

    /// <summary>
    /// This overload starts from open parameters, which are not passed on: the tunnel close
    /// parameters get null as their original parameters and carry only the online IP address.
    /// </summary>
    public override DeviceModelCommunicationCloseRequestParameters GetCloseRequestParameters(OpenRequestParameters originalOpenParameters, ConnectionHandle handle)
    {
      EthernetTunnelCloseRequestParameters ethernetTunnelParameters = new EthernetTunnelCloseRequestParameters(OnlineDeviceModel.Settings.IpAddress.Value, null);

      PrireLin.DataTypes.ContextDictionary paramDictionary = new PrireLin.DataTypes.ContextDictionary();
      paramDictionary.Add("EthernetTunnel", ethernetTunnelParameters);

      return new DeviceModelCommunicationCloseRequestParameters(paramDictionary);
    }

    /// <summary>
    /// Returns a new array of the same length in which each transaction is wrapped in an Ethernet
    /// tunnel request, and leaves the input array unchanged. An empty input gives an empty result,
    /// and a null input throws when its Length is read.
    /// </summary>
    public override PrireLin.Services.Application.Communication.TransactionManagementService.TransactionRequestBase[] TransformTransactionRequests(PrireLin.Services.Application.Communication.TransactionManagementService.TransactionRequestBase[] transactions, ConnectionHandle handle)
    {
      PrireLin.Services.Application.Communication.TransactionManagementService.TransactionRequestBase[] transformedTransactions = new PrireLin.Services.Application.Communication.TransactionManagementService.TransactionRequestBase[transactions.Length];
      
      for (int i = 0; i < transactions.Length; i++)
      {
        // The handle does not change inside the loop, so every element uses the same address: the
        // offline dataset's IP when there is no connection handle, and the online model's IP
        // otherwise.
        if (handle == null)
        {
          transformedTransactions[i] = new EthernetTunnelTransactionRequest(Dataset.Settings.IpAddress.Value, transactions[i]);
        }
        else
        {
          transformedTransactions[i] = new EthernetTunnelTransactionRequest(OnlineDeviceModel.Settings.IpAddress.Value, transactions[i]);
        }
      }

      // Element i of the result wraps element i of the input, so callers can match results to the
      // original requests by index.
      return transformedTransactions;
    }
  }
}
