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
	/// Segment Module B - Mismatch
	/// </summary>
	public class DmaSegmentOffline_H1_MODULE_MISMATCH_B : DataObjectContainerBase
	{
        /// <summary>
        /// StandaloneBoard Feature: empty the DataRecord of an unused redundant board
        /// FPOS: 23959
        /// </summary>
        [ApplicablePropagationInhibited()]
        [Dependency( typeof( DataObjectNotApplicableOnStandaloneAndNonRedundantBoard ), "$.Board.C_BOARD_TYPE", "$.Board.C_BOARD_RED" )]
        [DeviceParameterWritable( "AC_H1_MODULE_MISMATCH_B" )]
        [ProcessClassAttributes]
        public AlarmConfigLabeled AlarmConfig;

        #region Classes
        /// <summary>
        /// Generated PrireLin class, based on only one device channel: AC_H1_MODULE_MISMATCH_B
        /// </summary>
        [ ApplyTo( "ALARM_ON_OFF",
                   typeof( ConstantHelpAttribute ),
                   "Briririx.Adm.DeviceModel",
                   "A_H1_MODULE_MISMATCH_B.Config.Help",
                   "25e244f0-badf-41b9-8414-dfcf7f245fe3",
                   "Segment Module B Mismatch Alarm Configuration",
                   ConstantLabelAttribute.Category_Device_Model_Parameter ) ]
        [ ApplyTo( "ALARM_ON_OFF",
                   typeof( ConstantLabelAttribute ),
                   "Briririx.Adm.DeviceModel",
                   "A_H1_MODULE_MISMATCH_B.Config.Label",
                   "ad941bf1-2f8e-48f4-a8f4-2ec89ad279af",
                   "Mismatch Alarm Enabled",
                   ConstantLabelAttribute.Category_Device_Model_Parameter ) ]
        public class AlarmConfigLabeled : AlarmHoldingNoWarningOfflineDefaultDisabledRecordDataObject
        {
            /// <summary>
            /// Side B mismatch alarm config needs both C_BOARD_TYPE and C_BOARD_RED, so it is
            /// dropped on a standalone board and also on a non-redundant one, unlike side A. The
            /// base type is disabled by default like the side A mismatch alarm. Its label and help
            /// texts carry their own resource keys and ids.
            /// </summary>
            public AlarmConfigLabeled()
            {
            }
        }
        #endregion
    }
}
