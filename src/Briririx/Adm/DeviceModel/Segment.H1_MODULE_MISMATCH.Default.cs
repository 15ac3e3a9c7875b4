using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication;

using DataObjectContainerBase = PrireLin.Frameworks.DataObjects.DataObjectContainerBase;

namespace Briririx.Adm.DeviceModel
{
  //! Module Mismatch Alarm
  public class DmaSegmentOnline_H1_MODULE_MISMATCH : DataObjectContainerBase
  {
    //!  Module Mismatch Alarm
    [DeviceParameterWritableAttribute("AC_H1_MODULE_MISMATCH", 0, ImplicitReadAfterWrite = true)]
    [ConstantContextEntryAttribute("RefreshType",
      PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshAdmOnly)]
    [ApplicablePropagationInhibitedAttribute()]
    [DependencyAttribute(typeof(Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.DataObjectNotApplicableOnStandaloneAndNonRedundantBoard),
      "$.Board.C_BOARD_TYPE", "$.Board.C_BOARD_RED"
      )]
    [ProcessClassAttributesAttribute(ProcessClassAttributes.None, "")]
    public DmaSegmentOnline_H1_MODULE_MISMATCH.AlarmConfigLabeled
      AlarmConfig;

    //!  Module Mismatch Alarm status
    [DeviceParameterAttribute("AD_H1_MODULE_MISMATCH", 0)]
    [ApplicablePropagationInhibitedAttribute()]
    [DependencyAttribute(typeof(Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.DataObjectNotApplicableOnStandaloneAndNonRedundantBoard),
      "$.Board.C_BOARD_TYPE", "$.Board.C_BOARD_RED"
      )]
    [ProcessClassAttributesAttribute(ProcessClassAttributes.None, "")]
    public DmaSegmentOnline_H1_MODULE_MISMATCH.AlarmLabeled
      Alarm;

    //!  Module Mismatch Alarm status
    [ApplyTo("ALARM_STATE", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_MODULE_MISMATCH.Value.Label",
      "447712b8-22db-4dd2-b69d-55bc7f0d8014", "Segment Module Mismatch Alarm Status", "Device Model Parameter")]
    [ApplyTo("ALARM_STATE", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_MODULE_MISMATCH.Value.Help",
      "02c068c0-8910-46d7-9c89-2ae2486b5f43", "Segment Module Mismatch Alarm Status", "Device Model Parameter")]
    public class AlarmLabeled : Briririx.Adm.DeviceModel.DataObjects.AlarmNoWarningOnlineRecordDataObject
    {
    }

    //!  Module Mismatch Alarm
    [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_MODULE_MISMATCH.Config.Label",
      "efdbcb2b-2c01-4933-8e3c-1548e45ab565", "Alarm Enabled", "Device Model Parameter")]
    [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_MODULE_MISMATCH.Config.Help",
      "899acabc-f184-4511-a865-2e1aea230d98", "Segment Module Mismatch Alarm Configuration", "Device Model Parameter")]
    public class AlarmConfigLabeled :
      Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingNoWarningOnlineRecordDataObject
    {
    }
  }
}
