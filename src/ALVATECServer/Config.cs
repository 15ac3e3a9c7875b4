using System;

namespace ALVATECServer
{
	/// <summary>
	/// One entry of the server configuration: a port and one diagnostic module on it (null for a port without modules).
	/// </summary>
	[Serializable]
	public class Config
	{
		public PortHandle portHandle;

		public DmaHandle dmaHandle;
	}
}
