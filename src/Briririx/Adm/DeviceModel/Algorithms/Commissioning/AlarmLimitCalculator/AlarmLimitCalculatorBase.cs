using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.DataStore;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel.Algorithms.Commissioning.AlarmLimitCalculator
{
	#region Using directives

	using Briririx.Adm.DeviceModel.Container.Commissioning;
	using BrinoLin.BasicDataTypes;
	using BrinoLin.Infrastructure.DesignByContract;

	#endregion

	/// <summary>
	/// Encaspulation of the common functionality of all descendant AlarmLimitCalculators
	/// </summary>
	public abstract class AlarmLimitCalculatorBase
	{
		/// <summary>
		/// Implementation of this method must check for all IConfigurationLimits contained in dataStore.CTMeasurementConfigurationData
		/// whether alarm and warning settings are needed and possible and set calculated values.
		/// </summary>
		public abstract void CalculateAlarmLimits(SnapshotDataStore dataStore);

		/// <summary>
		/// This method is called on OfflineToOnlineConfigurationProcess to reset all limit calculation datas
		/// </summary>
		public abstract void ResetSessionLimitObjects();

		/// <summary>
		/// Helper function to copy CTNumericValues' Min/Max values into objects of IConfigurationLimits interface
		/// </summary>
		protected static void CopyMinMaxValues(CTNumericValues source, IConfigurationLimits target)
		{
			if (target.ActualMinimum != null)
			{
				target.ActualMinimum.SetVariantValueAndFlags(
					new DoubleValue(source.Min),
					EDataObjectFlags.None,
					EDataObjectFlags.UIExclusiveSet);
			}

			if (target.ActualMaximum != null)
			{
				target.ActualMaximum.SetVariantValueAndFlags(
					new DoubleValue(source.Max),
					EDataObjectFlags.None,
					EDataObjectFlags.UIExclusiveSet);
			}
		}

		/// <summary>
		/// Helper function to copy CTComplexQualityLimits' OutOfSpecHi + Lo into objects of IConfigurationLimits interface
		/// </summary>
		protected static void CopyAlarmLimits(CTComplexQualityLimits source, IConfigurationLimits target)
		{
			if (target.AlarmLowLimit != null)
			{
				target.AlarmLowLimit.SetVariantValueAndFlags(
					new DoubleValue(source.OutOfSpecLo),
					EDataObjectFlags.None,
					EDataObjectFlags.UIExclusiveSet);
			}

			if (target.AlarmHighLimit != null)
			{
				target.AlarmHighLimit.SetVariantValueAndFlags(
					new DoubleValue(source.OutOfSpecHi),
					EDataObjectFlags.None,
					EDataObjectFlags.UIExclusiveSet);
			}
		}

		protected static void SwitchAlarmAndWarning(BooleanDataObject alarmConfig, BooleanDataObject warningConfig, bool enableAlarm, bool enableWarning)
		{
			if (alarmConfig != null)
			{
				alarmConfig.SetVariantValueAndFlags(new BooleanValue(enableAlarm), EDataObjectFlags.None, EDataObjectFlags.UIExclusiveSet);
			}

			if (warningConfig != null)
			{
				warningConfig.SetVariantValueAndFlags(new BooleanValue(enableWarning), EDataObjectFlags.None, EDataObjectFlags.UIExclusiveSet);
			}
		}

		protected static void CalculateAlarmLimits(IConfigurationLimits node, bool switchAlarmAndWarning)
		{
			// Expects ActualMinimum, ActualMaximum and WarningLimitOffset to be set whenever the
			// matching limits exist; they are read without null checks.
			DbC.RequireParameterNotNull(typeof(AlarmLimitCalculatorBase), node);

			// first, check which limits are available
			bool hasAlarmLow = node.AlarmLowLimit != null;
			bool hasWarningLow = node.WarningLowLimit != null;
			bool hasWarningHigh = node.WarningHighLimit != null;
			bool hasAlarmHigh = node.AlarmHighLimit != null;

			// 1. check max/min with low/high alarm
			// if low of high alarm is not available, use true
			bool enableAlarmLow = true;
			if (hasAlarmLow)
			{
				// The low alarm is enabled only if the measured minimum lies at or above it; a
				// missing limit counts as enabled.
				enableAlarmLow = node.ActualMinimum.Value >= node.AlarmLowLimit.Value;
			}

			bool enableAlarmHigh = true;
			if (hasAlarmHigh)
			{
				enableAlarmHigh = node.ActualMaximum.Value <= node.AlarmHighLimit.Value;
			}

			// 2. set wanrings, change to alarm if needed (return values will be used to switch off/on)
			//
			bool enableWarningLow = true;
			double calcWarningLow = double.NaN;
			if (hasWarningLow)
			{
				// Warning low sits one offset below the measured minimum, e.g. min 4.0 and offset
				// 0.5 give 3.5.
				calcWarningLow = node.ActualMinimum.Value - node.WarningLimitOffset.Value;
				if (calcWarningLow < node.WarningLowLimit.AbsMin)
				{
					calcWarningLow = node.WarningLowLimit.AbsMin;
					enableWarningLow = false;
				}

				if (calcWarningLow > node.WarningLowLimit.AbsMax)
				{
					// Clamped below the upper bound by two offsets so it leaves room for the high
					// warning.
					calcWarningLow = node.WarningLowLimit.AbsMax - 2 * node.WarningLimitOffset.Value;
					enableWarningLow = false;
				}

				// check if values overlap system/device and shift up if needed
				if (hasAlarmLow && calcWarningLow < node.AlarmLowLimit.Value)
				{
					calcWarningLow = node.AlarmLowLimit.Value;
					enableWarningLow = false;
				}

				// Only an enabled high alarm pushes the low warning down below itself.
				if (hasAlarmHigh && enableAlarmHigh && calcWarningLow >= node.AlarmHighLimit.Value)
				{
					calcWarningLow = node.AlarmHighLimit.Value - 2 * node.WarningLimitOffset.Value;
					enableWarningLow = false;
				}
			}

			bool enableWarningHigh = true;
			double calcWarningHigh = double.NaN;
			if (hasWarningHigh)
			{
				// Warning high sits one offset above the measured maximum, e.g. max 18.0 and
				// offset 0.5 give 18.5.
				calcWarningHigh = node.ActualMaximum.Value + node.WarningLimitOffset.Value;
				if (calcWarningHigh > node.WarningHighLimit.AbsMax)
				{
					calcWarningHigh = node.WarningHighLimit.AbsMax;
					enableWarningHigh = false;
				}

				if (calcWarningHigh < node.WarningHighLimit.AbsMin)
				{
					calcWarningHigh = node.WarningHighLimit.AbsMin + 2 * node.WarningLimitOffset.Value;
					enableWarningHigh = false;
				}

				// check if values overlap system/device and shift down if needed
				if (hasAlarmHigh && enableAlarmHigh && calcWarningHigh > node.AlarmHighLimit.Value)
				{
					calcWarningHigh = node.AlarmHighLimit.Value;
					enableWarningHigh = false;
				}

				if (hasAlarmLow && enableAlarmLow && calcWarningHigh <= node.AlarmLowLimit.Value)
				{
					calcWarningHigh = node.AlarmLowLimit.Value + 2 * node.WarningLimitOffset.Value;
					enableWarningHigh = false;
				}
			}

			// check for low limit overlap to high limit
			// --> if overlap, increase lower/decrease upper by constant to force min != max
			// --> if hysteresis is active, check also that both | low - high | >= 2 * hysterese if they are active
			if (hasWarningLow && hasWarningHigh)
			{
				var calcWarningLominusHysteresis = calcWarningLow + 2 * node.Hysteresis.Value;
				if (calcWarningLominusHysteresis >= calcWarningHigh)
				{
					if (calcWarningLominusHysteresis >= node.WarningHighLimit.AbsMax ||
						(hasAlarmHigh && enableAlarmHigh && calcWarningLominusHysteresis >= node.AlarmHighLimit.Value))
					{
						calcWarningLow = calcWarningHigh - 2 * node.Hysteresis.Value;
					}
					else
					{
						calcWarningHigh = calcWarningLominusHysteresis;
					}
				}
			}

			// set data objects now
			if (hasWarningLow)
			{
				node.WarningLowLimit.SetVariantValueAndFlags(
					new DoubleValue(calcWarningLow),
					EDataObjectFlags.None,
					EDataObjectFlags.UIExclusiveSet);
			}

			if (hasWarningHigh)
			{
				node.WarningHighLimit.SetVariantValueAndFlags(
					new DoubleValue(calcWarningHigh),
					EDataObjectFlags.None,
					EDataObjectFlags.UIExclusiveSet);
			}

			// With switching off, both alarms and warnings are disabled, while the calculated
			// warning limits are still written.
			if (switchAlarmAndWarning)
			{
				SwitchAlarmAndWarning(node.AlarmLowConfig, node.WarningLowConfig, enableAlarmLow, enableWarningLow);
				SwitchAlarmAndWarning(node.AlarmHighConfig, node.WarningHighConfig, enableAlarmHigh, enableWarningHigh);
			}
			else
			{
				SwitchAlarmAndWarning(node.AlarmLowConfig, node.WarningLowConfig, false, false);
				SwitchAlarmAndWarning(node.AlarmHighConfig, node.WarningHighConfig, false, false);
			}
		}

		/// <summary>
		/// Helper function to copy values from the Warning limit configuration objects of IConfigurationLimits interface
		/// into the CTComplexQualityLimits data type as MaintenanceHi/Lo object.
		/// </summary>
		protected static CTComplexQualityLimits SetMaintenanceRequiredLimits(IConfigurationLimits configurationLimits, CTComplexQualityLimits qualityLimits)
		{
			// Warning and alarm configs must be non-null whenever their limit exists, since their
			// values are read directly.
			DbC.RequireParameterNotNull(typeof(AlarmLimitCalculatorBase), configurationLimits, qualityLimits);

			// set low maintenance limits if object is set or (will be replaced by) default Min value; both must be available
			if (configurationLimits.WarningLowLimit != null)
			{
				// Warning limits become maintenance limits and alarm limits become out-of-spec
				// limits in the returned qualityLimits, which is the same instance passed in.
				qualityLimits.MaintenanceLo = configurationLimits.WarningLowLimit.Value;
				qualityLimits.MaintenanceLoSpecified = true;
				qualityLimits.MaintenanceLoEnabled = configurationLimits.WarningLowConfig.Value;
			}

			// the same for the high maintenance limit
			if (configurationLimits.WarningHighLimit != null)
			{
				qualityLimits.MaintenanceHi = configurationLimits.WarningHighLimit.Value;
				qualityLimits.MaintenanceHiSpecified = true;
				qualityLimits.MaintenanceHiEnabled = configurationLimits.WarningHighConfig.Value;
			}

			// copy also out-of-range alarm thresholds if set
			if (configurationLimits.AlarmLowLimit != null)
			{
				qualityLimits.OutOfSpecLo = configurationLimits.AlarmLowLimit.Value;
				qualityLimits.OutOfSpecLoEnabled = configurationLimits.AlarmLowConfig.Value;
			}

			if (configurationLimits.AlarmHighLimit != null)
			{
				qualityLimits.OutOfSpecHi = configurationLimits.AlarmHighLimit.Value;
				qualityLimits.OutOfSpecHiEnabled = configurationLimits.AlarmHighConfig.Value;
			}

			return qualityLimits;
		}
	}
}
