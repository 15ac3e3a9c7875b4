/*
 * Derives the segment's voltage and signal-level warning limits from the snapshot topology
 * settings, and keeps them current while the session is active. Activate first saves the limit
 * values it finds, then computes limits once and subscribes to nine topology objects. After that,
 * any value change in those objects runs SetTopologyLimits again. When topology settings are
 * ignored, the saved values are written back and the limits become writable again. Deactivate must
 * remove the same subscriptions that Activate adds.
 */
namespace Briririx.Fdh1.DeviceModel.CustomizedSegment
{
  using System;
  using PrireLin.Frameworks.DataObjects;
  using Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser;
  using Briririx.Adm.DeviceModel.DataObjects;
  using Briririx.Fdh1.DeviceModel.Offline;
  using PrireLin.Frameworks.DataObjects.Framework;

  [SessionOnlyContainer]
  public class CustomizedSegmentSession : Fdh1SystemOfflineSessionBase, ISyncSubscriber
  {
    public override void Activate()
    {
      // Hides the entry at index 2 of the measure-position choice list for this session.
      SnapshotTopology.MeasurePosition.EnumEntries[2].Visible = false;

      // These captures must happen before SetTopologyLimits runs, because it overwrites the
      // limits; they are the values restored whenever topology settings are ignored.
      _segmentVoltageWarningLowLimit     = Limits.H1_U.WarningLowLimit.Value;
      _segmentVoltageWarningLowEnabled   = Limits.H1_U.AlarmLowConfig.WARNING_ON_OFF.Value;

      _segmentVoltageWarningHighLimit    = Limits.H1_U.WarningHighLimit.Value;
      _segmentVoltageWarningHighEnabled  = Limits.H1_U.AlarmHighConfig.WARNING_ON_OFF.Value;

      _segmentSignalLevelLowLimit        = Limits.H1_SIGNAL_LEVEL_MIN.WarningLowLimit.Value;
      _segmentSignalLevelWarningLowEnabled = Limits.H1_SIGNAL_LEVEL_MIN.AlarmLowConfig.WARNING_ON_OFF.Value;

      _segmentSignalLevelHighLimit       = Limits.H1_SIGNAL_LEVEL_MAX.WarningHighLimit.Value;
      _segmentSignalLevelWarningHighEnabled = Limits.H1_SIGNAL_LEVEL_MAX.AlarmHighConfig.WARNING_ON_OFF.Value;

      SetTopologyLimits();
 
      // Every object subscribed here routes its changes through ChangedIndication, so each one
      // triggers a full recomputation.
      SnapshotTopology.IgnoreTopologySettings.AddUsingSubscriber(this);
      SnapshotTopology.MeasurePosition.AddUsingSubscriber(this);
      SnapshotTopology.PowerSupply.AddUsingSubscriber(this);
      SnapshotTopology.TrunkCable.AddUsingSubscriber(this);
      SnapshotTopology.TrunkLength.AddUsingSubscriber(this);
      SnapshotTopology.TrunkResistance.AddUsingSubscriber(this);
      SnapshotTopology.FiBaCount.AddUsingSubscriber(this);
      SnapshotTopology.FiBaType.AddUsingSubscriber(this);
      SnapshotTopology.ExpectedFieldDeviceCount.AddUsingSubscriber(this);
    }

    public override void Deactivate()
    {
      // This list mirrors Activate; a subscription left out here would keep calling this session
      // after deactivation.
      SnapshotTopology.IgnoreTopologySettings.RemoveUsingSubscriber(this);
      SnapshotTopology.MeasurePosition.RemoveUsingSubscriber(this);
      SnapshotTopology.PowerSupply.RemoveUsingSubscriber(this);
      SnapshotTopology.TrunkCable.RemoveUsingSubscriber(this);
      SnapshotTopology.TrunkLength.RemoveUsingSubscriber(this);
      SnapshotTopology.TrunkResistance.RemoveUsingSubscriber(this);
      SnapshotTopology.FiBaCount.RemoveUsingSubscriber(this);
      SnapshotTopology.FiBaType.RemoveUsingSubscriber(this);
      SnapshotTopology.ExpectedFieldDeviceCount.RemoveUsingSubscriber(this);
    }

