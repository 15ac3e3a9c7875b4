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
					((object[])context.SequenceParameters)[0] = e;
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
					((object[])context.SequenceParameters)[0] = e;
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
                    ((object[])context.SequenceParameters)[0] = sender;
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

namespace Briririx.Adm.DeviceModel
{
	using System;
	using System.Collections;
	using System.Security.Cryptography;
	using PrireLin.DataTypes;
	using BrinoLin.Infrastructure.Logging;
	using BrinoLin.Infrastructure.Localization;
	using BrinoLin.Infrastructure.AsynchronousExecution;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Frameworks;

	using PrireLin.Frameworks.BaseModules;
	using PrireLin.Services;
	using PrireLin.Services.Implementation.Application.Communication;
	using Briririx.Adm.DeviceModel;


	using PrireLin.Frameworks.DataObjects;


	#region Compatibility Constants

	#endregion

	#region Data Objects And Containers
	public class DmaSystemOffline_EXT_BOARD_CFG_MISMATCH : PrireLin.Frameworks.DataObjects.DataObjectContainerBase
	{
		#region DataObjects
		
		public IntermediateAlarmHoldingDataObject AlarmConfig;
		#endregion
		
		#region Constructors
		
		#endregion
	}
	#endregion
}


namespace Briririx.Adm.DeviceModel
{
	using System;
	using System.Collections;
	using System.Security.Cryptography;
	using PrireLin.DataTypes;
	using BrinoLin.Infrastructure.Logging;
	using BrinoLin.Infrastructure.Localization;
	using BrinoLin.Infrastructure.AsynchronousExecution;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Frameworks;

	using PrireLin.Frameworks.BaseModules;
	using PrireLin.Services;
	using PrireLin.Services.Implementation.Application.Communication;
	using Briririx.Adm.DeviceModel;


	using PrireLin.Frameworks.DataObjects;


	#region Compatibility Constants

	#endregion

	#region Data Objects And Containers
	/// <summary>
	/// Extends the offline container, so it carries AlarmConfig in addition to Alarm.
	/// </summary>
	public class DmaSystemOnline_EXT_BOARD_CFG_MISMATCH : Briririx.Adm.DeviceModel.DmaSystemOffline_EXT_BOARD_CFG_MISMATCH
	{
		#region DataObjects
		
		public IntermediateAlarmDataObject Alarm;
		#endregion
		
		#region Constructors
		
		#endregion
	}
	#endregion
}


namespace Briririx.Adm.DeviceModel
{
	using System;
	using System.Collections;
	using System.Security.Cryptography;
	using PrireLin.DataTypes;
	using BrinoLin.Infrastructure.Logging;
	using BrinoLin.Infrastructure.Localization;
	using BrinoLin.Infrastructure.AsynchronousExecution;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Frameworks;

	using PrireLin.Frameworks.BaseModules;
	using PrireLin.Services;
	using PrireLin.Services.Implementation.Application.Communication;
	using Briririx.Adm.DeviceModel;


	using PrireLin.Frameworks.DataObjects;


	#region Compatibility Constants

	#endregion

	#region Data Objects And Containers
	public class IntermediateAlarmHoldingDataObject : PrireLin.Frameworks.DataObjects.DataObjectContainerBase
	{
		#region DataObjects
		
