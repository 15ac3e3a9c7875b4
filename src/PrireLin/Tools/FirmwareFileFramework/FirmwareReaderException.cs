using System;

namespace PrireLin.Tools.FirmwareFileFramework
{
	/// <summary>
	/// Raised when a binary image can't be read; the message names the stream position.
	/// </summary>
	public class FirmwareReaderException : Exception
	{
		public FirmwareReaderException(FirmwareReader firmwareReader, string message, Exception innerException = null):
			base(string.Format("Exception during binary deserialization at position {0}!{1}{2}", firmwareReader.StreamPosition, Environment.NewLine, message), innerException)
		{
		}

		public FirmwareReaderException(FirmwareReader firmwareReader, Type source, string message, Exception innerException = null):
			this(firmwareReader, message, innerException)
		{
			this.Source = source.ToString();
		}
	}
}
