using System;

namespace ALVATECServer
{
	/// <summary>
	/// A port and the address range to scan on it.
	/// </summary>
	[Serializable]
	public class ScanPortSettings
	{
		public PortHandle portHandle;

		public uint startAddress;

		public uint endAddress;
	}
}
