using System;
using System.Xml.Serialization;

namespace ALVATECServer
{
	/// <summary>
	/// Result of a search for diagnostic gateways.
	/// </summary>
	[Serializable]
	public class FindNeighboursStatus
	{
		public uint result;

		[XmlArrayItem("item")]
		public NeighboursNet[] subnets;
	}
}
