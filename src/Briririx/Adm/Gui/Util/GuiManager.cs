namespace Briririx.Adm.Gui.Util
{
	/// <summary>
	/// The client references under which the ADM GUIs have the GUI framework observe fixed data
	/// (the numbers the other ADM GUIs pass to AddObservedAttribute).
	/// </summary>
	public static class GuiManager
	{
		/// <summary>
		/// Observed fixed data attributes.
		/// </summary>
		public enum ObservedAttributes
		{
			/// <summary>General.IsMobile</summary>
			IsMobile = 8193,
			/// <summary>General.FixedSegment</summary>
			FixedSegment = 8194
		}
	}
}
