using System;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// A measured value of a snapshot sample: the value and its unit, how the device rated it
	/// against each of its limits, and the limits themselves (out of specification = alarm,
	/// maintenance = warning, the good range and the absolute range).
	/// </summary>
	[Serializable]
	public class QualityDoubleValue : ICloneable
	{
		public double Value;
		public string Unit = string.Empty;

		public STEQuality MinAlarmQuality = STEQuality.Good;
		public STEQuality MinWarningQuality = STEQuality.Good;
		public STEQuality MaxAlarmQuality = STEQuality.Good;
		public STEQuality MaxWarningQuality = STEQuality.Good;

		public double OutOfSpecLo;
		public double OutOfSpecHi;
		public double MaintenanceLo;
		public double MaintenanceHi;
		public double GoodLo;
		public double GoodHi;
		public double AbsMin;
		public double AbsMax;

		/// <summary>Sets the limits the value is rated by.</summary>
		public void SetLimit(double outOfSpecLo, double outOfSpecHi, double maintenanceLo, double maintenanceHi,
			double goodLo, double goodHi, double absMin, double absMax)
		{
			OutOfSpecLo = outOfSpecLo;
			OutOfSpecHi = outOfSpecHi;
			MaintenanceLo = maintenanceLo;
			MaintenanceHi = maintenanceHi;
			GoodLo = goodLo;
			GoodHi = goodHi;
			AbsMin = absMin;
			AbsMax = absMax;
		}

		/// <summary>The worst of the device's ratings of the value.</summary>
		public STEQuality Quality
		{
			get
			{
				return SnapshotAnalysis.GetWorseQuality(
					SnapshotAnalysis.GetWorseQuality(MinAlarmQuality, MinWarningQuality),
					SnapshotAnalysis.GetWorseQuality(MaxAlarmQuality, MaxWarningQuality));
			}
		}

		/// <summary>The limits as a snapshot report keeps them.</summary>
		public CTComplexQualityLimits GetCTComplexQualityLimits()
		{
			CTComplexQualityLimits limits = new CTComplexQualityLimits();
			limits.OutOfSpecLo = OutOfSpecLo;
			limits.OutOfSpecHi = OutOfSpecHi;
			limits.MaintenanceLo = MaintenanceLo;
			limits.MaintenanceHi = MaintenanceHi;
			limits.MaintenanceLoSpecified = limits.MaintenanceHiSpecified = true;
			limits.GoodLo = GoodLo;
			limits.GoodHi = GoodHi;
			limits.GoodLoSpecified = limits.GoodHiSpecified = true;
			limits.AbsMin = AbsMin;
			limits.AbsMax = AbsMax;
			return limits;
		}

		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
