/*
 * Holds the snapshot explorer's state: two report subcontainers, a Progress data object and four
 * localized progress labels exposed as read-only properties. Set-up takes two calls.
 * Initialize(IDictionary) takes the module timer server from the init data and requires it.
 * Initialize(session) then hands the session to the snapshot report and this container to the
 * relay output report. Sequence_InitProgressBar runs a coroutine sequence with the label as its
 * only parameter; the proxy unpacks it for the implementation. The implementation uses
 * _moduleTimerServer, so Initialize(IDictionary) must have run before any progress sequence
 * starts.
 */
using System;
using System.Collections;
using System.Diagnostics;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Infrastructure.ModuleTimerService;


using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;




namespace Briririx.Adm.DeviceModel.SnapshotExplorer
{
	/// <summary>
	/// ADM container for the snapshot explorer.
	/// </summary>
	[SessionOnlyContainer()]
	public class SnapshotExplorerContainer : DataObjectContainerBase
	{
		/// <summary>
		/// LocalizedString for label.
		/// </summary>
		private LocalizedStringValue _progressLabelSelect = 
			new LocalizedStringValue(
				"Briririx.Adm.DeviceModel", "SnapshotExplorer.ProgressSelect.Label", "bfc29dbb-e6a7-4ac7-8394-3d7235d011fc", 
				"Loading", 
				"Progress bar is labeled with this text while select command is running.");
	
		/// <summary>
		/// Each label is one shared instance per container; callers pass it to
		/// Sequence_InitProgressBar through the properties at the end of the class.
		/// </summary>
		private LocalizedStringValue _progressLabelImport = 
			new LocalizedStringValue(
				"Briririx.Adm.DeviceModel", "SnapshotExplorer.ProgressImport.Label", "0031e585-2892-422f-93df-7d1907adc723",
				"Importing", 
				"Progress bar is labeled with this text while import command is running.");
	
		private LocalizedStringValue _progressLabelExport = 
			new LocalizedStringValue(
				"Briririx.Adm.DeviceModel", "SnapshotExplorer.ProgressExport.Label", "1ae934e9-613b-4ea1-ba95-57e89358f956",
				"Exporting", 
				"Progress bar is labeled with this text while export command is running.");

		private LocalizedStringValue _progressLabelDelete = 
			new LocalizedStringValue(
				"Briririx.Adm.DeviceModel", "SnapshotExplorer.ProgressDelete.Label", "196b8903-2820-4bd8-a62e-106a9143697a",
				"Deleting", 
				"Progress bar is labeled with this text while delete command is running.");

		/// <summary>
		/// ADM container for snapshot report.
		/// </summary>
		public SnapshotReportContainer SnapshotReport;

		/// <summary>
		/// ADM container for relay output report.
		/// </summary>
		public RelayOutputReportContainer RelayOutputReport;

        /// <summary>
        /// Show progress bar
        /// </summary>
		[NoConstraints()]
		[DynamicU32Max(1U)]
		[ConstantU32Default(0U)]
		[DynamicLabel(
			"Briririx.Adm.DeviceModel",
			"SnapshotExplorer.Progress.Label",
			"c8ed75ab-2122-4b23-88ed-928eaa1ec6ff",
			"Progress",
			"Command Progress")]
		[IsNotApplicable()]
		public ProgressDataObject Progress;

		/// <summary>Initialize Container.</summary>
		private IModuleTimerServer _moduleTimerServer = null;
		public override void Initialize(IDictionary initData)
		{
			// The "as" cast yields null when the key holds another type, so a wrong entry fails
			// the check below like a missing one.
			_moduleTimerServer = initData["ModuleTimerServer"] as IModuleTimerServer;
			DbC.RequireMemberNotNull(this, _moduleTimerServer);
			base.Initialize(initData);
		}
	
		/// <summary>Initialize Container.</summary>
		public void Initialize(ISnapshotExplorerSessionBase snapshotExplorerSessionBase)
		{
			SnapshotReport.Initialize(snapshotExplorerSessionBase);
			// The relay report gets this container, not the session.
			RelayOutputReport.Initialize(this);
		}

		/// <summary>
		/// Initialize progress bar
		/// </summary>
		/// <param name="label">Progress bar is labeled with this text.</param>
		private void Sequence_InitProgressBar_Impl_749B8140(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, BrinoLin.BasicDataTypes.LocalizedStringValue label)
		{
			// A negative position means the coroutine framework never started this sequence.
			if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;
			// Position 0 does the setup step; position 1 is a resumed run that only completes the
			// sequence.
			if (context.ExecutionPosition != 1)
			{
				// Any position past 1 means the sequence has already run to its end.
				if (context.ExecutionPosition > 1)
					throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
				if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
				// Reset first so values from a previous command are cleared before the new label
				// is set.
				Progress.ResetToDefault();
				Progress.Label = label;
				// Progress is declared IsNotApplicable, so it stays hidden until this line runs.
				Progress.IsNotApplicable = false;
				_moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
				context.Yield();
				// If WaitForResponse(1) returns true, the label is written back into the
				// parameters and the method returns still Running. The next call enters at
				// position 1 and skips to completion.
				if (context.WaitForResponse(1))
				{
					object[] parameters = context.SequenceParameters;
					parameters[0] = label;
					return;
				}
				// When no wait is needed, execution falls through and the sequence completes in
				// this same call.
				context.BreakAfterYield = true;
			}
			if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Completed;
		}

		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
		private void Sequence_InitProgressBar_Proxy_749B8140(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			// The label is always at index 0, matching the single-element array built in
			// Sequence_InitProgressBar.
			Sequence_InitProgressBar_Impl_749B8140(context, (BrinoLin.BasicDataTypes.LocalizedStringValue)parameters [0]);
		}

		/**
		 * @brief Initialize progress bar
		 * @param label Progress bar is labeled with this text.
		 */
		public void Sequence_InitProgressBar(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, BrinoLin.BasicDataTypes.LocalizedStringValue label)
		{
			BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction (this.Sequence_InitProgressBar_Proxy_749B8140);
			// A null context starts a new sequence; a passed context is reused, so it must not
			// have been disposed.
			context = (context == null) ? new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext() : context;
			if (context.IsDisposed()) throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = sequenceFunction;
			// The label array is packed here and unpacked by the proxy at index 0.
			BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, new object[] { label });
		}

		public LocalizedStringValue SelectLabel
		{
			get { return _progressLabelSelect; }
		}

		public LocalizedStringValue ImportLabel
		{
			get { return _progressLabelImport; }
		}

		public LocalizedStringValue ExportLabel
		{
			get { return _progressLabelExport; }
		}

		public LocalizedStringValue DeleteLabel
		{
			get { return _progressLabelDelete; }
		}
	}
}
