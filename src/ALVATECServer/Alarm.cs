using System;
using System.Xml.Serialization;

namespace ALVATECServer
{
	/// <summary>
	/// Alarm state of a diagnostic module on a port.
	/// </summary>
	[Serializable]
	public class Alarm
	{
		public PortHandle portHandle;

		public DmaHandle dmaHandle;

		public uint status;

		[XmlArrayItem("item")]
		public ESFailure[] segmentFailures;

		[XmlArrayItem("item")]
		public uint[] segmentLastAlarmTimes;

		public byte[] errorInfo;
	}
}
