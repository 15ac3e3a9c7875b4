/*
 * Adds a system diagnostic state, declared to follow three alarm status values through a
 * dependency rule, and two writable commands that switch off inherited check flags. Decorate runs
 * the base decoration first and then hooks each command's execute event to its handler, so a
 * command only has an effect after decoration.
 */
using System;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.Algorithms;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin;


namespace Briririx.Adm.DeviceModel.Container.DmaSystem
{
	public class SystemGeneralOnlineContainer : SystemGeneralOnlineContainerBase
	{
		#region Attributes
		/// <summary>
		/// The value is declared to be derived by DiagnosticSystemStateCalculationRule from the
		/// system alarm, system warning and hardware failure flags under the Alarm subtree, not
		/// written directly.
		/// </summary>
		[ConstantLabel("Briririx.Adm.DeviceModel", "SystemDiagnosticState.Label", "8464109c-0fe9-4cf5-b85d-f2845371c1d9", "System State", "Device Model Parameter")]
		[VirtualDeviceParameter]
		[NoConstraints]
		[ConstantHelp("Briririx.Adm.DeviceModel", "SystemDiagnosticState.Help", "b2c10468-1288-45ed-ac22-2a9c5cc28235", "Summarized diagnostic state of the system.", "Device Model Parameter")]
		[Dependency(typeof(DiagnosticSystemStateCalculationRule), "^.Alarm.D_ALARM_STATUS.SystemAlarmActive", "^.Alarm.D_ALARM_STATUS.SystemWarningActive", "^.Alarm.D_ALARM_STATUS.HardwareFailure")]
		public ExtendedNamurStatusDataObject DiagnosticState;
		[NoConstraints]
		[DAWritable]
		public CommandDataObject DisableFirmwareUpdateCheck;
		[DAWritable]
		[NoConstraints]
		public CommandDataObject DisableCommissionedCheck;		
		#endregion
		
		/// <summary>
		/// The flag is only cleared here; the command then reports success unconditionally, since
		/// setting a boolean has no failure path here.
		/// </summary>
		private void DisableFirmwareUpdateCheck_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
			FirmwareUpdateCheckEnabled.Value = false;
			DisableFirmwareUpdateCheck.ExecutionFinishedWithSuccess();
		}
		
		/// <summary>
		/// Same pattern as the firmware update command, applied to the inherited commissioned check
		/// flag.
		/// </summary>
		private void DisableCommissionedCheck_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
			CommissionedCheckEnabled.Value = false;
			DisableCommissionedCheck.ExecutionFinishedWithSuccess();
		}
		
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);
			
			// The handlers are attached once per Decorate call; until then, executing either
			// command does nothing.
			DisableFirmwareUpdateCheck.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(DisableFirmwareUpdateCheck_ExecuteCommandEvent);
			DisableCommissionedCheck.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(DisableCommissionedCheck_ExecuteCommandEvent);
        }

	}
}
