using System;
using System.Xml.Serialization;

namespace ALVATECServer
{
	/// <summary>
	/// A failure found by the expert system.
	/// </summary>
	[Serializable]
	public class ESFailure
	{
		public uint id;

		public uint rate;

		public ESMessage failureMsg;

		public ESMessage instructionMsg;

		[XmlArrayItem("item")]
		public ESTopologyElement[] concernedElements;
	}
}