		[PrireLin.Frameworks.DataObjects.ConstantLocalizedStringDefaultAttribute("Briririx.Adm.DeviceModel", "A_EXT_BOARD_CFG_MISMATCH.Config.Label", "2f2a4f4c-dc14-4e64-938f-7450db02cd94", "Mismatch Alarm Enabled", "Device Model Parameter")]
		[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
		public PrireLin.Frameworks.DataObjects.LocalizedStringDataObject Label;
		
		[PrireLin.Frameworks.DataObjects.ConstantLocalizedStringDefaultAttribute("Briririx.Adm.DeviceModel", "A_EXT_BOARD_CFG_MISMATCH.Config.Help", "4d7b9162-3f5f-4aa6-a16d-08c467c07bda", "Board configuration mismatch alarm configuration", "Device Model Parameter")]
		[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
		public PrireLin.Frameworks.DataObjects.LocalizedStringDataObject Help;
		
		/// <summary>
		/// The dependency rule reads the config records of both board mismatch alarms, so renaming
		/// either path breaks the rule binding.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.VirtualDeviceParameterAttribute()]
		[PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "AlarmEnable.Label", "7da9cfe4-0f19-4b71-a69f-e078d2219300", "Enable Alarms", "Device Model Parameter")]
		[PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "AlarmEnable.Help", "8c418229-f37e-473c-8267-0014eda72406", "Enable Alarms", "Device Model Parameter")]
		[PrireLin.Frameworks.DataObjects.RulesAndDependencies.DependencyAttribute(typeof(Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.ExtBoardMismatchAlarmConfigRule), new string[] {
				"^.^.A_BOARD_CFG_MISMATCH.AlarmConfig",
				"^.^.A_BOARD_RED_MISMATCH.AlarmConfig"})]
		[PrireLin.Frameworks.DataObjects.DAWritableAttribute()]
		[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
		public PrireLin.Frameworks.DataObjects.GenericEnumDataObject<EBooleanThreeState> ALARM_ON_OFF;
		#endregion
		
		#region Constructors
		
		#endregion
	}
	#endregion
}


namespace Briririx.Adm.DeviceModel
{
	using System;
	using System.Collections;
	using System.Security.Cryptography;
	using PrireLin.DataTypes;
	using BrinoLin.Infrastructure.Logging;
	using BrinoLin.Infrastructure.Localization;
	using BrinoLin.Infrastructure.AsynchronousExecution;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Frameworks;

	using PrireLin.Frameworks.BaseModules;
	using PrireLin.Services;
	using PrireLin.Services.Implementation.Application.Communication;
	using Briririx.Adm.DeviceModel;


	using PrireLin.Frameworks.DataObjects;


	#region Compatibility Constants

	#endregion

	#region Data Objects And Containers
	public class IntermediateAlarmDataObject : PrireLin.Frameworks.DataObjects.DataObjectContainerBase
	{
		#region DataObjects
		
		[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
		[PrireLin.Frameworks.DataObjects.ConstantLocalizedStringDefaultAttribute("Briririx.Adm.DeviceModel", "A_EXT_BOARD_CFG_MISMATCH.Value.Label", "d4d8765b-5e60-4a7e-bf6b-5fe5de3ada09", "Board configuration mismatch alarm status", "Device Model Parameter")]
		public PrireLin.Frameworks.DataObjects.LocalizedStringDataObject Label;
		
		[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
		[PrireLin.Frameworks.DataObjects.ConstantLocalizedStringDefaultAttribute("Briririx.Adm.DeviceModel", "A_EXT_BOARD_CFG_MISMATCH.Value.Help", "a40d8916-3684-4d9c-8f70-44775f17691e", "Board configuration mismatch alarm status", "Device Model Parameter")]
		public PrireLin.Frameworks.DataObjects.LocalizedStringDataObject Help;
		
		/// <summary>
		/// The status rule depends on the Alarm records of both board mismatch containers. The
		/// paths are relative, two levels up from this object.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.RulesAndDependencies.DependencyAttribute(typeof(Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.ExtBoardMismatchAlarmRule), new string[] {
				"^.^.A_BOARD_CFG_MISMATCH.Alarm",
				"^.^.A_BOARD_RED_MISMATCH.Alarm"})]
		[PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "AlarmState.Label", "d3f2dd41-38ea-4185-9235-5b6db5129a59", "Alarms Active", "Device Model Parameter")]
		[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
		[PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "AlarmState.Help", "7a6b6af3-b278-4100-82cb-d35c128cee3b", "Alarms Active", "Device Model Parameter")]
		[PrireLin.Frameworks.DataObjects.VirtualDeviceParameterAttribute()]
		public PrireLin.Frameworks.DataObjects.BooleanDataObject ALARM_STATE;
		#endregion
		
		#region Constructors
		
		#endregion
	}
	#endregion
}


namespace Briririx.Adm.DeviceModel
{
	using System;
	using System.Collections;
	using System.Security.Cryptography;
	using PrireLin.DataTypes;
	using BrinoLin.Infrastructure.Logging;
	using BrinoLin.Infrastructure.Localization;
	using BrinoLin.Infrastructure.AsynchronousExecution;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Frameworks;

