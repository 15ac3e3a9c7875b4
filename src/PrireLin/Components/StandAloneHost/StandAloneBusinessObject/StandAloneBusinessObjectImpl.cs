/*
 * Implements the standalone host's business object contract, forwarding control-module calls to a
 * ControlManager and function calls to the main port, and running each asynchronous operation as a
 * resumable sequence. Every sequence has three parts: an entry method that binds a proxy delegate
 * to a SequenceContext and hands it to CoRoutine.ExecuteSequence, a proxy that unpacks the stored
 * parameters, and an implementation that switches on the execution position and writes its
 * parameters back whenever it must wait. The main port has to be assigned through the internal
 * property before the settings members that require it and the sequences that dereference it are
 * used. Dynamic service requests and releases run a nested sequence on a fresh context. That
 * sequence opens a port per alias on first use, tracks the granted service types per alias, closes
 * the port when the last one is released, and then resumes the caller through its request
 * identifier.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Contexts;

using CoDIA.Components.DeviceApplicationServer.ApplicationInformation;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Implementation.Clients.Infrastructure.Base;
using BrinoLin.Services.Infrastructure.ApplicationService;

using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Managers;
using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types;
using PrireLin.DataTypes;
using PrireLin.Services.Implementation;

using ControlInformation=PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types.ControlInformation;

namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject
{

	#region AsynchronousDeviceFunctionBusinessObject

	/// <summary>
	/// Business Object for asynchronous functions.
	/// </summary>
	[ComVisible(false)]
	public sealed class StandAloneBusinessObjectImpl: IStandaloneBusinessObject, IDisposable
	{
		/// <summary>
		/// Shared diagnostic switch consulted at the start of every sequence step; when
		/// ProcessAtomaticBreak reports true for the context, the step calls Debugger.Break before
		/// doing its work.
		/// </summary>
		private static AutomaticSequenceBreakpoints AutomaticBreakpoints { get { return CoRoutine.Diagnostic.AutomaticBreakpoints; } }
		//--------------------------------------------------------------------
		#region Constants

		/// <summary>
		/// Module name.
		/// </summary>
	    public const string ModuleName = "PrireLin.Components.StandAloneHost";

		#endregion

		//--------------------------------------------------------------------
		#region Fields

        private readonly ControlManager _controlManager;
        /// <summary>
        /// Stays null until assigned through the StandAloneBusinessObjectMainPort property, so
        /// members guarded by DbC.Require on it and the sequences that dereference it cannot run
        /// before that assignment.
        /// </summary>
        private StandAloneBusinessObjectMainPort _standAloneBusinessObjectMainPort;
	    private readonly HostRuntimeInformation _hostRuntimeInformation;
		/// <summary>
		/// Guards disposal so the control manager is disposed at most once.
		/// </summary>
		private bool _disposed;
		/// <summary>
		/// Maps a port alias name to the boxed int port id from the open-port response; an entry
		/// exists from the first successful open until the close-port response for that alias.
		/// </summary>
		private readonly Hashtable _dynamicServicesPortIds = new Hashtable();
		/// <summary>
		/// Maps a port alias name to an ArrayList of the service Types currently granted on that
		/// port; the same Type appears twice if requested twice, and the list's count decides when
		/// the port is closed on release.
		/// </summary>
		private readonly Hashtable _dynamicServiceServers = new Hashtable();

		#endregion

		//--------------------------------------------------------------------
		#region Construction and Destruction

        /// <summary>
        /// Constructor.
        /// </summary>
        public StandAloneBusinessObjectImpl(HostRuntimeInformation runtimeInformation)
        {
            // The runtime information is stored before the ControlManager is built, and the
            // manager receives this object while the constructor is still running; the main port
            // is still null at that moment.
            _hostRuntimeInformation = runtimeInformation;
	        _controlManager = new ControlManager(this, runtimeInformation);
        }

	    /// <summary>
		/// Dispose method as defined in IDISPOSABLE. 
		/// </summary>
	    public void Dispose()
		{
		    // Repeated calls are harmless because Dispose(bool) checks the disposed flag before
		    // touching the control manager.
		    Dispose(true);
		} // Dispose(void)

	    private void Dispose(bool disposing)
		{
			if (disposing) 
			{
				// The flag is tested inside the disposing branch, so a second Dispose skips the
				// control manager; the flag itself is set in either case.
				if (!_disposed) 
					_controlManager.Dispose();
			}

			_disposed = true;
		}

		#endregion

		//--------------------------------------------------------------------
		#region Accessing Attributes

		internal StandAloneBusinessObjectMainPort StandAloneBusinessObjectMainPort
		{
			get { return _standAloneBusinessObjectMainPort; }
			set
			{
				// A null assignment fails the contract assertion; the guards elsewhere only have
				// to cover the not-yet-assigned state.
				DbC.Assert(this, value != null, "Main port reference cannot be null.");
				_standAloneBusinessObjectMainPort = value;
			}
		}

	    internal HostRuntimeInformation HostRuntimeInformation
	    {
	        get { return _hostRuntimeInformation; }
	    }

		internal ControlManager ControlManager
		{
            get { return _controlManager; }
		}

		#endregion

        //--------------------------------------------------------------------
        #region Methods

        /// <summary>
        /// Creates a <see cref="ControlInformation"></see> object containing all necessary indications.
        /// </summary>
        /// <returns>The newly created object.</returns>
        /// <param name="moduleName">name under which the module is loaded (as defined
        /// in config.sxml)</param>
        /// <param name="functionName">top-level function to execute</param>
        /// <param name="handle">function handle</param>
        ControlInformation IStandaloneBusinessObject.CreateControlInfo(string moduleName, string functionName, FunctionInstanceHandle handle)
        {
            // Control-module bookkeeping lives in the ControlManager; these three explicit
            // interface members only forward to it and add no checks of their own.
            return ControlManager.CreateControlInfo(moduleName, functionName, handle);
        }

        /// <summary>
        /// Closes the Control Program
        /// </summary>
        /// <param name="handle">function handle</param>
        void IStandaloneBusinessObject.CloseControlModule(FunctionInstanceHandle handle)
        {
            ControlManager.CloseControlModule(handle);
        }

        /// <summary>
        /// Returns the information of the module registered with the specified handle.
        /// </summary>
        /// <param name="handle">function handle</param>
        /// <returns>Information about the module.</returns>
        ControlInformation IStandaloneBusinessObject.GetControlInfo(FunctionInstanceHandle handle)
        {
            return ControlManager.GetControlInfo(handle);
        }


        /// <summary>
        /// Two-step resumable state machine for AllocateControlPort: position 0 starts the
        /// ControlManager's sequence on a child context, and position 1 marks this sequence Done
        /// after that child has responded. CloseControlPort, ExecuteFunction and
        /// CancelFunctionAndWaitFinished below use the same shape.
        /// </summary>
        private void Sequence_AllocateControlPort_Impl(SequenceContext context, 
           ControlInformation controlInformation, FunctionIdentifier function, 
           FunctionInstanceHandle handle, FunctionParameters parameter)
        {
            // A negative position means the coroutine engine has not started this context yet.
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            // Set to waiting on every entry; only the final step switches it to Done, so leaving
            // through the break below keeps the sequence suspended.
            context.ExecutionState = SequenceContext.SequenceExecutionState.WaitForResponse;
            switch (context.ExecutionPosition)
            {
                case 0:
                    if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    // Every step of these outer sequences expects to run on the GUI thread and
                    // asserts it.
                    DbC.AssertCurrentThreadIsGuiThread(this);
                    // A child context created from this one is passed down, and WaitForResponse(1)
                    // then decides whether this sequence suspends until a response arrives for
                    // position 1.
                    ControlManager.Sequence_allocateControlPort(context.NewChild(), controlInformation, function, handle, parameter);
                    context.Yield();
                    // When WaitForResponse(1) returns true the switch is left and the parameters
                    // are saved below for resumption; when it returns false, BreakAfterYield is
                    // set and control falls straight into case 1 in the same call.
                    if (context.WaitForResponse(1)) break;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:
                    if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    DbC.AssertCurrentThreadIsGuiThread(this);
                    // Only here does the state become Done; the return skips the parameter save at
                    // the end.
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Done;
                    return;
                // A position past the last step means the sequence has already finished, so
                // resuming it again throws.
                default:
                    throw new ExecutionFinishedException();
            }
            // Reached only through a break: the arguments go back into SequenceParameters at the
            // indexes the proxy casts, because on resumption the proxy rebuilds the Impl call from
            // this array.
            context.SequenceParameters[0] = controlInformation;
            context.SequenceParameters[1] = function;
            context.SequenceParameters[2] = handle;
            context.SequenceParameters[3] = parameter;
        }

        /// <summary>
        /// Executes the <i>AllocateControlPort</i> method of the 
        /// <see cref="IStandaloneBusinessObject"/> contract.
        /// </summary>
        /// <remarks>
        /// Allocates a new port in the control branch.
        /// </remarks>
        /// <param name="context">A sequence execution context.</param>
        /// <param name="controlInformation">Contains information for the parameterization of the created port.</param>
        /// <param name="function">The device function which should be executed.</param>
        /// <param name="handle">The function instance handle.</param>
        /// <param name="parameter">The input parameters for the device function.</param>
        [SequenceImplementationFound]
        private void Sequence_AllocateControlPort_Proxy(SequenceContext context)
        {
            // Indexes match the order the entry passes to ExecuteSequence and the order Impl
            // writes back: 0 control information, 1 function, 2 handle, 3 parameters.
            object[] parameters = context.SequenceParameters;
            Sequence_AllocateControlPort_Impl(context, 
                (ControlInformation)parameters[0], (FunctionIdentifier)parameters[1], 
                (FunctionInstanceHandle)parameters[2], (FunctionParameters)parameters[3]);
        }

        void IStandaloneBusinessObject.Sequence_AllocateControlPort(SequenceContext context, 
            ControlInformation controlInformation, FunctionIdentifier function, 
            FunctionInstanceHandle handle, FunctionParameters parameter)
        {
            // The proxy, not Impl, is bound as the sequence function, so each resumption re-reads
            // the arguments from SequenceParameters.
            SequenceFunction sequenceFunction = Sequence_AllocateControlPort_Proxy;
            // A null context starts a fresh sequence; a disposed one is rejected on the next line
            // because its execution has already ended.
            if (context==null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            CoRoutine.ExecuteSequence(context, controlInformation, function, handle, parameter);
        }

        private void Sequence_CloseControlPort_Impl(SequenceContext context, 
            ControlInformation controlInfo)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.WaitForResponse;
            switch (context.ExecutionPosition)
            {
                case 0:
                    if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    DbC.AssertCurrentThreadIsGuiThread(this);
                    // Same two-step shape as AllocateControlPort, with the control information as
                    // the only saved parameter, at index 0.
                    ControlManager.Sequence_closeControlPort(context.NewChild(), controlInfo);
                    context.Yield();
                    if (context.WaitForResponse(1)) break;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:
                    if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    DbC.AssertCurrentThreadIsGuiThread(this);
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Done;
                    return;
                default:
                    throw new ExecutionFinishedException();
            }
            context.SequenceParameters[0] = controlInfo;
        }

        /// <summary>
        /// Executes the <i>CloseControlPort</i> method of the 
        /// <see cref="IStandaloneBusinessObject"/> contract.
        /// </summary>
        /// <remarks>
        /// Closes the port in the control branch.
        /// </remarks>
        /// <param name="context">A sequence execution context.</param>
        /// <param name="controlInfo">The control information object containing the data for the port to close.</param>
        [SequenceImplementationFound]
        private void Sequence_CloseControlPort_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_CloseControlPort_Impl(context, 
                (ControlInformation)parameters[0]);
        }

        void IStandaloneBusinessObject.Sequence_CloseControlPort(SequenceContext context, 
            ControlInformation controlInfo)
        {
            SequenceFunction sequenceFunction = Sequence_CloseControlPort_Proxy;
            if (context==null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            CoRoutine.ExecuteSequence(context, controlInfo);
        }

        private void Sequence_ExecuteFunction_Impl(SequenceContext context, string name)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.WaitForResponse;
            switch (context.ExecutionPosition)
            {
                case 0:
                    if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    DbC.AssertCurrentThreadIsGuiThread(this);
                    // Delegates the named function to the main port's own sequence; the main port
                    // must already be assigned or this dereference fails.
                    StandAloneBusinessObjectMainPort.Sequence_ExecuteFunction(context.NewChild(), name);
                    context.Yield();
                    if (context.WaitForResponse(1)) break;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:
                    if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    DbC.AssertCurrentThreadIsGuiThread(this);
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Done;
                    return;
                default:
                    throw new ExecutionFinishedException();
            }
            context.SequenceParameters[0] = name;
        }

        /// <summary>
        /// Executes the <i>ExecuteFunction</i> method of the 
        /// <see cref="IStandaloneBusinessObject"/> contract.
        /// </summary>
        /// <param name="context">A sequence execution context.</param>
        [SequenceImplementationFound]
        private void Sequence_ExecuteFunction_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_ExecuteFunction_Impl(context, 
                (string)parameters[0]);
        }
        
        void IStandaloneBusinessObject.Sequence_ExecuteFunction(SequenceContext context, string name)
        {
            SequenceFunction sequenceFunction = Sequence_ExecuteFunction_Proxy;
            if (context==null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            CoRoutine.ExecuteSequence(context, name);
        }

	    private void Sequence_CancelFunctionAndWaitFinished_Impl(SequenceContext context, FunctionInstanceHandle handle)
	    {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
	        context.ExecutionState = SequenceContext.SequenceExecutionState.WaitForResponse;
            switch (context.ExecutionPosition)
            {
                case 0:
                    if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    DbC.AssertCurrentThreadIsGuiThread(this);
                    // Cancellation goes through the main port, and this sequence reaches Done only
                    // after the main port's sequence has responded to position 1.
                    StandAloneBusinessObjectMainPort.Sequence_CancelFunctionAndWaitFinished(context.NewChild(), handle);
                    context.Yield();
                    if (context.WaitForResponse(1)) break;
                    context.BreakAfterYield = true;
                    goto case 1;
                case 1:
                    if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    DbC.AssertCurrentThreadIsGuiThread(this);
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Done;
                    return;
                default:
                    throw new ExecutionFinishedException();
            }
            context.SequenceParameters[0] = handle;
	    }
	    /// <summary>
	    /// Executes the <i>CancelFunctionAndWaitFinished</i> method of the 
	    /// <see cref="IStandaloneBusinessObject"/> contract
	    /// </summary>
	    /// <param name="context">A sequence execution context.</param>
	    [SequenceImplementationFound]
	    private void Sequence_CancelFunctionAndWaitFinished_Proxy(SequenceContext context)
	    {
	        object[] parameters = context.SequenceParameters;
	        Sequence_CancelFunctionAndWaitFinished_Impl(context, (FunctionInstanceHandle)parameters[0]);
	    }
	    void IStandaloneBusinessObject.Sequence_CancelFunctionAndWaitFinished(SequenceContext context, FunctionInstanceHandle handle)
	    {
            SequenceFunction sequenceFunction = Sequence_CancelFunctionAndWaitFinished_Proxy;
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            CoRoutine.ExecuteSequence(context, handle);
	    }

        /// <summary>
        /// Provides this business object as module initialization data.
        /// </summary>
        /// <returns>This business object.</returns>
        object IStandaloneBusinessObject.GetModuleInitializationData()
        {
            // The business object itself serves as the module initialization data; callers receive
            // this same instance.
            return this;
        }

        #endregion

        #region General settings

        /// <summary>
        /// Enable or disable communication
        /// </summary>
        void IStandaloneBusinessObject.SetCommEnabled(bool enabled)
        {
            // Fails the contract if the main port is not assigned yet; otherwise the flag is
            // written straight into the main port's dataset.
            DbC.Require(this, StandAloneBusinessObjectMainPort!=null, "SetCommEnabled called, but StandaloneHost MainPort is not (yet?) running");
            StandAloneBusinessObjectMainPort.Dataset.DeviceFunctionsInformation.OnlineFunctionsEnabled.Value = enabled;
        }

        /// <summary>
        /// Returns the list of supported Languages.
        /// </summary>
        public int[] GetSupportedLanguages(HostRuntimeInformation hostRuntimeInformation)
        {
            // Prefers the running main port's module configuration; before the port is assigned,
            // it falls back to reading application information from the host paths.
            if (_standAloneBusinessObjectMainPort!=null)
                return GetSupportedLanguages(_standAloneBusinessObjectMainPort.ModuleConfig);
            return StaticGetSupportedLanguages(hostRuntimeInformation);
        }

        /// <summary>
        /// Returns the list of supported Languages.
        /// </summary>
        public static int[] StaticGetSupportedLanguages(HostRuntimeInformation hostRuntimeInformation)
        {
            // Loads the application information dictionary from the device application and
            // framework paths, resolving assemblies through the application lifetime manager's
            // resolver.
            IDictionary appInformation 
                = global::CoDIA.Components.DeviceApplicationServer.ApplicationInformation
                    .ApplicationInformation.GetApplicationInformation(ApplicationLifetimeManager.AssemblyResolver,
                                                                      hostRuntimeInformation.HostPaths.DeviceApplicationPath,
                                                                      hostRuntimeInformation.HostPaths.FrameworkPath);
            return GetSupportedLanguages(appInformation);
        }

        /// <summary>
        /// Parses the comma-separated value under DtmInformation.SupportedLanguages into integers
        /// in the order they appear; for example "1031,1033" yields {1031, 1033}.
        /// </summary>
        private static int[] GetSupportedLanguages(IDictionary hostConfig)
        {
            string languages = hostConfig["DtmInformation.SupportedLanguages"].ToString();
            // Each piece goes through Convert.ToInt32, which accepts surrounding spaces; an empty
            // piece, such as one left by a trailing comma, throws a FormatException, and no piece
            // is dropped or deduplicated.
            String[] languageArray = languages.Split(',');
            var languageIntArray = new int[languageArray.Length];
            for (int i=0; i<languageIntArray.Length; i++)
                languageIntArray[i] = Convert.ToInt32(languageArray[i]);
            return languageIntArray;
        }

        /// <summary>
        /// Returns the initial language.
        /// </summary>
        public int GetInitialLanguage(HostRuntimeInformation hostRuntimeInformation)
        {
            // Goes through the instance overload, so the list comes from the main port's
            // configuration when it is assigned and from the application information otherwise.
            var supportedLanguages = GetSupportedLanguages(hostRuntimeInformation);
            return GetInitialLanguage(supportedLanguages);
        }

        /// <summary>
        /// Get the initial language from the list of supported languages.
        /// This should be the current UI culture if supported, otherwise the first
        /// supported language.
        /// </summary>
        public static int GetInitialLanguage(int[] supportedLanguages)
        {
            // The walk starts at the current UI culture and follows its parents while they are
            // specific cultures. It stops at the first neutral culture without checking that
            // culture's own LCID, or at the invariant culture (its own parent).
            for (CultureInfo ci = CultureInfo.CurrentUICulture; !ci.IsNeutralCulture && !ci.Equals(CultureInfo.InvariantCulture); ci = ci.Parent)
                if (Array.IndexOf(supportedLanguages, ci.LCID) >= 0)
                    return ci.LCID;
            // Fallback when the walk finds no match. For supported {1031, 1033} and a UI culture
            // of fr-FR (1036), only 1036 is checked, the walk stops at neutral fr, and 1031 is
            // returned. An empty array throws IndexOutOfRangeException here.
            return supportedLanguages[0];
        }

        /// <summary>
        /// Get the language.
        /// </summary>
        public int GetLanguage()
        {
            // Reports the language as the LCID of the CultureInfo held in the main port's dataset.
            DbC.Require(this, StandAloneBusinessObjectMainPort!=null, "GetLanguage called, but StandaloneHost MainPort is not (yet?) running");
            return StandAloneBusinessObjectMainPort.Dataset.LanguageInformation.LanguageId.Value.LCID;
        }

        /// <summary>
        /// Set the language.
        /// </summary>
        public void SetLanguage(int lcid)
        {
            DbC.Require(this, StandAloneBusinessObjectMainPort!=null, "SetLanguage called, but StandaloneHost MainPort is not (yet?) running");
            // The LCID is turned into a CultureInfo before the dataset is written, so an LCID that
            // CultureInfo does not recognise throws from the constructor and leaves the stored
            // language unchanged.
            StandAloneBusinessObjectMainPort.Dataset.LanguageInformation.LanguageId.Value = new CultureInfo(lcid);
        }

        /// <summary>
        /// Get or set the user capabilities.
        /// </summary>
        EUserCapabilities IStandaloneBusinessObject.UserCapabilities
        {
            get
            {
                DbC.Require(this, StandAloneBusinessObjectMainPort!=null, "get_UserCapabilities called, but StandaloneHost MainPort is not (yet?) running");
                return StandAloneBusinessObjectMainPort.Dataset.UserInformation.UserCapabilities.Value;
            }
            set
            {
                DbC.Require(this, StandAloneBusinessObjectMainPort!=null, "set_UserCapabilities called, but StandaloneHost MainPort is not (yet?) running");
                StandAloneBusinessObjectMainPort.Dataset.UserInformation.UserCapabilities.Value = value;
                // Notifies the host after the write, passing the value read back from the dataset
                // rather than the argument.
                HostRuntimeInformation.HostCallbacks.RaiseUserCapabilitiesChanged(StandAloneBusinessObjectMainPort.Dataset.UserInformation.UserCapabilities.Value);
            }
        }

        EPrivateDialogSetting IStandaloneBusinessObject.PrivateDialogSetting
        {
            get
            {
                DbC.Require(this, StandAloneBusinessObjectMainPort!=null, "get_PrivateDialogSetting called, but StandaloneHost MainPort is not (yet?) running");
                return StandAloneBusinessObjectMainPort.Dataset.DeviceFunctionsInformation.PrivateDialogSetting.Value;
            }
            set {
                DbC.Require(this, StandAloneBusinessObjectMainPort!=null, "set_PrivateDialogSetting called, but StandaloneHost MainPort is not (yet?) running");
                // Unlike UserCapabilities, changing this setting raises no host callback.
                StandAloneBusinessObjectMainPort.Dataset.DeviceFunctionsInformation.PrivateDialogSetting.Value = value;
            }
        }
        #endregion

		#region Dynamic Service Connection
		/// <summary>
		/// Outer sequence for RequestService: position 0 launches the internal request sequence and
		/// position 1 ends this one. The internal sequence runs on a new context in the same
		/// sequence domain rather than on a child, and it receives this context's RequestIdentifier
		/// so it can resume this sequence explicitly.
		/// </summary>
		private void Sequence_RequestService_Impl(SequenceContext context, 
			string portAliasName, Type requiredService, IAbstractClient serviceClient)
		{
			if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.WaitForResponse;
			switch (context.ExecutionPosition)
			{
				case 0:
			        if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    DbC.AssertCurrentThreadIsGuiThread(this);
					Sequence_RequestServiceInternal(new SequenceContext(context.ContextInformation.SequenceDomainName),
						context.RequestIdentifier, portAliasName, requiredService, serviceClient);
					context.Yield();
					// Suspends until the internal sequence calls CoRoutine.ContinueSequence with
					// this request identifier, passing success and the service server.
					if (context.WaitForResponse(1)) break;
					context.BreakAfterYield = true;
					goto case 1;
				case 1:
			        if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    DbC.AssertCurrentThreadIsGuiThread(this);
					context.ExecutionState = SequenceContext.SequenceExecutionState.Done;
					return;
				default:
					throw new ExecutionFinishedException();
			} // switch
			// Saved in the order the proxy reads them: alias, service type, client.
			context.SequenceParameters[0] = portAliasName;
			context.SequenceParameters[1] = requiredService;
			context.SequenceParameters[2] = serviceClient;
		}

		/// <summary>
		/// Unpacks the three arguments stored by the entry or by Impl on each entry into the outer
		/// request sequence.
		/// </summary>
		[SequenceImplementationFound]
		private void Sequence_RequestService_Proxy(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_RequestService_Impl(context, 
				(string)parameters[0], (Type)parameters[1], (IAbstractClient)parameters[2]);
		}		

		void IStandaloneBusinessObject.Sequence_RequestService(SequenceContext context, 
			string portAliasName, Type requiredService, IAbstractClient serviceClient)
		{
			SequenceFunction sequenceFunction = Sequence_RequestService_Proxy;
			if (context==null) context = new SequenceContext();
			if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = sequenceFunction;
			CoRoutine.ExecuteSequence(context, portAliasName, requiredService, serviceClient);
		}

		/// <summary>
		/// Internal request sequence with five positions. Position 0 synchronizes with the
		/// application server, and 1 opens the alias's port if no id is cached. Position 2 caches
		/// the new port id, 3 records the service type and takes the server from the get-service
		/// response, and 4 resumes the original RequestService sequence with that server. When the
		/// port is already open, position 2 is skipped.
		/// </summary>
		private void Sequence_RequestServiceInternal_Impl(SequenceContext context, int originalRequestIdentifier,
			string portAliasName, Type requiredService, IAbstractClient serviceClient)
		{
            // Locals that must survive a suspension; they start null and are restored from the
            // context's object stack on every entry after position 0.
            IApplicationServer applicationServer = null;
            ServiceProviderClientData.OpenPortResponse openPortResponse = null;
		    ServiceProviderClientData.GetServiceResponse getServiceResponse = null;
		    ArrayList dynamicServiceList = null;
		    IAbstractServer serviceServer = null;
            Object[] serviceParameter = null;

			if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.WaitForResponse;
			// Pops run in the reverse order of the pushes at the end of the method; adding a local
			// means adding it to both lists in mirrored order.
			if (context.ExecutionPosition != 0)
			{
                serviceParameter = (object[])context.PopObject();
                serviceServer = (IAbstractServer)context.PopObject();
			    dynamicServiceList = (ArrayList)context.PopObject();
                getServiceResponse = (ServiceProviderClientData.GetServiceResponse)context.PopObject();
                openPortResponse = (ServiceProviderClientData.OpenPortResponse)context.PopObject();
			    applicationServer = (IApplicationServer)context.PopObject();
			} // if
			switch (context.ExecutionPosition)
			{
				case 0:
			        if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    DbC.AssertCurrentThreadIsGuiThread(this);
			        // The application server is read from the main port once and then carried
			        // across suspensions on the stack.
			        applicationServer = StandAloneBusinessObjectMainPort.ApplicationServer;
					// Synchronizes on the main port's module name before any port work; position 1
					// asserts that the response is a successful SynchronizeResponse.
					applicationServer.SynchronizeRequest(context.RequestIdentifier, StandAloneBusinessObjectMainPort.ModuleName);
					context.Yield();
					if (context.WaitForResponse(1)) break;
					context.BreakAfterYield = true;
					goto case 1;
				case 1:
			        if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
					DbC.AssertResponseType(this, context, typeof(global::BrinoLin.Services.Implementation.Clients.Infrastructure.Base.TimerClientData.SynchronizeResponse));
					DbC.AssertResponseSuccess(this, context);
					// The first request for an alias opens a port, and later requests reuse the
					// cached id; two requests on one alias issue one OpenPortRequest and two
					// GetServiceRequests.
					if (_dynamicServicesPortIds.ContainsKey(portAliasName)==false)
					{
						// Port and service requests use this class's ModuleName constant, whereas
						// the synchronize call uses the main port's module name.
						applicationServer.OpenPortRequest(context.RequestIdentifier, ModuleName, portAliasName);
						context.Yield();
						if (context.WaitForResponse(2)) break;
						context.BreakAfterYield = true;
						goto case 2;
					} // if
					// The port is already known, so the cached boxed id is unboxed and the service
					// is requested directly, continuing at position 3.
					applicationServer.GetServiceRequest(
						context.RequestIdentifier, (int)_dynamicServicesPortIds[portAliasName], 
						ModuleName, portAliasName, requiredService, serviceClient);
					context.Yield();
					if (context.WaitForResponse(3)) break;
					context.BreakAfterYield = true;
					goto case 3;
				case 2:
			        if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
					// The open-port response is checked for type and success before its port id is
					// read.
					DbC.AssertResponseType(this, context, typeof(ServiceProviderClientData.OpenPortResponse));
					DbC.AssertResponseSuccess(this, context);
					openPortResponse = context.ExecutionResult.Result as ServiceProviderClientData.OpenPortResponse;
					// Caches the port id and starts an empty service list before the service is
					// requested, so position 3 always finds a list for the alias.
					_dynamicServicesPortIds[portAliasName] = openPortResponse.PortId;
					_dynamicServiceServers[portAliasName] = new ArrayList();
					applicationServer.GetServiceRequest(
						context.RequestIdentifier, (int)_dynamicServicesPortIds[portAliasName], 
						ModuleName, portAliasName, requiredService, serviceClient);
					context.Yield();
					if (context.WaitForResponse(3)) break;
					context.BreakAfterYield = true;
					goto case 3;
				case 3:
			        if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
					DbC.AssertResponseType(this, context, typeof(ServiceProviderClientData.GetServiceResponse));
					DbC.AssertResponseSuccess(this, context);
					getServiceResponse = context.ExecutionResult.Result as ServiceProviderClientData.GetServiceResponse;

					// The type is appended only after a successful get-service response, so the
					// list counts granted services; a duplicate Type is added again.
					dynamicServiceList = _dynamicServiceServers[portAliasName] as ArrayList;
					dynamicServiceList.Add(requiredService);
					serviceServer = getServiceResponse.ServiceServer;
					// The server is set as this sequence's result here and is also passed on to
					// the original request at position 4.
					serviceParameter = new Object[]{serviceServer};
					context.SetSequenceResult(global::BrinoLin.Infrastructure.Exceptions.CoDIAException.Success, serviceParameter);
					// Before the original request is resumed, the context is handed to the GUI
					// thread proxy and this sequence waits on position 4.
					GuiThreadProxyFactory.ContinueSequenceInGuiThread(context);
					context.Yield();
					if (context.WaitForResponse(4)) break;
					context.BreakAfterYield = true;
					goto case 4;
				case 4:
			        if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
					// Resumes the outer RequestService sequence by its saved request identifier
					// with success and the service server, letting that sequence reach its Done
					// step.
					CoRoutine.ContinueSequence(originalRequestIdentifier, 
						global::BrinoLin.Infrastructure.Exceptions.CoDIAException.Success, new Object[]{serviceServer});
					context.ExecutionState = SequenceContext.SequenceExecutionState.Done;
					return;
				default:
					throw new ExecutionFinishedException();
			} //switch
			// Reached only when a step suspends: the six locals are pushed in this order so the
			// pops at the top restore them in reverse, and the arguments are saved for the proxy.
			context.PushObject(applicationServer);
			context.PushObject(openPortResponse);
			context.PushObject(getServiceResponse);
			context.PushObject(dynamicServiceList);
			context.PushObject(serviceServer);
			context.PushObject((object)serviceParameter); // one local, not its elements
			context.SequenceParameters[0] = originalRequestIdentifier;
			context.SequenceParameters[1] = portAliasName;
			context.SequenceParameters[2] = requiredService;
			context.SequenceParameters[3] = serviceClient;
		}

		/// <summary>
		/// Unlike the outer proxies, this one carries the GuiThreadCaller synchronization type;
		/// indexes follow the entry: 0 original request id, 1 alias, 2 service type, 3 client.
		/// </summary>
		[SequenceImplementationFound(SequenceSynchronizationType.GuiThreadCaller)]
		private void Sequence_RequestServiceInternal_Proxy(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_RequestServiceInternal_Impl(context, 
				(int)parameters[0], (string)parameters[1], (Type)parameters[2], (IAbstractClient)parameters[3]);
		}		

		/// <summary>
		/// Private entry, called by Sequence_RequestService_Impl with a fresh context; it follows
		/// the same pattern as the interface entries.
		/// </summary>
		private void Sequence_RequestServiceInternal(SequenceContext context, int originalRequestIdentifier,
			string portAliasName, Type requiredService, IAbstractClient serviceClient)
		{
			SequenceFunction sequenceFunction = Sequence_RequestServiceInternal_Proxy;
			if (context==null) context = new SequenceContext();
			if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = sequenceFunction;
			CoRoutine.ExecuteSequence(context, originalRequestIdentifier, portAliasName, requiredService, serviceClient);
		}

		/// <summary>
		/// Outer sequence for ReleaseService, built like the request path: it starts the internal
		/// release sequence on a fresh context in the same domain with this context's
		/// RequestIdentifier, then waits until that sequence continues it.
		/// </summary>
		private void Sequence_ReleaseService_Impl(SequenceContext context, 
			string portAliasName, Type requiredService)
		{
			if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.WaitForResponse;
			switch (context.ExecutionPosition)
			{
				case 0:
					if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
			        DbC.AssertCurrentThreadIsGuiThread(this);
					Sequence_ReleaseServiceInternal(new SequenceContext(context.ContextInformation.SequenceDomainName), 
						context.RequestIdentifier, portAliasName, requiredService);
					context.Yield();
					if (context.WaitForResponse(1)) break;
					context.BreakAfterYield = true;
					goto case 1;
				case 1:
			        if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                    DbC.AssertCurrentThreadIsGuiThread(this);
					context.ExecutionState = SequenceContext.SequenceExecutionState.Done;
					return;
				default:
					throw new ExecutionFinishedException();
			} //switch
			context.SequenceParameters[0] = portAliasName;
			context.SequenceParameters[1] = requiredService;
		}

		/// <summary>
		/// Unpacks the alias and service type in the order saved by the entry and by Impl.
		/// </summary>
		[SequenceImplementationFound]
		private void Sequence_ReleaseService_Proxy(SequenceContext context)
		{
			var parameter = context.SequenceParameters;
			Sequence_ReleaseService_Impl(context, 
				(string)parameter[0], (Type)parameter[1]);
		}

		void IStandaloneBusinessObject.Sequence_ReleaseService(SequenceContext context, 
			string portAliasName, Type requiredService)
		{
			SequenceFunction sequenceFunction = Sequence_ReleaseService_Proxy;
			if (context == null) context = new SequenceContext();
			if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = sequenceFunction;
			CoRoutine.ExecuteSequence(context, portAliasName, requiredService);
		}

		/// <summary>
		/// Internal release sequence. Position 0 reads the cached port id and synchronizes, and 1
		/// removes the service type and asks the server to release it. Position 2 closes the port
		/// when the list is empty, 3 drops both table entries for the alias, and 4 resumes the
		/// original ReleaseService sequence. The alias must have been requested before, since
		/// positions 0 and 1 read its port id and list.
		/// </summary>
		private void Sequence_ReleaseServiceInternal_Impl(SequenceContext context, int originalRequestIdentifier,
			string portAliasName, Type requiredService)
		{
            IApplicationServer applicationServer = null;
		    // Carried on the context's stack as a boxed int across suspensions, together with the
		    // server and the list.
		    int portId = 0;
		    ArrayList dynamicServiceList = null;

			if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.WaitForResponse;
			// Restored in reverse push order: list, port id, server.
			if (context.ExecutionPosition != 0)
			{
			    dynamicServiceList = (ArrayList) context.PopObject();
                portId = (int) context.PopObject();
                applicationServer = (IApplicationServer)context.PopObject();
			}
			switch (context.ExecutionPosition)
			{
				case 0:
					if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
					applicationServer = StandAloneBusinessObjectMainPort.ApplicationServer;
					DbC.AssertCurrentThreadIsGuiThread(this);
					// An alias with no cached id yields null here, and unboxing null to int throws
					// NullReferenceException, so a release is valid only after a matching request
					// has opened the port.
					portId = (int)_dynamicServicesPortIds[portAliasName];
                    applicationServer.SynchronizeRequest(context.RequestIdentifier, StandAloneBusinessObjectMainPort.ModuleName);
					context.Yield();
					if (context.WaitForResponse(1)) break;
					context.BreakAfterYield = true;
					goto case 1;
				case 1:
                    if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
					DbC.AssertResponseType(this, context, typeof(global::BrinoLin.Services.Implementation.Clients.Infrastructure.Base.TimerClientData.SynchronizeResponse));
					DbC.AssertResponseSuccess(this, context);
					dynamicServiceList = _dynamicServiceServers[portAliasName] as ArrayList;
					// ArrayList.Remove drops only the first matching Type, so after two requests
					// for the same type one release leaves the port open; the removal happens
					// before the release response arrives.
					dynamicServiceList.Remove(requiredService);
					applicationServer.ReleaseServiceRequest(
						context.RequestIdentifier, portId, 
						ModuleName, portAliasName, requiredService);
					context.Yield();
					if (context.WaitForResponse(2)) break;
					context.BreakAfterYield = true;
					goto case 2;
				case 2:
					if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
					DbC.AssertResponseType(this, context, typeof(ServiceProviderClientData.ReleaseServiceResponse));
					DbC.AssertResponseSuccess(this, context);
					// An empty list means no granted service remains on this port, so the port is
					// closed and position 3 clears the alias; otherwise position 3 is skipped.
					if (dynamicServiceList.Count==0)
					{
                        // Closing uses the port id read at position 0 and restored from the stack.
                        applicationServer.ClosePortRequest(context.RequestIdentifier, portId);
						context.Yield();
						if (context.WaitForResponse(3)) break;
						context.BreakAfterYield = true;
						goto case 3;
					} // if
					// A port that still holds services stays open; the sequence only hands off to
					// the GUI thread and waits on position 4.
					GuiThreadProxyFactory.ContinueSequenceInGuiThread(context);
					context.Yield();
					if (context.WaitForResponse(4)) break;
					context.BreakAfterYield = true;
					goto case 4;
				case 3:
					if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
					DbC.AssertResponseType(this, context, typeof(ServiceProviderClientData.ClosePortResponse));
					DbC.AssertResponseSuccess(this, context);
					// Both entries are removed only after a successful close, so the next request
					// for this alias opens a new port and starts a fresh list.
					_dynamicServiceServers.Remove(portAliasName);
					_dynamicServicesPortIds.Remove(portAliasName);
					GuiThreadProxyFactory.ContinueSequenceInGuiThread(context);
					context.Yield();
					if (context.WaitForResponse(4)) break;
					context.BreakAfterYield = true;
					goto case 4;
				case 4:
					if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
					// Resumes the outer ReleaseService sequence with success and no result
					// objects.
					CoRoutine.ContinueSequence(originalRequestIdentifier, global::BrinoLin.Infrastructure.Exceptions.CoDIAException.Success);
					context.ExecutionState = SequenceContext.SequenceExecutionState.Done;
					return;
				default:
					throw new ExecutionFinishedException();
			} // switch
			// Pushed only on suspension, in the order the pops at the top reverse.
			context.PushObject(applicationServer);
			context.PushObject(portId);
			context.PushObject(dynamicServiceList);
			context.SequenceParameters[0] = originalRequestIdentifier;
			context.SequenceParameters[1] = portAliasName;
			context.SequenceParameters[2] = requiredService;
		}

		/// <summary>
		/// Parameter indexes follow the entry: 0 original request id, 1 alias, 2 service type.
		/// </summary>
		[SequenceImplementationFound(SequenceSynchronizationType.GuiThreadCaller)]
		private void Sequence_ReleaseServiceInternal_Proxy(SequenceContext context)
		{
		    var parameter = context.SequenceParameters;
		    Sequence_ReleaseServiceInternal_Impl(context,
		        (int)parameter[0], (string)parameter[1], (Type)parameter[2]);
		}

	    /// <summary>
	    /// Private entry, called by Sequence_ReleaseService_Impl with a fresh context.
	    /// </summary>
	    private void Sequence_ReleaseServiceInternal(SequenceContext context, int originalRequestIdentifier,
			string portAliasName, Type requiredService)
		{
			SequenceFunction sequenceFunction = Sequence_ReleaseServiceInternal_Proxy;
			if (context==null) context = new SequenceContext();
			if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = sequenceFunction;
            CoRoutine.ExecuteSequence(context, originalRequestIdentifier, portAliasName, requiredService);
		}

		#endregion
	}

	#endregion
}
