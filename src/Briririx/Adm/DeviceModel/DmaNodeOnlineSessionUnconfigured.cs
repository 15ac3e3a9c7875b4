/*
 * Session variant of an unconfigured node that adds the same two reset commands as the configured
 * session node. Decorate subscribes DecorationFinished, runs base decoration, and then attaches
 * the execute handlers. DecorationFinished finds the internal reset commands under ^.^.Reset. Each
 * handler activates its finishing subscriber and then starts the internal command with the node
 * address written in invariant culture.
 */
using System.Globalization;
using Briririx.Adm.DeviceModel.CommonLibrary;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel {
  public class DmaNodeOnlineSessionUnconfigured : DmaNodeOnlineUnconfigured
  {
    /// <summary>reset node counter</summary>
    [ConstantHelp(
      namespaceName: "Briririx.Adm.DeviceModel", variableName: "ResetNodeCounters.Help",
      guid: "4d34a72a-5775-4e27-80bf-024c79d9d94d",
      text: "Resets the Live List Appearances and Token Misses (only FF)", comment: "Device Model Parameter")]
    [NoConstraints]
    [ConstantLabel(
      namespaceName: "Briririx.Adm.DeviceModel", variableName: "ResetNodeCounters.Label",
      guid: "c2cf0556-0302-406e-a82c-f771b8ac3a03", text: "Reset", comment: "Device Model Parameter")]
    [DAWritable]
    [NodeItemApplicable("IsListEntryValid", "IsListEntryInRefList")]
    public CommandDataObject ResetNodeCounters;
    /// <summary>
    /// Dedicated to ResetNodeCounters and reused on every run; Activate is called on it before each
    /// start.
    /// </summary>
    private readonly CommandFinishingSubscriber _resetNodeCountersFinished = new CommandFinishingSubscriber();

    /// <summary>reset node background counter</summary>
    [NodeItemApplicable("IsListEntryValid", "IsListEntryInRefList")]
    [ConstantLabel(
      namespaceName: "Briririx.Adm.DeviceModel", variableName: "ResetNodeBackgroundCounters.Label",
      guid: "77b1286e-2f68-4d75-b54a-0de444fe4595", text: "Reset Node Background Counters",
      comment: "Device Model Parameter")]
    [NoConstraints]
    [ConstantHelp(
      namespaceName: "Briririx.Adm.DeviceModel", variableName: "ResetNodeBackgroundCounters.Help",
      guid: "32df0b5a-b14a-4b94-b55f-e84c36a25aa1", text: "Reset Node Background Counters",
      comment: "Device Model Parameter")]
    [DAWritable]
    public CommandDataObject ResetNodeBackgroundCounters;
    /// <summary>
    /// Separate from the counter subscriber, so each visible command is paired only with its own
    /// internal command.
    /// </summary>
    private readonly CommandFinishingSubscriber _resetNodeBackgroundCountersFinished = new CommandFinishingSubscriber();

    /// <summary>
    /// Null until DecorationFinished runs, so the execute handlers require that decoration has
    /// completed.
    /// </summary>
    private DeviceModelCommandDataObject _resetResetNodeCountersInternal;
    private DeviceModelCommandDataObject _resetResetNodeBackgroundCountersInternal;

    /// <summary>
    /// Takes the address from General, for example 12 becomes "12", and arms the subscriber before
    /// starting the internal command.
    /// </summary>
    private void ExecuteResetNodeCounters(object sender, CommandExecutionEventArgs e) {
      byte address = General.Address.ADDRESS.Value;
      _resetNodeCountersFinished.Activate(ResetNodeCounters, _resetResetNodeCountersInternal);
      _resetResetNodeCountersInternal.StartCommand(address.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Same steps as ExecuteResetNodeCounters, but for the background counters.
    /// </summary>
    private void ExecuteResetNodeBackgroundCounters(object sender, CommandExecutionEventArgs e) {
      byte address = General.Address.ADDRESS.Value;
      _resetNodeBackgroundCountersFinished.Activate(ResetNodeBackgroundCounters,
        _resetResetNodeBackgroundCountersInternal);
      _resetResetNodeBackgroundCountersInternal.StartCommand(address.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// The lookups are relative to this node's tree position. "as" turns a missing or wrongly typed
    /// object into null, which the assertions report.
    /// </summary>
    private void DecorationFinished() {
      _resetResetNodeCountersInternal =
        Treenode.FindDataObject("^.^.Reset.ResetNodeCountersInternal") as DeviceModelCommandDataObject;
      _resetResetNodeBackgroundCountersInternal =
        Treenode.FindDataObject("^.^.Reset.ResetNodeBackgroundCountersInternal") as DeviceModelCommandDataObject;
      DbC.Assert(this, _resetResetNodeBackgroundCountersInternal != null,
        "_resetResetNodeBackgroundCountersInternal not found");
      DbC.Assert(this, _resetResetNodeCountersInternal != null, "_resetResetNodeCountersInternal not found");
    }

    /// <summary>
    /// The finished handler is registered before base decoration, and the command handlers are
    /// registered only after it.
    /// </summary>
    public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession, System.Collections.IDictionary moduleConfig) {
      initializationFinished.DecorationFinished += DecorationFinished;
      base.Decorate(name, forceInternal, initializationFinished, isSession, moduleConfig);
      ResetNodeCounters.ExecuteCommandEvent += ExecuteResetNodeCounters;
      ResetNodeBackgroundCounters.ExecuteCommandEvent += ExecuteResetNodeBackgroundCounters;
    }
  }
}
