namespace Briririx.DataTypes.Snapshot.DataStore
{
	/// <summary>
	/// Builds the pieces of a snapshot data store.
	/// </summary>
	public static class DataStoreHelper
	{
		/// <summary>
		/// Quality limits from the commissioning settings: the maintenance (warning) limits with
		/// whether each side warns, the good range, the out-of-spec (alarm) limits with whether each
		/// side alarms, and the absolute range. A baseline report rates by its maintenance limits,
		/// any other by its good limits; the other pair is left unspecified.
		/// </summary>
		public static CTComplexQualityLimits ToCTComplexQualityLimits(double maintenanceLo, double maintenanceHi, double goodLo, double goodHi,
			bool maintenanceLoEnabled, bool maintenanceHiEnabled, double outOfSpecLo, double outOfSpecHi, bool outOfSpecLoEnabled, bool outOfSpecHiEnabled,
			double absMin, double absMax, bool isBaseline)
		{
			CTComplexQualityLimits limits = new CTComplexQualityLimits();
			limits.MaintenanceLo = maintenanceLo;
			limits.MaintenanceHi = maintenanceHi;
			limits.MaintenanceLoEnabled = maintenanceLoEnabled;
			limits.MaintenanceHiEnabled = maintenanceHiEnabled;
			limits.MaintenanceLoSpecified = limits.MaintenanceHiSpecified = isBaseline;
			limits.GoodLo = goodLo;
			limits.GoodHi = goodHi;
			limits.GoodLoEnabled = maintenanceLoEnabled;
			limits.GoodHiEnabled = maintenanceHiEnabled;
			limits.GoodLoSpecified = limits.GoodHiSpecified = !isBaseline;
			limits.OutOfSpecLo = outOfSpecLo;
			limits.OutOfSpecHi = outOfSpecHi;
			limits.OutOfSpecLoEnabled = outOfSpecLoEnabled;
			limits.OutOfSpecHiEnabled = outOfSpecHiEnabled;
			limits.AbsMin = absMin;
			limits.AbsMax = absMax;
			return limits;
		}
	
		/// <summary>
		/// A numeric sample at its time (seconds after the snapshot's start); a sample whose value
		/// was not read is rated Unknown.
		/// </summary>
		public static void SetNumValue(CTNumericValue target, double value, uint timestamp, bool valid = true)
		{
			target.timestamp = timestamp;
			if (valid)
			{
				target.Value = value;
			}
			else
			{
				target.Quality = STEQuality.Unknown;
				target.QualitySpecified = true;
			}
		}

		/// <summary>
		/// A measured sample at its time with the device's rating of it (the worst of its limit
		/// ratings); a sample whose value was not read is rated Unknown.
		/// </summary>
		public static void SetNumAndQualityValue(CTNumericValue target, QualityDoubleValue value, uint timestamp, bool valid = true)
		{
			target.timestamp = timestamp;
			target.Value = valid ? value.Value : 0;
			target.Quality = valid ? value.Quality : STEQuality.Unknown;
			target.QualitySpecified = true;
		}

		/// <summary>An alarm's rating at its time; Unknown where it was not read.</summary>
		public static void SetQualityValue(CTQualityValue target, STEQuality value, uint timestamp, bool valid = true)
		{
			target.timestamp = timestamp;
			target.Value = valid ? value : STEQuality.Unknown;
		}

		/// <summary>A yes/no sample at its time; rated Unknown where it was not read.</summary>
		public static void SetBoolValue(CTBooleanValue target, bool value, uint timestamp, bool valid = true)
		{
			target.timestamp = timestamp;
			target.Value = valid && value;
			if (!valid)
			{
				target.Quality = STEQuality.Unknown;
				target.QualitySpecified = true;
			}
		}

		/// <summary>The report's field devices take the tags and device ids of the list (SnapshotDataStore.ReplaceFieldDeviceInfo).</summary>
		public static void ReplaceFieldDeviceInfo(SnapshotDataStore snapshot, FieldDeviceTagInfoList tagInfoList)
		{
			snapshot.ReplaceFieldDeviceInfo(tagInfoList);
		}

		/// <summary>
		/// Takes a field device's lowest and highest value into the segment's peaks where they go
		/// beyond them, with the device's address.
		/// </summary>
		public static void CheckPeak(byte address, CTNumericValues values, CTPeakValue peak)
		{
			if (values.Max > peak.MaxVal)
			{
				peak.MaxVal = values.Max;
				peak.MaxAddress = address;
			}
			if (values.Min < peak.MinVal)
			{
				peak.MinVal = values.Min;
				peak.MinAddress = address;
			}
		}

		/// <summary>
		/// The rating of a field device's presence: a configured device that is missing, or a
		/// device that answers without being configured (unknown), is out of specification where
		/// that alarm is switched on; anything else is good.
		/// </summary>
		public static STEQuality ToUnknownMissingQuality(bool missing, bool configured, bool alarmEnabled)
		{
			return alarmEnabled && missing == configured ? STEQuality.OutOfSpec : STEQuality.Good;
		}

		/// <summary>
		/// The rating of a field device's presence: the worse of its unknown/missing and its
		/// unstable rating.
		/// </summary>
		public static STEQuality ToUnknownUnstableMissingQuality(STEQuality unknownMissingQuality, STEQuality unstableQuality)
		{
			return SnapshotAnalysis.GetWorseQuality(unknownMissingQuality, unstableQuality);
		}
	}
}
