using System;
using System.Runtime.Serialization;

using BrinoLin.Infrastructure.Exceptions;

namespace Briririx.Services.Implementation.Communication.AdmFirmwareUpdate
{
	/// <summary>
	/// Base for all download Exceptions
	/// </summary>
	[Serializable]
	public abstract class FirmwareDownloadException : FirmwareException 
	{
		/// <summary>
		/// Groups errors raised during the firmware download transaction with the device.
		/// </summary>
		protected FirmwareDownloadException()
		{
		}

		protected FirmwareDownloadException(string msg)
			: base(msg)
		{
		}

		protected FirmwareDownloadException(string msg, Exception inner)
			: base (msg, inner)
		{
		}

		protected FirmwareDownloadException(SerializationInfo si, StreamingContext sc)
			: base (si, sc)
		{
		}
	}

	/// <summary>
	/// Exception which is raised, when the device has sent a FU_ERROR_RES.
	/// So the device denied a firmware download transaction command.
	/// </summary>
	[Serializable]
	public class FirmwareUpdateUnknownErrorException : FirmwareDownloadException
	{
		/// <summary>
		/// The default message is used when the device gives no further detail.
		/// </summary>
		public FirmwareUpdateUnknownErrorException()
			: base("Firmware update error.")
		{
		}

		public FirmwareUpdateUnknownErrorException(string msg)
			: base (msg)
		{
		}

		public FirmwareUpdateUnknownErrorException(string msg, Exception inner)
			: base (msg, inner)
		{
		}

		/// <summary>
		/// Protected deserialization constructor, required for the Serializable attribute to work.
		/// </summary>
		protected FirmwareUpdateUnknownErrorException(SerializationInfo si, StreamingContext sc)
			: base (si, sc)
		{
		}
	}
}