	using PrireLin.Frameworks.BaseModules;
	using PrireLin.Services;
	using PrireLin.Services.Implementation.Application.Communication;
	using Briririx.Adm.DeviceModel;


	using PrireLin.Frameworks.DataObjects;


	#region Compatibility Constants

	#endregion

	#region Data Objects And Containers
	public class DmaSystemOffline_BOARD_CFG_MISMATCH : PrireLin.Frameworks.DataObjects.DataObjectContainerBase
	{
		#region DataObjects
		
		/// <summary>
		/// The offline and online containers share the register name AC_BOARD_CFG_MISMATCH, so the
		/// same config word feeds both record types.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.DeviceParameterWritableAttribute("AC_BOARD_CFG_MISMATCH")]
		public Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingNoWarningOfflineRecordDataObject AlarmConfig;
		#endregion
		
		#region Constructors
		
		#endregion
	}
	#endregion
}


namespace Briririx.Adm.DeviceModel.DataObjects
{
	using System;
	using System.Collections;
	using System.Security.Cryptography;
	using PrireLin.DataTypes;
	using BrinoLin.Infrastructure.Logging;
	using BrinoLin.Infrastructure.Localization;
	using BrinoLin.Infrastructure.AsynchronousExecution;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Frameworks;

	using PrireLin.Frameworks.BaseModules;
	using PrireLin.Services;
	using PrireLin.Services.Implementation.Application.Communication;
	using Briririx.Adm.DeviceModel;


	using PrireLin.Frameworks.DataObjects;

	using PrireLin.Frameworks.DataObjects.Framework;
	using BrinoLin.BasicDataTypes;

	#region Compatibility Constants

	#endregion

	#region Data Objects And Containers
	/// <summary>
	/// Maps the offline alarm enable flag to and from the 16-bit alarm configuration register word.
	/// </summary>
	public class AlarmHoldingNoWarningOfflineRecordDataObject : PrireLin.Frameworks.DataObjects.Framework.SimpleRecordDataObjectBase
	{
		#region DataObjects
		
		[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
		[PrireLin.Frameworks.DataObjects.PersistentAttribute()]
		[PrireLin.Frameworks.DataObjects.DAWritableAttribute()]
		[PrireLin.Frameworks.DataObjects.ConstantBooleanDefaultAttribute(true)]
		public PrireLin.Frameworks.DataObjects.BooleanDataObject ALARM_ON_OFF;
		#endregion
		
		#region Constructors
		
		#endregion
		
		#region Properties
		public override CoDIAValue RecordDeviceValue
		{
			get
			{
				// AlarmSummary is always set, whatever ALARM_ON_OFF holds. Only AlarmOnOff
				// follows the enable value, so the word written with the alarm off is AlarmSummary
				// alone.
				EnumAlarmConfigFlags v = EnumAlarmConfigFlags.AlarmSummary;
				if (ALARM_ON_OFF.Value)
				{
					v = v | EnumAlarmConfigFlags.AlarmOnOff;
				}
				
				return new U16Value((ushort)v);
			}
			set
			{
				// The incoming value must be a U16Value, or the cast throws. Only the AlarmOnOff
				// bit is read back. AlarmSummary and any other bits in the word are ignored.
				EnumAlarmConfigFlags v = (EnumAlarmConfigFlags)((U16Value)value).Value;
				// Writes DeviceValue rather than Value, so the read-back lands as the device's
				// value for ALARM_ON_OFF.
				ALARM_ON_OFF.DeviceValue = new BooleanValue((v & EnumAlarmConfigFlags.AlarmOnOff) != 0);
			}
		}
		#endregion
	}
	#endregion
}


namespace Briririx.Adm.DeviceModel
{
	using System;
	using System.Collections;
	using System.Security.Cryptography;
	using PrireLin.DataTypes;
	using BrinoLin.Infrastructure.Logging;
	using BrinoLin.Infrastructure.Localization;
	using BrinoLin.Infrastructure.AsynchronousExecution;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Frameworks;

	using PrireLin.Frameworks.BaseModules;
	using PrireLin.Services;
	using PrireLin.Services.Implementation.Application.Communication;
	using Briririx.Adm.DeviceModel;


