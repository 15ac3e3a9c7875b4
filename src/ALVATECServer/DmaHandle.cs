using System;
using System.Xml.Serialization;

namespace ALVATECServer
{
	/// <summary>
	/// A diagnostic module on a port, with the tags and nodes of its four segments.
	/// </summary>
	[Serializable]
	public class DmaHandle
	{
		public byte dmaAddress;

		public string tag;

		public string tagSeg1;

		public string tagSeg2;

		public string tagSeg3;

		public string tagSeg4;

		[XmlArrayItem("item")]
		public Node[] nodesSeg1;

		[XmlArrayItem("item")]
		public Node[] nodesSeg2;

		[XmlArrayItem("item")]
		public Node[] nodesSeg3;

		[XmlArrayItem("item")]
		public Node[] nodesSeg4;
	}
}
