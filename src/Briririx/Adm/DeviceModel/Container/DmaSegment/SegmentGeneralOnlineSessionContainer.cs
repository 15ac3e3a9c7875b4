/*
 * Adds online, session-only behavior to a segment container. Its DisableSegment command clears
 * C_H1_ENABLE and pushes that change to the device through the dataset session manager, and a
 * segment checker is activated on the raw record. Decorate wires the command handler after the
 * base decoration. Initialize must supply a SessionManager entry before the command can run.
 */
using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
	#region Container definition
	[ SessionOnlyContainer()]
	public class SegmentGeneralOnlineSessionContainer: SegmentGeneralOnlineContainerBase
	{
		#region General

		public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
		{
			// The base decoration runs first. The subscription and checker activation below use
			// DisableSegment, SegmentChecker and the inherited RAW_DATA.
			base.Decorate (name, forceInternal, initializationFinished, isSession);
			DisableSegment.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(DisableSegment_ExecuteCommandEvent);
			SegmentChecker.Activate(RAW_DATA);
		}

		public override void Initialize(IDictionary initData)
		{
			// The as cast yields null for a missing entry or an object of another type.
			// RequireMemberNotNull checks the field before base.Initialize runs.
			_sessionManager = initData["SessionManager"] as IDatasetSessionManager;
			DbC.RequireMemberNotNull(this, _sessionManager);
			base.Initialize (initData);
		}
		#endregion

		/// <summary>
		/// Order matters: the value is changed locally first, then applied through the session
		/// manager, and only then is the command reported finished.
		/// </summary>
		private void DisableSegment_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			// first set the segment disabled...
			this.C_H1_ENABLE.Value = false;

			// ... then write this change to the device
			if(_sessionManager.SessionManager.Frozen)
				_sessionManager.SessionManager.Unfreeze();
			// Unfreezing first means Apply always runs on an unfrozen session. If Apply throws,
			// ExecutionFinishedWithSuccess is not called.
			_sessionManager.SessionManager.Apply();

			// and finish the command execution
			e.Command.ExecutionFinishedWithSuccess();
		}

		[NoConstraints()]
		[VirtualDeviceParameter()]
		[ConstantLabel("Briririx.Adm.DeviceModel","SegmentDiagnosticState.Label", "e9214026-6c00-40fc-848d-1f50a914424a", "Segment State", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel","SegmentDiagnosticState.Help", "efd080fd-02c6-4a75-b8d9-790ac4434d42", "Summarized diagnostic state of the segment.", "Device Model Parameter")]
		public ExtendedNamurStatusDataObject DiagnosticState;
		public DmaSegmentOnline_H1_COMMUNICATION_ACTIVE D_H1_COMMUNICATION_ACTIVE;

		/// <summary>
		/// Writability follows C_H1_ENABLE through DAWritableIfTrueRule. Once the handler sets
		/// C_H1_ENABLE to false, the command's own writability is driven by that false value.
		/// </summary>
		[DAWritable()]
		[NoConstraints()]
		[ConstantHelp("Briririx.Adm.DeviceModel","DisableSegment.Help", "84dabbc6-8ce0-49b0-b549-12f3a0d5a198", "Disables the segment.", "Device Model Parameter")]
		[Dependency(typeof(DAWritableIfTrueRule), "C_H1_ENABLE")]
		[ConstantLabel("Briririx.Adm.DeviceModel","DisableSegment.Label", "863a7adf-a3af-4eea-a44d-c7f30603f62a", "Disable Segment", "Device Model Parameter")]
		public CommandDataObject DisableSegment;

		[DAWritable()]
		[NoConstraints()]
		public DeviceModelCommandDataObject DisableCommissionedCheck;

		/// <summary>
		/// Activated in Decorate with RAW_DATA as its input.
		/// </summary>
		public SegmentCheckerSessionContainer SegmentChecker;
		public DmaSegmentOnline_H1_TRUNKALARM_DETECTED D_H1_TRUNKALARM_DETECTED;
		/// <summary>
		/// Set in Initialize and read by the DisableSegment handler; it stays null if Initialize
		/// never ran.
		/// </summary>
		private IDatasetSessionManager _sessionManager;
	}
	#endregion
}
