using System;
using System.Xml.Serialization;

namespace ALVATECServer
{
	/// <summary>
	/// A network searched for diagnostic gateways.
	/// </summary>
	[Serializable]
	public class NeighboursNet
	{
		public string name;

		public uint status;

		[XmlArrayItem("item")]
		public DiagGateway[] diagGateways;

		public bool isLocal;
	}
}
