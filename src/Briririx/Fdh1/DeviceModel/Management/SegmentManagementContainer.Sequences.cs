using System;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.Application.Communication;
using Briririx.DataTypes.Snapshot.DataStore;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using static Briririx.Fdh1.DeviceModel.MeiHelper.Fdh1GeneralMeiHelper;

namespace Briririx.Fdh1.DeviceModel.Management
{
    /// <summary>
    /// The sequences of the segment management that its callers start: each runs its body of the
    /// input form (the ..._Impl marked SequenceFunction or SequenceFragment) in one piece, each wait waiting for its answer; a body ends at its first Break.
    /// The connection indication, the configured segments' read and download (with the customized
    /// segment's data) and the current segment limits' download, started on the application's timer
    /// thread that brings their answers, run their step form.
    /// </summary>
    public partial class SegmentManagementContainer
    {
        public void Sequence_ConnectionIndication(SequenceContext context, Online.Fdh1SystemOnlineDeviceModel onlineDeviceModel, DeviceMapping deviceMapping, IDeviceModelCommunicationServer deviceModelCommunication, ConnectionHandle handle)
        {
#if COROUTINE_COMPILER_INPUT_FORM
            CoRoutine.ExecuteSequenceFunction(context, () => Sequence_ConnectionIndication_Impl(context, onlineDeviceModel, deviceMapping, deviceModelCommunication, handle));
#else
            CoRoutine.ExecuteSequenceFunction(context, Sequence_ConnectionIndication_Steps(context, onlineDeviceModel, deviceMapping, deviceModelCommunication, handle));
#endif
        }

        public void Sequence_ReadConfiguredSegments(SequenceContext context)
        {
#if COROUTINE_COMPILER_INPUT_FORM
            CoRoutine.ExecuteSequenceFunctionInOnePiece(context, Sequence_ReadConfiguredSegments_Impl(context));
#else
            CoRoutine.ExecuteSequenceFunction(context, Sequence_ReadConfiguredSegments_Steps(context));
#endif
        }

        public void Sequence_DownloadConfiguredSegments(SequenceContext context, CommandDataObject sender, String argument)
        {
#if COROUTINE_COMPILER_INPUT_FORM
            CoRoutine.ExecuteSequenceFunctionInOnePiece(context, Sequence_DownloadConfiguredSegments_Impl(context, sender, argument));
#else
            CoRoutine.ExecuteSequenceFunction(context, Sequence_DownloadConfiguredSegments_Steps(context, sender, argument));
#endif
        }

        public void Sequence_DownloadCustomizedSegmentData(SequenceContext context, string baseSnapshot, UInt32 baseSnapshotRevision)
        {
#if COROUTINE_COMPILER_INPUT_FORM
            CoRoutine.ExecuteSequenceFunctionInOnePiece(context, Sequence_DownloadCustomizedSegmentData_Impl(context, baseSnapshot, baseSnapshotRevision));
#else
            CoRoutine.ExecuteSequenceFunction(context, Sequence_DownloadCustomizedSegmentData_Steps(context, baseSnapshot, baseSnapshotRevision));
#endif
        }

        public void Sequence_Download_CURRENT_SEGMENT_LIMITS(SequenceContext context, SnapshotDataStore baseSnapshot, UInt32 baseSnapshotRevision)
        {
#if COROUTINE_COMPILER_INPUT_FORM
            CoRoutine.ExecuteSequenceFunctionInOnePiece(context, Sequence_Download_CURRENT_SEGMENT_LIMITS_Impl(context, baseSnapshot, baseSnapshotRevision));
#else
            CoRoutine.ExecuteSequenceFunction(context, Sequence_Download_CURRENT_SEGMENT_LIMITS_Steps(context, baseSnapshot, baseSnapshotRevision));
#endif
        }
    }
}
