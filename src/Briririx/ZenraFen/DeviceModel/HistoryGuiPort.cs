/*
 * Online port that offers data access and subscription services over a HistoryExportSession
 * container, and it requires a data synchronization service. InitializeInternal takes the main
 * port's ADM Ethernet communication server and wraps it in a session-bound server. The
 * ActivateOnlinePort sequence later hands both servers to the session, and the
 * DeactivateOnlinePort sequence calls Deactivate on it. Each sequence entry point prepares a
 * SequenceContext and gives CoRoutine a proxy delegate that calls the implementation. The
 * implementations have no resume points, so each one runs in a single step.
 */
using System;
using System.Collections;

using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;

using PrireLin.Infrastructure.Helper;
using PrireLin.Frameworks.BaseModules;
using SessionExplicitDataObjectCommunicationServer = PrireLin.Frameworks.DataObjects.Communication.Implementation.SessionExplicitDataObjectCommunicationServer;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DefaultTrees;

using PrireLin.Services;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;

using PrireLin.Services.ProtocolSpecific.FF;
using static Briririx.Services.CommonLibrary.CommonFunctions;

namespace Briririx.ZenraFen.DeviceModel
{
	[ProvidedService(typeof(IExtendedBaseSubscriptionServer), typeof(IExtendedBaseSubscriptionClient))]
	[ProvidedService(typeof(IDataAccessServer), typeof(IDataAccessClient))]
	[RequiredService("DataSync", typeof(IDataSynchronizationServer))]
	public class HistoryGuiPort : DataAccessServerOnlinePortBase
	{
		/// <summary>
		/// Holds the direct server taken from the StaticMainPort in InitializeInternal. It is null
		/// until then, so the sequences depend on InitializeInternal having run first.
		/// </summary>
		private IExplicitDataObjectCommunicationServer _admEthernetMainPortCommunicationServer;
		/// <summary>
		/// Holds the session-bound wrapper around the main port server above; Activate receives
		/// both of them.
		/// </summary>
		private IExplicitDataObjectCommunicationServer _admEthernetSessionCommunicationServer;

		/// <summary>
		/// The typed SessionDataObjectContainer property below expects the HistoryExportSession
		/// passed here.
		/// </summary>
		public HistoryGuiPort()
			: base(true, (OnlineSessionBase)new HistoryExportSession())
		{
		}

		protected override void Initialize()
		{
			
		}

		/// <summary>
		/// Calls InitializeServicesResponse at once instead of issuing requests, so this step
		/// completes synchronously.
		/// </summary>
		protected override void InitializeServicesRequest(RequiredServices requiredServices)
		{
			base.InitializeServicesResponse();
		}

		protected override void GetSessionInitData(RequiredServices requiredServices, IDictionary initData)
		{
			base.GetSessionInitData(requiredServices, initData);

			// Seeds the session init data with EAdmTime.ADM_MIN, keyed by the enum type's full
			// name.
			initData.Add(typeof(EAdmTime).FullName, EAdmTime.ADM_MIN);
		}

		/// <summary>
		/// This property hides the base property with a typed view; 'as' gives null for any other
		/// container type.
		/// </summary>
		protected new HistoryExportSession SessionDataObjectContainer
		{
			get	{ return base.SessionDataObjectContainer as HistoryExportSession; }
		}

		protected override void InitializeInternal()
		{
			base.InitializeInternal();

			// The 'as' cast gives null if MainPort is not a StaticMainPort, and then this line
			// throws before the check below can run.
			_admEthernetMainPortCommunicationServer = (base.MainPort as StaticMainPort).AdmEthernetDirectCommunicationServer;
			
			DbC.Require(this, _admEthernetMainPortCommunicationServer != null, "MainPort has no AdmEthernetDirectCommunicationServer");

			// Binds the wrapper to this port's SequenceDomain, then to the main port server, the
			// session manager and this port's explicit client.
			SessionExplicitDataObjectCommunicationServer admEthernetMainPortCommunicationServerSession = new SessionExplicitDataObjectCommunicationServer(SequenceDomain);
			admEthernetMainPortCommunicationServerSession.SetServer(_admEthernetMainPortCommunicationServer);
			admEthernetMainPortCommunicationServerSession.SetSession(SessionManager.SessionManager);
			admEthernetMainPortCommunicationServerSession.SetClient(ExplicitDataObjectCommunicationClient);

			// The wrapper is stored only after all three setters have run.
			_admEthernetSessionCommunicationServer = admEthernetMainPortCommunicationServerSession;
		}