    private void SetTopologyLimits()
    {
      // Feeds the analyser the current topology. The converter maps the stored power supply,
      // fieldbus-barrier type and cable choices to analyser values, and the numeric settings are
      // cast to the parameter widths it expects.
      SegmentTopologyAnalyser.SetTopologyValues( 
        SnapshotTopology.IgnoreTopologySettings.Value,
        SegmentTopologySettingsConverter.Instance().GetPowerSupplyDeviceValue(SnapshotTopology.PowerSupply.Value),
        SegmentTopologySettingsConverter.Instance().GetFiBaDeviceValue(SnapshotTopology.FiBaType.Value),
        (byte)SnapshotTopology.FiBaCount.Value,
        (ushort)SnapshotTopology.TrunkLength.Value,
        SegmentTopologySettingsConverter.Instance().GetCableDeviceValue(SnapshotTopology.TrunkCable.Value),
        (byte)SnapshotTopology.MeasurePosition.Value );

      // With topology active, each limit is computed, its warning is forced on, and the limit is
      // made read-only for the data access side.
      if (SnapshotTopology.IgnoreTopologySettings.Value == false)
      {
        // The analyser result is divided by 1000 to get the stored value, for example 19000
        // becomes 19.0.
        Limits.H1_U.WarningLowLimit.Value = SegmentTopologyAnalyser.GetPowersupplyOutputVoltageMin() / 1000.0;
        Limits.H1_U.WarningLowLimit.IsDAWritable = false;
        Limits.H1_U.AlarmLowConfig.WARNING_ON_OFF.Value = true;
        Limits.H1_U.AlarmLowConfig.WARNING_ON_OFF.IsDAWritable = false;

        Limits.H1_U.WarningHighLimit.Value = SegmentTopologyAnalyser.GetPowersupplyOutputVoltageMax() / 1000.0;
        Limits.H1_U.WarningHighLimit.IsDAWritable = false;
        Limits.H1_U.AlarmHighConfig.WARNING_ON_OFF.Value = true;
        Limits.H1_U.AlarmHighConfig.WARNING_ON_OFF.IsDAWritable = false;
          
        // For a numeric count outside 0 to 255, Convert.ToByte throws an OverflowException.
        Limits.H1_SIGNAL_LEVEL_MIN.WarningLowLimit.Value = SegmentTopologyAnalyser.GetMinSignalLevel(Convert.ToByte(SnapshotTopology.ExpectedFieldDeviceCount.Value));
        Limits.H1_SIGNAL_LEVEL_MIN.WarningLowLimit.IsDAWritable = false;
        Limits.H1_SIGNAL_LEVEL_MIN.AlarmLowConfig.WARNING_ON_OFF.Value = true;
        Limits.H1_SIGNAL_LEVEL_MIN.AlarmLowConfig.WARNING_ON_OFF.IsDAWritable = false;
          
        // The upper signal-level warning is a fixed 1200.0 and does not depend on the topology.
        Limits.H1_SIGNAL_LEVEL_MAX.WarningHighLimit.Value = 1200.0;
        Limits.H1_SIGNAL_LEVEL_MAX.WarningHighLimit.IsDAWritable = false;
        Limits.H1_SIGNAL_LEVEL_MAX.AlarmHighConfig.WARNING_ON_OFF.Value = true;
        Limits.H1_SIGNAL_LEVEL_MAX.AlarmHighConfig.WARNING_ON_OFF.IsDAWritable = false;
      }
      else
      {
        // Writes back the values captured in Activate, so any edit made to these limits since then
        // is replaced every time this branch runs.
        Limits.H1_U.WarningLowLimit.Value = _segmentVoltageWarningLowLimit;
        Limits.H1_U.WarningLowLimit.IsDAWritable = true;
        Limits.H1_U.AlarmLowConfig.WARNING_ON_OFF.Value = _segmentVoltageWarningLowEnabled;
        Limits.H1_U.AlarmLowConfig.WARNING_ON_OFF.IsDAWritable = true;
        
        Limits.H1_U.WarningHighLimit.Value = _segmentVoltageWarningHighLimit;
        Limits.H1_U.WarningHighLimit.IsDAWritable = true;
        Limits.H1_U.AlarmHighConfig.WARNING_ON_OFF.Value = _segmentVoltageWarningHighEnabled;
        Limits.H1_U.AlarmHighConfig.WARNING_ON_OFF.IsDAWritable = true;

        Limits.H1_SIGNAL_LEVEL_MIN.WarningLowLimit.Value = _segmentSignalLevelLowLimit;
        Limits.H1_SIGNAL_LEVEL_MIN.WarningLowLimit.IsDAWritable = true;
        Limits.H1_SIGNAL_LEVEL_MIN.AlarmLowConfig.WARNING_ON_OFF.Value = _segmentSignalLevelWarningLowEnabled;
        Limits.H1_SIGNAL_LEVEL_MIN.AlarmLowConfig.WARNING_ON_OFF.IsDAWritable = true;

        Limits.H1_SIGNAL_LEVEL_MAX.WarningHighLimit.Value = _segmentSignalLevelHighLimit;
        Limits.H1_SIGNAL_LEVEL_MAX.WarningHighLimit.IsDAWritable = true;
        Limits.H1_SIGNAL_LEVEL_MAX.AlarmHighConfig.WARNING_ON_OFF.Value = _segmentSignalLevelWarningHighEnabled;
        Limits.H1_SIGNAL_LEVEL_MAX.AlarmHighConfig.WARNING_ON_OFF.IsDAWritable = true;
      }

      // Warning limits are set real time from the topology settings therefore they cannot be exported
      Limits.H1_U.WarningLowLimit.IsSessionModified = false;
      Limits.H1_U.WarningHighLimit.IsSessionModified = false;
      Limits.H1_U.AlarmLowConfig.WARNING_ON_OFF.IsSessionModified = false;
      Limits.H1_U.AlarmHighConfig.WARNING_ON_OFF.IsSessionModified = false;
      Limits.H1_SIGNAL_LEVEL_MIN.WarningLowLimit.IsSessionModified = false;
      Limits.H1_SIGNAL_LEVEL_MAX.WarningHighLimit.IsSessionModified = false;
      Limits.H1_SIGNAL_LEVEL_MIN.AlarmLowConfig.WARNING_ON_OFF.IsSessionModified = false;
      Limits.H1_SIGNAL_LEVEL_MAX.AlarmHighConfig.WARNING_ON_OFF.IsSessionModified = false;
    }

    #region ISyncSubscriber Members

    /// <summary>
    /// Called by each subscribed topology object; reasons that do not report a value change are
    /// ignored.
    /// </summary>
    public void ChangedIndication(
      object sender,
      IPublishingReasons reason,
      object argument)
    {
      if (reason.ValueChanged)
      {
        SetTopologyLimits();
      }
    }

    #endregion

    #region private fields

    /// <summary>
    /// Each pair holds a limit and its warning switch as read in Activate, and is used only by the
    /// ignore branch of SetTopologyLimits.
    /// </summary>
    private double _segmentVoltageWarningLowLimit;
    private bool   _segmentVoltageWarningLowEnabled;

    private double _segmentVoltageWarningHighLimit;
    private bool   _segmentVoltageWarningHighEnabled;

    private double _segmentSignalLevelLowLimit;
    private bool _segmentSignalLevelWarningLowEnabled;

    private double _segmentSignalLevelHighLimit;
    private bool _segmentSignalLevelWarningHighEnabled;

    #endregion
  }
}
