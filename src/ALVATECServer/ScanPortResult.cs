using System;
using System.Xml.Serialization;

namespace ALVATECServer
{
	/// <summary>
	/// Result of a port scan: the configuration found.
	/// </summary>
	[Serializable]
	public class ScanPortResult
	{
		public uint result;

		[XmlArrayItem("item")]
		public Config[] dmaConfig;
	}
}
