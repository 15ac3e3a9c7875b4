namespace PrireLin.Tools.Hd2GtFirmwareHelper
{
	/// <summary>
	/// What a diagnostic gateway (HD2-GT) firmware file holds; the name is shown as the file's
	/// description.
	/// </summary>
	public enum Hd2GtFileType
	{
		/// <summary>The file could not be read.</summary>
		Err_noFile,
		/// <summary>The file is not an HD2-GT firmware image.</summary>
		unknown,
		/// <summary>Application image (signature "HD2-GT APPLICATION").</summary>
		Application,
		/// <summary>Complete firmware image (signature "HD2-GT FIRMWARE").</summary>
		Firmware
	}
}
