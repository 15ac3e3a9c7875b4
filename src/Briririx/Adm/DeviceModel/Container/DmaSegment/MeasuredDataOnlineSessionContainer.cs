using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects;
using System.ComponentModel;

namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
	/// <summary>
	/// This container defines the measured data of a single adm segment available with dma online access.
	/// </summary>
	/// <remarks>
	/// The measured data is available only in online mode while commissioning.
	/// It reflects the values, warnings and alarm states of the field device in hte segment.
	/// </remarks>
	public class MeasuredDataOnlineSessionContainer : MeasuredDataOnlineContainer
	{
		/// <summary>
		/// Clear all alarm and warning indicators and states for all related parameters.
		/// </summary>
		/// <remarks>
		/// Alarm and warning states that are already beyond the limits are not reseted.
		/// </remarks>
		[PrireLin.Frameworks.DataObjects.NoConstraints]
		[PrireLin.Frameworks.DataObjects.ConstantLabel("Briririx.Adm.DeviceModel", "Segment.MeasuredData.Reset.Label",
			"e90e5620-a115-41ce-aa4d-bf2c8aa4dcf1", "Reset", "Device Model Parameter")]
		[PrireLin.Frameworks.DataObjects.DAWritable]
		[PrireLin.Frameworks.DataObjects.ConstantHelp("Briririx.Adm.DeviceModel", "Segment.MeasuredData.Reset.Help",
			"188ece6c-19ff-4650-ac27-68544008371c",
			"Resets all currently active alarms and warnings that are beyond the limit, but still in hysteresis.",
			"Device Model Parameter")]
		public CommandDataObject ResetAllAlarmsAndWarnings;

		/// <summary>
		/// <para>Container Decoration Routine.</para>
		/// </summary>
		/// <param name="name"></param>
		/// <param name="forceInternal"></param>
		/// <param name="initializationFinished"></param>
		/// <param name="isSession"></param>
		/// <seealso cref="DataObjectContainerBase.Decorate(string, bool, DecorationFinishedHandler, bool)" />
		public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
		{
			base.Decorate(name, forceInternal, initializationFinished, isSession);

			// The handler is attached during decoration, so the command has no effect before
			// Decorate has run.
			ResetAllAlarmsAndWarnings.ExecuteCommandEvent += new System.EventHandler<CommandExecutionEventArgs>(ResetAllAlarmsAndWarnings_ExecuteCommandEvent);
		}

		private void ResetAllAlarmsAndWarnings_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			CommandDataObject[] resetCommands =
			{
				// measured data
				H1_U.AlarmHighConfig.RESET,
				H1_U.AlarmLowConfig.RESET,
				H1_I.AlarmHighConfig.RESET,
				H1_I.AlarmLowConfig.RESET,
				H1_NOISE_LEVEL.AlarmHighConfig.RESET,
				H1_JITTER_LEVEL.AlarmHighConfig.RESET,
				H1_SIGNAL_LEVEL_MIN.AlarmLowConfig.RESET,
				H1_SIGNAL_LEVEL_MAX.AlarmHighConfig.RESET,
				H1_DC_UNBALANCE.AlarmHighConfig.RESET,
				H1_DC_UNBALANCE.AlarmLowConfig.RESET,
			};

			// Only commands that are ready are started; the others are skipped without error.
			foreach (var reset in resetCommands)
				if (reset.IsReady)
					reset.StartCommand();

			// Success is reported as soon as the resets have been started, regardless of how each
			// of them ends.
			ResetAllAlarmsAndWarnings.ExecutionFinishedWithSuccess();
		}
	}
}
