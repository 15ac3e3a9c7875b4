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
	}
}
