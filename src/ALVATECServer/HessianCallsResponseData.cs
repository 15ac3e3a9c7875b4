using System;
using System.Xml.Serialization;

namespace ALVATECServer
{
	/// <summary>
	/// Result of HessianCalls: 0 or the ALVATEC exception code, and the result of each call.
	/// </summary>
	[Serializable]
	public class HessianCallsResponseData
	{
		public uint result;

		[XmlArrayItem("item")]
		public HessianCallResponseData[] callResults;
	}
}
