/*
 * Derives a segment's alarm and warning limits for a commissioning session from a snapshot, and
 * writes the results back into that snapshot. CalculateAlarmLimits first resets the session
 * objects. It then copies min/max values from the segment store and stored limits from the quality
 * store into the commissioning segment container. Next it computes limits according to the board
 * type and writes them back into the quality store. Finally it sets the on/off switches for the
 * trunk alarm, module mismatch, node missing and node unknown. The container given to the
 * constructor is the shared state that every step reads and writes, so the steps must stay in this
 * order.
 */
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.Adm.DeviceModel.Container.Commissioning;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.DataStore;

namespace Briririx.Adm.DeviceModel.Algorithms.Commissioning.AlarmLimitCalculator
{
  public class SegmentAlarmLimitCalculator : AlarmLimitCalculatorBase
  {
    /// <summary>
    /// Session container that every method reads and writes; the constructor stores it without a
    /// null check, so a null here fails at the first member access.
    /// </summary>
    private readonly CommissioningSegmentContainer _commissioningSegment;

    #region Constructor

    public SegmentAlarmLimitCalculator(CommissioningSegmentContainer commissioningSegment)
    {
      _commissioningSegment = commissioningSegment;
    }
    #endregion

    #region Implementation of AlarmLimitCalculatorBase

    /// <summary>
    /// Calculates alarm limits
    /// </summary>
    public override void CalculateAlarmLimits(SnapshotDataStore dataStore)
    {
      SystemDataStore systemDataStore = dataStore.System;
      SegmentDataStore segmentDataStore = dataStore.Segment;
      QualityDataStore qualityDataStore = dataStore.Quality;
      TopologyInformation topologyInfo = dataStore.TopologyInfo;

      // The reset runs before the copy, so the snapshot values are written over a freshly reset
      // state rather than over what an earlier call left behind.
      ResetSessionLimitObjects();

      CopyStoreToSession(segmentDataStore, qualityDataStore);
      // The board type from the system store decides which quantities get the flag set to false
      // when their limits are calculated.
      CalculateSegmentAlarmLimits(systemDataStore.D_BOARD_TYPE);

      // The write-back runs after the calculation, so the quality store receives the computed
      // limits, including the DC-unbalance correction.
      CopyLimitsToStore(qualityDataStore);

      bool setTrunkAlarmState = false;
      // Example: with IgnoreTopology or SurgeProtectorAttached true, and both D_H1_TRUNKALARM.Min
      // and .Max false, the state becomes true; if either Min or Max is true, or neither topology
      // flag is set, it stays false.
      if ((topologyInfo.IgnoreTopology || topologyInfo.SurgeProtectorAttached) && (segmentDataStore.D_H1_TRUNKALARM.Min == false) && (segmentDataStore.D_H1_TRUNKALARM.Max == false))
      {
        // Always set alarms to false if special topology detected 
        setTrunkAlarmState = true;
      }
      // Convert.ToInt32(true) evaluates to 1, which is cast to EDataObjectFlags, and the second
      // argument is the zero default; every write in this file uses the same pair.
      _commissioningSegment.A_H1_TRUNKALARM.AlarmConfig.ALARM_ON_OFF.SetVariantValueAndFlags(new BrinoLin.BasicDataTypes.BooleanValue(setTrunkAlarmState), default(EDataObjectFlags), (EDataObjectFlags)System.Convert.ToInt32(true));

      bool setModuleMisMatchState = true;
      // The mismatch switch stays true unless both conditions hold: equal module types leave it on
      // even when IgnoreAllReportWarnings is set.
      if (segmentDataStore.D_H1_MODULE_TYPE_A != segmentDataStore.D_H1_MODULE_TYPE_B && _commissioningSegment.IgnoreAllReportWarnings.Value)
      {
        // User wants to ignore module type mismatch
        setModuleMisMatchState = false;
      }
      _commissioningSegment.A_H1_MODULE_MISMATCH.AlarmConfig.ALARM_ON_OFF.SetVariantValueAndFlags(new BrinoLin.BasicDataTypes.BooleanValue(setModuleMisMatchState), default(EDataObjectFlags), (EDataObjectFlags)System.Convert.ToInt32(true));

      // The node-missing alarm and the node-unknown warning are switched on unconditionally on
      // every call, with no dependence on the snapshot.
      _commissioningSegment.H1_LL_NODE_MISSING.AlarmConfig.ALARM_ON_OFF.SetVariantValueAndFlags(new BooleanValue(true), default(EDataObjectFlags), (EDataObjectFlags)System.Convert.ToInt32(true));

      _commissioningSegment.H1_LL_NODE_UNKNOWN.AlarmConfig.WARNING_ON_OFF.SetVariantValueAndFlags(new BooleanValue(true), default(EDataObjectFlags), (EDataObjectFlags)System.Convert.ToInt32(true));
    }

