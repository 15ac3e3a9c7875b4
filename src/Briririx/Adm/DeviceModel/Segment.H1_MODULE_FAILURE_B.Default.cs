using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication;

using DataObjectContainerBase = PrireLin.Frameworks.DataObjects.DataObjectContainerBase;

namespace Briririx.Adm.DeviceModel
{
  //! Module Failure Alarm for Input B
  public class DmaSegmentOnline_H1_MODULE_FAILURE_B : DataObjectContainerBase
  {
    //!  Module Failure Alarm for Input B
    [DeviceParameterWritableAttribute("AC_H1_MODULE_FAILURE_B", 0, ImplicitReadAfterWrite = true)]
    [ConstantContextEntryAttribute("RefreshType",
      PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshAdmOnly)]
    [ApplicablePropagationInhibitedAttribute()]
    [DependencyAttribute(typeof(Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.DataObjectNotApplicableOnStandaloneAndNonRedundantBoard),
      "$.Board.C_BOARD_TYPE", "$.Board.C_BOARD_RED"
      )]
    [ProcessClassAttributesAttribute(ProcessClassAttributes.None, "")]
    public DmaSegmentOnline_H1_MODULE_FAILURE_B.AlarmConfigLabeled
      AlarmConfig;

    //!  Module Failure Alarm status for Input B
    [DeviceParameterAttribute("AD_H1_MODULE_FAILURE_B", 0)]
    [ApplicablePropagationInhibitedAttribute()]
    [DependencyAttribute(typeof(Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.DataObjectNotApplicableOnStandaloneAndNonRedundantBoard),
      "$.Board.C_BOARD_TYPE", "$.Board.C_BOARD_RED"
      )]
    [ProcessClassAttributesAttribute(ProcessClassAttributes.None, "")]
    public DmaSegmentOnline_H1_MODULE_FAILURE_B.AlarmLabeled
      Alarm;

    //!  Module Failure Alarm status for Input B
    [ApplyTo("ALARM_STATE", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_MODULE_FAILURE_B.Value.Label",
      "78ce517f-f6b8-4356-bd27-7c886577e3fd", "Segment Module Failure B Alarm Status", "Device Model Parameter")]
    [ApplyTo("ALARM_STATE", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_MODULE_FAILURE_B.Value.Help",
      "3e210662-4f9d-447f-8d18-ad36e0670810", "Segment Module Failure B Alarm Status", "Device Model Parameter")]
    public class AlarmLabeled : Briririx.Adm.DeviceModel.DataObjects.AlarmNoWarningOnlineRecordDataObject
    {
    }

    //!  Module Failure Alarm for Input B
    [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_MODULE_FAILURE_B.Config.Help",
      "48122111-c242-465a-a32d-9d21679feda4", "Segment Module Failure B Alarm Configuration", "Device Model Parameter")]
    [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_MODULE_FAILURE_B.Config.Label",
      "6fab1ea2-97b4-4d5b-ac28-2cacd860f9f7", "Alarm Enabled", "Device Model Parameter")]
    public class AlarmConfigLabeled :
      Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingNoWarningOnlineRecordDataObject
    {
    }
  }
}
