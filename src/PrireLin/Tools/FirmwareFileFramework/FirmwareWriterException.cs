using System;

namespace PrireLin.Tools.FirmwareFileFramework
{
	/// <summary>
	/// Raised when an image can't be written.
	/// </summary>
	public class FirmwareWriterException : Exception
	{
		public FirmwareWriterException(string message, Exception innerException = null):
			base(message, innerException)
		{
		}

		public FirmwareWriterException(Type source, string message, Exception innerException = null):
			base(message, innerException)
		{
			this.Source = source.ToString();
		}
	}
}