	using PrireLin.Frameworks.DataObjects;


	#region Compatibility Constants

	#endregion

	#region Data Objects And Containers
	public class DmaSystemOnline_BOARD_CFG_MISMATCH : PrireLin.Frameworks.DataObjects.DataObjectContainerBase
	{
		#region DataObjects
		
		/// <summary>
		/// ImplicitReadAfterWrite together with a single-read refresh is set here, on the online
		/// record only. The offline container writes the same parameter without these settings.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.DeviceParameterWritableAttribute("AC_BOARD_CFG_MISMATCH", ImplicitReadAfterWrite=true)]
		[PrireLin.Frameworks.DataObjects.ConstantContextEntryAttribute("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.SingleRead)]
		public Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingNoWarningOnlineRecordDataObject AlarmConfig;
		
		[PrireLin.Frameworks.DataObjects.DeviceParameterAttribute("AD_BOARD_CFG_MISMATCH")]
		public Briririx.Adm.DeviceModel.DataObjects.AlarmNoWarningOnlineRecordDataObject Alarm;
		#endregion
		
		#region Constructors
		
		#endregion
	}
	#endregion
}


namespace Briririx.Adm.DeviceModel.DataObjects
{
	using System;
	using System.Collections;
	using System.Security.Cryptography;
	using PrireLin.DataTypes;
	using BrinoLin.Infrastructure.Logging;
	using BrinoLin.Infrastructure.Localization;
	using BrinoLin.Infrastructure.AsynchronousExecution;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Frameworks;

	using PrireLin.Frameworks.BaseModules;
	using PrireLin.Services;
	using PrireLin.Services.Implementation.Application.Communication;
	using Briririx.Adm.DeviceModel;


	using PrireLin.Frameworks.DataObjects;

	using BrinoLin.BasicDataTypes;

	#region Compatibility Constants

	#endregion

	#region Data Objects And Containers
	/// <summary>
	/// Online version of the configuration record. It adds the reset command bit on top of the
	/// offline enable mapping.
	/// </summary>
	public class AlarmHoldingNoWarningOnlineRecordDataObject : Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingNoWarningOfflineRecordDataObject
	{
		#region DataObjects
		
		[PrireLin.Frameworks.DataObjects.DAWritableAttribute()]
		[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
		public PrireLin.Frameworks.DataObjects.BooleanDeviceCommandDataObject RESET;
		#endregion
		
		#region Constructors
		
		#endregion
		
		#region Properties
		public override CoDIAValue RecordDeviceValue
		{
			get
			{
				// Starts from the flags the offline base builds, so AlarmSummary and AlarmOnOff
				// stay as computed there and only the reset bit is added here. If ALARM_ON_OFF is
				// set and RESET holds true, the word is AlarmSummary | AlarmOnOff | AlarmReset.
				EnumAlarmConfigFlags v = (EnumAlarmConfigFlags)((U16Value)base.RecordDeviceValue).Value;
				// RESET.DeviceValue is cast straight to BooleanValue, so this getter throws if
				// RESET has no boolean device value yet.
				if (((BooleanValue)RESET.DeviceValue).Value)
				{
					v = v | EnumAlarmConfigFlags.AlarmReset;
				}
				
				return new U16Value((ushort)v);
			}
			set
			{
				// The base setter runs first and fills ALARM_ON_OFF from the same word. This
				// setter then takes only the reset bit, so one register value updates both
				// members.
				base.RecordDeviceValue = value;
				
				EnumAlarmConfigFlags v = (EnumAlarmConfigFlags)((U16Value)value).Value;
				RESET.DeviceValue = new BooleanValue((v & EnumAlarmConfigFlags.AlarmReset) != 0);
			}
		}
		#endregion
	}


	/// <summary>
	/// Maps the alarm status word to the active state and the unacknowledged state, one bit each.
	/// </summary>
	public class AlarmNoWarningOnlineRecordDataObject : PrireLin.Frameworks.DataObjects.Framework.SimpleRecordDataObjectBase
	{
		#region DataObjects
		
