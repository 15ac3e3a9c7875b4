/*
 * Maps an OsciRecordAmplitude enum value, passed as an int, to an amplitude number: 0.625, 1.25,
 * 2.29 or 4.0, matching the figures in the member names.
 */
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.Adm.DeviceModel.DataObjects
{
	#region Using directives

	using BrinoLin.BasicDataTypes;
	using PrireLin.Frameworks.BaseModules;
	using PrireLin.Frameworks.DataObjects;
	using PrireLin.Frameworks.DataObjects.Framework;

	#endregion

	public class OsciRecordAmplitudeEnum
	{
		/// <summary>
		/// OsciTriggerLevelMaxLimitRule writes this result as the trigger level maximum.
		/// </summary>
		public static double GetAmplitudeValue(int amplitudeEnumValue)
		{
			double retVal = 0;

			switch (amplitudeEnumValue)
			{
				case (int)OsciRecordAmplitude.Amplitude625mv:
					retVal = 0.625;
					break;
				case (int)OsciRecordAmplitude.Amplitude1250mv:
					retVal = 1.25;
					break;
				case (int)OsciRecordAmplitude.Amplitude2290mv:
					retVal = 2.29;
					break;
				case (int)OsciRecordAmplitude.Mode_4_V:
					retVal = 4.0;
					break;
				default:
					string s = string.Format("Unknown enum value {0} for 'OsciRecordAmplitude'!", amplitudeEnumValue);
					// Unknown values fall through to here; any new OsciRecordAmplitude member
					// needs its own case or it maps to 0.
					DbC.Fail(typeof(OsciRecordAmplitudeEnum), s, null);
					break;
			}

			return retVal;
		}
	}
}
