using System;
using System.Xml.Serialization;

namespace ALVATECServer
{
	/// <summary>
	/// Result of GetMaxRequestTimeout2: the request timeout of each port asked for, in milliseconds, in their order.
	/// </summary>
	[Serializable]
	public class Timeout
	{
		[XmlArrayItem("item")]
		public uint[] Values;
	}
}
