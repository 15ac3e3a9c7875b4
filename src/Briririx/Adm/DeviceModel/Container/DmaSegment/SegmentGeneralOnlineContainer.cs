/*
 * Segment-wide online status: a diagnostic state worked out by a rule from the segment's enable
 * settings and alarm flags, two device readings, and a command that turns off the commissioned
 * check. The command handler is attached in Decorate, so the command does nothing until decoration
 * has run. Running the command clears the inherited CommissionedCheckEnabled flag and then reports
 * success.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
	[DeviceModelOnlyContainer]
	public class SegmentGeneralOnlineContainer : SegmentGeneralOnlineContainerBase
	{
		/// <summary>
		/// The value is computed rather than read from the device:
		/// DiagnosticSegmentStateCalculationRule takes the five listed source paths as its inputs,
		/// which are the segment id, the UI enable flag, C_H1_ENABLE and the two alarm flags.
		/// </summary>
		[NoConstraints, ConstantLabel("Briririx.Adm.DeviceModel", "SegmentDiagnosticState.Label", "6c7204a2-e237-4f32-9ad9-53a87a3da1e7", "Segment State", "Device Model Parameter")]
		[VirtualDeviceParameter, ConstantHelp("Briririx.Adm.DeviceModel", "SegmentDiagnosticState.Help", "7c2e7ac0-1803-4079-9764-4c51c9486882", "Summarized diagnostic state of the segment.", "Device Model Parameter")]
		[Dependency( typeof( DiagnosticSegmentStateCalculationRule ), "^.^.UIMode.SegmentId", "^.^.UIMode.Enabled", "C_H1_ENABLE", "^.Alarms.AlarmActive", "^.Alarms.WarningActive" )]
		public ExtendedNamurStatusDataObject DiagnosticState;

		public DmaSegmentOnline_H1_COMMUNICATION_ACTIVE D_H1_COMMUNICATION_ACTIVE;


		public DmaSegmentOnline_H1_TRUNKALARM_DETECTED D_H1_TRUNKALARM_DETECTED;

		[DAWritable, NoConstraints]
		public CommandDataObject DisableCommissionedCheck;

		private void DisableCommissionedCheck_ExecuteCommandEvent( object sender, CommandExecutionEventArgs e )
		{
			// The flag is cleared first, and success is reported only after that write returns;
			// nothing in this handler reports failure.
			CommissionedCheckEnabled.Value = false;
			DisableCommissionedCheck.ExecutionFinishedWithSuccess();
		}

		public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
		{
			base.Decorate(name, forceInternal, initializationFinished, isSession);
			// The handler is attached after base.Decorate has done its own work. Each call to
			// Decorate adds one more subscription, so a second call would make the handler run
			// twice for each execution.
			DisableCommissionedCheck.ExecuteCommandEvent += DisableCommissionedCheck_ExecuteCommandEvent;
		}
	}
}
