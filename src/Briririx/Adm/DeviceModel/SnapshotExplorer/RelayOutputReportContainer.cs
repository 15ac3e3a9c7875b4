namespace Briririx.Adm.DeviceModel.SnapshotExplorer
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Resources;
	using BrinoLin.Infrastructure.Logging;
	using BrinoLin.Infrastructure.Localization;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Infrastructure.AsynchronousExecution;
	using BrinoLin.Frameworks;
	using PrireLin.Services;
	using PrireLin.Frameworks.BaseModules;
	using PrireLin.Services.Infrastructure.ModuleTimerService;
	using PrireLin.Services.Implementation.Application.Communication;
	using PrireLin.DataTypes;
	using PrireLin.Frameworks.DataObjects;
	using System.Windows.Forms;

	using Briririx.Adm.DeviceModel;

	using Briririx.Adm.DeviceModel.DataObjects;
	using BrinoLin.BasicDataTypes;


	using Briririx.Adm.DeviceModel.Snapshot;


	#region Data Object Container
	/// <summary>
	/// Session-only container that handles the Import, Delete and DeleteAll commands for relay
	/// output reports. Each command runs as a coroutine sequence: it shows progress, changes the
	/// snapshot store, then hides progress.
	/// </summary>
	[PrireLin.Frameworks.DataObjects.SessionOnlyContainerAttribute]
	public class RelayOutputReportContainer : PrireLin.Frameworks.DataObjects.DataObjectContainerBase
	{
		#region DataObjects
		[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
		[PrireLin.Frameworks.DataObjects.DAWritableAttribute()]
		public CommandDataObject Import;
		
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        [PrireLin.Frameworks.DataObjects.DAWritableAttribute()]
        public CommandDataObject Delete;
        [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
        [PrireLin.Frameworks.DataObjects.DAWritableAttribute()]
        public CommandDataObject DeleteAll;
		
		private string _sequenceDomain;
	
		private PrireLin.Services.Infrastructure.ModuleTimerService.IModuleTimerServer _moduleTimerServer;
		
		private Briririx.Adm.DeviceModel.Snapshot.SnapshotStoreDeviceModelBase _snapshotStore;
		
		private SnapshotExplorerContainer _snapshotExplorerContainer;
		
		#endregion
		
		#region ContainerHandling

		public override void Decorate(string name, bool forceInternal, PrireLin.Frameworks.DataObjects.DecorationFinishedHandler initializationFinished, bool isSession)
		{
			base.Decorate (name, forceInternal, initializationFinished, isSession);
			
			// The handlers are attached after base decoration, because the command members are
			// used here and are expected to be set up by that call.
			Import.ExecuteCommandEvent += new System.EventHandler<CommandExecutionEventArgs>(Import_ExecuteCommandEvent);
            Delete.ExecuteCommandEvent += new System.EventHandler<CommandExecutionEventArgs>(Delete_ExecuteCommandEvent);
            DeleteAll.ExecuteCommandEvent += new System.EventHandler<CommandExecutionEventArgs>(DeleteAll_ExecuteCommandEvent);
		}

		public override void Initialize (System.Collections.IDictionary initData)
		{
			// Both values come from initData through as-casts, so a missing key or a wrong type
			// gives null. The checks that follow reject that before base initialization runs.
			_sequenceDomain = initData["SequenceDomain"] as string;
			_moduleTimerServer = initData["ModuleTimerServer"] as PrireLin.Services.Infrastructure.ModuleTimerService.IModuleTimerServer;
			
			this.RequireMemberNotNull(_sequenceDomain);
			this.RequireMemberNotNull(_moduleTimerServer);
			
			_snapshotStore = initData["SnapshotDataStore"] as Briririx.Adm.DeviceModel.Snapshot.SnapshotStoreDeviceModelBase;
			
			this.RequireMemberNotNull(_snapshotStore);

			// Base initialization runs only after all three dependencies pass the null checks.
			base.Initialize (initData);
		}

		#endregion ContainerHandling
		
		#region ContainerBinding
		
		/// <summary>
		/// Binds the explorer container that owns the progress bar and labels. This must happen
		/// before any command fires, because every sequence dereferences it.
		/// </summary>
		public void Initialize(SnapshotExplorerContainer snapshotExplorerContainer)
		{
			_snapshotExplorerContainer = snapshotExplorerContainer;
		}
		
		#endregion ContainerBinding
		
		#region EventHandling
		private void Import_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			// Import and Delete require a non-null argument. DeleteAll checks only the sender,
			// since it takes no argument.
			this.RequireParameterNotNull(sender, e.Argument);
			
			Sequence_Import(new SequenceContext(_sequenceDomain), e);
		}

		private void Delete_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			this.RequireParameterNotNull(sender, e.Argument);
			
			Sequence_Delete(new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(_sequenceDomain), e);
		}

        private void DeleteAll_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            this.RequireParameterNotNull(sender);

            // DeleteAll passes e.Command rather than the event args, because its sequence only
            // needs to report completion on the command.
            Sequence_DeleteAll(new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(_sequenceDomain), e.Command);
        }
		#endregion EventHandling
		
		#region Sequences
		private void Sequence_Import_Impl_16D53CA2(SequenceContext context, PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs e)
		{
			// A negative position means ExecuteSequence has not started this context. Running the
			// body without it would skip the coroutine setup.
			if (context.ExecutionPosition < 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;
			
			// Position 1 means the sequence is resuming after the progress bar step. In that case
			// the first block is skipped and the import runs directly.
			if (context.ExecutionPosition != 1)
			{
				// A position beyond 1 means this single-step sequence already finished. Running it
				// again would import the report a second time.
				if (context.ExecutionPosition > 1)
					throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException(); 
				
				if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					System.Diagnostics.Debugger.Break();
				// The progress bar starts as a child sequence, so the import does not run until
				// this step yields back.
				_snapshotExplorerContainer.Sequence_InitProgressBar(context.NewChild(), 
					_snapshotExplorerContainer.ImportLabel);
				context.Yield();
				
				// While the child is still pending, the argument is stored back into the sequence
				// parameters. The proxy can then pass the same event args again when the coroutine
				// resumes at position 1.
				if (context.WaitForResponse(1))
				{
					context.SequenceParameters[0] = e;
					return;
				}
				// This is reached only when the child finished at once. Execution then falls
				// through to the import within the same call.
				context.BreakAfterYield = true;
			}
			
			if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			// The report is added before the command is marked successful, so an exception thrown
			// from the store leaves the command unfinished.
			_snapshotStore.AddRelayOutputReport(e.Argument);
			e.Command.ExecutionFinishedWithSuccess();
			
			// The progress display is hidden only after the store call returns. A failing store
			// call leaves the progress bar shown.
			_snapshotExplorerContainer.Progress.IsNotApplicable = true;
			
			// Finished is set last. A throw in any earlier step leaves the context in Running
			// state.
			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
		}
		
		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFoundAttribute()]
		private void Sequence_Import_Proxy_16D53CA2(SequenceContext context)
		{
			// Proxy that the coroutine runner calls on each step. It unpacks the single event-args
			// parameter that Sequence_Import packed.
			object[] sequenceParameters = context.SequenceParameters;
			Sequence_Import_Impl_16D53CA2(context, (PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs)sequenceParameters[0]);
		}
		
		/// <summary>
		/// Entry point for the import sequence. A null context gets a fresh one, but a disposed
		/// context is rejected, because it belongs to a sequence that has already run to
		/// completion.
		/// </summary>
		private void Sequence_Import(SequenceContext context, PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs e)
		{
			BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_Import_Proxy_16D53CA2);
			if (context==null)
				context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
			if (context.IsDisposed())
				throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			// The proxy, not the Impl method, is registered here. The runner passes only the
			// context, so the proxy must unpack the parameters.
			context.ContextInformation.SequenceFunction = sequenceFunction;
			BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, new object[] { e});
		}

		private void Sequence_Delete_Impl_2ECCB844(SequenceContext context, PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs e)
		{
			if (context.ExecutionPosition < 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;
			
			// Same resume rule as the import: position 1 continues straight to the deletion.
			if (context.ExecutionPosition != 1)
			{
				if (context.ExecutionPosition > 1)
					throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException(); 
				
				if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					System.Diagnostics.Debugger.Break();
				_snapshotExplorerContainer.Sequence_InitProgressBar(context.NewChild(), 
					_snapshotExplorerContainer.DeleteLabel);
				context.Yield();
				
				// Keeps the event args in the sequence parameters while the progress child is
				// pending, so the resumed call still has the Guid argument.
				if (context.WaitForResponse(1))
				{
					context.SequenceParameters[0] = e;
					return;
				}
				context.BreakAfterYield = true;
			}
			
			if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			// The command argument must be a Guid string. Otherwise the Guid constructor throws
			// here, before anything is deleted and before the command is marked successful.
			_snapshotStore.DeleteRelayOutputReport(new System.Guid(e.Argument));
			e.Command.ExecutionFinishedWithSuccess();
			
			_snapshotExplorerContainer.Progress.IsNotApplicable = true;
			
			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
		}

		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFoundAttribute()]
		private void Sequence_Delete_Proxy_2ECCB844(SequenceContext context)
		{
			object[] sequenceParameters = context.SequenceParameters;
			Sequence_Delete_Impl_2ECCB844(context, (PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs)sequenceParameters[0]);
		}
		
		private void Sequence_Delete(SequenceContext context, PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs e)
		{
			// Same start rules as the import, but it registers the delete proxy.
			BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_Delete_Proxy_2ECCB844);
			if (context==null)
				context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
			if (context.IsDisposed())
				throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = sequenceFunction;
			BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, new object[] { e});
		}

        private void Sequence_DeleteAll_Impl_ECD7DD6E(SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject sender)
        {
            if (context.ExecutionPosition < 0)
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition > 1)
                    throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    System.Diagnostics.Debugger.Break();
                // DeleteAll uses the same label as the single delete.
                _snapshotExplorerContainer.Sequence_InitProgressBar(context.NewChild(),
                    _snapshotExplorerContainer.DeleteLabel);
                context.Yield();

                // For DeleteAll the stored parameter is the command object itself, not event args.
                // The proxy casts it back to a CommandDataObject.
                if (context.WaitForResponse(1))
                {
                    context.SequenceParameters[0] = sender;
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();
            // All stored relay output reports are removed in one call. There is no argument here,
            // which is why the handler passes only the command.
            _snapshotStore.DeleteAllRelayOutputReports();
            sender.ExecutionFinishedWithSuccess();

            _snapshotExplorerContainer.Progress.IsNotApplicable = true;

            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFoundAttribute()]
        private void Sequence_DeleteAll_Proxy_ECD7DD6E(SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            Sequence_DeleteAll_Impl_ECD7DD6E(context, (PrireLin.Frameworks.DataObjects.CommandDataObject)sequenceParameters[0]);
        }

        private void Sequence_DeleteAll(SequenceContext context, PrireLin.Frameworks.DataObjects.CommandDataObject sender)
        {
            // Same start rules, with the command object as the only sequence parameter.
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_DeleteAll_Proxy_ECD7DD6E);
            if (context == null)
                context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            if (context.IsDisposed())
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, new object[] { sender});
        }
		#endregion

	}
	#endregion

}
