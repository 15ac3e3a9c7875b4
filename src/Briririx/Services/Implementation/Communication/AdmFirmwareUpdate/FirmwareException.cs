/*
 * Abstract CoDIAException base for firmware update errors. Its constructors are protected and
 * forward unchanged, so only subclasses can be created.
 */
using System;
using System.Runtime.Serialization;
using BrinoLin.Infrastructure.Exceptions;

namespace Briririx.Services.Implementation.Communication.AdmFirmwareUpdate{
	/// <summary>
	/// Base for all firmware update exceptions.
	/// </summary>
	[Serializable()]
	public abstract class FirmwareException : CoDIAException
	{
		protected FirmwareException()
		{
		}

		protected FirmwareException(string msg)
			: base(msg)
		{
		}

		protected FirmwareException(string msg, Exception inner)
			: base (msg, inner)
		{
		}

		protected FirmwareException(SerializationInfo si, StreamingContext sc)
			: base (si, sc)
		{
		}
	}
}
