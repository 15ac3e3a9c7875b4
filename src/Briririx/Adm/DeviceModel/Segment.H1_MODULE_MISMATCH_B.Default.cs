using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication;

using DataObjectContainerBase = PrireLin.Frameworks.DataObjects.DataObjectContainerBase;

namespace Briririx.Adm.DeviceModel
{
  //! Module Mismatch Alarm for Input B
  public class DmaSegmentOnline_H1_MODULE_MISMATCH_B : DataObjectContainerBase
  {
    //!  Module Mismatch Alarm for Input B
    [DeviceParameterWritableAttribute("AC_H1_MODULE_MISMATCH_B", 0, ImplicitReadAfterWrite = true)]
    [ConstantContextEntryAttribute("RefreshType",
      PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshAdmOnly)]
    [ApplicablePropagationInhibitedAttribute()]
    [DependencyAttribute(typeof(Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.DataObjectNotApplicableOnStandaloneAndNonRedundantBoard),
      "$.Board.C_BOARD_TYPE", "$.Board.C_BOARD_RED"
      )]
    [ProcessClassAttributesAttribute(ProcessClassAttributes.None, "")]
    public DmaSegmentOnline_H1_MODULE_MISMATCH_B.AlarmConfigLabeled
      AlarmConfig;

    //!  Module Mismatch Alarm status for Input B
    [DeviceParameterAttribute("AD_H1_MODULE_MISMATCH_B", 0)]
    [ApplicablePropagationInhibitedAttribute()]
    [DependencyAttribute(typeof(Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.DataObjectNotApplicableOnStandaloneAndNonRedundantBoard),
      "$.Board.C_BOARD_TYPE", "$.Board.C_BOARD_RED"
      )]
    [ProcessClassAttributesAttribute(ProcessClassAttributes.None, "")]
    public DmaSegmentOnline_H1_MODULE_MISMATCH_B.AlarmLabeled
      Alarm;

    //!  Module Mismatch Alarm status for Input B
    [ApplyTo("ALARM_STATE", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_MODULE_MISMATCH_B.Value.Help",
      "6e4bbca8-d126-4e7d-88ea-4bf13ec64fd5", "Segment Module B Mismatch Alarm Status", "Device Model Parameter")]
    [ApplyTo("ALARM_STATE", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_MODULE_MISMATCH_B.Value.Label",
      "5eedcdaa-1596-41a0-a961-d9096869c20b", "Segment Module B Mismatch Alarm Status", "Device Model Parameter")]
    public class AlarmLabeled : Briririx.Adm.DeviceModel.DataObjects.AlarmNoWarningOnlineRecordDataObject
    {
    }

    //!  Module Mismatch Alarm for Input B
    [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_MODULE_MISMATCH_B.Config.Help",
      "290a2834-4a4b-498b-bd2d-a734ca5c71de", "Segment Module B Mismatch Alarm Configuration", "Device Model Parameter")]
    [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_MODULE_MISMATCH_B.Config.Label",
      "bd047d8d-f8e4-436a-9e7c-2d32984166ed", "Mismatch Alarm Enabled", "Device Model Parameter")]
    public class AlarmConfigLabeled :
      Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingNoWarningOnlineRecordDataObject
    {
    }
  }
}
