using System;
using System.DotNetClassExtensions;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.Adm.Gui.SlimOnline
{
	/// <summary>
	/// The Initializing and tag observer handlers that the constructor and GuiManager_Initialized
	/// attach (not in the first commit's files).
	/// </summary>
	public partial class SlimOnlineGui
	{
		/// <summary>
		/// The fixed data are read by now: takes the fixed segment (General.FixedSegment, 8194;
		/// negative or absent: none) before GuiManager_Initialized decides on tag tracking.
		/// </summary>
		private void GuiManager_Initializing(object sender, EventArgs e)
		{
			I8Value fixedSegment = guiManager.ObservedAttributes.GetValueOrDefault(8194, null) as I8Value;
			fixedSegmentNumber = fixedSegment != null ? fixedSegment.Value : (sbyte)-1;
		}

		/// <summary>
		/// Takes each updated tag into the slot of its client reference (the segment index) and
		/// rebuilds the segment captions.
		/// </summary>
		private void TagObserver_Update(object sender, ObserverUpdateEventArgs e)
		{
			foreach (DataContainer result in e.Updates)
			{
				segmentTag[result.ClientReference] = ((StringValue)result.Value).Value;
			}
			UpdateSegmentTags();
		}
	}
}
