using System;

namespace ALVATECServer
{
	/// <summary>
	/// A field device node on a segment.
	/// </summary>
	[Serializable]
	public class Node
	{
		public byte address;

		public string tag;

		public string devId;

		public uint flags;
	}
}
