using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using static Briririx.Adm.DeviceModel.ParameterTemplates.System;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_DC_UNBALANCE;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Refresh parameters H1 DC Unbalance.
    /// </summary>
    public class DmaSegmentOffline_H1_DC_UNBALANCE : DmaSegment_H1_DC_UNBALANCE
    {

        #region data objects

        /// <summary>
        /// Alarm configuration.
        /// </summary>
        [Dependency(typeof(DataObjectNotApplicableOnDartBoard), "$.Board.C_BOARD_TYPE")]
        [ProcessClassAttributes]
        [DeviceParameterWritable("AC_H1_DC_UNBALANCE_HIGH")]
        [ApplicablePropagationInhibited]
        public AlarmHighConfigOffline AlarmHighConfig;

        /// <summary>
        /// Alarm configuration.
        /// </summary>
        [Dependency(typeof(DataObjectNotApplicableOnDartBoard), "$.Board.C_BOARD_TYPE")]
        [DeviceParameterWritable("AC_H1_DC_UNBALANCE_LOW")]
        [ApplicablePropagationInhibited]
        [ProcessClassAttributes]
        public AlarmLowConfigOffline AlarmLowConfig;

        #endregion
    }
}
