namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
  using PrireLin.Frameworks.DataObjects;
  using PrireLin.Frameworks.DataObjects.Framework;

  using Briririx.Adm.DeviceModel.DataObjects;
  using Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser;
  using Briririx.DataTypes;

  using BrinoLin.Infrastructure.DesignByContract;

  /// <summary>
  /// The <see cref="TopologyLimitsOnlineContainer"/> contains all parameters needed to check the segment topology.
  /// </summary>
  public class TopologyLimitsOnlineContainer : DataObjectContainerBase, ISyncSubscriber
  {
    /// <summary>The <see cref ="TopologyLimitsOnlineContainer"/> holds the minimum power supply output voltage in V.</summary>
    [NoConstraints]
    public DoubleDataObject PowerSupplyOutputVoltageMin;
    /// <summary>The <see cref ="TopologyLimitsOnlineContainer"/> holds the maximum power supply output voltage in V.</summary>
    [NoConstraints]
    public DoubleDataObject PowerSupplyOutputVoltageMax;
    /// <summary>The <see cref ="TopologyLimitsOnlineContainer"/> holds the maximum power supply output current in mA.</summary>
    [NoConstraints]
    public DoubleDataObject PowerSupplyOutputCurrent;
    /// <summary>The <see cref ="TopologyLimitsOnlineContainer"/> holds the minimum signal level in relation to the sum of connected devices measurable with the installed hardware configuration.</summary>
    [NoConstraints]
    public DoubleDataObject SignalLevelMin;
    /// <summary>The <see cref ="TopologyLimitsOnlineContainer"/> holds the maximum allowed signal level of a communication signal to assure the error detection capability is still 100%.</summary>
    [NoConstraints]
    public DoubleDataObject SignalLevelMax;

    /// <summary>
    /// Set by Activate; Deactivate and SetTopologyLimits assume Activate has run.
    /// </summary>
    private ISegmentTopology _segmentTopology;

    private BoardCombinedTypeDataObject _boardType;

    private U8DataObject _activeFieldDevices;

    /// <summary>
    /// Subscribes to every input of the calculation, then computes the limits once so they are
    /// valid before the first change arrives.
    /// </summary>
    public void Activate(ISegmentTopology segmentTopology, BoardCombinedTypeDataObject boardType, U8DataObject activeFieldDevices)
    {
      DbC.RequireParameterNotNull(this, segmentTopology, boardType, activeFieldDevices);

      _boardType = boardType;
      _activeFieldDevices = activeFieldDevices;

      _segmentTopology             = segmentTopology;

      // Each subscription added here must be removed in Deactivate, or this container keeps
      // receiving change notifications.
      _boardType.AddUsingSubscriber(this);
      _activeFieldDevices.AddUsingSubscriber(this);
      _segmentTopology.IgnoreTopologySettings.AddUsingSubscriber(this);
      _segmentTopology.PowerSupply.AddUsingSubscriber(this);
      _segmentTopology.TrunkCable.AddUsingSubscriber(this);
      _segmentTopology.TrunkLength.AddUsingSubscriber(this);
      _segmentTopology.TrunkResistance.AddUsingSubscriber(this);
      _segmentTopology.FiBaCount.AddUsingSubscriber(this);
      _segmentTopology.FiBaType.AddUsingSubscriber(this);
      _segmentTopology.MeasurePosition.AddUsingSubscriber(this);

      SetTopologyLimits();
    }

    public void Deactivate()
    {
      _boardType.RemoveUsingSubscriber(this);
      _activeFieldDevices.RemoveUsingSubscriber(this);
      _segmentTopology.IgnoreTopologySettings.RemoveUsingSubscriber(this);
      _segmentTopology.PowerSupply.RemoveUsingSubscriber(this);
      _segmentTopology.TrunkCable.RemoveUsingSubscriber(this);
      _segmentTopology.TrunkLength.RemoveUsingSubscriber(this);
      _segmentTopology.TrunkResistance.RemoveUsingSubscriber(this);
      _segmentTopology.FiBaCount.RemoveUsingSubscriber(this);
      _segmentTopology.FiBaType.RemoveUsingSubscriber(this);
      _segmentTopology.MeasurePosition.RemoveUsingSubscriber(this);
    }

    /// <summary>
    /// Only value changes trigger a recalculation; other publishing reasons are ignored.
    /// </summary>
    public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
    {
      if (reason.ValueChanged)
      {
        SetTopologyLimits();
      }
    }

    private void SetTopologyLimits()
    {
      // The native library keeps these values as state, so they must be set before the getters
      // below are called. This call happens even when the settings are ignored.
      SegmentTopologyAnalyser.SetTopologyValues(_segmentTopology.IgnoreTopologySettings.Value,
        SegmentTopologySettingsConverter.Instance().GetPowerSupplyDeviceValue(((I32DataObject)_segmentTopology.PowerSupply).Value),
        SegmentTopologySettingsConverter.Instance().GetFiBaDeviceValue(((I32DataObject)_segmentTopology.FiBaType).Value),
        (byte)_segmentTopology.FiBaCount.Value,
        (ushort)_segmentTopology.TrunkLength.Value,
        SegmentTopologySettingsConverter.Instance().GetCableDeviceValue(((I32DataObject)_segmentTopology.TrunkCable).Value),
        (byte)((I32DataObject)_segmentTopology.MeasurePosition).Value);

      // Ignoring the topology uses a fixed 9 to 32 V window instead of the calculated one.
      if (_segmentTopology.IgnoreTopologySettings.Value)
      {
        PowerSupplyOutputVoltageMin.Value = 9;
        PowerSupplyOutputVoltageMax.Value = 32;
        switch (_boardType.Value)
        {
          // These board types get 360 mA; every other type gets 500 mA.
          case BoardCombinedTypeEnumList.BoardTypeEnum.sneNotSignificant:
          case BoardCombinedTypeEnumList.BoardTypeEnum.Rep780:
          case BoardCombinedTypeEnumList.BoardTypeEnum.I_785:
            PowerSupplyOutputCurrent.Value    = 360;
            break;
          default:
            PowerSupplyOutputCurrent.Value    = 500;
            break;
        }
      }
      else
      {
        // The library reports millivolts; for example, 9000 becomes 9 V.
        PowerSupplyOutputVoltageMin.Value     = ((double)SegmentTopologyAnalyser.GetPowersupplyOutputVoltageMin())/1000;
        PowerSupplyOutputVoltageMax.Value     = ((double)SegmentTopologyAnalyser.GetPowersupplyOutputVoltageMax())/1000;
        // Already in mA, so no scaling is applied.
        PowerSupplyOutputCurrent.Value        = SegmentTopologyAnalyser.GetPowersupplyOutputCurrentMax();
      }

      // Computed in both branches from the number of active field devices.
      SignalLevelMin.Value                    = SegmentTopologyAnalyser.GetMinSignalLevel(_activeFieldDevices.Value);
      SignalLevelMax.Value                    = 1200;
    }
  } // TopologyLimitsOnlineContainer
} // namespace Briririx.Adm.DeviceModel.Container.DmaSegment
