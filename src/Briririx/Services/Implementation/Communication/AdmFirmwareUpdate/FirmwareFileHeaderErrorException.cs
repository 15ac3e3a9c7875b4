using System;
using System.Runtime.Serialization;


namespace Briririx.Services.Implementation.Communication.AdmFirmwareUpdate
{
	/// <summary>
	/// Exception thrown when the header of a firmware file cannot be parsed.
	/// </summary>
	[Serializable]
	public class FirmwareFileHeaderErrorException : FirmwareFileException
	{
		/// <summary>
		/// Initializes a new instance of the FirmwareFileHeaderErrorException.
		/// </summary>
		public FirmwareFileHeaderErrorException() : base("Invalid firmware file (error parsing header).")
		{ /* nop */ }


		/// <summary>
		/// Initializes a new instance of FirmwareFileHeaderErrorException with the given
		/// message.
		/// </summary>
		/// <param name="msg">The message to attach to the exception.</param>
		public FirmwareFileHeaderErrorException(string msg)
			: base(msg)
		{ /* nop */ }


		/// <summary>
		/// Initializes a new instance of FirmwareFileHeaderErrorException that has
		/// a reference to the inner exception and a given message.
		/// </summary>
		/// <param name="msg">The message to attach with the exception.</param>
		/// <param name="inner">The inner exception to reference.</param>
		public FirmwareFileHeaderErrorException(string msg, Exception inner)
			: base(msg, inner)
		{ /* nop */ }


		/// <summary>
		/// Initializes a new instance of FirmwareFileHeaderErrorException with serialized
		/// data.
		/// </summary>
		/// <param name="si">The System.Runtime.Serialization.SerializationInfo that
		/// holds the serialized object data.</param>
		/// <param name="sc">The System.Runtime.Serialization.StreamingContext that
		/// contains the contextual information about the source or destination.</param>
		protected FirmwareFileHeaderErrorException(SerializationInfo si, StreamingContext sc)
			: base(si, sc)
		{ /* nop */ }
	}
}