		#region Asynchronous Sequence "Sequence_ActivateOnlinePort_1F2D0F39" / "ActivateOnlinePort"
		/// <summary>
		/// A negative ExecutionPosition throws as not started, and the empty switch has no resume
		/// points. Any positive position throws as already finished, so only position 0 reaches
		/// Activate.
		/// </summary>
		private void Sequence_ActivateOnlinePort_Impl_1F2D0F39(SequenceContext context)
		{			
			//Do not continue if this sequence has already been finished
			if(context.ExecutionPosition <  0) throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.RUNNING;
			
			//Switch to the last executed state to continue the sequence execution
			switch(context.ExecutionPosition)
			{
			}

			//We are already finished
			if(context.ExecutionPosition > 0)  throw new ExecutionFinishedException();
			
			// Stops an attached debugger here when the diagnostic breakpoint logic returns true
			// for this context.
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();

			SessionDataObjectContainer.Activate(_admEthernetMainPortCommunicationServer, _admEthernetSessionCommunicationServer);

			context.ExecutionState = SequenceContext.SequenceExecutionState.FINISHED;
		}

		/// <summary>
		/// CoRoutine calls this delegate target, which forwards the context to the implementation.
		/// </summary>
		[SequenceImplementationFound()]
		private void Sequence_ActivateOnlinePort_Proxy_1F2D0F39(SequenceContext context)
		{
			object[] parameterList =  context.SequenceParameters;
			Sequence_ActivateOnlinePort_Impl_1F2D0F39(context);
		}

		/// <summary>
		/// A null context starts a fresh run, while a disposed context belongs to a finished run
		/// and is rejected. CoRoutine then runs the proxy with an empty parameter list.
		/// </summary>
		protected override void Sequence_ActivateOnlinePort(SequenceContext context)
		{
			SequenceFunction sequenceFunction = new SequenceFunction(Sequence_ActivateOnlinePort_Proxy_1F2D0F39);
			if(null == context)
				context = new SequenceContext();
			if(context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = sequenceFunction;
			object[] parameters = new object[]{};

			CoRoutine.ExecuteSequence(context, parameters);
		}

		#endregion

		#region Asynchronous Sequence "Sequence_DeactivateOnlinePort_B248F754" / "DeactivateOnlinePort"
				                        
		/// <summary>
		/// Uses the same single-step structure as activation, so only position 0 reaches
		/// Deactivate.
		/// </summary>
		private void Sequence_DeactivateOnlinePort_Impl_B248F754(SequenceContext context)
		{			
			//Do not continue if this sequence has already been finished
			if(context.ExecutionPosition <  0) throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.RUNNING;
			
			//Switch to the last executed state to continue the sequence execution
			switch(context.ExecutionPosition)
			{
			}

			//We are already finished
			if(context.ExecutionPosition > 0)  throw new ExecutionFinishedException();
			
			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();

			// The two server fields stay set after this call, so a later activation reuses them.
			SessionDataObjectContainer.Deactivate();

			context.ExecutionState = SequenceContext.SequenceExecutionState.FINISHED;
		}

		[SequenceImplementationFound()]
		private void Sequence_DeactivateOnlinePort_Proxy_B248F754(SequenceContext context)
		{
			object[] parameterList =  context.SequenceParameters;
			Sequence_DeactivateOnlinePort_Impl_B248F754(context);
		}

		/// <summary>
		/// Mirrors Sequence_ActivateOnlinePort but registers the deactivation proxy.
		/// </summary>
		protected override void Sequence_DeactivateOnlinePort(SequenceContext context)
		{
			SequenceFunction sequenceFunction = new SequenceFunction(Sequence_DeactivateOnlinePort_Proxy_B248F754);
			if(null == context)
				context = new SequenceContext();
			if(context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = sequenceFunction;
			object[] parameters = new object[]{};

			CoRoutine.ExecuteSequence(context, parameters);
		}

		#endregion
	}
}
