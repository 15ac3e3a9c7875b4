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
	/// Segment Module A - Mismatch
	/// </summary>
	public class DmaSegmentOffline_H1_MODULE_MISMATCH_A : DataObjectContainerBase
	{
        /// <summary>
        /// StandaloneBoard Feature: empty the DataRecord of an unused redundant board
        /// FPOS: 23959
        /// </summary>
        [ApplicablePropagationInhibited()]
        [Dependency( typeof( DataObjectNotApplicableOnStandaloneBoard ), "$.Board.C_BOARD_TYPE" )]
        [DeviceParameterWritable( "AC_H1_MODULE_MISMATCH_A" )]
        public AlarmConfigLabeled AlarmConfig;

        #region Classes
        /// <summary>
        /// Generated PrireLin class, based on only one device channel: AC_H1_MODULE_MISMATCH_A
        /// </summary>
        [ ApplyTo( "ALARM_ON_OFF",
                   typeof( ConstantLabelAttribute ),
                   "Briririx.Adm.DeviceModel",
                   "A_H1_MODULE_MISMATCH_A.Config.Label",
                   "1f68c905-2901-4f88-9c74-0fba74acd5a7",
                   "Mismatch Alarm Enabled",
                   ConstantLabelAttribute.Category_Device_Model_Parameter ) ]
        [ ApplyTo( "ALARM_ON_OFF",
                   typeof( ConstantHelpAttribute ),
                   "Briririx.Adm.DeviceModel",
                   "A_H1_MODULE_MISMATCH_A.Config.Help",
                   "ebddabee-d1f0-44a5-beea-39c245592324",
                   "Segment Module A Mismatch Alarm Configuration",
                   ConstantLabelAttribute.Category_Device_Model_Parameter ) ]
        public class AlarmConfigLabeled : AlarmHoldingNoWarningOfflineDefaultDisabledRecordDataObject
        {
            /// <summary>
            /// Side A mismatch alarm config, unavailable only on a standalone board per the
            /// C_BOARD_TYPE dependency. The base type name marks it offline, holding, without
            /// warning and disabled by default. All behaviour comes from the base class and the
            /// attributes on the field and class, so the constructor stays empty.
            /// </summary>
            public AlarmConfigLabeled()
            {
            }
        }
        #endregion
    }
}
