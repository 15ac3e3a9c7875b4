/*
 * Drives a device application server through coroutine-style sequences: starting it with default
 * or persisted data, reading its persistent data back, terminating it, and creating and activating
 * control modules. Each public Sequence_ method packs its arguments into an object array and hands
 * a context to CoRoutine.ExecuteSequence. The matching Proxy unpacks
 * SequenceContext.SequenceParameters and calls the Impl, which resumes from
 * context.ExecutionPosition. At each wait point an Impl issues a request or starts a child
 * sequence, then yields. If WaitForResponse returns true, it saves its locals on the context stack
 * and its arguments back into SequenceParameters, then returns so it can be resumed at the next
 * position. Server callbacks come back through ApplicationLifetimeClientMapper to the host
 * services, whose fatal-error event sets a flag that stops new control creation.
 */
using System;
using System.Collections;
using System.Reflection;
using BrinoLin.Infrastructure.AssemblyUtils;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Infrastructure.ApplicationLifetimeService;
using BrinoLin.Services.Infrastructure.Base.ApplicationInitializationService;
using BrinoLin.Services.Infrastructure.Base.SystemFailureService;
using PrireLin.Components.StandAloneHost.HostPersistency;
using PrireLin.Components.StandAloneHost.StandAloneBusinessObject;
using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types;

namespace PrireLin.Components.StandAloneHost
{
	internal sealed partial class HostImplementation
	{
		/// <summary>
		/// Message for the ObjectDisposedException thrown by every Sequence_ entry method when
		/// handed a disposed context; a null context is replaced by a new one instead.
		/// </summary>
		private const string SequenceContextDisposedMessage = "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.";

		/// <summary>
		/// Receives every request these sequences issue (initialize, application, data, control
		/// factory, release); each request carries context.RequestIdentifier.
		/// </summary>
		private readonly IApplicationLifetimeServer _deviceApplicationServer;
		/// <summary>
		/// Handed to the server as the data of StandAloneBusinessObjectImpl.ModuleName during
		/// startup, and asked to allocate control ports on activation.
		/// </summary>
		private readonly IStandaloneBusinessObject _standAloneBusinessObject;
		/// <summary>
		/// Client the server calls back through ApplicationLifetimeClientMapper, and the source of
		/// fatal-error notifications for this object.
		/// </summary>
		private readonly HostServicesImplementation _hostServices;
		/// <summary>
		/// Holds the persistency cache and state written by Sequence_GetPersistentData, and the
		/// dataset destroyed at the end of Sequence_Terminate.
		/// </summary>
		private readonly HostRuntimeConfiguration _hostRuntimeConfiguration;
		private readonly HostRuntimeInformation _hostRuntimeInformation;
		
		/// <summary>
		/// The server, business object and runtime configuration must be non-null (checked by
		/// DbC.Assert); exceptionsHandler and hostRuntimeInformation are passed on or stored
		/// without a check.
		/// </summary>
		public HostImplementation(ExceptionsHandler exceptionsHandler, HostRuntimeInformation hostRuntimeInformation, HostRuntimeConfiguration hostRuntimeConfiguration, IApplicationLifetimeServer deviceApplicationServer, IStandaloneBusinessObject standAloneBusinessObject)
		{
			DbC.Assert(this, !(deviceApplicationServer == null), @"DeviceApplicationServer object cannot be null");
			DbC.Assert(this, !(standAloneBusinessObject == null), @"DtmBusinessObject object cannot be null");
			DbC.Assert(this, !(hostRuntimeConfiguration == null), @"HostRuntimeInformation object cannot be null");
			_deviceApplicationServer = deviceApplicationServer;
			_standAloneBusinessObject = standAloneBusinessObject;
			
			_hostServices = new HostServicesImplementation(exceptionsHandler, hostRuntimeConfiguration);
			// Subscribing right after creation means any fatal error the host services report
			// later sets _isFatalErrorState and reaches OnFatalError subscribers.
			_hostServices.OnFatalError += _HostServices_OnFatalError;
			_hostRuntimeConfiguration = hostRuntimeConfiguration;
			_hostRuntimeInformation = hostRuntimeInformation;
			
			// Static call on GuiThreadProxyFactory that registers these host services as its
			// system-failure client, so it affects the factory as a whole, not just this instance.
			PrireLin.Services.Implementation.GuiThreadProxyFactory.SetSystemFailureClient(_hostServices);
		}
		