    /// <summary>
    /// Resets default values where the ComissiningApp expects these.
    /// </summary>
    public override void ResetSessionLimitObjects()
    {
      // Default handling

      SetDefaultVisitorNotSessionModified setDefaultVisitor = new SetDefaultVisitorNotSessionModified();
      // One visitor instance is reused for all nine hierarchies, while the configured node index
      // list is reset through its own call afterwards.
      _commissioningSegment.H1_U.Treenode.VisitHierarchy(setDefaultVisitor);
      _commissioningSegment.H1_I.Treenode.VisitHierarchy(setDefaultVisitor);
      _commissioningSegment.H1_DC_UNBALANCE.Treenode.VisitHierarchy(setDefaultVisitor);
      _commissioningSegment.H1_SIGNAL_LEVEL_MIN.Treenode.VisitHierarchy(setDefaultVisitor);
      _commissioningSegment.H1_SIGNAL_LEVEL_MAX.Treenode.VisitHierarchy(setDefaultVisitor);
      _commissioningSegment.H1_NOISE_LEVEL.Treenode.VisitHierarchy(setDefaultVisitor);
      _commissioningSegment.H1_JITTER_LEVEL.Treenode.VisitHierarchy(setDefaultVisitor);
      _commissioningSegment.A_H1_TRUNKALARM.Treenode.VisitHierarchy(setDefaultVisitor);
      _commissioningSegment.A_H1_MODULE_MISMATCH.Treenode.VisitHierarchy(setDefaultVisitor);
      _commissioningSegment.ConfiguredNodesIndexList.ResetToDefault();
    }
    #endregion

    #region Copy value implementation

    /// <summary>
    /// Copy min, max and alarm limit values from snapshot into session
    /// data structure.
    /// </summary>
    /// <param name="segmentDataStore">Container with values from snapshot</param>
    /// <param name="qualityDataStore">Container with values from snapshot</param>
    private void CopyStoreToSession(SegmentDataStore segmentDataStore, QualityDataStore qualityDataStore)
    {
      // H1 from snapshot

      CopyMinMaxValues(segmentDataStore.D_H1_U, _commissioningSegment.H1_U);
      CopyAlarmLimits(qualityDataStore.D_H1_U.Item, _commissioningSegment.H1_U);

      CopyMinMaxValues(segmentDataStore.D_H1_I, _commissioningSegment.H1_I);
      CopyAlarmLimits(qualityDataStore.D_H1_I.Item, _commissioningSegment.H1_I);

      CopyMinMaxValues(segmentDataStore.D_H1_DC_UNBALANCE, _commissioningSegment.H1_DC_UNBALANCE);
      CopyAlarmLimits(qualityDataStore.D_H1_DC_UNBALANCE.Item, _commissioningSegment.H1_DC_UNBALANCE);

      CopyMinMaxValues(segmentDataStore.L_H1_SIGNAL_LEVEL_MIN, _commissioningSegment.H1_SIGNAL_LEVEL_MIN);
      CopyAlarmLimits(qualityDataStore.D_H1_SIGNAL_LEVEL_MIN.Item, _commissioningSegment.H1_SIGNAL_LEVEL_MIN);

      CopyMinMaxValues(segmentDataStore.L_H1_SIGNAL_LEVEL_MAX, _commissioningSegment.H1_SIGNAL_LEVEL_MAX);
      CopyAlarmLimits(qualityDataStore.D_H1_SIGNAL_LEVEL_MAX.Item, _commissioningSegment.H1_SIGNAL_LEVEL_MAX);

      CopyMinMaxValues(segmentDataStore.L_H1_NOISE_LEVEL, _commissioningSegment.H1_NOISE_LEVEL);
      CopyAlarmLimits(qualityDataStore.D_H1_NOISE_LEVEL.Item, _commissioningSegment.H1_NOISE_LEVEL);

      CopyMinMaxValues(segmentDataStore.L_H1_JITTER_LEVEL, _commissioningSegment.H1_JITTER_LEVEL);
      CopyAlarmLimits(qualityDataStore.D_H1_JITTER_LEVEL.Item, _commissioningSegment.H1_JITTER_LEVEL);
    }
    #endregion

    #region Calculation implementation

