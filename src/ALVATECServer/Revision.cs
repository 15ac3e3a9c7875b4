using System;

namespace ALVATECServer
{
	/// <summary>
	/// Protocol and software revision of the ALVATEC server.
	/// </summary>
	[Serializable]
	public class Revision
	{
		public ushort protocolRevision;

		public ushort protocolSubRevision;

		public string swRevision;

		public string name;
	}
}
