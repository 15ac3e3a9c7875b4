using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication;

using DataObjectContainerBase = PrireLin.Frameworks.DataObjects.DataObjectContainerBase;

namespace Briririx.Adm.DeviceModel
{
  //! Module Mismatch Alarm for Input A
  public class DmaSegmentOnline_H1_MODULE_MISMATCH_A : DataObjectContainerBase
  {
    //!  Module Mismatch Alarm for Input A
    [DeviceParameterWritableAttribute("AC_H1_MODULE_MISMATCH_A", 0, ImplicitReadAfterWrite = true)]
    [ConstantContextEntryAttribute("RefreshType",
      PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.RefreshAdmOnly)]
    [ApplicablePropagationInhibitedAttribute()]
    [DependencyAttribute(typeof(Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.DataObjectNotApplicableOnStandaloneBoard),
      "$.Board.C_BOARD_TYPE"
      )]
    [ProcessClassAttributesAttribute(ProcessClassAttributes.None, "")]
    public DmaSegmentOnline_H1_MODULE_MISMATCH_A.AlarmConfigLabeled
      AlarmConfig;

    //!  Module Mismatch Alarm status for Input A
    [DeviceParameterAttribute("AD_H1_MODULE_MISMATCH_A", 0)]
    [ApplicablePropagationInhibitedAttribute()]
    [DependencyAttribute(typeof(Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.DataObjectNotApplicableOnStandaloneBoard),
      "$.Board.C_BOARD_TYPE"
      )]
    [ProcessClassAttributesAttribute(ProcessClassAttributes.None, "")]
    public DmaSegmentOnline_H1_MODULE_MISMATCH_A.AlarmLabeled
      Alarm;

    //!  Module Mismatch Alarm status for Input A
    [ApplyTo("ALARM_STATE", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_MODULE_MISMATCH_A.Value.Help",
      "5e0ccd69-9432-482d-871c-e544cb4aefac", "Segment Module A Mismatch Alarm Status", "Device Model Parameter")]
    [ApplyTo("ALARM_STATE", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_MODULE_MISMATCH_A.Value.Label",
      "4d1a37da-3490-49ab-ae2c-711cad27b620", "Segment Module A Mismatch Alarm Status", "Device Model Parameter")]
    public class AlarmLabeled : Briririx.Adm.DeviceModel.DataObjects.AlarmNoWarningOnlineRecordDataObject
    {
    }

    //!  Module Mismatch Alarm for Input A
    [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_MODULE_MISMATCH_A.Config.Label",
      "ca14d4e2-33aa-4d34-b57b-60e77c16afce", "Mismatch Alarm Enabled", "Device Model Parameter")]
    [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_MODULE_MISMATCH_A.Config.Help",
      "624ef10e-5bf4-4c2c-a2a7-119b8488da7b", "Segment Module A Mismatch Alarm Configuration", "Device Model Parameter")]
    public class AlarmConfigLabeled :
      Briririx.Adm.DeviceModel.DataObjects.AlarmHoldingNoWarningOnlineRecordDataObject
    {
    }
  }
}
