/*
 * Adds signal-level and coupler alarm groups to a node's online measured data, plus one command
 * that resets them together. Decorate hooks the command to its handler. When it runs, the handler
 * starts every child reset command that is ready, then reports success.
 */
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.DeviceModel
{
  //! Online measured data of a configured node.
  public class ConfiguredNodeMeasuredDataOnlineContainer : NodeMeasuredDataOnlineContainer
  {
    public DmaNodeOnlineConfigured_SIGNAL_LEVEL SIGNAL_LEVEL;

    public DmaNodeOnlineConfigured_COUPLER COUPLER;

    //! Resets all currently active alarms and warnings.
    [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "Node.MeasuredData.Reset.Label", "91326068-a0f7-4136-82b3-994b6645b1ee",
      "Reset", "Device Model Parameter")]
    [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "Node.MeasuredData.Reset.Help", "3f46b0eb-03d9-44e4-9e7d-e070a0893447",
      "Resets all currently active alarms and warnings that are beyond the limit, but still in hysteresis.", "Device Model Parameter")]
    [NoConstraintsAttribute()]
    [DAWritableAttribute()]
    public CommandDataObject ResetAllAlarmsAndWarnings;

    public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
    {
      base.Decorate(name, forceInternal, initializationFinished, isSession);
      ResetAllAlarmsAndWarnings.ExecuteCommandEvent += ResetAllAlarmsAndWarnings_ExecuteCommandEvent;
    }

    private void ResetAllAlarmsAndWarnings_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      // A reset that is not ready is skipped silently; it is not queued or retried.
      if (SIGNAL_LEVEL.AlarmHighConfig.RESET.IsReady)
      {
        SIGNAL_LEVEL.AlarmHighConfig.RESET.StartCommand();
      }
      if (SIGNAL_LEVEL.AlarmLowConfig.RESET.IsReady)
      {
        SIGNAL_LEVEL.AlarmLowConfig.RESET.StartCommand();
      }
      // The coupler is tested for applicability first, and && short-circuits, so RESET.IsReady is
      // never read on a coupler that does not apply.
      if (COUPLER.AlarmConfig.IsApplicable && COUPLER.AlarmConfig.RESET.IsReady)
      {
        COUPLER.AlarmConfig.RESET.StartCommand();
      }
      // Success is always reported, even if no reset started, because the child commands are only
      // started, not awaited.
      ResetAllAlarmsAndWarnings.ExecutionFinishedWithSuccess(new string[0]);
    }
  }
}
