using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using static Briririx.Adm.DeviceModel.ParameterTemplates.System;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Check if dependant masterboard is active and running.
    /// </summary>    
    public class DmaSegmentOffline_H1_MODULE_MISMATCH : DataObjectContainerBase
    {
        #region Data Objects

        /// <summary>
        /// Configuration of the missmatch alarm.
        /// </summary>
        [Dependency(typeof(DataObjectNotApplicableOnStandaloneAndNonRedundantBoard), "$.Board.C_BOARD_TYPE", "$.Board.C_BOARD_RED")]
        [DeviceParameterWritable("AC_H1_MODULE_MISMATCH")]
        [ProcessClassAttributes]
        [ApplicablePropagationInhibited]
        public AlarmConfigLabeled AlarmConfig;
        #endregion

        /// <summary>
        /// Configuration of the missmatch alarm.
        /// </summary>
        [ApplyTo("ALARM_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_MODULE_MISMATCH.Config.Label", "b6eaf055-e917-4dd9-b1b9-987c22832eb8", "Alarm Enabled", "Device Model Parameter")]
        [ApplyTo("ALARM_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_MODULE_MISMATCH.Config.Help", "1f2cf24e-f6b6-47aa-9993-b1bb19ce2dd9", "Segment Module Mismatch Alarm Configuration", "Device Model Parameter")]
        public class AlarmConfigLabeled : AlarmHoldingNoWarningOfflineRecordDataObject
        {
        }
    }
}
