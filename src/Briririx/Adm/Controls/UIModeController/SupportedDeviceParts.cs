namespace Briririx.Adm.Controls.UIModeController
{
	/// <summary>
	/// Specifies the device parts to show in the UIModeController (and GUI) by using the DeviceNavigation-feature.
	/// </summary>
	public enum SupportedDeviceParts
	{
		/// <summary>
		/// Show system and segment nodes on the toolbar.
		/// </summary>
		SystemAndSegments,

		/// <summary>
		/// Show segment nodes on the toolbar; system nodes will be hidden.
		/// </summary>
		SegmentsOnly,

		/// <summary>
		/// The transmitter (the ADM) with its segments: system and segment nodes (as SystemAndSegments).
		/// </summary>
		Transmitter = SystemAndSegments
	}
}
