/*
 * Declares the online containers for the DC unbalance parameter: a live reading plus four state
 * flags, layered on the offline container this class derives from. The class-level ApplyTo
 * attributes reach the WarningLow and WarningHigh members. They give those members the same
 * board-type dependency that Actual carries and stop their applicability from propagating. The
 * session container adds nothing beyond its SessionOnlyContainer marker.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
  using PrireLin.Frameworks.DataObjects;
  using PrireLin.Frameworks.DataObjects.Framework;
  using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
  using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
  using CoDIA;
  using BrinoLin.BasicDataTypes;
  using BrinoLin.Infrastructure;
  using BrinoLin.Infrastructure.Localization;
  using BrinoLin.Infrastructure.Logging;
  using PrireLin;
  using PrireLin.Frameworks.BaseModules;
  using PrireLin.Frameworks.DataObjects;
  using PrireLin.Frameworks.DataObjects.Filters;
  using PrireLin.Frameworks.DataObjects.Framework;
  using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
  using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
  using PrireLin.Services;
  using PrireLin.Services.ProtocolSpecific.FF;
  using PrireLin.Services.Units;
  
  
  /// <summary>
  /// ApplyToAttributes deactivate things on Dart board
  /// </summary>
  [ApplyTo("WarningLow", typeof(DependencyAttribute), typeof(Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies.NotApplicableOnDartBoard), "^.^.System.BOARD_TYPE")]
  [ApplyTo("WarningHigh", typeof(DependencyAttribute), typeof(Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies.NotApplicableOnDartBoard), "^.^.System.BOARD_TYPE")]
  [ApplyTo("WarningHigh", typeof(ApplicablePropagationInhibitedAttribute))]
  [ApplyTo("WarningLow", typeof(ApplicablePropagationInhibitedAttribute))]
  [DeviceModelOnlyContainer]
  public class H1_DC_UNBALANCE_OnlineContainer : H1_DC_UNBALANCE_OfflineContainer
  {
    /// <summary>
    /// The device delivers this reading as I8, and the constant I8ToDouble filter turns it into a
    /// double shown in percent. Whether it applies is decided by the dependency rule, evaluated
    /// against the BOARD_TYPE path given relative to this container.
    /// </summary>
    [DeviceParameter("H1_DC_UNBALANCE")]
    [ConstantDeviceFilter(typeof(I8ToDouble))]
    [ApplicablePropagationInhibited]
    [ConstantUnit(UnitEnum.Percent)]
    [NoConstraints]
    [Dependency(typeof(Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies.NotApplicableOnDartBoard), "^.^.System.BOARD_TYPE")]
    public DoubleDataObject Actual;
    
    /// <summary>
    /// The four state flags are virtual device parameters with no constraints. Each is a single
    /// boolean beside the reading.
    /// </summary>
    [NoConstraints]
    [VirtualDeviceParameter]
    public BooleanDataObject AlarmLowState;
    
    [NoConstraints]
    [VirtualDeviceParameter]
    public BooleanDataObject AlarmHighState;
    
    [NoConstraints]
    [VirtualDeviceParameter]
    public BooleanDataObject WarningLowState;
    
    [NoConstraints]
    [VirtualDeviceParameter]
    public BooleanDataObject WarningHighState;
  }

  /// <summary>
  /// Declares no members of its own; it reuses the online container under the session-only marker.
  /// </summary>
  [SessionOnlyContainer()]
  public class H1_DC_UNBALANCE_OnlineSessionContainer : H1_DC_UNBALANCE_OnlineContainer
  {
  }
}
