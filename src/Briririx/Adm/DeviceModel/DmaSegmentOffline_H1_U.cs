/*
 * Concrete segment container that inherits the five H1_U limits and adds alarm-configuration
 * fields for the low and high side. Like the inherited limits, these fields depend on the board's
 * C_BOARD_TYPE. They carry no Persistent attribute, refresh-type entry or device filter.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Adm = Briririx.Adm.DeviceModel;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_U;

namespace Briririx.Adm.DeviceModel
{
  /// <summary>
  /// <para>Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_U</para>
  /// <para>DataObjectBase Name: SEGMENT</para>
  /// <para>Tag Name: Segment</para>
  /// <para>Variable Name: C_H1_U [H1_U] AC_H1_U [H1_U]</para>
  /// <para>C_H1_U AC_H1_U</para>
  /// </summary>
  public class DmaSegmentOffline_H1_U : DmaSegment_H1_U
  {
    /// <summary>
    /// Written to AC_H1_U_LOW. Its applicability depends on the board type, and
    /// ApplicablePropagationInhibited is set on it.
    /// </summary>
    [Dependency(typeof(DataObjectNotApplicableOnDartBoard), "$.Board.C_BOARD_TYPE")]
    [ApplicablePropagationInhibited, ProcessClassAttributes, DeviceParameterWritable("AC_H1_U_LOW")]
    public AlarmLowConfigOffline AlarmLowConfig;
    /// <summary>
    /// High-side counterpart, written to AC_H1_U_HIGH.
    /// </summary>
    [Dependency(typeof(DataObjectNotApplicableOnDartBoard), "$.Board.C_BOARD_TYPE")]
    [ApplicablePropagationInhibited, ProcessClassAttributes, DeviceParameterWritable("AC_H1_U_HIGH")]
    public AlarmHighConfigOffline AlarmHighConfig;
  }
}
