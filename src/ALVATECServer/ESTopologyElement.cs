using System;

namespace ALVATECServer
{
	/// <summary>
	/// A topology element that an expert-system failure concerns.
	/// </summary>
	[Serializable]
	public class ESTopologyElement
	{
	}
}