		#region Async Seqences	

		/// <summary>
		/// Two positions: 0 starts a server-startup child fed with the persisted blob, 1 checks its
		/// outcome. Example: the first run at 0 starts the child and yields; if WaitForResponse(1)
		/// is true the arguments are saved and the call returns, and the next run through the proxy
		/// enters at 1 and skips the block.
		/// </summary>
		private void Sequence_SetPersistentData_Impl_11E9C7DE(SequenceContext context, string deviceApplicationPath, AssemblyResolver assemblyResolver, byte[] data, IDictionary moduleAliases)
		{
			// Every Impl here refuses a negative position with ExecutionNotStartedException before
			// doing anything.
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			// Position 0 runs this block, position 1 skips it, and anything above 1 has already
			// finished and throws.
			if (context.ExecutionPosition != 1)
			{
				if (context.ExecutionPosition > 1)
					throw new ExecutionFinishedException();
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					System.Diagnostics.Debugger.Break();
				// true selects the persistent path of the startup, where the blob is decoded and
				// sent with SetPersistentDataRequest.
				Sequence_performServerStartup(context.NewChild(), deviceApplicationPath, true, data, assemblyResolver, moduleAliases);
				context.Yield();
				// When this is false, BreakAfterYield is set and execution falls straight into the
				// position-1 code in this same call, with nothing saved.
				if (context.WaitForResponse(1))
				{
					object[] parameters = context.SequenceParameters;
					parameters[0] = deviceApplicationPath;
					parameters[1] = assemblyResolver;
					parameters[2] = data;
					parameters[3] = moduleAliases;
					return;
				}
				context.BreakAfterYield = true;
			}
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			// Exceptions recorded by the child are rethrown first, so they take precedence over
			// the response check below.
			context.ExecutionResult.UnhandledExceptions.Rethrow();
			DbC.AssertResponseSuccess(this, context, "Cannot set persistent data");
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		/// <summary>
		/// Called by CoRoutine; the casts rely on SequenceParameters keeping the order built in
		/// Sequence_SetPersistentData, which the Impl rewrites before each early return.
		/// </summary>
		[SequenceImplementationFound]
		private void Sequence_SetPersistentData_Proxy_11E9C7DE(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_SetPersistentData_Impl_11E9C7DE(context, (string)parameters[0], (AssemblyResolver)parameters[1], (byte[])parameters[2], (IDictionary)parameters[3]);
		}

		/// <summary>
		/// The delegate bound to the proxy is stored in ContextInformation so CoRoutine runs the
		/// proxy, which reads the four arguments back in this array order.
		/// </summary>
		public void Sequence_SetPersistentData(SequenceContext context, string deviceApplicationPath, AssemblyResolver assemblyResolver, byte[] data, IDictionary moduleAliases)
		{
			SequenceFunction sequenceFunction = new SequenceFunction(Sequence_SetPersistentData_Proxy_11E9C7DE);
			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", SequenceContextDisposedMessage);
			context.ContextInformation.SequenceFunction = sequenceFunction;
			object[] parameters = new object[] { deviceApplicationPath, assemblyResolver, data, moduleAliases };
			CoRoutine.ExecuteSequence(context, parameters);
		}

		/// <summary>
		/// Position 0 sends GetPersistentDataRequest. Position 1 reads the response, wraps the
		/// server's data with its encoding version and format via HostPersistencyEncoder.Encode,
		/// caches the blob and returns it as the single element of the result array.
		/// </summary>
		private void Sequence_GetPersistentData_Impl_DCC22282(SequenceContext context)
		{
			// Locals are declared up front because they must be saved on the context across the
			// yield.
			byte[] data = null;
			CoDIAException responseCode = null;
			BrinoLin.Services.Implementation.Clients.Infrastructure.Base.DataPersistencyClientData.GetPersistentDataResponse response = null;
			HostPersistencyEncoder encoder = null;
			object[] results = null;
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			if (context.ExecutionPosition != 0)
			{
				// Locals are popped in reverse of the push order below (results first, data last);
				// changing one order without the other would cast the wrong object.
				results = (object[])context.PopObject();
				encoder = (HostPersistencyEncoder)context.PopObject();
				response = (BrinoLin.Services.Implementation.Clients.Infrastructure.Base.DataPersistencyClientData.GetPersistentDataResponse)context.PopObject();
				responseCode = (CoDIAException)context.PopObject();
				data = (byte[])context.PopObject();
			}
			if (context.ExecutionPosition != 1)
			{
				if (context.ExecutionPosition > 1)
					throw new ExecutionFinishedException();
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					System.Diagnostics.Debugger.Break();
				data = null;
				// The outcome comes back through context.ExecutionResult, which is read at
				// position 1.
				_deviceApplicationServer.GetPersistentDataRequest(context.RequestIdentifier);
				context.Yield();
				if (context.WaitForResponse(1))
				{
					// All five locals are still null here; they are pushed anyway so the pops
					// above find the same stack layout on resumption.
					context.PushObject(data);
					context.PushObject(responseCode);
					context.PushObject(response);
					context.PushObject(encoder);
					context.PushObject(results);
					return;
				}
				context.BreakAfterYield = true;
			}
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			// The code is read before Rethrow; a null code is handled the same as a failed one.
			responseCode = context.ExecutionResult.Result.ResponseCode;
			context.ExecutionResult.UnhandledExceptions.Rethrow();
			if (responseCode == null || !responseCode.IsSuccess())
			{
				// On a missing or failed response, the cache is cleared before DbC.Fail reports
				// the error.
				_hostRuntimeConfiguration.Persistency.CachedData = null;
				DbC.Fail(this, "Cannot get persistent data.");
			}
			else
			{
				response = context.ExecutionResult.Result.ToObject() as BrinoLin.Services.Implementation.Clients.Infrastructure.Base.DataPersistencyClientData.GetPersistentDataResponse;
				DbC.Assert(this, !(response == null), "Persistency object should be not null.");
				DbC.Assert(this, !(response.Data == null), "Persistent data should be not null.");
				// Encode builds the host's blob from the raw data plus DataEncodingVersion and
				// DataEncodingFormat; the startup's Decode turns such a blob back into those three
				// values for SetPersistentDataRequest.
				encoder = new HostPersistencyEncoder(response.Data);
				encoder.Encode(out data, response.DataEncodingVersion, response.DataEncodingFormat);
				DbC.Assert(this, !(data == null), "Persistent data should be not null.");
				DbC.Assert(this, data.Length > 0, "Persistent data should be not empty.");
				_hostRuntimeConfiguration.Persistency.CachedData = data;
			}
			// These closing steps follow both branches of the if; the result array holds the
			// encoded blob as its only element.
			_hostRuntimeConfiguration.Persistency.PersistencyState = PersistencyState.Persistent;
			results = new object[] { data };
			context.SetSequenceResult(CoDIAException.Success, results);
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_GetPersistentData_Proxy_DCC22282(SequenceContext context)
		{
			Sequence_GetPersistentData_Impl_DCC22282(context);
		}

		public void Sequence_GetPersistentData(SequenceContext context)
		{
			SequenceFunction sequenceFunction = new SequenceFunction(Sequence_GetPersistentData_Proxy_DCC22282);
			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", SequenceContextDisposedMessage);
			context.ContextInformation.SequenceFunction = sequenceFunction;
			// The sequence takes no arguments, so the array is empty and its proxy reads nothing
			// from it.
			object[] parameters = new object[0];
			CoRoutine.ExecuteSequence(context, parameters);
		}

		/// <summary>
		/// Same two-position shape as the set-persistent-data sequence, but the startup child runs
		/// with createFromPersistency false and no data, so the server receives
		/// SetDefaultDataRequest.
		/// </summary>
		private void Sequence_InitializeApplication_Impl_B9D381FF(SequenceContext context, string deviceApplicationPath, AssemblyResolver assemblyResolver, IDictionary moduleAliases)
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			if (context.ExecutionPosition != 1)
			{
				if (context.ExecutionPosition > 1)
					throw new ExecutionFinishedException();
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					System.Diagnostics.Debugger.Break();
				Sequence_performServerStartup(context.NewChild(), deviceApplicationPath, false, null, assemblyResolver, moduleAliases);
				context.Yield();
				if (context.WaitForResponse(1))
				{
					object[] parameters = context.SequenceParameters;
					parameters[0] = deviceApplicationPath;
					parameters[1] = assemblyResolver;
					parameters[2] = moduleAliases;
					return;
				}
				context.BreakAfterYield = true;
			}
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			// The child's result is the response code of its last request, the data request;
			// earlier stages are asserted inside the child.
			DbC.AssertResponseSuccess(this, context, "Sequence_performServerStartup failed");
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_InitializeApplication_Proxy_B9D381FF(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_InitializeApplication_Impl_B9D381FF(context, (string)parameters[0], (AssemblyResolver)parameters[1], (IDictionary)parameters[2]);
		}

		public void Sequence_InitializeApplication(SequenceContext context, string deviceApplicationPath, AssemblyResolver assemblyResolver, IDictionary moduleAliases)
		{
			SequenceFunction sequenceFunction = new SequenceFunction(Sequence_InitializeApplication_Proxy_B9D381FF);
			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", SequenceContextDisposedMessage);
			context.ContextInformation.SequenceFunction = sequenceFunction;
			object[] parameters = new object[] { deviceApplicationPath, assemblyResolver, moduleAliases };
			CoRoutine.ExecuteSequence(context, parameters);
		}

		/// <summary>
		/// Three positions: 0 sends ReleaseApplicationRequest; 1 checks it and starts a
		/// Sequence_GetPersistentData child; 2 checks that child, sends ReleaseNotification and
		/// destroys the dataset. The data is read and cached before the notification and the
		/// dataset destruction.
		/// </summary>
		private void Sequence_Terminate_Impl_A52C4422(SequenceContext context)
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			// The nested tests map positions to entry points: 0 enters both blocks, 1 skips the
			// inner block, 2 skips both, and anything above 2 throws.
			if (context.ExecutionPosition != 2)
			{
				if (context.ExecutionPosition != 1)
				{
					if (context.ExecutionPosition > 2)
						throw new ExecutionFinishedException();
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					_deviceApplicationServer.ReleaseApplicationRequest(context.RequestIdentifier);
					context.Yield();
					// No locals or arguments need saving here, so a true WaitForResponse just
					// returns.
					if (context.WaitForResponse(1))
						return;
					context.BreakAfterYield = true;
				}
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					System.Diagnostics.Debugger.Break();
				context.ExecutionResult.UnhandledExceptions.Rethrow();
				DbC.AssertResponseSuccess(this, context, "ReleaseApplicationRequest failed");
				// The child stores the encoded blob in
				// _hostRuntimeConfiguration.Persistency.CachedData, or clears it on failure.
				Sequence_GetPersistentData(context.NewChild());
				context.Yield();
				if (context.WaitForResponse(2))
					return;
				context.BreakAfterYield = true;
			}
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			DbC.AssertResponseSuccess(this, context, "Sequence_GetPersistentData failed");
			// Reached only after the data child's response was asserted successful.
			_deviceApplicationServer.ReleaseNotification();
			_hostRuntimeConfiguration.Dataset.InvokeAction(DatasetAction.Destroy);
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_Terminate_Proxy_A52C4422(SequenceContext context)
		{
			Sequence_Terminate_Impl_A52C4422(context);
		}

		public void Sequence_Terminate(SequenceContext context)
		{
			SequenceFunction sequenceFunction = new SequenceFunction(Sequence_Terminate_Proxy_A52C4422);
			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", SequenceContextDisposedMessage);
			context.ContextInformation.SequenceFunction = sequenceFunction;
			object[] parameters = new object[0];
			CoRoutine.ExecuteSequence(context, parameters);
		}

		/// <summary>
		/// Position 0 (on the GUI thread) asks the server for the control factory of
		/// controlInformation.ModuleName. Position 1 loads the factory's assembly through the
		/// resolver, creates its class with Activator and stores the instance in
		/// controlInformation.Control after CreateControl.
		/// </summary>
		private void Sequence_CreateControlModule_Impl_B0E450E6(SequenceContext context, ControlInformation controlInformation, AssemblyResolver resolver)
		{
			BrinoLin.Services.Implementation.Clients.Infrastructure.Base.ApplicationInitializationClientData.GetControlFactoryResponse response = null;
			IControlFactory factory = null;
			Assembly controlAssembly = null;
			Type controlType = null;
			EnableThemingInScope themingScope = null;
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			// Locals are popped in reverse of the push order at the wait below.
			if (context.ExecutionPosition != 0)
			{
				themingScope = (EnableThemingInScope)context.PopObject();
				controlType = (Type)context.PopObject();
				controlAssembly = (Assembly)context.PopObject();
				factory = (IControlFactory)context.PopObject();
				response = (BrinoLin.Services.Implementation.Clients.Infrastructure.Base.ApplicationInitializationClientData.GetControlFactoryResponse)context.PopObject();
			}
			if (context.ExecutionPosition != 1)
			{
				if (context.ExecutionPosition > 1)
					throw new ExecutionFinishedException();
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					System.Diagnostics.Debugger.Break();
				DbC.AssertCurrentThreadIsGuiThread(this);
				// After a fatal error the sequence finishes at once, with no request, and leaves
				// controlInformation.Control unchanged.
				if (_isFatalErrorState)
				{
					context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
					return;
				}
				_deviceApplicationServer.GetControlFactoryRequest(context.RequestIdentifier, controlInformation.ModuleName);
				context.Yield();
				if (context.WaitForResponse(1))
				{
					// These locals are all still null at this point; they are pushed to keep the
					// stack layout the pops expect.
					context.PushObject(response);
					context.PushObject(factory);
					context.PushObject(controlAssembly);
					context.PushObject(controlType);
					context.PushObject(themingScope);
					object[] parameters = context.SequenceParameters;
					parameters[0] = controlInformation;
					parameters[1] = resolver;
					return;
				}
				context.BreakAfterYield = true;
			}
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			// The GUI thread is checked again on resumption, because the Windows Forms control is
			// created in this stage.
			DbC.AssertCurrentThreadIsGuiThread(this);
			DbC.AssertResponseSuccess(this, context, "The control creation failed.");
			response = context.ExecutionResult.Result.ToObject() as BrinoLin.Services.Implementation.Clients.Infrastructure.Base.ApplicationInitializationClientData.GetControlFactoryResponse;
			factory = response.Factory;
			// The factory names the assembly and the class as strings; the type is then looked up
			// by that class name in the loaded assembly.
			controlAssembly = resolver.TryLoadAssembly(factory.GetControlAssembly(), false);
			controlType = controlAssembly.GetType(factory.GetControlClass());
			// Construction and CreateControl both run while the theming scope is active; the scope
			// is disposed when the using block ends.
			using (themingScope = new EnableThemingInScope())
			{
				// Activator.CreateInstance(Type) needs a public parameterless constructor on the
				// control class.
				controlInformation.Control = Activator.CreateInstance(controlType) as System.Windows.Forms.Control;
				controlInformation.Control.CreateControl();
			}
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_CreateControlModule_Proxy_B0E450E6(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_CreateControlModule_Impl_B0E450E6(context, (ControlInformation)parameters[0], (AssemblyResolver)parameters[1]);
		}

		public void Sequence_CreateControlModule(SequenceContext context, ControlInformation controlInformation, AssemblyResolver resolver)
		{
			SequenceFunction sequenceFunction = new SequenceFunction(Sequence_CreateControlModule_Proxy_B0E450E6);
			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", SequenceContextDisposedMessage);
			context.ContextInformation.SequenceFunction = sequenceFunction;
			object[] parameters = new object[] { controlInformation, resolver };
			CoRoutine.ExecuteSequence(context, parameters);
		}

		/// <summary>
		/// Position 0 checks the GUI thread and hands all four arguments to the business object's
		/// Sequence_AllocateControlPort child; position 1 re-checks the GUI thread and finishes.
		/// </summary>
		private void Sequence_ActivateControlModule_Impl_261469C7(SequenceContext context, ControlInformation controlInformation, FunctionIdentifier function, FunctionInstanceHandle handle, FunctionParameters parameter)
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			if (context.ExecutionPosition != 1)
			{
				if (context.ExecutionPosition > 1)
					throw new ExecutionFinishedException();
				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					System.Diagnostics.Debugger.Break();
				DbC.AssertCurrentThreadIsGuiThread(this);
				_standAloneBusinessObject.Sequence_AllocateControlPort(context.NewChild(), controlInformation, function, handle, parameter);
				context.Yield();
				if (context.WaitForResponse(1))
				{
					object[] parameters = context.SequenceParameters;
					parameters[0] = controlInformation;
					parameters[1] = function;
					parameters[2] = handle;
					parameters[3] = parameter;
					return;
				}
				context.BreakAfterYield = true;
			}
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			DbC.AssertCurrentThreadIsGuiThread(this);
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}

		[SequenceImplementationFound]
		private void Sequence_ActivateControlModule_Proxy_261469C7(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_ActivateControlModule_Impl_261469C7(context, (ControlInformation)parameters[0], (FunctionIdentifier)parameters[1], (FunctionInstanceHandle)parameters[2], (FunctionParameters)parameters[3]);
		}

		public void Sequence_ActivateControlModule(SequenceContext context, ControlInformation controlInformation, FunctionIdentifier function, FunctionInstanceHandle handle, FunctionParameters parameter)
		{
			SequenceFunction sequenceFunction = new SequenceFunction(Sequence_ActivateControlModule_Proxy_261469C7);
			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", SequenceContextDisposedMessage);
			context.ContextInformation.SequenceFunction = sequenceFunction;
			object[] parameters = new object[] { controlInformation, function, handle, parameter };
			CoRoutine.ExecuteSequence(context, parameters);
		}

		/// <summary>
		/// Starts the device application server: connects the host's services to it (with the
		/// module aliases), lets it build the device application with the host's own module (the
		/// stand-alone business object as its data) and gives it its data, the decoded persistent
		/// data or the defaults. Positions: 1 = initialized, 2 = application built, 3 = data set.
		/// </summary>
		private void Sequence_performServerStartup_Impl_2145470A(SequenceContext context, string deviceApplicationPath, bool createFromPersistency, byte[] persistentData, AssemblyResolver assemblyResolver, IDictionary moduleAliases)
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			// A switch replaces the nested ifs used elsewhere: each case resumes after the
			// matching wait, and goto case moves on to the next stage when WaitForResponse is
			// false, since C# cases cannot fall through.
			switch (context.ExecutionPosition)
			{
				case 0:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					// The server's callback client is a mapper around the host services, so its
					// responses reach them through the GuiThreadProxyFactory proxy.
					_deviceApplicationServer.InitializeRequest(context.RequestIdentifier, new ApplicationLifetimeClientMapper(_hostServices), moduleAliases);
					context.Yield();
					// break leaves the switch for the code after it, which saves the five
					// arguments for the next resumption.
					if (context.WaitForResponse(1)) break;
					context.BreakAfterYield = true;
					goto case 1;
				case 1:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					DbC.AssertResponseSuccess(this, context, "InitializeRequest failed");
					// Each stage asserts the previous stage's response before it issues its own
					// request.
					_deviceApplicationServer.InitializeApplicationRequest(context.RequestIdentifier, StandAloneBusinessObjectImpl.ModuleName, _standAloneBusinessObject);
					context.Yield();
					if (context.WaitForResponse(2)) break;
					context.BreakAfterYield = true;
					goto case 2;
				case 2:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					DbC.AssertResponseSuccess(this, context, "InitializeApplicationRequest failed");
					if (createFromPersistency)
					{
						byte[] data;
						int encodingVersion, encodingFormat;
						// Decode splits the host blob into raw data, encoding version and format;
						// an undecodable blob fails the assertion before any request is sent.
						bool decoded = new HostPersistencyEncoder(persistentData).Decode(out data, out encodingVersion, out encodingFormat);
						DbC.Assert(this, decoded, "Persistent data cannot be decoded");
						_deviceApplicationServer.SetPersistentDataRequest(context.RequestIdentifier, data, encodingVersion, encodingFormat);
					}
					else
						_deviceApplicationServer.SetDefaultDataRequest(context.RequestIdentifier);
					// Both branches share this wait, and position 3 handles either response.
					context.Yield();
					if (context.WaitForResponse(3)) break;
					context.BreakAfterYield = true;
					goto case 3;
				case 3:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();
					context.ExecutionResult.UnhandledExceptions.Rethrow();
					// The sequence's result is the response code of the data request; parent
					// sequences check it with AssertResponseSuccess.
					context.SetSequenceResult(context.ExecutionResult.Result.ResponseCode);
					context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
					return;
				// Positions above 3 mean the sequence has finished; negative positions were
				// refused above.
				default:
					throw new ExecutionFinishedException();
			}
			// Reached only through a break, that is, when the sequence will resume later; the
			// final stage returns before this.
			object[] parameters = context.SequenceParameters;
			parameters[0] = deviceApplicationPath;
			parameters[1] = createFromPersistency;
			parameters[2] = persistentData;
			parameters[3] = assemblyResolver;
			parameters[4] = moduleAliases;
		}

		[SequenceImplementationFound]
		private void Sequence_performServerStartup_Proxy_2145470A(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_performServerStartup_Impl_2145470A(context, (string)parameters[0], (bool)parameters[1], (byte[])parameters[2], (AssemblyResolver)parameters[3], (IDictionary)parameters[4]);
		}

		private void Sequence_performServerStartup(SequenceContext context, string deviceApplicationPath, bool createFromPersistency, byte[] persistentData, AssemblyResolver assemblyResolver, IDictionary moduleAliases)
		{
			SequenceFunction sequenceFunction = new SequenceFunction(Sequence_performServerStartup_Proxy_2145470A);
			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", SequenceContextDisposedMessage);
			context.ContextInformation.SequenceFunction = sequenceFunction;
			object[] parameters = new object[] { deviceApplicationPath, createFromPersistency, persistentData, assemblyResolver, moduleAliases };
			CoRoutine.ExecuteSequence(context, parameters);
		}

		#endregion
		
		/// <summary>
		/// Set by _HostServices_OnFatalError; Sequence_CreateControlModule reads it before
		/// requesting a factory.
		/// </summary>
		private bool _isFatalErrorState = false;

		public event HostServicesImplementation.OnFatalErrorHandler OnFatalError;

		/// <summary>
		/// The flag is set before subscribers are called, so a subscriber reading IsFatalErrorState
		/// already sees true; with no subscribers only the flag changes.
		/// </summary>
		void _HostServices_OnFatalError(string clientId, BrinoLin.Infrastructure.Exceptions.CoDIAException reason)
		{
			_isFatalErrorState = true;
			if (OnFatalError != null)
				OnFatalError(clientId, reason);
		}
		
		public bool IsFatalErrorState
		{
			get { return _isFatalErrorState; }
		}
		
		/// <summary>
		/// Callback client handed to the server. It wraps the host services in a proxy from
		/// GuiThreadProxyFactory and forwards each IApplicationLifetimeClient call, with its
		/// arguments unchanged, to that proxy.
		/// </summary>
		private class ApplicationLifetimeClientMapper : 
			BrinoLin.Services.Implementation.ServiceBase, 
			IApplicationLifetimeClient
		{
			private readonly IApplicationLifetimeClient _target;
			private readonly IApplicationLifetimeClient _proxy;

			public ApplicationLifetimeClientMapper(IApplicationLifetimeClient target)
			{
				_target = target;
				// The target is kept alongside the proxy, but the forwarding members below call
				// only the proxy.
				_proxy = (PrireLin.Services.Implementation.GuiThreadProxyFactory.CreateProxy(_target, typeof(IApplicationLifetimeClient))) as IApplicationLifetimeClient;
			}
			
		public void	GetControlFactoryResponse( int requestId, BrinoLin.Infrastructure.Exceptions.CoDIAException result, BrinoLin.Services.Infrastructure.Base.ApplicationInitializationService.IControlFactory factory)
		{
			_proxy.GetControlFactoryResponse( requestId,  result,  factory);
		}

		public void	InitializeResponse( int requestId, BrinoLin.Infrastructure.Exceptions.CoDIAException result)
		{
			_proxy.InitializeResponse( requestId,  result);
		}

		public void	InitializeApplicationResponse( int requestId, BrinoLin.Infrastructure.Exceptions.CoDIAException result)
		{
			_proxy.InitializeApplicationResponse( requestId,  result);
		}

		public void	ReleaseApplicationResponse( int requestId, BrinoLin.Infrastructure.Exceptions.CoDIAException result)
		{
			_proxy.ReleaseApplicationResponse( requestId,  result);
		}

		/// <summary>
		/// Notifications without a request id are forwarded to the proxy in the same way as the
		/// responses.
		/// </summary>
		public void	DirtyNotification( string additionalInfo)
		{
			_proxy.DirtyNotification( additionalInfo);
		}

		public void	SetDefaultDataResponse( int requestId, BrinoLin.Infrastructure.Exceptions.CoDIAException result)
		{
			_proxy.SetDefaultDataResponse( requestId,  result);
		}

		public void	GetPersistentDataResponse( int requestId, BrinoLin.Infrastructure.Exceptions.CoDIAException result, byte[] data, int dataEncodingVersion, int dataEncodingFormat)
		{
			_proxy.GetPersistentDataResponse( requestId,  result,  data,  dataEncodingVersion,  dataEncodingFormat);
		}

		public void	SetPersistentDataResponse( int requestId, BrinoLin.Infrastructure.Exceptions.CoDIAException result)
		{
			_proxy.SetPersistentDataResponse( requestId,  result);
		}


		public void	FatalErrorNotification( string moduleId, BrinoLin.Infrastructure.Exceptions.CoDIAException fatalError)
		{
			_proxy.FatalErrorNotification( moduleId,  fatalError);
		}

		}
	}
}
