using System;
using System.Diagnostics;

using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;

namespace Briririx.Adm.DeviceModel
{
	[ProvidedService( typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessServer),
        typeof(BrinoLin.Services.Application.DataAccess.DataAccessService.IDataAccessClient) ),
    ProvidedService( typeof(PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService.IExtendedBaseSubscriptionServer),
    				 typeof(PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService.IExtendedBaseSubscriptionClient) ),
	RequiredService( "DataSync",
		typeof( BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer ) )]

	public class ExpertGuiPort : DataAccessServerOnlinePortBase
	{
		/// <summary>
		/// The default port locks the dataset and runs on a new system online session.
		/// </summary>
		public ExpertGuiPort() : base( true, new SystemOnlineSession() )
		{
			ConnectedIndication += new EventHandler( ExpertGuiPort_ConnectedIndication );
			DisconnectedIndication += new EventHandler( ExpertGuiPort_DisconnectedIndication );
		}

		/// <summary>
		/// Derived ports pass their own snapshot session, which is cast to an online session for
		/// the base.
		/// </summary>
		protected ExpertGuiPort( bool lockDataset, SnapshotSessionBase session ) : base( lockDataset, (OnlineSessionBase)session )
		{
			ConnectedIndication += new EventHandler( ExpertGuiPort_ConnectedIndication );
			DisconnectedIndication += new EventHandler( ExpertGuiPort_DisconnectedIndication );
		}

		protected override void Initialize()
		{
		}

        /// <summary>
        /// No services are requested here, so the response is sent at once to let initialization
        /// continue.
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
    {
        InitializeServicesResponse();
    }

		/// <summary>
		/// Hides the base property with a typed view; it yields null if the session is not a
		/// SystemOnlineSession.
		/// </summary>
		protected new SystemOnlineSession SessionDataObjectContainer
		{
			get { return base.SessionDataObjectContainer as SystemOnlineSession; }
		}

		private void Sequence_ActivateOnlinePort_Impl_12B78056( SequenceContext context )
		{
		    // Position zero is the first run; any later position means the sequence already
		    // finished, since it never yields.
		    if ( context.ExecutionPosition < 0 ) throw new ExecutionNotStartedException();
		    context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionStarted;
			// Throw here executions first time
			if ( context.ExecutionPosition != 0 )
			{
				// Restore the system
				// - First in SequenceParameters are all input and output parameters in the correct order
				// - IFlowControl objects are addded after the input/ouput parameters in the same order as configured in the sequence depedencies: first the BreakAfterFlowControl object, then calling Yield() adds the WaitFlowControl object.
				// - Attributes can not be used in C#DAB config sequences.
				// - Use DequeueObject to retrieve all the other sequence variables in the reverse order they were lastly queued.
				// - Never change the order in wich DequeueObject is called
			}
			// Throw here to suspend the execution call
			if ( context.ExecutionPosition > 0 )  throw new ExecutionFinishedException();
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
			// Activation happens in one step, so there are no sequence variables to save or
			// restore.
			SessionDataObjectContainer.Activate();
      context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionFinished;
		}

    [SequenceImplementationFound]
    private void Sequence_ActivateOnlinePort_Proxy_12B78056( SequenceContext context)
    {
      object[] parameter = context.SequenceParameters;
      Sequence_ActivateOnlinePort_Impl_12B78056( context );
    }

		/// <summary>
		/// A null context starts a fresh run; a disposed one cannot be reused and must be recreated
		/// or passed as null.
		/// </summary>
		protected override void Sequence_ActivateOnlinePort( SequenceContext context )
		{
      SequenceFunction impl = new SequenceFunction(Sequence_ActivateOnlinePort_Proxy_12B78056);
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = impl;

      // The activate sequence takes no parameters, so the array is empty.
      object[] parameter = new object[0];
      CoRoutine.ExecuteSequence(context, parameter);
		}

		private void Sequence_DeactivateOnlinePort_Impl_4F63DE10( SequenceContext context )
		{
		    if ( context.ExecutionPosition < 0 ) throw new ExecutionNotStartedException();
		    context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionStarted;
			// Throw here executions first time
			if ( context.ExecutionPosition != 0 )
			{
				// Restore the system
				// - First in SequenceParameters are all input and output parameters in the correct order
				// - IFlowControl objects are addded after the input/ouput parameters in the same order as configured in the sequence depedencies: first the BreakAfterFlowControl object, then calling Yield() adds the WaitFlowControl object.
				// - Attributes can not be used in C#DAB config sequences.
				// - Use DequeueObject to retrieve all the other sequence variables in the reverse order they were lastly queued.
				// - Never change the order in wich DequeueObject is called
			}
			// Throw here to suspend the execution call
			if ( context.ExecutionPosition > 0 )  throw new ExecutionFinishedException();
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
			// Mirrors activation: a single step with no suspension point.
			SessionDataObjectContainer.Deactivate();
      context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionFinished;
		}

    [SequenceImplementationFound]
    private void Sequence_DeactivateOnlinePort_Proxy_4F63DE10( SequenceContext context)
    {
      object[] parameter = context.SequenceParameters;
      Sequence_DeactivateOnlinePort_Impl_4F63DE10( context );
    }

		/// <summary>
		/// Same context rules as activation: null creates a new context, disposed throws.
		/// </summary>
		protected override void Sequence_DeactivateOnlinePort( SequenceContext context )
		{
      SequenceFunction impl = new SequenceFunction(Sequence_DeactivateOnlinePort_Proxy_4F63DE10);
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = impl;

      object[] parameter = new object[0];
      CoRoutine.ExecuteSequence(context, parameter);
		}

		private void ExpertGuiPort_ConnectedIndication( object sender, EventArgs e )
		{
		}

		private void ExpertGuiPort_DisconnectedIndication( object sender, EventArgs e )
		{
		}
	}
}
