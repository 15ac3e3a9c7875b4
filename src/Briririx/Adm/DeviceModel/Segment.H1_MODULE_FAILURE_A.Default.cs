using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication;

using DataObjectContainerBase = PrireLin.Frameworks.DataObjects.DataObjectContainerBase;

namespace Briririx.Adm.DeviceModel
{
  //! Module Failure Alarm for Input A
  public class DmaSegmentOnline_H1_MODULE_FAILURE_A : DataObjectContainerBase
  {
    //!  Module Failure Alarm for Input A
    [DeviceParameterWritableAttribute("AC_H1_MODULE_FAILURE_A", 0, ImplicitReadAfterWrite = true)]
    [ConstantContextEntryAttribute("RefreshType",
      PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshAdmOnly)]
    [ApplicablePropagationInhibitedAttribute()]
    [DependencyAttribute(typeof(Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.DataObjectNotApplicableOnStandaloneBoard),
      "$.Board.C_BOARD_TYPE"
      )]
    [ProcessClassAttributesAttribute(ProcessClassAttributes.None, "")]
    public DmaSegmentOnline_H1_MODULE_FAILURE_A.AlarmConfigLabeled
      AlarmConfig;

    //!  Module Failure Alarm status for Input A
    [DeviceParameterAttribute("AD_H1_MODULE_FAILURE_A", 0)]
    [ApplicablePropagationInhibitedAttribute()]
    [DependencyAttribute(typeof(Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.DataObjectNotApplicableOnStandaloneBoard),
      "$.Board.C_BOARD_TYPE"
      )]
    [ProcessClassAttributesAttribute(ProcessClassAttributes.None, "")]
    public DmaSegmentOnline_H1_MODULE_FAILURE_A.AlarmLabeled
      Alarm;

    //!  Module Failure Alarm status for Input A
    [ApplyTo("ALARM_STATE", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_MODULE_FAILURE_A.Value.Help",
      "b6222278-cc36-4bc4-8f32-74f9ee24e6b5", "Segment Module Failure A Alarm Status", "Device Model Parameter")]
    [ApplyTo("ALARM_STATE", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_MODULE_FAILURE_A.Value.Label",
      "714ca2b8-9275-4053-b208-7d3ca903b1ba", "Segment Module Failure A Alarm Status", "Device Model Parameter")]
    public class AlarmLabeled : Briririx.Adm.DeviceModel.DataObjects.AlarmNoWarningOnlineRecordDataObject
    {
    }

    //!  Module Failure Alarm for Input A
    [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_MODULE_FAILURE_A.Config.Label",
      "244cb7a1-c727-4ef6-9a39-cda68721a776", "Alarm Enabled", "Device Model Parameter")]
    [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_MODULE_FAILURE_A.Config.Help",
      "7cafe96f-10fc-4662-a469-31e7c18972d0", "Segment Module Failure A Alarm Configuration", "Device Model Parameter")]
    public class AlarmConfigLabeled :
      Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingNoWarningOnlineRecordDataObject
    {
    }
  }
}
