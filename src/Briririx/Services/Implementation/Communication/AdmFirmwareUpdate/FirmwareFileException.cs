/*
 * Abstract error type for the firmware file classes, placed below FirmwareException. Its protected
 * constructors only forward to that base.
 */
using System;
using System.Runtime.Serialization;
using BrinoLin.Infrastructure.Exceptions;

namespace Briririx.Services.Implementation.Communication.AdmFirmwareUpdate{
	/// <summary>
	/// Exception thrown by the functions of the firmware file classes.
	/// </summary>
	[Serializable()]
	public abstract class FirmwareFileException : FirmwareException 
	{
		protected FirmwareFileException()
		{
		}

		protected FirmwareFileException(string msg)
			: base(msg)
		{
		}

		protected FirmwareFileException(string msg, Exception inner)
			: base (msg, inner)
		{
		}

		/// <summary>
		/// Lets serialized subclasses be rebuilt; the serialized state is passed on unchanged.
		/// </summary>
		protected FirmwareFileException(SerializationInfo si, StreamingContext sc)
			: base (si, sc)
		{
		}
	}
}
