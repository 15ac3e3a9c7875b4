#if COROUTINE_COMPILER_INPUT_FORM
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.Application.Communication;
using Briririx.DataTypes.Fdh1;
using Briririx.Fdh1.DeviceModel.MeiHelper;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Fdh1.DeviceModel.Snapshot
{
  /// <summary>
  /// The rest of the snapshot reader's sequences: each is written in the half-woven form, run in
  /// one piece in its context (begun by SequenceBegin, its waits waiting for their answers, ended by
  /// SequenceEnd); the implementations the proxies name run the sequences so.
  /// </summary>
  public partial class Fdh1SnapshotReader
  {
    private static void SequenceBegin(SequenceContext context)
    {
      CoRoutine.BeginSequenceDefinition(context);
    }

    private static void SequenceBreakpoint(SequenceContext context)
    {
      if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
    }

    private static void SequenceEnd(SequenceContext context)
    {
      context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    void Sequence_ReadActiveSnapshot_Impl_761459BD(SequenceContext context, IDeviceModelCommunicationServer commServer, ConnectionHandle handle,
      Fdh1GeneralMeiHelper.DeviceMapping deviceMapping, Fdh1GeneralMeiHelper.OosLimits oosLimits, bool fieldDeviceTagMismatchDetected)
    {
      Sequence_ReadActiveSnapshot(context, commServer, handle, deviceMapping, oosLimits, fieldDeviceTagMismatchDetected);
    }

    void Sequence_ReadRunningSnapshot_Impl_680FF847(SequenceContext context, IDeviceModelCommunicationServer commServer, ConnectionHandle handle,
      Fdh1GeneralMeiHelper.DeviceMapping deviceMapping, Fdh1GeneralMeiHelper.OosLimits oosLimits)
    {
      Sequence_ReadRunningSnapshot(context, commServer, handle, deviceMapping, oosLimits);
    }

    void Sequence_ReadNvSnapshot_Impl_6AD5DBD8(SequenceContext context, IDeviceModelCommunicationServer commServer, ConnectionHandle handle,
      Fdh1GeneralMeiHelper.DeviceMapping deviceMapping, Fdh1GeneralMeiHelper.OosLimits oosLimits, Fdh1NvDirectoryEnums.EStorageType nvStorageType, byte nvSectionIndex)
    {
      Sequence_ReadNvSnapshot(context, commServer, handle, deviceMapping, oosLimits, nvStorageType, nvSectionIndex);
    }

    void Sequence_ReadSnapshot_Impl_DC1C2353(SequenceContext context, IDeviceModelCommunicationServer commServer, ConnectionHandle handle,
      Fdh1GeneralMeiHelper.DeviceMapping deviceMapping, Fdh1GeneralMeiHelper.OosLimits oosLimits, Fdh1SnapshotMeiHelper.ESnapshotType snapshotType,
      Fdh1NvDirectoryEnums.EStorageType nvStorageType, byte nvSectionIndex, bool fieldDeviceTagMismatchDetected, byte numExpertMessages)
    {
      Sequence_ReadSnapshot(context, commServer, handle, deviceMapping, oosLimits, snapshotType, nvStorageType, nvSectionIndex, fieldDeviceTagMismatchDetected, numExpertMessages);
    }
  }
}
#endif
