using System;

namespace Briririx.Adm.Controls.DeviceNavigation
{
	/// <summary>
	/// Device level selectable in DeviceNavigationTreeView.
	/// </summary>
	public enum DeviceLevel
	{
		/// <summary>
		/// Undefined device level.
		/// </summary>
		Undefined = 0xFF,

		/// <summary>
		/// System device level (x0xxh - x7xxh).
		/// </summary>
		System = 0x00,

		/// <summary>
		/// Segment device level (x0Sxh - x7Sxh).
		/// </summary>
		Segment = 0x01,

		/// <summary>
		/// Disabled segment device level (x0SxSh - x7SxSh).
		/// </summary>
		DisabledSegment = 0x02,

		/// <summary>
		/// Configured node device level (x0NCx or x0xCx, x1NCx - xFNCx or xxxCx).
		/// </summary>
		ConfiguredNode = 0x03,

		/// <summary>
		/// Unconfigured node device level (x0NDx or x0xDx, x1NDx - xFNDx or xxxDx).
		/// </summary>
		UnconfiguredNode = 0x04
	}

	#region EventHandler

	/// <summary>
	/// Represents the method that will handle the <b>DeviceLevelChanged</b> event 
	/// of the DeviceNavigationTreeView.
	/// </summary>
	public delegate void DeviceLevelChangedEventHandler(object sender, DeviceLevelChangedEventArgs e);

	#endregion
}
