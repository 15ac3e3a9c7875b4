/*
 * Command contract for a device: the plain methods reset statistics, node counters and min/max
 * values or clear outdated expert messages, and the Sequence_ methods drive snapshot steps as
 * coroutine sequences on a SequenceContext.
 */
using BrinoLin.Infrastructure.AsynchronousExecution;
namespace Briririx.Fdh1.DeviceModel.Structure {
public interface IDeviceCommands {
    void DoResetStatistics();
    void DoResetNodeCounters();
    void DoResetSegmentMinMax();
    void DoResetNodeMinMax();
    void DoClearOutdatedExpertMessages();
    void Sequence_DoStartSnapshot(SequenceContext context, byte count);
    void Sequence_DoStartSingleSteppedSnapshot(SequenceContext context);
    void Sequence_DoExecuteNextStepSnapshot(SequenceContext context);
    void Sequence_DoExecuteLastStepSnapshot(SequenceContext context);
    void Sequence_DoCancelSnapshot(SequenceContext context);
}
}
