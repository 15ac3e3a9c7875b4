using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Generated PrireLin class, based on only one device channel:
    /// Segment Module B - Failure
    /// </summary>
    public class DmaSegmentOffline_H1_MODULE_FAILURE_B : DataObjectContainerBase
    {
        /// <summary>
        /// StandaloneBoard Feature: empty the DataRecord of an unused redundant board
        /// FPOS: 23959
        /// </summary>
        [ApplicablePropagationInhibited()]
        [Dependency( typeof( DataObjectNotApplicableOnStandaloneAndNonRedundantBoard ), "$.Board.C_BOARD_TYPE", "$.Board.C_BOARD_RED" )]
        [ProcessClassAttributes]
        [DeviceParameterWritable( "AC_H1_MODULE_FAILURE_B" )]
        public AlarmConfigLabeled AlarmConfig;

        #region Classes
        /// <summary>
        /// Generated PrireLin class, based on only one device channel: AC_H1_MODULE_FAILURE_B
        /// </summary>
        [ ApplyTo( "ALARM_ON_OFF",
                   typeof( ConstantHelpAttribute ),
                   "Briririx.Adm.DeviceModel",
                   "A_H1_MODULE_FAILURE_B.Config.Help",
                   "c0c9450d-7045-4254-bdda-f8447b5c74c3",
                   "Segment Module Failure B Alarm Configuration",
                   ConstantLabelAttribute.Category_Device_Model_Parameter ) ]
        [ ApplyTo( "ALARM_ON_OFF",
                   typeof( ConstantLabelAttribute ),
                   "Briririx.Adm.DeviceModel",
                   "A_H1_MODULE_FAILURE_B.Config.Label",
                   "2a5d2447-c3fd-47f4-ac23-fafbf0899050",
                   "Alarm Enabled",
                   ConstantLabelAttribute.Category_Device_Model_Parameter ) ]
        public class AlarmConfigLabeled : AlarmHoldingNoWarningOfflineRecordDataObject
        {
            /// <summary>
            /// Side B failure alarm config, hidden on a standalone or non-redundant board through
            /// the C_BOARD_TYPE and C_BOARD_RED dependency. Its base type is the plain offline
            /// holding record, not the default-disabled one used by the mismatch alarms. The label
            /// text and resource ids are its own.
            /// </summary>
            public AlarmConfigLabeled()
            {
            }
        }
        #endregion
    }
}
