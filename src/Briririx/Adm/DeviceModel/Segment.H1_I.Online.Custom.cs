using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Filters;
using DataObjectContainerBase = PrireLin.Frameworks.DataObjects.DataObjectContainerBase;

namespace Briririx.Adm.DeviceModel
{
  //! Device model parameter for module or segment.
  //!
  //! Applicable to all versions of the RD74-CDX and BRIRIRIX-CTRL5 on the Main and Partner boards in all system configurations.
  //!
  //! Active signal level segment H1I, valid for 4-20mA and 4-12-20mA
  public class DmaSegmentOnline_H1_I : Briririx.Adm.DeviceModel.DmaSegment_H1_I
  {
    /// <summary>
    /// Value in mA A&nbsp;01.
    /// </summary>
    [DependencyAttribute(typeof(DataObjectNotApplicableOnDartAndStandaloneBoard),
      "$.Board.D_BOARD_TYPE"
      )]
    [DeviceParameterAttribute("D_H1_I", 0)]
    [ConstantDeviceFilterAttribute(typeof(U16ToDouble))]
    [ApplicablePropagationInhibitedAttribute()]
    [ProcessClassAttributesAttribute(ProcessClassAttributes.None, "")]
    public new ParameterTemplates.Segment.H1_I.Actual
      Actual;
    /// <summary>
    /// Minimum is derived from Actual by the calc rule, so it only tracks values while Actual is
    /// read; a rename of Actual must update this path string.
    /// </summary>
    [DependencyAttribute(typeof(DoubleOnlineMinCalcRule),
      "Actual"
      )]
    [ProcessClassAttributesAttribute(ProcessClassAttributes.None, "")]
    public new ParameterTemplates.Segment.H1_I.ActualMinimum
      ActualMinimum;
    /// <summary>
    /// Maximum is derived the same way from Actual; the dependency is by name, so the string must
    /// match the field name exactly.
    /// </summary>
    [DependencyAttribute(typeof(DoubleOnlineMaxCalcRule),
      "Actual"
      )]
    [ProcessClassAttributesAttribute(ProcessClassAttributes.None, "")]
    public new ParameterTemplates.Segment.H1_I.ActualMaximum
      ActualMaximum;
    /// <summary>
    /// The alarm status is read-only from the device, unlike the writable configs below that carry
    /// read-after-write.
    /// </summary>
    [DeviceParameterAttribute("AD_H1_I_HIGH", 0)]
    [ProcessClassAttributesAttribute(ProcessClassAttributes.None, "")]
    public new ParameterTemplates.Segment.H1_I.AlarmHigh
      AlarmHigh;
    /// <summary>
    /// The low alarm status, like the high one, has no board-type dependency, so it is not hidden
    /// on the board types that hide Actual and the configs.
    /// </summary>
    [DeviceParameterAttribute("AD_H1_I_LOW", 0)]
    [ProcessClassAttributesAttribute(ProcessClassAttributes.None, "")]
    public new ParameterTemplates.Segment.H1_I.AlarmLow
      AlarmLow;
    /// <summary>
    /// Configuration of alarm limit valid for high signal range.
    ///             Stores all alarm and warning configuration values
    /// </summary>
    [DependencyAttribute(typeof(DataObjectNotApplicableOnDartAndStandaloneBoard),
      "$.Board.C_BOARD_TYPE"
      )]
    [DeviceParameterWritableAttribute("AC_H1_I_HIGH", 0, ImplicitReadAfterWrite = true)]
    [ConstantContextEntryAttribute("RefreshType",
      PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshAdmOnly)]
    [ApplicablePropagationInhibitedAttribute()]
    [ProcessClassAttributesAttribute(ProcessClassAttributes.None, "")]
    public new ParameterTemplates.Segment.H1_I.AlarmHighConfigOnline
      AlarmHighConfig;
    /// <summary>
    /// Configuration of alarm limits.
    ///             Stores all alarm and warning configuration values.
    /// </summary>
    [DependencyAttribute(typeof(DataObjectNotApplicableOnDartAndStandaloneBoard),
      "$.Board.C_BOARD_TYPE"
      )]
    [DeviceParameterWritableAttribute("AC_H1_I_LOW", 0, ImplicitReadAfterWrite = true)]
    [ConstantContextEntryAttribute("RefreshType",
      PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshAdmOnly)]
    [ApplicablePropagationInhibitedAttribute()]
    [ProcessClassAttributesAttribute(ProcessClassAttributes.None, "")]
    public new ParameterTemplates.Segment.H1_I.AlarmLowConfigOnline
      AlarmLowConfig;
  }
}
