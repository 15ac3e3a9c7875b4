using System;
using System.Xml.Serialization;

namespace ALVATECServer
{
	/// <summary>
	/// Error of a failed Modbus request. lockedBy is optional: it names the client that holds the lock, if any.
	/// </summary>
	[Serializable]
	public class MBError
	{
		public ushort errorCode;

		public uint exceptionCode;

		public byte meiType;

		[XmlElement(IsNullable = true)]
		public uint? lockedBy;

		/// <summary>
		/// True when lockedBy is sent.
		/// </summary>
		[XmlIgnore]
		public bool lockedBySpecified;
	}
}