    /// <summary>
    /// Calculates the alarm limits of the segment values depending on
    /// the board type.
    /// </summary>
    /// <param name="boardType">Type of the installed board</param>
    private void CalculateSegmentAlarmLimits(Briririx.DataTypes.BoardTypeEnumList.BoardTypeEnum boardType)
    {
      bool isDualModule = (boardType == Briririx.DataTypes.BoardTypeEnumList.BoardTypeEnum.DualSegmentModule);
      bool isNoTrunkModuleOrDualModule = (boardType == Briririx.DataTypes.BoardTypeEnumList.BoardTypeEnum.NoTrunkModule || boardType == Briririx.DataTypes.BoardTypeEnumList.BoardTypeEnum.DualSegmentModule);

      CalculateAlarmLimits(_commissioningSegment.H1_U, !isDualModule);
      CalculateAlarmLimits(_commissioningSegment.H1_I, !isNoTrunkModuleOrDualModule);
      CalculateAlarmLimits(_commissioningSegment.H1_DC_UNBALANCE, !isDualModule);
      // This must follow the DC-unbalance calculation so that its corrections override whatever
      // that calculation left in the warning limits.
      SpecialDCUnbalancedHandling();

      // The signal, noise and jitter limits are passed true regardless of board type.
      CalculateAlarmLimits(_commissioningSegment.H1_SIGNAL_LEVEL_MIN, true);
      CalculateAlarmLimits(_commissioningSegment.H1_SIGNAL_LEVEL_MAX, true);
      CalculateAlarmLimits(_commissioningSegment.H1_NOISE_LEVEL, true);
      CalculateAlarmLimits(_commissioningSegment.H1_JITTER_LEVEL, true);
    }

    /// <summary>
    /// Copy min, max and alarm limit values from container into snapshot
    /// data structure.
    /// </summary>
    /// <param name="qualityDataStore">To put limits into</param>
    private void CopyLimitsToStore(QualityDataStore qualityDataStore)
    {
      // H1
      SetMaintenanceRequiredLimits(_commissioningSegment.H1_U, qualityDataStore.D_H1_U.Item);
      // The seven quantities copied in by CopyStoreToSession are written to the matching quality
      // entries, in the same order.
      SetMaintenanceRequiredLimits(_commissioningSegment.H1_I, qualityDataStore.D_H1_I.Item);
      SetMaintenanceRequiredLimits(_commissioningSegment.H1_DC_UNBALANCE, qualityDataStore.D_H1_DC_UNBALANCE.Item);
      SetMaintenanceRequiredLimits(_commissioningSegment.H1_SIGNAL_LEVEL_MIN, qualityDataStore.D_H1_SIGNAL_LEVEL_MIN.Item);
      SetMaintenanceRequiredLimits(_commissioningSegment.H1_SIGNAL_LEVEL_MAX, qualityDataStore.D_H1_SIGNAL_LEVEL_MAX.Item);
      SetMaintenanceRequiredLimits(_commissioningSegment.H1_NOISE_LEVEL, qualityDataStore.D_H1_NOISE_LEVEL.Item);
      SetMaintenanceRequiredLimits(_commissioningSegment.H1_JITTER_LEVEL, qualityDataStore.D_H1_JITTER_LEVEL.Item);
    }
    #endregion

    #region Private help methods

    /// <summary>
    /// Special handling of DC-Unbalance.
    /// </summary>
    private void SpecialDCUnbalancedHandling()
    {
      // Handle unbalance limits seperate as they have default values of 10 and -10 which needs to be corrected to -1 and 1
      if (!(_commissioningSegment.H1_DC_UNBALANCE.WarningLowLimit.Value < 0.0))
      {
        // Example: a low limit of 10 or 0 fails the "< 0" test and becomes -1.0, while -5 is kept;
        // a NaN also fails the comparison and is replaced.
        _commissioningSegment.H1_DC_UNBALANCE.WarningLowLimit.SetVariantValueAndFlags(new DoubleValue(-1.0), default(EDataObjectFlags), (EDataObjectFlags)System.Convert.ToInt32(true));
      }
      if (!(_commissioningSegment.H1_DC_UNBALANCE.WarningHighLimit.Value > 0.0))
      {
        // Example: a high limit of -10 or 0 fails the "> 0" test and becomes 1.0, while 3 is kept;
        // as with the low limit, NaN is replaced.
        _commissioningSegment.H1_DC_UNBALANCE.WarningHighLimit.SetVariantValueAndFlags(new DoubleValue(1.0), default(EDataObjectFlags), (EDataObjectFlags)System.Convert.ToInt32(true));
      }
    }

    #endregion
  }
}
