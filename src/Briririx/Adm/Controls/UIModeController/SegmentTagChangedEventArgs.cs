using System;

namespace Briririx.Adm.Controls.UIModeController
{
	#region EventHandler

	/// <summary>
	/// Represents the method that will handle the <b>SegmentTagChanged</b> event of the 
	/// UIModeController.
	/// </summary>
	public delegate void SegmentTagChangedEventHandler(object sender, SegmentTagChangedEventArgs e);

	#endregion
}
