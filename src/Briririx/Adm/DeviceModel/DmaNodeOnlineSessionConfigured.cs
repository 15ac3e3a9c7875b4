/*
 * Session variant of a configured node that adds a "not measured yet" message and two reset
 * commands. Decorate first subscribes to the decoration-finished event, then runs base decoration,
 * then attaches the command handlers. When decoration finishes, the two internal reset commands
 * are looked up under ^.^.Reset relative to this node. Running a reset reads the node's address,
 * activates a finishing subscriber that links the visible command to its internal counterpart, and
 * starts the internal command with the address as its argument.
 */
using System.Globalization;
using Briririx.Adm.DeviceModel.CommonLibrary;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel {
  public class DmaNodeOnlineSessionConfigured : DmaNodeOnlineConfigured {
    // all data objects needed for ConfiguredNode
    public ConfiguredNodeGeneralOnlineSessionContainer General;
    /// <summary>status message of paramter view (dynamic tab of parameter view)
    /// don't use a MessageDataObject here
    /// MessageDataObject are only available in internet devices and need extra inittialization
    /// LocalizedStringDataObject can be used always</summary>
    [Dependency(typeof(NodeNotMeasuredApplicableRule), "IsListEntryValid", "General.LIVE_LIST_APPEARANCES")]
    [ConstantLocalizedStringDefault(namespaceName:"Briririx.Adm.DeviceModel", variableName:"ConfiguredNodeHasNotBeenMeasured", guid:"60a0450c-74ab-42f6-935a-1369d57e9584", text:"This device has not been measured yet.", comment:"Message shown for a configured node that is not active and never was, yet (shown instead of measured data).")]
    [NoConstraints]
    public LocalizedStringDataObject DeviceHasNotBeenMeasured;
    
    /// <summary>reset node counter</summary>
    [NodeItemApplicable("IsListEntryValid", "IsListEntryInRefList")]
    [ConstantHelp(namespaceName: "Briririx.Adm.DeviceModel", variableName: "ResetNodeCounters.Help", guid: "75577951-62ea-4745-b0c1-249037e942e5", text: "Resets the Live List Appearances and Token Misses (only FF)", comment: "Device Model Parameter")]
    [ConstantLabel(namespaceName: "Briririx.Adm.DeviceModel", variableName: "ResetNodeCounters.Label", guid: "ee913b8f-c152-447d-b9be-51f67921116a", text: "Reset", comment: "Device Model Parameter")]
    [NoConstraints]
    [DAWritable]
    public CommandDataObject ResetNodeCounters;
    /// <summary>reset node background counter</summary>
    [NodeItemApplicable("IsListEntryValid", "IsListEntryInRefList")]
    [ConstantHelp(namespaceName: "Briririx.Adm.DeviceModel", variableName: "ResetNodeBackgroundCounters.Help",
      guid: "e56eaa49-ddf1-4622-a803-ce882208f8d3", text: "Reset Node Background Counters",
      comment: "Device Model Parameter")]
    [ConstantLabel(namespaceName: "Briririx.Adm.DeviceModel", variableName: "ResetNodeBackgroundCounters.Label", 
      guid: "2583ab1d-3c23-4386-b6ff-1d9da46a289a", text: "Reset Node Background Counters", 
      comment: "Device Model Parameter")]
    [NoConstraints]
    [DAWritable]
    public CommandDataObject ResetNodeBackgroundCounters;

    /// <summary>
    /// One subscriber per visible command, reused on every execution. Activate is called on it each
    /// time before the internal command starts.
    /// </summary>
    private readonly CommandFinishingSubscriber _resetNodeCountersFinished = new CommandFinishingSubscriber();
    private readonly CommandFinishingSubscriber _resetNodeBackgroundCountersFinished = new CommandFinishingSubscriber();
    /// <summary>
    /// These stay null until decoration has finished, so the execute handlers depend on that lookup
    /// having already run.
    /// </summary>
    private DeviceModelCommandDataObject _resetResetNodeCountersInternal;
    private DeviceModelCommandDataObject _resetResetNodeBackgroundCountersInternal;

    /// <summary>
    /// Gives the base class the session General container under its base type, so base logic works
    /// on the same object.
    /// </summary>
    protected override ConfiguredNodeGeneralOnlineContainer PropGeneral {
      get { return General; }
    }

    /// <summary>
    /// The finished handler is attached before base.Decorate, so it is already registered however
    /// base decoration goes. The command handlers are attached only after base decoration.
    /// </summary>
    public override void Decorate(string name, bool forceInternal,
      DecorationFinishedHandler initializationFinished, bool isSession, System.Collections.IDictionary moduleConfig) {
      initializationFinished.DecorationFinished += initializationFinished_DecorationFinished;

      base.Decorate(name, forceInternal, initializationFinished, isSession, moduleConfig);

      ResetNodeCounters.ExecuteCommandEvent += ExecuteResetNodeCounters;
      ResetNodeBackgroundCounters.ExecuteCommandEvent += ExecuteResetNodeBackgroundCounters;
    }

    /// <summary>
    /// A missing object or one of another type both leave the field null through "as". The DbC
    /// assertions report that case instead of letting a later StartCommand fail.
    /// </summary>
    private void initializationFinished_DecorationFinished() {
      _resetResetNodeCountersInternal =
        Treenode.FindDataObject("^.^.Reset.ResetNodeCountersInternal")
        as DeviceModelCommandDataObject;
      _resetResetNodeBackgroundCountersInternal =
        Treenode.FindDataObject("^.^.Reset.ResetNodeBackgroundCountersInternal")
        as DeviceModelCommandDataObject;
      DbC.Assert(this, _resetResetNodeBackgroundCountersInternal != null,
        "_resetResetNodeBackgroundCountersInternal not found");
      DbC.Assert(this, _resetResetNodeCountersInternal != null,
        "_resetResetNodeCountersInternal not found");
    }

    /// <summary>
    /// The address is formatted with the invariant culture, so address 7 is always sent as "7". The
    /// subscriber is activated before StartCommand so it is already armed when the internal command
    /// runs.
    /// </summary>
    private void ExecuteResetNodeCounters(object sender, CommandExecutionEventArgs e) {
      byte address = General.Address.ADDRESS.Value;
      _resetNodeCountersFinished.Activate(ResetNodeCounters, _resetResetNodeCountersInternal);
      _resetResetNodeCountersInternal.StartCommand(address.ToString(CultureInfo.InvariantCulture));
    }
    /// <summary>
    /// Same sequence as ExecuteResetNodeCounters, but paired with the background-counter internal
    /// command and its own subscriber.
    /// </summary>
    private void ExecuteResetNodeBackgroundCounters(object sender, CommandExecutionEventArgs e) {
      byte address = General.Address.ADDRESS.Value;
      _resetNodeBackgroundCountersFinished.Activate(ResetNodeBackgroundCounters, _resetResetNodeBackgroundCountersInternal);
      _resetResetNodeBackgroundCountersInternal.StartCommand(address.ToString(CultureInfo.InvariantCulture));
    }
  }
}
