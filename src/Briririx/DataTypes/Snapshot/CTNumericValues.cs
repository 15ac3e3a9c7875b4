using System;
using System.ComponentModel;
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

		/// <summary>The rating of the lowest and of the highest value (None where not rated).</summary>
		[XmlAttribute, DefaultValue(STEQuality.None)]
		public STEQuality MinQuality;

		[XmlAttribute, DefaultValue(STEQuality.None)]
		public STEQuality MaxQuality;

		/// <summary>
		/// The smallest and the largest of the values as set (a report summing up its device's own
		/// minimum and maximum), else of the samples; NaN where the series has none.
		/// </summary>
		[XmlAttribute]
		public double Min
		{
			get { return MinSpecified ? _min : Extreme(Math.Min); }
			set { _min = value; MinSpecified = true; }
		}

		[XmlIgnore]
		public bool MinSpecified;

		[XmlAttribute]
		public double Max
		{
			get { return MaxSpecified ? _max : Extreme(Math.Max); }
			set { _max = value; MaxSpecified = true; }
		}

		[XmlIgnore]
		public bool MaxSpecified;

		private double _min;
		private double _max;

		private double Extreme(Func<double, double, double> pick)
		{
			double extreme = double.NaN;
			foreach (CTNumericValue value in Value ?? new CTNumericValue[0])
				extreme = double.IsNaN(extreme) ? value.Value : pick(extreme, value.Value);
			return extreme;
		}
	}
}
