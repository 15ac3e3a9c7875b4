/*
 * Computes alarm limits from a frozen snapshot by passing the same data store to a system, a
 * segment and a node calculator in turn, and resets the session limit objects of all three
 * together. Each calculator is built once in the constructor from its part of the commissioning
 * container.
 */
using Briririx.Adm.DeviceModel.Container.Commissioning;
using Briririx.DataTypes.Snapshot.DataStore;

namespace Briririx.Adm.DeviceModel.Algorithms.Commissioning.AlarmLimitCalculator
{
  /// <summary>
  /// Calculates the alarm limits based on the values of a frozen snapshot 
  /// </summary>
  public class AlarmLimitCalculator : AlarmLimitCalculatorBase
  {
    readonly SystemAlarmLimitCalculator _systemAlarmLimitCalculator;
    readonly SegmentAlarmLimitCalculator _segmentAlarmLimitCalculator;
    readonly NodeAlarmLimitCalculator _nodeAlarmLimitCalculator;

    public AlarmLimitCalculator(CommissioningContainer commissioning)
    {
      _systemAlarmLimitCalculator = new SystemAlarmLimitCalculator(commissioning.System);
      _segmentAlarmLimitCalculator = new SegmentAlarmLimitCalculator(commissioning.Segment);
      // The node calculator takes both the segment's Node container and its
      // ConfiguredNodesIndexList. commissioning and its Segment must be non-null, or construction
      // throws.
      _nodeAlarmLimitCalculator = new NodeAlarmLimitCalculator(commissioning.Segment.Node, commissioning.Segment.ConfiguredNodesIndexList);
    }

    /// <summary>
    /// Calculates the alarm limits based on the values of a frozen snapshot
    /// </summary>
    /// <param name="dataStore"></param>
    public override void CalculateAlarmLimits(SnapshotDataStore dataStore)
    {
      // Runs in a fixed order: system, then segment, then node. If one calculator throws, the ones
      // after it are not run for this snapshot.
      _systemAlarmLimitCalculator.CalculateAlarmLimits(dataStore);
      _segmentAlarmLimitCalculator.CalculateAlarmLimits(dataStore);
      _nodeAlarmLimitCalculator.CalculateAlarmLimits(dataStore);
    }

    public override void ResetSessionLimitObjects()
    {
      // Resets in the same order as CalculateAlarmLimits, so all three calculators are cleared in
      // one call.
      _systemAlarmLimitCalculator.ResetSessionLimitObjects();
      _segmentAlarmLimitCalculator.ResetSessionLimitObjects();
      _nodeAlarmLimitCalculator.ResetSessionLimitObjects();
    }
  }
}
