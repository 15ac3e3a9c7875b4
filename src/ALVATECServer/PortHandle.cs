using System;

namespace ALVATECServer
{
	/// <summary>
	/// A port (COM port or network interface) of the ALVATEC server.
	/// </summary>
	[Serializable]
	public class PortHandle
	{
		public string name;

		public string tag;
	}
}