		[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
		public PrireLin.Frameworks.DataObjects.BooleanDataObject ALARM_STATE;
		
		[PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
		public PrireLin.Frameworks.DataObjects.BooleanDataObject UNACKNOWLEDGED_ALARM;
		
		#endregion
		
		#region Constructors
		
		#endregion
		
		#region Properties
		public override CoDIAValue RecordDeviceValue
		{
			get
			{
				// Starts from no bits, so a flag is set in the word only when its boolean member
				// is true. With both members false the word is 0.
				EnumAlarmDataFlags v = 0;
				if (ALARM_STATE.Value)
				{
					v = v | EnumAlarmDataFlags.AlarmState;
				}
				
				if (UNACKNOWLEDGED_ALARM.Value)
				{
					v = v | EnumAlarmDataFlags.UnacknowledgedAlarm;
				}
				
				return new U16Value((ushort)v);
			}
			set
			{
				// Each boolean takes its own bit from the register word. Bits other than
				// AlarmState and UnacknowledgedAlarm are dropped, and the getter does not send
				// them back.
				EnumAlarmDataFlags v = (EnumAlarmDataFlags)((U16Value)value).Value;
				ALARM_STATE.DeviceValue = new BooleanValue((v & EnumAlarmDataFlags.AlarmState) != 0);
				UNACKNOWLEDGED_ALARM.DeviceValue = new BooleanValue((v & EnumAlarmDataFlags.UnacknowledgedAlarm) != 0);
			}
		}
		#endregion
	}
	#endregion
}


namespace Briririx.Adm.DeviceModel
{
	using System;
	using System.Collections;
	using System.Security.Cryptography;
	using PrireLin.DataTypes;
	using BrinoLin.Infrastructure.Logging;
	using BrinoLin.Infrastructure.Localization;
	using BrinoLin.Infrastructure.AsynchronousExecution;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Frameworks;

	using PrireLin.Frameworks.BaseModules;
	using PrireLin.Services;
	using PrireLin.Services.Implementation.Application.Communication;
	using Briririx.Adm.DeviceModel;


	using PrireLin.Frameworks.DataObjects;


	#region Compatibility Constants

	#endregion

	#region Data Objects And Containers
	public class DmaSystemOffline_BOARD_RED_MISMATCH : PrireLin.Frameworks.DataObjects.DataObjectContainerBase
	{
		#region DataObjects
		
		[PrireLin.Frameworks.DataObjects.DeviceParameterWritableAttribute("AC_BOARD_RED_MISMATCH")]
		public Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingNoWarningOfflineRecordDataObject AlarmConfig;
		#endregion
		
		#region Constructors
		
		#endregion
	}
	#endregion
}


namespace Briririx.Adm.DeviceModel
{
	using System;
	using System.Collections;
	using System.Security.Cryptography;
	using PrireLin.DataTypes;
	using BrinoLin.Infrastructure.Logging;
	using BrinoLin.Infrastructure.Localization;
	using BrinoLin.Infrastructure.AsynchronousExecution;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Frameworks;

	using PrireLin.Frameworks.BaseModules;
	using PrireLin.Services;
	using PrireLin.Services.Implementation.Application.Communication;
	using Briririx.Adm.DeviceModel;


	using PrireLin.Frameworks.DataObjects;


	#region Compatibility Constants

	#endregion

	#region Data Objects And Containers
	public class DmaSystemOnline_BOARD_RED_MISMATCH : PrireLin.Frameworks.DataObjects.DataObjectContainerBase
	{
		#region DataObjects
		
		[PrireLin.Frameworks.DataObjects.DeviceParameterWritableAttribute("AC_BOARD_RED_MISMATCH", ImplicitReadAfterWrite=true)]
		[PrireLin.Frameworks.DataObjects.ConstantContextEntryAttribute("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.SingleRead)]
		public Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingNoWarningOnlineRecordDataObject AlarmConfig;
		
		[PrireLin.Frameworks.DataObjects.DeviceParameterAttribute("AD_BOARD_RED_MISMATCH")]
		public Briririx.Adm.DeviceModel.DataObjects.AlarmNoWarningOnlineRecordDataObject Alarm;
		#endregion
		
		#region Constructors
		
		#endregion
	}
	#endregion
}
