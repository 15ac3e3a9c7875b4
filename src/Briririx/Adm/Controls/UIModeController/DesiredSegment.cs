using System;

namespace Briririx.Adm.Controls.UIModeController
{
	/// <summary>
	/// Possible segments including blank: No system!
	/// </summary>
	public enum DesiredSegment
	{
		/// <summary>
		/// No segment can be selected.
		/// </summary>
		System = -1,

		/// <summary>
		/// Segment chosen automatically.
		/// </summary>
		SegmentAuto = -2,

		/// <summary>
		/// No initial part: nothing is selected until the GUI sets one.
		/// </summary>
		Undefined = -3,

		/// <summary>
		/// No initial part (as Undefined).
		/// </summary>
		None = Undefined,

		/// <summary>
		/// Segment 0
		/// </summary>
		Segment1 = 0,

		/// <summary>
		/// Segment 1
		/// </summary>
		Segment2 = 1,

		/// <summary>
		/// Segment 2
		/// </summary>
		Segment3 = 2,

		/// <summary>
		/// Segment 3
		/// </summary>
		Segment4 = 3
	}

	#region EventHandler

	/// <summary>
	/// Represents the method that will handle the <b>SegmentChanged</b> event of the 
	/// UIModeController.
	/// </summary>
	public delegate void SegmentChangedEventHandler(object sender, SegmentChangedEventArgs e);

	#endregion
}
