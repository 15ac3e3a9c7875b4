using System.Collections;

using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Components.GUI.NativeControls;
using BrinoLin.Infrastructure.Logging;
using Briririx.DataTypes.Fdh1;

using PrireLin.Frameworks.DataObjects.Communication;

using BrinoLin.Infrastructure;
using Briririx.Adm;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.Fdh1.DeviceModel.Structure
{
  /// <summary>
  /// Sends reset commands to the segment head by writing one 16-bit command value through the
  /// explicit communication server.
  /// </summary>
  [DeviceModelOnlyContainer]
  public class Fdh1ResetOnlineDeviceModelContainer : PrireLin.Frameworks.DataObjects.DataObjectContainerBase, IDeviceCommands
  {
    /// <summary>
    /// Code values are fixed by the device, so changing one sends a different command.
    /// </summary>
    protected const ushort C_H1_RESET_CMD_RESTART_WITH_DEFAULTS = 3;      // behaves equal to restart
    protected const ushort C_H1_RESET_CMD_RESET_STATISTICS = 256; 				// 0x0100
    protected const ushort C_H1_RESET_CMD_CLEAR_OUTDATED_EXPERT_MESSAGES = 768; 				// 0x0300
    /// <summary>
    /// The low byte carries the measurement cycle count, so only the high byte 0x05 is fixed here.
    /// </summary>
    protected const ushort C_H1_RESET_CMD_START_SNAPSHOT = 1280;  // 0x0500, to be combined with lower bits: measurement cycles
    /// <summary>
    /// Bytes 0xFC to 0xFF under 0x05 are used for stepping and cancel, which is why the cycle count
    /// stops at 0xFB.
    /// </summary>
    protected const ushort C_H1_RESET_CMD_START_SINGLE_STEPPED_SNAPSHOT = 1532;  // 0x05FC
    protected const ushort C_H1_RESET_CMD_EXECUTE_NEXT_STEP_SNAPSHOT  = 1533;  // 0x05FD
    protected const ushort C_H1_RESET_CMD_EXECUTE_LAST_STEP_SNAPSHOT = 1534;  // 0x05FE
    protected const ushort C_H1_RESET_CMD_CANCEL_SNAPSHOT = 1535;  // 0x05FF
    protected const ushort C_H1_RESET_CMD_COMMISSION_FROM_SNAPSHOT = 1536;  // 0x0600
    protected const ushort C_H1_RESET_CMD_STORE_SNAPSHOT_TO_NV = 1537;  // 0x0601
    protected const ushort C_H1_RESET_CMD_STORE_COMMISSIONING_RESULT_SNAPSHOT_TO_NV = 1538; // 0x0602
    protected const ushort C_H1_RESET_CMD_RECORD_AND_STORE_SCOPE_SHOTS = 1540; // 0x0604
    protected const ushort C_H1_RESET_CMD_STORE_FAILURE_MARGIN_RESULT = 1541; // 0x0605
    protected const ushort C_H1_RESET_CMD_RESET_SEGMENT_MIN_MAX = 24576; 				// 0x6000
    protected const ushort C_H1_RESET_CMD_RESET_NODE_MIN_MAX = 24577; 								 // 0x6001
    protected const ushort C_H1_RESET_CMD_RESET_NODE_COUNTERS = 28672; 								// 0x7000


    protected const ushort C_H1_RESET_CMD_SET_PA_MASTER_TSLOT_HIGH = 36864; 				// 0x9000
    protected const ushort C_H1_RESET_CMD_SET_PA_MASTER_TSLOT_LOW = 37120; 				// 0x9100
    protected const ushort C_H1_RESET_CMD_SET_FF_LAS_VMRD = 37376; 				// 0x9200
    protected const ushort C_H1_RESET_CMD_SET_FF_LAS_VST_HIGH = 37632; 				// 0x9300
    protected const ushort C_H1_RESET_CMD_SET_FF_LAS_VST_LOW = 37888; 				// 0x9400
    protected const ushort C_H1_RESET_CMD_SET_FF_LAS_VMID = 38144; 				// 0x9500
    protected const ushort C_H1_RESET_CMD_SET_FF_LAS_VFUN = 38400; 				// 0x9600
    protected const ushort C_H1_RESET_CMD_SET_FF_LAS_VNUN = 38656; 				// 0x9700
    protected const ushort C_H1_RESET_CMD_RESET_FF_ACTIVE_ADDRESS = 38912; 				// 0x9800

    /// <summary>
    /// Largest cycle count that can be ORed into START_SNAPSHOT without running into the step and
    /// cancel codes at 0x05FC and above.
    /// </summary>
    protected const byte SNAPSHOT_MEASUREMENT_CYCLES_MAX = 0xFB;

    /// <summary>
    /// One shared data object carries every command, so only one write can be in flight at a time;
    /// _resetMutex enforces that.
    /// </summary>
    [ProcessClassAttributes]
    internal Briririx.Adm.DeviceModel.ParameterTemplates.System.C_H1_RESET_CMD C_H1_RESET_CMD_INTERNAL;

    [NoConstraints]
    public CommandDataObject ClearDataValues;

    [NoConstraints]
    public CommandDataObject ResetNodeCounters;

    private IExplicitDataObjectCommunicationServer _commServer;
    private string _sequenceDomain;
    private CoRoutineMutex _resetMutex;

    /// <summary>
    /// The general call back. This method is called for every template instantiatian and after instantiatian is finished.
    /// </summary>
    /// <param name="name">The name of the instance</param>
    /// <param name="forceInternal">Some instances have to be created despite of their privacy.</param>
    /// <param name="initializationFinished">You have to achieve this parameter.</param>
    public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
    {
      base.Decorate(name, forceInternal, initializationFinished, isSession);
      // Handlers are attached after base decoration, once the command objects exist.
      ClearDataValues.ExecuteCommandEvent += ClearDataValuesOnExecuteCommandEvent;
      ResetNodeCounters.ExecuteCommandEvent += ResetNodeCountersOnExecuteCommandEvent;
    }

    public override void Initialize(IDictionary initData)
    {
      // Both values must be set before any reset is sent, because the mutex name and each
      // SequenceContext depend on the domain.
      _sequenceDomain = initData["SequenceDomain"] as string;
      _commServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
      // The mutex name is built from the sequence domain, so reset writes within the same domain
      // wait on one another.
      _resetMutex = new CoRoutineMutex(_sequenceDomain + "-ResetMutex");
      // Fields are set before base initialization runs.
      base.Initialize(initData);
    }

    private void ClearDataValuesOnExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      DoResetStatistics();
      // Success is reported once the reset sequence has been started; the device response is not
      // awaited.
      e.Command.ExecutionFinishedWithSuccess();
    }

    private void ResetNodeCountersOnExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
    {
      DoResetNodeCounters();
      e.Command.ExecutionFinishedWithSuccess();
    }

    public void DoResetStatistics()
    {
      // Each public reset opens a new top-level sequence in the shared domain.
      Sequence_WriteResetCmd(new SequenceContext(_sequenceDomain), C_H1_RESET_CMD_RESET_STATISTICS);
    }

    public void DoResetNodeCounters()
    {
      Sequence_WriteResetCmd(new SequenceContext(_sequenceDomain), C_H1_RESET_CMD_RESET_NODE_COUNTERS);
    }

    public void DoResetSegmentMinMax()
    {
      Sequence_WriteResetCmd(new SequenceContext(_sequenceDomain), C_H1_RESET_CMD_RESET_SEGMENT_MIN_MAX);
    }

    public void DoResetNodeMinMax()
    {
      Sequence_WriteResetCmd(new SequenceContext(_sequenceDomain), C_H1_RESET_CMD_RESET_NODE_MIN_MAX);
    }

    public void DoClearOutdatedExpertMessages()
    {
      Sequence_WriteResetCmd(new SequenceContext(_sequenceDomain), C_H1_RESET_CMD_CLEAR_OUTDATED_EXPERT_MESSAGES);
    }

    /// <summary>
    /// Writes the reset command datatype to the segment head. H1 Exreme : Sets the measurement cycle count.
    /// </summary>
    /// <param name="context">The sequence context.</param>
    /// <param name="count">Number of measurement cycles to be performed</param>
    [Sequence]
    public void Sequence_DoStartSnapshot(SequenceContext context, byte count)
    {
        // For example, count 10 gives 0x0500 | 0x0A = 0x050A (1290); a count of 0xFC or more would
        // instead turn into a step or cancel command.
        DbC.Require(this, count <= SNAPSHOT_MEASUREMENT_CYCLES_MAX, "Measurement cycle count > " + SNAPSHOT_MEASUREMENT_CYCLES_MAX);
        // The cast to ushort is needed because the OR is evaluated as int.
        Sequence_WriteResetCmd(context, (ushort)(C_H1_RESET_CMD_START_SNAPSHOT | count));
    }

    /// <summary>
    /// Writes the reset command datatype to the segment head.
    /// </summary>
    /// <param name="context">The sequence context.</param>
    [Sequence]
    public void Sequence_DoStartSingleSteppedSnapshot(SequenceContext context)
    {
      Sequence_WriteResetCmd(context, C_H1_RESET_CMD_START_SINGLE_STEPPED_SNAPSHOT);
    }

    /// <summary>
    /// Writes the reset command datatype to the segment head.
    /// </summary>
    /// <param name="context">The sequence context.</param>
    [Sequence]
    public void Sequence_DoExecuteNextStepSnapshot(SequenceContext context)
    {
        Sequence_WriteResetCmd(context, C_H1_RESET_CMD_EXECUTE_NEXT_STEP_SNAPSHOT);
    }

    /// <summary>
    /// Writes the reset command datatype to the segment head.
    /// </summary>
    /// <param name="context">The sequence context.</param>
    [Sequence]
    public void Sequence_DoExecuteLastStepSnapshot(SequenceContext context)
    {
        Sequence_WriteResetCmd(context, C_H1_RESET_CMD_EXECUTE_LAST_STEP_SNAPSHOT);
    }

    /// <summary>
    /// Writes the reset command datatype to the segment head.
    /// </summary>
    /// <param name="context">The sequence context.</param>
    [Sequence]
    public void Sequence_DoCancelSnapshot(SequenceContext context)
    {
      Sequence_WriteResetCmd(context, C_H1_RESET_CMD_CANCEL_SNAPSHOT);
    }

    /// <summary>
    /// Writes the reset command datatype to the segment head.
    /// </summary>
    /// <param name="context">The sequence context.</param>
    /// <param name="value">The reset command datatype which tells field device what to do.</param>
    [Sequence]
    private void Sequence_WriteResetCmd(SequenceContext context, ushort value)
    {
      CoRoutine.ExecuteSequenceFunction(context, Sequence_WriteResetCmd_Steps(context, value));
    }

    /// <summary>
    /// Step form: each wait a yield.
    /// </summary>
    private IEnumerable Sequence_WriteResetCmd_Steps(SequenceContext context, ushort value)
    {
      DbC.RequireMemberNotNull(this, _commServer);
      // A true result means the mutex is held by another request, so this sequence yields and
      // resumes once it gets the lock.
      if (_resetMutex.WaitOne(context.RequestIdentifier))
      {
        yield return context.WaitForResponse();
      }
      // The value must be set only after the lock is taken, because another sequence could
      // overwrite the shared object.
      C_H1_RESET_CMD_INTERNAL.Value = value;
      _commServer.Sequence_WriteDataObjectRequest(context.NewChild(), C_H1_RESET_CMD_INTERNAL);
      yield return context.WaitForResponse();
      // The mutex is released before the check, so a response of any other type fails the
      // assertion without blocking later reset commands.
      _resetMutex.ReleaseMutex();
      DbC.AssertResponseType(this, context, typeof(PrireLin.Frameworks.DataObjects.Communication.ExplicitDataObjectCommunicationClientData.WriteDataObjectResponse));
    }
  }
}
