using System;

namespace ALVATECServer
{
	/// <summary>
	/// A message of the expert system: id and text.
	/// </summary>
	[Serializable]
	public class ESMessage
	{
		public uint id;

		public string text;
	}
}
