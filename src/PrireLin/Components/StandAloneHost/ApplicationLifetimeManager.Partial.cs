/*
 * Drives the lifetime of one stand-alone device application as resumable sequences: initializing
 * it or restoring its persistent data, reading that data, creating and closing control modules,
 * and terminating. Each public Sequence_ method registers a proxy in the SequenceContext and hands
 * its arguments to CoRoutine.ExecuteSequence. The proxy unpacks SequenceParameters and calls the
 * matching _Impl, which resumes at context.ExecutionPosition and starts one child sequence per
 * step. initializeComponents builds the device application server, the business object and the
 * HostImplementation that the later sequences and the language members use, and releaseComponents
 * drops them again. A fatal error from HostImplementation is relayed to OnFatalError subscribers
 * and then tears down this device's worker threads and sequence domains.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using CoDIA.Components.DeviceApplicationServer;
using CoDIA.Components.DeviceApplicationServer.ApplicationInformation;
using BrinoLin.Infrastructure.AssemblyUtils;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Services.Infrastructure.ApplicationLifetimeService;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Infrastructure.Base.ApplicationInitializationService;
using BrinoLin.Services.Infrastructure.Base.SystemFailureService;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Components.StandAloneHost.StandAloneBusinessObject;
using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types;
using System.Reflection.Emit;

namespace PrireLin.Components.StandAloneHost
{
	/// <summary>
	/// Handles the lifetime of the host application
	/// </summary>
	internal sealed class ApplicationLifetimeManager : IDisposable
	{
		/// <summary>
		/// Static, so every instance shares one resolver; each constructor call adds its two paths
		/// to the same search list, and DeviceApplicationServer, ApplicationInformation and
		/// HostImplementation all receive this instance.
		/// </summary>
		public static readonly AssemblyResolver AssemblyResolver = new AssemblyResolver();

		#region Private Members

		/// <summary>
		/// Holds the subscribers added through the OnFatalError event; it is invoked only from
		/// _HostImplementation_OnFatalError.
		/// </summary>
		private HostServicesImplementation.OnFatalErrorHandler _OnFatalError;
		/// <summary>
		/// _standAloneBusinessObject, _deviceApplicationServer and _hostImplementation stay null
		/// until initializeComponents runs and are set back to null by releaseComponents, so
		/// members that dereference them need an initialized state.
		/// </summary>
		private StandAloneBusinessObject.IStandaloneBusinessObject _standAloneBusinessObject;
		private IApplicationLifetimeServer _deviceApplicationServer;
		private readonly HostRuntimeInformation _hostRuntimeInformation;
		private readonly HostRuntimeConfiguration _hostRuntimeConfiguration;
			
		private HostImplementation _hostImplementation;

		private readonly System.ComponentModel.ISynchronizeInvoke _codiaInvoke;
		private readonly StandAloneBusinessObject.Types.ExceptionsHandler _exceptionsHandler;
		/// <summary>
		/// Set in initializeComponents; its string form is the prefix TeardownApplicationOnError
		/// uses to pick this device's sequence domains.
		/// </summary>
		private Guid _deviceInstanceGuid;
		/// <summary>
		/// Set by both Dispose paths; only an explicit Dispose that finds it still false releases
		/// components.
		/// </summary>
		private bool _Disposed;
		
		#endregion

		#region Events
		/// <summary>
		/// Signature of <see cref="HostServicesImplementation"/>'s fatal error handler to translate application exceptions into CoDIA exceptions.
		/// </summary>
		public  event HostServicesImplementation.OnFatalErrorHandler OnFatalError
		{
			// The public event only wraps the private delegate, which receives the errors relayed
			// from HostImplementation.
			add { _OnFatalError += value; }
			remove { _OnFatalError -= value; }
		}
		#endregion

		#region Constructor
		public ApplicationLifetimeManager(HostRuntimeInformation hostRuntimeInformation, HostRuntimeConfiguration hostRuntimeConfiguration, System.ComponentModel.ISynchronizeInvoke codiaInvoke, StandAloneBusinessObject.Types.ExceptionsHandler exceptionsHandler)
		{
			// Only hostRuntimeInformation and codiaInvoke are checked here;
			// hostRuntimeConfiguration is read later by Sequence_GetPersistentData, and
			// exceptionsHandler is passed on to HostImplementation.
			DbC.RequireParameterNotNull(this, hostRuntimeInformation, codiaInvoke);
			_codiaInvoke = codiaInvoke;
			_exceptionsHandler = exceptionsHandler;
			_hostRuntimeInformation = hostRuntimeInformation;
			_hostRuntimeConfiguration = hostRuntimeConfiguration;
			HostPaths paths = hostRuntimeInformation.HostPaths;
			// Both paths go into the shared static resolver, not a per-instance one, so they
			// remain after this object is disposed.
			AssemblyResolver.AppendSearchPath(paths.FrameworkPath);
			AssemblyResolver.AppendSearchPath(paths.DeviceApplicationPath);
			// the control modules' assemblies (the suite's) carry no strong name
			AssemblyResolver.ResolveNonStrongNamedDlls = true;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// release all resources
		/// </summary>
		public void Dispose()
		{
			// Explicit path: components are released once, and later calls do nothing because
			// _Disposed is then true.
			Dispose(true);
		}
		#endregion

		#region Private Methods & Event Handlers
		/// <summary>
		/// release all resources
		/// </summary>
		/// <param name="disposing">
		/// true indicates an explicit (deterministic) call to Dispose
		/// false indicates an implicit (non-deterministic) call to Dispose by means of the GarbageCollector
		/// </param>
		void Dispose(bool disposing)
		{
			// Components are released only by an explicit call that has not run before; a
			// non-disposing call just marks the object as disposed.
			if(disposing && !_Disposed)
			{
				this.releaseComponents();
			}

			_Disposed = true;
		}
		#endregion

		#region SetPersistentData
		/// <summary>
		/// Step 0 builds all components and starts the host's SetPersistentData child with the
		/// device application path, the shared resolver, the data and the module aliases; step 1
		/// ends the sequence once that child has answered.
		/// </summary>
		void Sequence_SetPersistentData_Impl(SequenceContext context, byte[] data, IDictionary moduleAliases, Guid deviceInstanceGuid, Hashtable commonModuleConfig)
		{
			#region Implementation: SetPersistentData

			// A negative position means ExecuteSequence has not started this sequence yet, and a
			// position past the last case throws ExecutionFinishedException.
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.SequenceRunning;

			switch (context.ExecutionPosition)
			{
				case 0:
					// Lets the diagnostic breakpoint support stop the debugger at this step when
					// automatic breaks are enabled for the context.
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();

					this.initializeComponents(deviceInstanceGuid, commonModuleConfig);
					_hostImplementation.Sequence_SetPersistentData(context.NewChild(), this._hostRuntimeInformation.HostPaths.DeviceApplicationPath, AssemblyResolver, data, moduleAliases);
					
					context.Yield();
					// If WaitForResponse(1) reports the child as pending, the switch is left and
					// execution later resumes at case 1; otherwise the code falls straight into
					// case 1 with BreakAfterYield set.
					if (context.WaitForResponse(1)) break;
					context.BreakAfterYield = true;
					goto case 1;

				case 1:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					context.ExecutionState = SequenceContext.SequenceExecutionState.SequenceFinished;
					return;

				default:
					throw new ExecutionFinishedException();
			}

			// Reached only through the break above: the arguments are stored so the proxy can pass
			// them back in the same order when the sequence resumes.
			context.SequenceParameters[0] = data;
			context.SequenceParameters[1] = moduleAliases;
			context.SequenceParameters[2] = deviceInstanceGuid;
			context.SequenceParameters[3] = commonModuleConfig;
			#endregion
		}
		/// <summary>
		/// The proxy that CoRoutine calls; it reads SequenceParameters in the order the public
		/// method passed them to ExecuteSequence.
		/// </summary>
		[SequenceImplementationFound]
		void Sequence_SetPersistentData_Proxy(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_SetPersistentData_Impl(context, (byte[])parameters[0], (IDictionary)parameters[1], (Guid)parameters[2], (Hashtable)parameters[3]);
		}
		/// <summary>
		/// A null context starts a new run; a disposed one is refused, so each run needs a fresh or
		/// null context.
		/// </summary>
		public void Sequence_SetPersistentData(SequenceContext context, byte[] data, IDictionary moduleAliases, Guid deviceInstanceGuid, Hashtable commonModuleConfig)
		{
			// Enter SetPersistentData
			if(context == null)
				context = new SequenceContext();
			else if(context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			
			// Registering the proxy before ExecuteSequence is what routes this run to
			// Sequence_SetPersistentData_Impl.
			context.ContextInformation.SequenceFunction = this.Sequence_SetPersistentData_Proxy;
			CoRoutine.ExecuteSequence(context, data, moduleAliases, deviceInstanceGuid, commonModuleConfig);
		}
		#endregion
		#region GetPersistentData
		/// <summary>
		/// Yields the persistent data from the configuration cache when no host exists, and
		/// otherwise from the host's own GetPersistentData child sequence.
		/// </summary>
		void Sequence_GetPersistentData_Impl(SequenceContext context)
		{
			#region Implementation: GetPersistentData

			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.SequenceRunning;

			switch (context.ExecutionPosition)
			{
				case 0:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();

					// Before initializeComponents or after releaseComponents there is no host, so
					// the cached data is returned at once with a success result and the sequence
					// ends in step 0.
					if (_hostImplementation == null)
					{
						context.SetSequenceResult(CoDIAException.Success, _hostRuntimeConfiguration.Persistency.CachedData);
						context.ExecutionState = SequenceContext.SequenceExecutionState.SequenceFinished;
						return;
					}
					
					// No result is set after this child finishes; case 1 only marks the sequence
					// finished.
					_hostImplementation.Sequence_GetPersistentData(context.NewChild());
					
					context.Yield();
					if (context.WaitForResponse(1)) break;
					context.BreakAfterYield = true;
					goto case 1;

				case 1:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					context.ExecutionState = SequenceContext.SequenceExecutionState.SequenceFinished;
					return;

				default:
					throw new ExecutionFinishedException();
			}

			#endregion
		}
		[SequenceImplementationFound]
		void Sequence_GetPersistentData_Proxy(SequenceContext context)
		{
			Sequence_GetPersistentData_Impl(context);
		}
		public void Sequence_GetPersistentData(SequenceContext context)
		{
			// Enter GetPersistentData
			if (context == null)
				context = new SequenceContext();
			else if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

			context.ContextInformation.SequenceFunction = this.Sequence_GetPersistentData_Proxy;
			CoRoutine.ExecuteSequence(context);
		}
		#endregion

		/// <summary>
		/// Returns the instance of the stand-alone business object
		/// </summary>
		public IStandaloneBusinessObject StandAloneBusinessObject
		{
			get { return _standAloneBusinessObject; }
		}

		/// <summary>
		/// Gets the Host Implementation object
		/// </summary>
		public HostImplementation HostImplementation
		{
			get { return _hostImplementation; }
		}

		/// <summary>
		/// Gets the ResourceManager associated with the device type and instance ID. The resource manager is
		/// mainly used for localizing GUI messages.
		/// </summary>
		/// <param name="deviceType"></param>
		/// <param name="instanceId"></param>
		/// <returns></returns>
		public static ResourceManager GetResourceManager(HostRuntimeInformation hostRuntimeInformation, string deviceType, string instanceId)
		{
			// create the device application server to access localized resources
			DeviceApplicationServer.Factory.Create(null, deviceType, instanceId,
				hostRuntimeInformation.HostPaths.DeviceApplicationPath,
				hostRuntimeInformation.HostPaths.FrameworkPath,
				hostRuntimeInformation.HostPaths.ResourcesPath,
				new Hashtable(), null);
			// The server created above is not kept: Create gets a null resolver, an empty module
			// configuration and a null invoker, and the manager is then looked up by device type
			// and instance id alone.
			return CodiaResourceManager.GetResourceManager(deviceType, instanceId);
		}

		#region InitializeApplication
		/// <summary>
		/// Same step layout as SetPersistentData, except that the host child receives a fresh empty
		/// Hashtable (commonModuleConfig goes only to the server in initializeComponents), and a
		/// successful result also selects the initial language.
		/// </summary>
		void Sequence_InitializeApplication_Impl(SequenceContext context, Guid deviceInstanceGuid, Hashtable commonModuleConfig)
		{
			#region Implementation: InitializeApplication

			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.SequenceRunning;

			switch (context.ExecutionPosition)
			{
				case 0:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();

					// Must run first, because the host child and step 1 use _hostImplementation,
					// _deviceApplicationServer and _standAloneBusinessObject.
					this.initializeComponents(deviceInstanceGuid, commonModuleConfig);

					_hostImplementation.Sequence_InitializeApplication(context.NewChild(), this._hostRuntimeInformation.HostPaths.DeviceApplicationPath, AssemblyResolver, new Hashtable());
					
					context.Yield();
					if (context.WaitForResponse(1)) break;
					context.BreakAfterYield = true;
					goto case 1;

				case 1:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();

					// Select language only if initialization was successful
					if (context.ExecutionResult.IsSuccessful())
					{
						// Only the server's language is set here, whereas SetLanguage below sets
						// it on both the server and the business object.
						_deviceApplicationServer.SetLanguage(_standAloneBusinessObject.GetInitialLanguage(this._hostRuntimeInformation));
					}

					context.ExecutionState = SequenceContext.SequenceExecutionState.SequenceFinished;
					return;

				default:
					throw new ExecutionFinishedException();
			}

			context.SequenceParameters[0] = deviceInstanceGuid;
			context.SequenceParameters[1] = commonModuleConfig;
			#endregion
		}
		[SequenceImplementationFound]
		void Sequence_InitializeApplication_Proxy(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_InitializeApplication_Impl(context, (Guid)parameters[0], (Hashtable)parameters[1]);
		}
		public void Sequence_InitializeApplication(SequenceContext context, Guid deviceInstanceGuid, Hashtable commonModuleConfig)
		{
			// Enter InitializeApplication
			if (context == null)
				context = new SequenceContext();
			else if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

			context.ContextInformation.SequenceFunction = this.Sequence_InitializeApplication_Proxy;
			// The arguments travel through ExecuteSequence and reach the Impl through the proxy.
			CoRoutine.ExecuteSequence(context, deviceInstanceGuid, commonModuleConfig);
		}
		#endregion
		#region Terminate
		/// <summary>
		/// Terminates through the host when one exists and then releases components; without a host
		/// it only releases them.
		/// </summary>
		void Sequence_Terminate_Impl(SequenceContext context)
		{
			#region Implementation: Terminate

			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.SequenceRunning;

			switch (context.ExecutionPosition)
			{
				case 0:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();

					if (_hostImplementation == null)
					{
						releaseComponents();
						context.ExecutionState = SequenceContext.SequenceExecutionState.SequenceFinished;
						return;
					}

					_hostImplementation.Sequence_Terminate(context.NewChild());
					
					context.Yield();
					if (context.WaitForResponse(1)) break;
					context.BreakAfterYield = true;
					goto case 1;

				case 1:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();

					// The child's result is checked before releaseComponents drops the server,
					// business object and host.
					DbC.AssertResponseSuccess(this, context, "Sequence_Terminate failed");

					releaseComponents();
					
					context.ExecutionState = SequenceContext.SequenceExecutionState.SequenceFinished;
					return;

				default:
					throw new ExecutionFinishedException();
			}

			#endregion
		}
		[SequenceImplementationFound]
		void Sequence_Terminate_Proxy(SequenceContext context)
		{
			Sequence_Terminate_Impl(context);
		}
		public void Sequence_Terminate(SequenceContext context)
		{
			// Enter Terminate
			if (context == null)
				context = new SequenceContext();
			else if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

			context.ContextInformation.SequenceFunction = this.Sequence_Terminate_Proxy;
			CoRoutine.ExecuteSequence(context);
		}
		#endregion
		#region CreateControlModule
		/// <summary>
		/// Four steps: build the control info and let the host configure its ports, open the GUI
		/// through the host callbacks, activate the module, then return createdControl.Control as
		/// the sequence result.
		/// </summary>
		void Sequence_CreateControlModule_Impl(SequenceContext context, FunctionInstanceHandle handle, FunctionIdentifier function, FunctionParameters parameter, IHostCallbacks host)
		{
			// createdControl has to survive yields, so it is pushed onto the context when the
			// switch is left and popped again on every resumed step.
			ControlInformation createdControl = default(ControlInformation);
			#region Implementation: CreateControlModule

			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.SequenceRunning;

			// Position 0 is the only entry with nothing pushed yet, so it is the only step that
			// skips the pop.
			if (context.ExecutionPosition != 0)
				createdControl = (ControlInformation)context.PopObject();

			switch (context.ExecutionPosition)
			{
				case 0:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();

					// Looks up module and function names for this handle; a null answer ends the
					// sequence with a CoDIAException result and no child is started.
					createdControl = StandAloneBusinessObject.CreateControlInfo(function.ModuleName, function.FunctionName, handle);

					if (createdControl != null)
					{
						// Configure the device ports
						this._hostImplementation.Sequence_CreateControlModule(context.NewChild(), createdControl, AssemblyResolver);
						
						context.Yield();
						if (context.WaitForResponse(1)) break;
						context.BreakAfterYield = true;
						goto case 1;
					}
					else
					{
						context.SetSequenceResult(new CoDIAException("StandAloneBusinessObject.CreateControlInfo() returned null"));
						context.ExecutionState = SequenceContext.SequenceExecutionState.SequenceFinished;
						return;
					}

				case 1:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();

					// Open the actual GUI
					host.Sequence_OpenGui(context.NewChild(), createdControl, handle);
					
					context.Yield();
					// Steps 1 and 2 go on without inspecting their child's result; only step 3
					// sets the sequence result.
					if (context.WaitForResponse(2)) break;
					context.BreakAfterYield = true;
					goto case 2;

				case 2:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					// Attach the GUI to the device
					_hostImplementation.Sequence_ActivateControlModule(context.NewChild(), createdControl, function, handle, parameter);
					
					context.Yield();
					if (context.WaitForResponse(3)) break;
					context.BreakAfterYield = true;
					goto case 3;

				case 3:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					// The success result carries createdControl.Control, which is what the caller
					// receives.
					context.SetSequenceResult(CoDIAException.Success, createdControl.Control);

					context.ExecutionState = SequenceContext.SequenceExecutionState.SequenceFinished;
					return;

				default:
					throw new ExecutionFinishedException();
			}

			// Exactly one object is pushed here and exactly one is popped at the start of the next
			// resumed step, so the two must stay paired.
			context.PushObject(createdControl);
			context.SequenceParameters[0] = handle;
			context.SequenceParameters[1] = function;
			context.SequenceParameters[2] = parameter;
			context.SequenceParameters[3] = host;
			#endregion
		}
		[SequenceImplementationFound]
		void Sequence_CreateControlModule_Proxy(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_CreateControlModule_Impl(context, (FunctionInstanceHandle)parameters[0], (FunctionIdentifier)parameters[1], (FunctionParameters)parameters[2], (IHostCallbacks)parameters[3]);
		}
		public void Sequence_CreateControlModule(SequenceContext context, FunctionInstanceHandle handle, FunctionIdentifier function, FunctionParameters parameter, IHostCallbacks host)
		{
			// Enter CreateControlModule
			if (context == null)
				context = new SequenceContext();
			else if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

			context.ContextInformation.SequenceFunction = this.Sequence_CreateControlModule_Proxy;
			CoRoutine.ExecuteSequence(context, handle, function, parameter, host);
		}
		#endregion
		#region CloseControlModule
		/// <summary>
		/// Closes the ports and then the GUI for a handle; while the host is in its fatal error
		/// state, the port steps are skipped and only the GUI is closed.
		/// </summary>
		void Sequence_CloseControlModule_Impl(SequenceContext context, FunctionInstanceHandle handle, IHostCallbacks host)
		{
			ControlInformation control = default(ControlInformation);
			#region Implementation: CloseControlModule

			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.SequenceRunning;

			if (context.ExecutionPosition != 0)
				control = (ControlInformation)context.PopObject();

			switch (context.ExecutionPosition)
			{
				case 0:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();

					// The control info for this handle must exist; DbC rejects a null result
					// before anything is closed.
					control = this.StandAloneBusinessObject.GetControlInfo(handle);

					DbC.RequireParameterNotNull(this, control);

					// The jump lands on closeGui inside case 1, bypassing port closing and the
					// AssertResponseSuccess check; the sequence then resumes at step 2 as usual.
					if (this.HostImplementation.IsFatalErrorState)
						goto closeGui;

					//close and release all device ports
					this.StandAloneBusinessObject.CloseControlModule(handle);

					// Disconnect and release ports
					this.StandAloneBusinessObject.Sequence_CloseControlPort(context.NewChild(), control);
					
					context.Yield();
					if (context.WaitForResponse(1)) break;
					context.BreakAfterYield = true;
					goto case 1;

				case 1:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					// Checks the port-closing child before the GUI is closed.
					DbC.AssertResponseSuccess(this, context);

				closeGui:
					//close and release the device control gui
					host.Sequence_CloseGui(context.NewChild(), control, handle);
					
					context.Yield();
					if (context.WaitForResponse(2)) break;
					context.BreakAfterYield = true;
					goto case 2;

				case 2:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					context.ExecutionState = SequenceContext.SequenceExecutionState.SequenceFinished;
					return;

				default:
					throw new ExecutionFinishedException();
			}

			// Stores control and the arguments so the GUI step and the final step get them back
			// after a yield.
			context.PushObject(control);
			context.SequenceParameters[0] = handle;
			context.SequenceParameters[1] = host;
			#endregion
		}
		[SequenceImplementationFound]
		void Sequence_CloseControlModule_Proxy(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_CloseControlModule_Impl(context, (FunctionInstanceHandle)parameters[0], (IHostCallbacks)parameters[1]);
		}
		public void Sequence_CloseControlModule(SequenceContext context, FunctionInstanceHandle handle, IHostCallbacks host)
		{
			// Enter CloseControlModule
			if (context == null)
				context = new SequenceContext();
			else if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

			context.ContextInformation.SequenceFunction = this.Sequence_CloseControlModule_Proxy;
			CoRoutine.ExecuteSequence(context, handle, host);
		}
		#endregion
		#region Language management

		/// <summary>
		/// Activates the specified language
		/// </summary>
		/// <param name="lcid">Language Id</param>
		/// <returns></returns>
		public bool SetLanguage(int lcid)
		{
			// check if host object is initialized
			if (_standAloneBusinessObject != null)
			{
				if (_deviceApplicationServer != null)
				{
					// True only when the business object and the server both exist and lcid is in
					// the supported list; for example, with supported {7, 9}, a request for 12
					// gives IndexOf -1, so nothing changes and false is returned.
					if ((-1 < Array.IndexOf(_standAloneBusinessObject.GetSupportedLanguages(this._hostRuntimeInformation), lcid)))
					{
						// The server is set first and then the business object, so both hold the
						// same language after a true result.
						_deviceApplicationServer.SetLanguage(lcid);
						_standAloneBusinessObject.SetLanguage(lcid);
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Returns all supported languages
		/// </summary>
		/// <returns></returns>
		public int[] GetSupportedLanguages()
		{
			// Dereferences the business object directly, so it needs initializeComponents to have
			// run; the same holds for GetLanguage and UserCapabilities.
			return _standAloneBusinessObject.GetSupportedLanguages(this._hostRuntimeInformation);
		}
		/// <summary>
		/// Gets the current language
		/// </summary>
		/// <returns></returns>
		public int GetLanguage()
		{
			return _standAloneBusinessObject.GetLanguage();
		}

		public int GetInitialLanguage()
		{
			// Without an initialized business object, the static helpers compute the initial
			// language from the statically supported languages of this runtime information.
			if (_standAloneBusinessObject == null)
			{
				// StandAloneBusinessObject is not initialized
				return StandAloneBusinessObjectImpl.GetInitialLanguage(StandAloneBusinessObjectImpl.StaticGetSupportedLanguages(this._hostRuntimeInformation));
			}
			return _standAloneBusinessObject.GetInitialLanguage(this._hostRuntimeInformation);
		}
		#endregion

		#region User Capabilities management
		/// <summary>
		/// Gets or sets the user capabilities field.
		/// </summary>
		public PrireLin.DataTypes.EUserCapabilities  UserCapabilities
		{
			get { return _standAloneBusinessObject.UserCapabilities; }
			set { _standAloneBusinessObject.UserCapabilities = value;}
		}
		#endregion
		
		/// <summary>
		/// use by ApplicationControlPort, after a critical exception was detected,
		/// to shutdown the device!
		/// </summary>
		public void TeardownApplicationOnError()
		{
			// Uses _deviceApplicationServer, so it applies only while components are initialized.
			this._deviceApplicationServer.AbortWorkerThreads();

			// Kill sequences started by Sequence.Start() only for the associated device instance
			string deviceInstanceGuid = this._deviceInstanceGuid.ToString();
			// Every sequence domain whose name begins with this device's GUID string is cancelled;
			// domains of other device instances keep running.
			CoRoutine.SequenceDomains.CancelAllDomainsStartingWith(deviceInstanceGuid);
		}
		/// <summary>
		/// Dispose objects created in <see cref="initializeComponents"/>.
		/// Called by <see cref="Sequence_Terminate"/>
		/// </summary>
		void releaseComponents()
		{
			// Each step checks for null or assigns it, so a second call, or a call before
			// initialization, does no further work.
			if (_standAloneBusinessObject != null)
			{
				_standAloneBusinessObject.Dispose();
				_standAloneBusinessObject = null;
			}
			
			// The server reference is only dropped here, not disposed.
			_deviceApplicationServer = null;

			if (_hostImplementation != null)
			{
				// A new delegate for the same target and method compares equal to the one added in
				// initializeComponents, so this removes that subscription.
				_hostImplementation.OnFatalError -= new HostServicesImplementation.OnFatalErrorHandler(this._HostImplementation_OnFatalError);
				_hostImplementation = null;
			}
		}
		/// <summary>
		/// Initialize objects which then are released in <see cref="releaseComponents"/>
		/// </summary>
		void initializeComponents(Guid deviceInstanceGuid, Hashtable commonModuleConfig)
		{
			// Stored before anything else, so TeardownApplicationOnError has the GUID even if a
			// later step throws.
			_deviceInstanceGuid = deviceInstanceGuid;
			IDictionary applicationInformation = ApplicationInformation.GetApplicationInformation(AssemblyResolver,
				this._hostRuntimeInformation.HostPaths.DeviceApplicationPath,
				_hostRuntimeInformation.HostPaths.FrameworkPath);
			// A missing or empty HostInformation.Name falls back to PFStandalone.
			string deviceConfigurationName = applicationInformation["HostInformation.Name"] as string;
			if (string.IsNullOrEmpty(deviceConfigurationName))
				deviceConfigurationName = "PFStandalone";

			// The version comes from the assembly that holds StandAloneBusinessObjectMainPort.
			string deviceConfigurationVersion = typeof(PrireLin.Components.StandAloneHost.StandAloneBusinessObject.StandAloneBusinessObjectMainPort).Assembly.GetName().Version.ToString();

			// ensure we HAVE a common module configuration
			if (commonModuleConfig == null)
				commonModuleConfig = new Hashtable();

			// When the caller passed a Hashtable, these keys are written into it, replacing any
			// existing values.
			commonModuleConfig["TechnicalEnvironmentName"] = deviceConfigurationName;
			commonModuleConfig["ApplicationEnvironmentName"] = deviceConfigurationName;
			commonModuleConfig["EnvironmentVersion"] = deviceConfigurationVersion;
			commonModuleConfig["SharedDataPath"] = this._hostRuntimeInformation.HostPaths.SharedDataPath;

			// Determine the application device type from the assembly path
			var deviceType = System.IO.Path.GetFileName(System.IO.Path.GetDirectoryName(_hostRuntimeInformation.HostPaths.DeviceApplicationPath)).Substring("Device.".Length);

			// deviceType is the name of the folder that contains DeviceApplicationPath with its
			// first seven characters (the length of Device.) removed. For example,
			// C:\Apps\Device.Pump\App.dll gives Device.Pump and then Pump, and a folder name
			// shorter than seven characters makes Substring throw.
			this._deviceApplicationServer = DeviceApplicationServer.Factory.Create(
				AssemblyResolver,
				deviceType,
				deviceInstanceGuid.ToString(),
				this._hostRuntimeInformation.HostPaths.DeviceApplicationPath,
				this._hostRuntimeInformation.HostPaths.FrameworkPath,
				this._hostRuntimeInformation.HostPaths.ResourcesPath,
				commonModuleConfig,
				this._codiaInvoke);

			// Creation follows the dependencies: the server first, then the business object, then
			// HostImplementation, which receives both.
			_standAloneBusinessObject = new StandAloneBusinessObjectImpl(this._hostRuntimeInformation);
			
			_hostImplementation = new HostImplementation(_exceptionsHandler, this._hostRuntimeInformation, _hostRuntimeConfiguration, this._deviceApplicationServer,
												this._standAloneBusinessObject); 
			// Subscribed last, so fatal errors reach this class only once all three components
			// exist.
			_hostImplementation.OnFatalError += new HostServicesImplementation.OnFatalErrorHandler(this._HostImplementation_OnFatalError);
		}
		/// <summary>
		/// Triggers the OnFatalError event and afterwards kills all running sequences which are running for this device instance.
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="reason"></param>
		void _HostImplementation_OnFatalError(string clientId, CoDIAException reason)
		{
			// Subscriber exceptions are swallowed so that TeardownApplicationOnError always runs
			// after the event.
			try
			{
				if (_OnFatalError != null)
					_OnFatalError(clientId, reason);
			}
			catch (Exception)
			{				
				// EXEMPTION: Fatal Error Event, catch all exceptions
				// -------------------------------------------------------------------
				// We don't need to log this error, since it is already been logged
				// by the code that raised the Exception initially.
				// In this case we only need to suppress the Exception that might have occured
				// in the event handler, so we don't interrupt the flow running the TeardownApplicationOnError
				// method.
			}

			// kill device application
			TeardownApplicationOnError();
		}
	}
}
