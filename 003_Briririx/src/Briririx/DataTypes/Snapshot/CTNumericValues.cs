using System;
using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// A named series of measured values, one per sample, with the worst rating among them.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class CTNumericValues
	{
		[XmlElement("Value")]
		public CTNumericValue[] Value;

		[XmlAttribute]
		public string Name;

		[XmlAttribute]
		public STEQuality TotalQuality;

		[XmlIgnore]
		public bool TotalQualitySpecified;

		/// <summary>
		/// The smallest and the largest of the values; NaN where the series has none.
		/// </summary>
		[XmlIgnore]
		public double Min
		{
			get { return Extreme(Math.Min); }
		}

		[XmlIgnore]
		public double Max
		{
			get { return Extreme(Math.Max); }
		}

		private double Extreme(Func<double, double, double> pick)
		{
			double extreme = double.NaN;
			foreach (CTNumericValue value in Value ?? new CTNumericValue[0])
				extreme = double.IsNaN(extreme) ? value.Value : pick(extreme, value.Value);
			return extreme;
		}
	}
}
