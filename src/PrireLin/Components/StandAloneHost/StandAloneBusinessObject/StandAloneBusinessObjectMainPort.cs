/*
 * Connects a stand-alone host's business object to the function manager services. When the module
 * state machine asks to activate, a resumable sequence subscribes to the "Menus" and "Functions"
 * data objects, and each publish notification is passed on to the host callbacks. Deactivation
 * unsubscribes using the subscription id stored during activation. Hosts can also run sequences
 * that invoke a function by name and return its handle, or cancel a function and stay suspended
 * until that function's finished notification arrives, matched through a list of waiting entries.
 * When persistence is set, the port fills the host-information dataset from runtime information
 * and config attributes. InitializeServicesRequest must run first, because it stores the business
 * object and servers that every other member uses.
 */
#region Used Namespaces

using System;
using System.Collections;
using System.Globalization;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.BasicDataTypes;
using PrireLin.DataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Infrastructure.Base.TimerService;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.FunctionExecutionService;
using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Ports;
using PrireLin.Services.Application.DataAccess;
using PrireLin.Services.Implementation.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService;
using PrireLin.Services.Implementation;
using BaseSubscriptionClientData = BrinoLin.Services.Implementation.Clients.Application.DataAccess.BaseSubscriptionService.BaseSubscriptionClientData;
using FunctionExecutionClient = BrinoLin.Services.Implementation.Clients.Application.UserInteraction.FunctionExecutionService.FunctionExecutionClient;
using FunctionExecutionClientData = BrinoLin.Services.Implementation.Clients.Application.UserInteraction.FunctionExecutionService.FunctionExecutionClientData;
using BrinoLinException = BrinoLin.Infrastructure.Exceptions.CoDIAException;
using FunctionDescriptor = PrireLin.DataTypes.FunctionDescriptor;

#endregion

namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject
{
    /// <summary>
    /// The framework resolves both servers under the "FunctionManager" alias.
    /// InitializeServicesRequest fetches them by that alias, and GetServiceClient supplies the
    /// matching client sides for the same alias.
    /// </summary>
    [RequiredService("FunctionManager", typeof(IBaseSubscriptionServer))]
    [RequiredService("FunctionManager", typeof(IFunctionExecutionServer))]
    public class StandAloneBusinessObjectMainPort : MainPortBase
    {
        #region Constants

        /// <summary>
        /// Config attribute keys. OnPersistenceSet reads the device, DTM, beta and private-dialog
        /// keys through GetConfigAttribute or GetLocalizedConfigAttribute and copies the values
        /// into the dataset.
        /// </summary>
        public const string DeviceNameKey = "DeviceInformation.Name";
        public const string DeviceVendorKey = "DeviceInformation.Vendor";
        public const string DeviceDescriptionKey = "DeviceInformation.Description";
        public const string DeviceVersionKey = "DeviceInformation.Version";
        public const string DeviceDateKey = "DeviceInformation.Date";
        /// <summary>
        /// Optional key. When it is set, its text must parse with Convert.ToBoolean, and the result
        /// overrides the beta flag taken from the runtime information.
        /// </summary>
        public const string BetaVersionKey = "BetaVersion";
        public const string DtmNameKey = "DtmInformation.Name";
        public const string DtmVendorKey = "DtmInformation.Vendor";
        public const string DtmDescriptionKey = "DtmInformation.Description";
        public const string DtmLanguagesKey = "DtmInformation.SupportedLanguages";
        public const string HostInfoNameKey = "HostInformation.Name";
        /// <summary>
        /// Optional key whose value must name an EPrivateDialogSetting member exactly.
        /// </summary>
        public const string HostPrivateDialogSettingKey = "HostInformation.PrivateDialogSetting";

        #endregion

        #region Constructors and destructor

        public StandAloneBusinessObjectMainPort()
        {
        }

        #endregion

        #region Public Methods

        #endregion

        #region Protected methods

        #endregion

        #region Private and internal methods

        /// <summary>
        /// Left empty; the wiring happens in InitializeServicesRequest, where the required services
        /// are handed in.
        /// </summary>
        protected override void Initialize()
        {
        }

        /// <summary>
        /// Wires the port before any sequence can run. It hooks the activation events, links the
        /// business object back to this port, caches both function-manager servers and only then
        /// reports completion. The sequences later use the cached servers and business object
        /// without null checks, so this method must complete first.
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // Activation and deactivation each start a resumable sequence that answers the state
            // machine only after the function manager and the timer server have both replied.
            StatemachineContribution.ModuleActivateRequest += StatemachineContribution_ModuleActivateRequest;
            StatemachineContribution.ModuleDeactivateRequest += StatemachineContribution_ModuleDeactivateRequest;

            // The 'as' cast yields null if the module data is another type, and the next line
            // would then throw a NullReferenceException.
            _standAloneBusinessObject = requiredServices.GetModuleData() as StandAloneBusinessObjectImpl;
            // GUI application requires event dispatcher prior to GUI initialization
            _standAloneBusinessObject.StandAloneBusinessObjectMainPort = this;

            // get used services
            _baseSubscriptionServer =
                requiredServices.GetService("FunctionManager", typeof (IBaseSubscriptionServer)) as
                    IBaseSubscriptionServer;
            // As with the line above, a type mismatch here leaves the field null, and the first
            // sequence that calls the server would then fail.
            _functionExecutionServer =
                requiredServices.GetService("FunctionManager", typeof (IFunctionExecutionServer)) as
                    IFunctionExecutionServer;

            // Called last, so every field above is already set when the framework is told
            // initialization is done.
            InitializeServicesResponse();
        }

        /// <summary>
        /// Fills the HostInformation dataset. Several values are written twice: first the runtime
        /// value, then a config attribute that overrides it only when it is non-empty. For example,
        /// if DeviceInformation.Version is empty, the runtime ProductVersion stays; if it is set,
        /// it replaces that value. Malformed override values throw instead of falling back to the
        /// runtime value.
        /// </summary>
        public override void OnPersistenceSet()
        {
            HostInformation dataset = Dataset;
            dataset.DeviceApplicationInformation.Version.Value =
                _standAloneBusinessObject.HostRuntimeInformation.ProductVersion;
            string deviceVersion = GetConfigAttribute(DeviceVersionKey);
            if (!string.IsNullOrEmpty(deviceVersion))
            {
                dataset.DeviceApplicationInformation.Version.Value = deviceVersion;
            }
            dataset.DeviceApplicationInformation.Date.Value =
                _standAloneBusinessObject.HostRuntimeInformation.ProductDate;
            string deviceDate = GetConfigAttribute(DeviceDateKey);
            if (!string.IsNullOrEmpty(deviceDate))
            {
                // Only a four-digit year, two-digit month and two-digit day joined by hyphens is
                // accepted. Any other text throws FormatException, and the remaining fields below
                // are then left unfilled.
                dataset.DeviceApplicationInformation.Date.Value = DateTime.ParseExact(deviceDate, "yyyy-MM-dd",
                                                                                      CultureInfo.InvariantCulture);
            }
            // Name and vendor are copied as-is, with no runtime fallback.
            dataset.DeviceApplicationInformation.DeviceName.Value = GetConfigAttribute(DeviceNameKey);
            dataset.DeviceApplicationInformation.Vendor.Value = GetConfigAttribute(DeviceVendorKey);
            // Localized attributes are wrapped in LocalizedStringValue; the DTM product fields
            // below are handled the same way.
            dataset.DeviceApplicationInformation.Description.Value =
                new LocalizedStringValue(GetLocalizedConfigAttribute(DeviceDescriptionKey));
            dataset.DeviceApplicationInformation.DeviceApplicationPath.Value =
                _standAloneBusinessObject.HostRuntimeInformation.HostPaths.DeviceApplicationPath;
            dataset.DeviceApplicationInformation.DeviceApplicationRessourcePath.Value =
                _standAloneBusinessObject.HostRuntimeInformation.HostPaths.ResourcesPath;
            dataset.DeviceApplicationInformation.SharedDataPath.Value =
                _standAloneBusinessObject.HostRuntimeInformation.HostPaths.SharedDataPath;
            dataset.ProductInformation.ProductManufacturer.Value =
                new LocalizedStringValue(GetLocalizedConfigAttribute(DtmVendorKey));
            dataset.ProductInformation.ProductName.Value =
                new LocalizedStringValue(GetLocalizedConfigAttribute(DtmNameKey));
            dataset.ProductInformation.ProductDescription.Value =
                new LocalizedStringValue(GetLocalizedConfigAttribute(DtmDescriptionKey));
            // Product version and date always come from the runtime information, unlike the device
            // application values above, which config can override.
            dataset.ProductInformation.ProductVersion.Value =
                _standAloneBusinessObject.HostRuntimeInformation.ProductVersion;
            dataset.ProductInformation.ProductDate.Value = _standAloneBusinessObject.HostRuntimeInformation.ProductDate;
            dataset.ProductInformation.BetaVersion.Value =
                _standAloneBusinessObject.HostRuntimeInformation.BetaVersion;
            string betaVersion = GetConfigAttribute(BetaVersionKey);
            if (!string.IsNullOrEmpty(betaVersion))
            {
                // Convert.ToBoolean accepts "True" or "false" in any letter case and throws
                // FormatException for other text, such as "1" or "yes".
                dataset.ProductInformation.BetaVersion.Value = Convert.ToBoolean(betaVersion,
                                                                                 CultureInfo.InvariantCulture);
            }
            // The business object picks the initial language from the runtime information, and
            // that value is turned into a CultureInfo. A culture the constructor does not know
            // makes it throw.
            dataset.LanguageInformation.LanguageId.Value = new CultureInfo(
                _standAloneBusinessObject.GetInitialLanguage(_standAloneBusinessObject.HostRuntimeInformation));
            dataset.EnvironmentInformation.TechnicalExecutionEnvironmentName.Value = TechnicalFrameName;
            dataset.EnvironmentInformation.ApplicationExecutionEnvironmentName.Value = ApplicationFrameName;
            // This key is written as a literal rather than taken from the constants above.
            dataset.EnvironmentInformation.ExecutionEnvironmentVersion.Value = GetConfigAttribute("EnvironmentVersion");
            string privateDialogSetting = GetConfigAttribute(HostPrivateDialogSettingKey);
            if (!string.IsNullOrEmpty(privateDialogSetting))
            {
                // Enum.Parse is case-sensitive here and throws ArgumentException for a name that
                // is not a member. When the key is empty, the dataset keeps whatever value it
                // already had.
                dataset.DeviceFunctionsInformation.PrivateDialogSetting.Value =
                    (EPrivateDialogSetting)
                    Enum.Parse(typeof (EPrivateDialogSetting), privateDialogSetting);
            }
            // Always set to Expert, whatever the configuration says.
            dataset.UserInformation.UserCapabilities.Value = EUserCapabilities.Expert;
        }

        /// <summary>
        /// Creates the client side for each function-manager server and wraps it in a proxy from
        /// GuiThreadProxyFactory. The handlers hooked here assert or expect the GUI thread. Every
        /// call creates a new client; for subscriptions the field keeps only the newest one. Any
        /// other alias or service is passed to the base class.
        /// </summary>
        public override IAbstractClient GetServiceClient(string portAliasName, Type requestedService)
        {
            if (portAliasName == "FunctionManager")
            {
                if (requestedService == typeof (IFunctionExecutionServer))
                {
                    FunctionExecutionClient functionClient = new FunctionExecutionClient();
                    // This handler both resumes waiting cancel sequences and forwards finish
                    // notifications to the host.
                    functionClient.FunctionFinished += functionClient_FunctionFinished;
                    return
                        new FunctionExecutionClientWrapper(
                            GuiThreadProxyFactory.CreateProxy(functionClient, typeof (IFunctionExecutionClient)) as
                            IFunctionExecutionClient);
                }
                if (requestedService == typeof (IBaseSubscriptionServer))
                {
                    // Kept in a field, unlike the function client. Its Published event drives the
                    // menu updates.
                    _baseSubscriptionClient = new BaseSubscriptionClient();
                    _baseSubscriptionClient.Published += _baseSubscriptionClient_Published;
                    return
                        new BaseSubscriptionClientWrapper(
                            GuiThreadProxyFactory.CreateProxy(_baseSubscriptionClient, typeof (IBaseSubscriptionClient)) as
                            IBaseSubscriptionClient);
                }
            }
            return base.GetServiceClient(portAliasName, requestedService);
        }

        /// <summary>
        /// The first cast throws InvalidCastException if ModuleDataset is not a
        /// TransactionalDataObjectContainerDatasetBase. The 'as' yields null if the container is
        /// not a HostInformation.
        /// </summary>
        internal HostInformation Dataset
        {
            get { return ((TransactionalDataObjectContainerDatasetBase) ModuleDataset).DataObjectContainer as HostInformation; }
        }

        /// <summary>
        /// Shared start for all four sequences. The parameter is wrapped in a one-element array,
        /// which the proxies read back from SequenceParameters[0]. A disposed context is rejected,
        /// because it has already been used for a run.
        /// </summary>
        private static void StartSequence(SequenceContext context, SequenceFunction sequenceFunction, object parameter)
        {
            // A null context is replaced by a fresh one built without a sequence domain, unlike
            // the contexts the activation handlers create. The caller then holds no reference
            // through which to read the sequence result.
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext",
                                                  "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            CoRoutine.ExecuteSequence(context, new object[] { parameter });
        }

        #endregion

        #region Private and internal fields and properties

        /// <summary>
        /// Stays -1 until the subscribe sequence stores the server's id. Published checks each
        /// notification against it, and the unsubscribe sequence sends it.
        /// </summary>
        private int _subscriptionId = -1;
        /// <summary>
        /// Holds FunctionWaitingSequence entries for cancel sequences that are suspended until
        /// their function reports finished. The cancel sequence adds an entry, and
        /// functionClient_FunctionFinished removes it. ArrayList is untyped, so items are cast in
        /// the foreach.
        /// </summary>
        private readonly ArrayList _functionWaitingSequences = new ArrayList();
        private StandAloneBusinessObjectImpl _standAloneBusinessObject;
        private BaseSubscriptionClient _baseSubscriptionClient;
        private IBaseSubscriptionServer _baseSubscriptionServer;
        private IFunctionExecutionServer _functionExecutionServer;

        #endregion

        #region Private and internal events and handlers

        /// <summary>
        /// Unpacks a publish notification into menu and function descriptors and passes both to the
        /// host in one callback. Client references 0 and 1 are the ones the subscribe sequence gave
        /// to "Menus" and "Functions". If a notification carries only one of them, the other is
        /// passed as null. If two items share a reference, the later one wins.
        /// </summary>
        private void _baseSubscriptionClient_Published(PublishNotificationData[] subscriptionData)
        {
            // A single entry is expected because this port makes only one subscription.
            DbC.Require(this, subscriptionData.Length == 1, "Only one subscription item expected");
            int subscriptionId = subscriptionData[0].SubscriptionId;
            // If a notification arrived before the subscribe response had stored the id, the field
            // would still be -1 and this check would fail.
            DbC.Require(this, subscriptionId == _subscriptionId, "SubscriptionId does not match");
            SubscriptionData[] data = subscriptionData[0].Data;
            MenuDescriptor[] menuDescriptors = null;
            FunctionDescriptor[] functionDescriptors = null;
            foreach (SubscriptionData dataItem in data)
            {
                switch (dataItem.ClientReference)
                {
                    case 0:
                        menuDescriptors = ((GenericListValue<MenuDescriptor>) dataItem.Value).Value;
                        break;
                    case 1:
                        functionDescriptors = ((GenericListValue<FunctionDescriptor>) dataItem.Value).Value;
                        break;
                    default:
                        // Any reference other than 0 or 1 is reported as a contract failure.
                        DbC.Fail(this, "Unknown data reference: " + dataItem.ClientReference);
                        break;
                }
            }
            _standAloneBusinessObject.HostRuntimeInformation.HostCallbacks.RaiseMenuDataChanged(menuDescriptors,
                                                                                                functionDescriptors);
        }

        /// <summary>
        /// Runs the subscribe sequence in the module's sequence domain. The state machine's request
        /// id travels as the sequence parameter and is answered when the sequence ends.
        /// </summary>
        private void StatemachineContribution_ModuleActivateRequest(int RequestId)
        {
            Sequence_SubscribeMenuData(new
                SequenceContext(SequenceDomain), RequestId);
        }

        private void Sequence_SubscribeMenuData(SequenceContext context, int requestId)
        {
            // The proxy is registered rather than the implementation, because the coroutine engine
            // calls a sequence function with only the context.
            StartSequence(context, Sequence_SubscribeMenuDataProxy, requestId);
        }

        /// <summary>
        /// The coroutine engine calls this on start and on each resume. It reads back the parameter
        /// that was saved in SequenceParameters[0] before suspending.
        /// </summary>
        [SequenceImplementationFound(SequenceSynchronizationType.Unsynchronized)]
        private void Sequence_SubscribeMenuDataProxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_SubscribeMenuDataImplementation(context, (int) parameters[0]);
        }

        /// <summary>
        /// Resumable coroutine with three positions. Position 0 sends SubscribeRequest. Position 1
        /// checks the reply, stores the subscription id and asks the timer server to synchronize.
        /// Position 2 answers the state machine's activate request. Locals survive a suspension by
        /// being pushed onto the context before returning and popped on re-entry.
        /// </summary>
        private void Sequence_SubscribeMenuDataImplementation(SequenceContext context, int requestId)
        {
            BaseSubscriptionClientData.SubscribeResponse _subscribeResponse = null;
            DataReference[] _references = null;

            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            // On any re-entry the saved values are popped in reverse push order: references were
            // pushed last, so they come off first.
            if (context.ExecutionPosition != 0)
            {
                _references = (DataReference[]) context.PopObject();
                _subscribeResponse = (BaseSubscriptionClientData.SubscribeResponse) context.PopObject();
            }
            // A position of 3 or more means the sequence has already finished, and re-entering it
            // is an error.
            if (context.ExecutionPosition > 2)
                throw new ExecutionFinishedException();

            if (context.ExecutionPosition < 2)
            {
                if (context.ExecutionPosition == 0)
                {
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        System.Diagnostics.Debugger.Break();

                    DbC.RequireParameterNotNull(this, context);

                    // Indices 0 and 1 tag the two data objects; the Published handler switches on
                    // the same numbers.
                    _references = new DataReference[]
                                      {
                                          new DataReference(new DataObjectReferenceValue("Menus"), 0),
                                          new DataReference(new DataObjectReferenceValue("Functions"), 1)
                                      };
                    _baseSubscriptionServer.SubscribeRequest(context.RequestIdentifier, _references);
                    context.Yield();
                    // When WaitForResponse returns true, the sequence suspends: locals and the
                    // parameter are saved and the method returns, to be re-entered at position 1.
                    // Otherwise BreakAfterYield is set and execution runs straight on into the
                    // position-1 code in this same call.
                    if (context.WaitForResponse(1))
                    {
                        // The push order must mirror the pops at the top: response first,
                        // references second.
                        context.PushObject(_subscribeResponse);
                        context.PushObject(_references);
                        (context.SequenceParameters)[0] = requestId;
                        return;
                    }
                    context.BreakAfterYield = true;
                }

                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    System.Diagnostics.Debugger.Break();

                // The position-1 code starts here. A failed subscribe is stopped by this
                // assertion, so no subscription id is stored.
                DbC.AssertResponseSuccess(this, context, "SubscribeRequest failed");
                _subscribeResponse =
                    context.ExecutionResult.Result as BaseSubscriptionClientData.SubscribeResponse;
                // From now on, notifications carrying this id are accepted. Next the timer server
                // is asked to synchronize under this module's name, and its reply resumes the
                // sequence at position 2.
                _subscriptionId = _subscribeResponse.SubscriptionId;

                ((ITimerServer) ApplicationServer).SynchronizeRequest(context.RequestIdentifier, ModuleName);
                context.Yield();
                if (context.WaitForResponse(2))
                {
                    context.PushObject(_subscribeResponse);
                    context.PushObject(_references);
                    (context.SequenceParameters)[0] = requestId;
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            // Reached only after both the subscribe and the synchronize replies, so the state
            // machine sees activation complete only once the subscription exists.
            StatemachineContribution.ModuleActivateResponse(requestId, BrinoLinException.Success);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Mirrors activation: the deactivate request id is carried through the unsubscribe
        /// sequence and answered at its end.
        /// </summary>
        private void StatemachineContribution_ModuleDeactivateRequest(int RequestId)
        {
            Sequence_UnsubscribeMenuData(new SequenceContext(SequenceDomain), RequestId);
        }

        private void Sequence_UnsubscribeMenuData(SequenceContext context, int requestId)
        {
            StartSequence(context, Sequence_UnsubscribeMenuDataProxy, requestId);
        }

        [SequenceImplementationFound(SequenceSynchronizationType.Unsynchronized)]
        private void Sequence_UnsubscribeMenuDataProxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_UnsubscribeMenuDataImplementation(context, (int) parameters[0]);
        }

        /// <summary>
        /// Uses the same three-position scheme as the subscribe sequence but has no locals to keep,
        /// so nothing is pushed or popped. Position 0 unsubscribes with the stored id. Position 1
        /// checks the reply and synchronizes with the timer server. Position 2 answers the
        /// deactivate request.
        /// </summary>
        private void Sequence_UnsubscribeMenuDataImplementation(SequenceContext context, int requestId)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            if (context.ExecutionPosition > 2)
                throw new ExecutionFinishedException();

            if (context.ExecutionPosition < 2)
            {
                if (context.ExecutionPosition == 0)
                {
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        System.Diagnostics.Debugger.Break();

                    DbC.RequireParameterNotNull(this, context);

                    // Sends the id stored during activation; if no subscribe reply was ever
                    // handled, it is still -1.
                    _baseSubscriptionServer.UnsubscribeRequest(context.RequestIdentifier, _subscriptionId);
                    context.Yield();
                    if (context.WaitForResponse(1))
                    {
                        (context.SequenceParameters)[0] = requestId;
                        return;
                    }
                    context.BreakAfterYield = true;
                }

                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    System.Diagnostics.Debugger.Break();

                DbC.AssertResponseSuccess(this, context, "UnsubscribeRequest failed");

                ((ITimerServer) ApplicationServer).SynchronizeRequest(context.RequestIdentifier, ModuleName);
                context.Yield();
                if (context.WaitForResponse(2))
                {
                    (context.SequenceParameters)[0] = requestId;
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            StatemachineContribution.ModuleDeactivateResponse(requestId, BrinoLinException.Success);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Public entry for running a function by name. When it completes, the sequence result
        /// holds the function manager's response code and a one-element array with the function
        /// handle, which is the kind of value the cancel sequence takes.
        /// </summary>
        public void Sequence_ExecuteFunction(SequenceContext context, string name)
        {
            StartSequence(context, Sequence_ExecuteFunctionProxy, name);
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed] // the function manager answers the invoke before the yield
        private void Sequence_ExecuteFunctionProxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_ExecuteFunctionImplementation(context, (string) parameters[0]);
        }

        /// <summary>
        /// Two positions: 0 invokes the function, and 1 turns the reply into the sequence result.
        /// Re-entering at position 2 or later throws.
        /// </summary>
        private void Sequence_ExecuteFunctionImplementation(SequenceContext context, string name)
        {
            FunctionExecutionClientData.InvokeFunctionResponse _invokeFunctionResponse = null;
            object[] results = null;

            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            // results comes off first because it was pushed last.
            if (context.ExecutionPosition != 0)
            {
                results = (object[]) context.PopObject();
                _invokeFunctionResponse = (FunctionExecutionClientData.InvokeFunctionResponse) context.PopObject();
            }
            if (context.ExecutionPosition > 1)
                throw new ExecutionFinishedException();

            if (context.ExecutionPosition == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    System.Diagnostics.Debugger.Break();

                DbC.RequireParameterNotNull(this, context);

                // The third argument is null, so the function is invoked with no arguments.
                _functionExecutionServer.InvokeFunctionRequest(context.RequestIdentifier,
                                                                 new FunctionIdentifier(name), null);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    context.PushObject(_invokeFunctionResponse);
                    context.PushObject(results);
                    // Pass parameters
                    (context.SequenceParameters)[0] = name;
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();

            _invokeFunctionResponse =
                context.ExecutionResult.Result as FunctionExecutionClientData.InvokeFunctionResponse;
            DbC.Assert(this, _invokeFunctionResponse != null, "Wrong response type");
            // Setup function handle
            results = new object[] { _invokeFunctionResponse.FunctionHandle };
            // The response code is passed through unchecked, so a failed invoke still finishes the
            // sequence, and the caller must check the code itself.
            context.SetSequenceResult(context.ExecutionResult.Result.ResponseCode, results);

            DbC.AssertCurrentThreadIsGuiThread(this);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Public entry that cancels a running function and does not finish until that function
        /// reports finished. If the cancel itself fails, the sequence finishes at once without
        /// waiting.
        /// </summary>
        public void Sequence_CancelFunctionAndWaitFinished(SequenceContext context,
                                                           FunctionInstanceHandle handle)
        {
            StartSequence(context, Sequence_CancelFunctionAndWaitFinishedProxy, handle);
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed] // the function manager answers the cancel before the yield
        private void Sequence_CancelFunctionAndWaitFinishedProxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_CancelFunctionAndWaitFinishedImplementation(context, (FunctionInstanceHandle) parameters[0]);
        }

        /// <summary>
        /// Three positions. Position 0 sends CancelRequest. Position 1 checks the reply and, on
        /// success, registers this sequence in _functionWaitingSequences and suspends. Position 2
        /// is reached when the finished handler resumes it. Example: the cancel succeeds, and entry
        /// {handle H, request R} is added; later FunctionFinished reports H, removes the entry and
        /// continues R, which re-enters here at 2.
        /// </summary>
        private void Sequence_CancelFunctionAndWaitFinishedImplementation(SequenceContext context,
                                                                          FunctionInstanceHandle handle)
        {
            FunctionExecutionClientData.CancelResponse _cancelResponse = null;
            FunctionWaitingSequence _functionWaitingSequence = null;

            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            if (context.ExecutionPosition != 0)
            {
                _functionWaitingSequence = (FunctionWaitingSequence) context.PopObject();
                _cancelResponse = (FunctionExecutionClientData.CancelResponse) context.PopObject();
            }
            if (context.ExecutionPosition > 2)
                throw new ExecutionFinishedException();

            // Starts as true so that on re-entry at position 2, where the block below is skipped,
            // the final success check still runs. It becomes false only when the cancel reply at
            // position 1 reports failure.
            bool cancelSucceeded = true;
            if (context.ExecutionPosition < 2)
            {
                if (context.ExecutionPosition == 0)
                {
                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        System.Diagnostics.Debugger.Break();

                    DbC.RequireParameterNotNull(this, context);

                    _functionExecutionServer.CancelRequest(context.RequestIdentifier, handle);
                    context.Yield();
                    if (context.WaitForResponse(1))
                    {
                        context.PushObject(_cancelResponse);
                        context.PushObject(_functionWaitingSequence);
                        (context.SequenceParameters)[0] = handle;
                        return;
                    }
                    context.BreakAfterYield = true;
                }

                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    System.Diagnostics.Debugger.Break();

                DbC.AssertCurrentThreadIsGuiThread(this);
                _cancelResponse = context.ExecutionResult.Result as FunctionExecutionClientData.CancelResponse;
                DbC.Assert(this, _cancelResponse != null, "Wrong response type");
                // When this is false, no entry is added and the method drops straight to Finished,
                // with no wait and no success assertion.
                cancelSucceeded = _cancelResponse.IsSuccessful();

                if (cancelSucceeded)
                {
                    // Registered only after a successful cancel, under the handle the cancel
                    // answers (the function's own, which its finished notification names). Until
                    // FunctionFinished finds the handle here, this sequence stays suspended.
                    _functionWaitingSequence = new FunctionWaitingSequence(_cancelResponse.FunctionHandle ?? handle, context.RequestIdentifier);
                    _functionWaitingSequences.Add(_functionWaitingSequence);

                    // This wait is answered by CoRoutine.ContinueSequence in the finished handler,
                    // not by a reply from the function manager.
                    context.Yield();
                    if (context.WaitForResponse(2))
                    {
                        context.PushObject(_cancelResponse);
                        context.PushObject(_functionWaitingSequence);
                        (context.SequenceParameters)[0] = handle;
                        return;
                    }
                    context.BreakAfterYield = true;
                }
            }

            if (cancelSucceeded)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    System.Diagnostics.Debugger.Break();

                DbC.AssertCurrentThreadIsGuiThread(this);
                // After a resume at position 2, the execution result is the one the finished
                // handler passed in (Success plus the function result), so this checks that result
                // rather than the cancel reply.
                DbC.AssertResponseSuccess(this, context);
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Runs for every finished function. It resumes at most one waiting cancel sequence, the
        /// first entry whose handle Equals the reported one, passing Success and the function
        /// result. It then always forwards the notification to the host callbacks. If no entry
        /// matches, for instance because no cancel was pending, only the host callback runs.
        /// </summary>
        private void functionClient_FunctionFinished(BrinoLinException result,
                                                     FunctionInstanceHandle functionHandle,
                                                     FunctionResult functionResult)
        {
            DbC.AssertCurrentThreadIsGuiThread(this);

            FunctionWaitingSequence _functionWaitingSequence = null;
            foreach (FunctionWaitingSequence _functionWaitingSequenceTest in _functionWaitingSequences)
                if (_functionWaitingSequenceTest.Handle.Equals(functionHandle))
                {
                    // Removing inside the foreach is followed at once by break, so the ArrayList
                    // enumerator is never advanced after the change; advancing it would throw
                    // InvalidOperationException.
                    _functionWaitingSequences.Remove(_functionWaitingSequenceTest);
                    _functionWaitingSequence = _functionWaitingSequenceTest;
                    break;
                }

            // resume sequence that is waiting for this function to finish
            if (_functionWaitingSequence != null)
                CoRoutine.ContinueSequence(_functionWaitingSequence.RequestIdentifier, BrinoLinException.Success, functionResult);

            // The cancel sequence is continued before the host is told that the function finished.
            _standAloneBusinessObject.HostRuntimeInformation.HostCallbacks.RaiseFunctionFinished(functionHandle, functionResult);
        }

        /// <summary>
        /// Pairs a function handle with the request identifier of a suspended cancel sequence, so
        /// the finished notification can resume the right one. Both fields are readonly, so an
        /// entry does not change after it is registered.
        /// </summary>
        private class FunctionWaitingSequence
        {
            public readonly FunctionInstanceHandle Handle;
            public readonly int RequestIdentifier;

            public FunctionWaitingSequence(FunctionInstanceHandle handle, int requestIdentifier)
            {
                Handle = handle;
                RequestIdentifier = requestIdentifier;
            }
        }

        #endregion

        #region Private and internal structures and classes

        #endregion
    }
}
