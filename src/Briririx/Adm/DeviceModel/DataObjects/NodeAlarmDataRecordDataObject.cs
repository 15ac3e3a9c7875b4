/*
 * Packs and unpacks a node's alarm thresholds as a flat array of 16-bit words exchanged with the
 * device. The getter builds a two-word array (high level, low level), or a three-word array when
 * the coupler threshold is applicable. The setter accepts two or more words and writes the coupler
 * threshold only when a third word is present. The index constants fix each field's position, and
 * the length constants tell the two layouts apart.
 */
#region Using Directives

using CoDIA;
using BrinoLin.BasicDataTypes;
using PrireLin;
using PrireLin.DataTypes;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;

#endregion

namespace Briririx.Adm.DeviceModel.DataObjects
{
	/// <summary>
	/// This class represents the individual Node high and low signal levels as well
	/// as the network alarm threshold.
	/// </summary>
    [TreenodeCommContextAttribute("Area", "Node")]
    public class NodeAlarmDataRecordDataObject : SimpleRecordDataObjectBase
	{
        #region Static constants

        /// <summary>
        /// Word positions within the record array; the coupler word exists only in the longer
        /// layout.
        /// </summary>
        private const int D_A_NODE_LEVEL_HIGH_INDEX = 0;
        private const int D_A_NODE_LEVEL_LOW_INDEX = 1;
        private const int D_A_COUPLER_ERROR_INDEX = 2;

        /// <summary>
        /// Array lengths for the short layout (two words) and the long layout (three words).
        /// </summary>
        private const int NUMBER_OF_ALARMS_V3_CONST = 2;
        private const int NUMBER_OF_ALARMS_V6_CONST = 3;

        #endregion

        #region Fields
        /// <summary>
        /// Signal level alarm threshold or limit.
        /// </summary>
        [NoConstraints]
        public U16DataObject SignalLevelAlarmHigh;
        
        /// <summary>
        /// Noise level alarm threshold.
        /// </summary>
        [NoConstraints]
        public U16DataObject SignalLevelAlarmLow;

        /// <summary>
        /// Coupler errors alarm threshold.
        /// </summary>
        [RequiredCapabilities(2UL)]
        [NoConstraints]
        public U16DataObject CouplerAlarm;
        #endregion

		public override CoDIAValue RecordDeviceValue
		{
			get
			{
                // The coupler field carries a capability requirement, and whether it is applicable
                // selects the layout. The same flag guards the third write below, so index 2 is
                // only written when the array has three slots.
                bool hasCouplerValues = CouplerAlarm.IsApplicable;

                ushort[] values;

                if (hasCouplerValues)
                {
                    values = new ushort[NUMBER_OF_ALARMS_V6_CONST];
                }
                else
                {
                    values = new ushort[NUMBER_OF_ALARMS_V3_CONST];
                }

                values[D_A_NODE_LEVEL_HIGH_INDEX] = SignalLevelAlarmHigh.Value;
                values[D_A_NODE_LEVEL_LOW_INDEX] = SignalLevelAlarmLow.Value;

                if (hasCouplerValues)
                {
                    values[D_A_COUPLER_ERROR_INDEX] = CouplerAlarm.Value;
                }

                return new U16ArrayValue(values);
			}
			set
			{
				U16ArrayValue val = (U16ArrayValue)value;
				ushort[] values = val.Value;

                // At least two words are required before indices 0 and 1 are read.
                DbC.Require(this, values.Length >= NUMBER_OF_ALARMS_V3_CONST, "Invalid data length");
                SignalLevelAlarmHigh.DeviceValue = new U16Value(values[D_A_NODE_LEVEL_HIGH_INDEX]);
                SignalLevelAlarmLow.DeviceValue = new U16Value(values[D_A_NODE_LEVEL_LOW_INDEX]);

                // A third word is optional: a two-word array leaves CouplerAlarm untouched, while
                // a three-word array sets it from index 2. Any words beyond index 2 are ignored.
                if (values.Length > NUMBER_OF_ALARMS_V3_CONST)
                {
                    DbC.Require(this, values.Length >= NUMBER_OF_ALARMS_V6_CONST, "Invalid data length (more than V3 but less than V6)");

                    CouplerAlarm.DeviceValue = new U16Value(values[D_A_COUPLER_ERROR_INDEX]);
                }
			}
		}
	}
}
