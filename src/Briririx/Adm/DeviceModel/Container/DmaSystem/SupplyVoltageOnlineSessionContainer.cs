/*
 * Adds a single reset command to the supply-voltage container that fans out to the alarm-config
 * RESET commands of both supply voltages. The handler is attached in Decorate, after base
 * decoration, so it exists only on decorated instances. When executed, it starts each ready
 * sub-command and then reports its own success.
 */
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.DeviceModel.Container.DmaSystem
{
    public class SupplyVoltageOnlineSessionContainer : SupplyVoltageOnlineContainer
    {
        #region Command Properties

        [ConstantLabelAttribute("Briririx.Adm.DeviceModel",
            "SupplyVoltages.Reset.Label",
            "f8bf8cc8-cebc-4a67-a630-c06324ef7d63",
            "Reset",
            "Device Model Parameter")]
        [ConstantHelpAttribute("Briririx.Adm.DeviceModel",
            "SupplyVoltages.Reset.Help",
            "02944791-31b8-4636-a615-721e9b688c8d",
            "Resets all currently active alarms and warnings that are beyond the limit, but still in hysteresis.",
            "Device Model Parameter")]
        [DAWritableAttribute]
        [NoConstraintsAttribute]
        public CommandDataObject ResetAllAlarmsAndWarnings;

        #endregion

        public override void Decorate(string name,
            bool forceInternal,
            DecorationFinishedHandler initializationFinished,
            bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);
            // Subscription happens after base.Decorate; calling the command before Decorate would
            // do nothing here.
            ResetAllAlarmsAndWarnings.ExecuteCommandEvent += ResetAllAlarmsAndWarnings_ExecuteCommandEvent;
        }

        private void ResetAllAlarmsAndWarnings_ExecuteCommandEvent(object sender, PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs e)
        {
            // Four sub-commands: high and low alarm config RESET for the primary voltage and for
            // the secondary voltage.
            var commandsToExecute = new CommandDataObject[]
            {
                this.U_PWR_PRI.AlarmHighConfig.RESET,
                this.U_PWR_PRI.AlarmLowConfig.RESET,
                this.U_PWR_SEC.AlarmHighConfig.RESET,
                this.U_PWR_SEC.AlarmLowConfig.RESET
            };

            foreach (var command in commandsToExecute)
            {
                // A command that isn't ready is skipped silently, with no retry and no error, so a
                // busy RESET is simply left out of this run.
                if (command.IsReady)
                {
                    command.StartCommand();
                }
            }

            // Success is reported after the loop whether all four, some, or none of the
            // sub-commands were started.
            ResetAllAlarmsAndWarnings.ExecutionFinishedWithSuccess();
        }
    }
}
