using System.ComponentModel;
using System.Xml.Serialization;

namespace Briririx.DataTypes.Snapshot
{
	/// <summary>
	/// The ranges a value is rated by. Inside the good limits a value is good; between a good and
	/// an out-of-spec limit maintenance is required; beyond an out-of-spec limit it is out of
	/// specification. A baseline report carries maintenance limits where a rated report carries
	/// good limits. A limit that is not specified or not enabled does not rate; AbsMin and AbsMax
	/// are the range the value can take at all.
	/// </summary>
	[XmlType(Namespace = DMALoggingRoot.XmlNamespace)]
	public class CTComplexQualityLimits
	{
		[XmlAttribute]
		public double GoodLo;

		[XmlIgnore]
		public bool GoodLoSpecified;

		[XmlAttribute]
		public double GoodHi;

		[XmlIgnore]
		public bool GoodHiSpecified;

		[XmlAttribute]
		[DefaultValue(true)]
		public bool GoodLoEnabled = true;

		[XmlAttribute]
		[DefaultValue(true)]
		public bool GoodHiEnabled = true;

		[XmlAttribute]
		public double MaintenanceLo;

		[XmlIgnore]
		public bool MaintenanceLoSpecified;

		[XmlAttribute]
		public double MaintenanceHi;

		[XmlIgnore]
		public bool MaintenanceHiSpecified;

		[XmlAttribute]
		[DefaultValue(true)]
		public bool MaintenanceLoEnabled = true;

		[XmlAttribute]
		[DefaultValue(true)]
		public bool MaintenanceHiEnabled = true;

		[XmlAttribute]
		public double OutOfSpecLo;

		[XmlAttribute]
		public double OutOfSpecHi;

		[XmlAttribute]
		[DefaultValue(true)]
		public bool OutOfSpecLoEnabled = true;

		[XmlAttribute]
		[DefaultValue(true)]
		public bool OutOfSpecHiEnabled = true;

		[XmlAttribute]
		public double AbsMin;

		[XmlAttribute]
		public double AbsMax;
	}
}
