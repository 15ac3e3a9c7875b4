using System;

namespace Briririx.Adm.Controls.UIModeController
{
	/// <summary>
	/// Possible segment states.
	/// </summary>
	public enum SegmentState
	{
		/// <summary>
		/// No segment or state selected.
		/// </summary>
		None = 0x00,

		/// <summary>
		/// Disabled.
		/// </summary>
		Disabled = 0x10,
		
		/// <summary>
		/// Switched off.
		/// </summary>
		Off = 0x11,

		/// <summary>
		/// Disabled and blocked.
		/// </summary>
		Blocked = 0x12,

		/// <summary>
		/// Disabled, switched off and blocked.
		/// </summary>
		OffBlocked = 0x13,
		
		/// <summary>
		/// Selected but switched off.
		/// </summary>
		OffSelected = 0x15,
		
		/// <summary>
		/// Enabled.
		/// </summary>
		Enabled = 0x20,
		
		/// <summary>
		/// Enabled and selected.
		/// </summary>
		Active = 0x21,

		/// <summary>
		/// Enabled, selected and segment change blocked.
		/// </summary>
		Locked = 0x22,

		/// <summary>
		/// Locked and locking user.
		/// </summary>
		LockedOwner = 0x24
	}

	#region EventHandler

	/// <summary>
	/// Represents the method that will handle the <b>SegmentStateChanged</b> event of the 
	/// UIModeController.
	/// </summary>
	public delegate void SegmentStateChangedEventHandler(object sender, SegmentStateChangedEventArgs e);

	#endregion
}
