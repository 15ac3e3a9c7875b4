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
	/// Segment Module A - Failure
	/// </summary>
	public class DmaSegmentOffline_H1_MODULE_FAILURE_A : DataObjectContainerBase
	{
        /// <summary>
        /// StandaloneBoard Feature: empty the DataRecord of an unused redundant board
        /// FPOS: 23959
        /// </summary>
        [ApplicablePropagationInhibited()]
        [Dependency( typeof( DataObjectNotApplicableOnStandaloneBoard ), "$.Board.C_BOARD_TYPE" )]
        [ProcessClassAttributes]
        [DeviceParameterWritable( "AC_H1_MODULE_FAILURE_A" )]
        public AlarmConfigLabeled AlarmConfig;

        #region Classes
        /// <summary>
        /// Generated PrireLin class, based on only one device channel: AC_H1_MODULE_FAILURE_A
        /// </summary>
        [ ApplyTo( "ALARM_ON_OFF",
                   typeof( ConstantHelpAttribute ),
                   "Briririx.Adm.DeviceModel",
                   "A_H1_MODULE_FAILURE_A.Config.Help",
                   "cae7ab68-9d9f-4f53-8c8e-44447d3232c6",
                   "Segment Module Failure A Alarm Configuration",
                   ConstantLabelAttribute.Category_Device_Model_Parameter ) ]
        [ ApplyTo( "ALARM_ON_OFF",
                   typeof( ConstantLabelAttribute ),
                   "Briririx.Adm.DeviceModel",
                   "A_H1_MODULE_FAILURE_A.Config.Label",
                   "724e78ec-661c-4e62-b1ac-ecf0178403f0",
                   "Alarm Enabled",
                   ConstantLabelAttribute.Category_Device_Model_Parameter ) ]
        public class AlarmConfigLabeled : AlarmHoldingNoWarningOfflineRecordDataObject
        {
            /// <summary>
            /// Side A failure alarm config, hidden only on a standalone board. Unlike the mismatch
            /// alarms, its base type lacks the default-disabled variant, so its default state comes
            /// from the plainer base. The label text reads "Alarm Enabled", without the word
            /// mismatch, and the help text names failure A.
            /// </summary>
            public AlarmConfigLabeled()
            {
            }
        }
        #endregion
    }
}
