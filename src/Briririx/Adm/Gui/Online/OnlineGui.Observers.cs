using System;
using System.DotNetClassExtensions;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.Adm.Gui.Online
{
	/// <summary>
	/// The Initializing and tag observer handlers that the constructor and GuiManager_Initialized
	/// attach (not in the first commit's files).
	/// </summary>
	public partial class OnlineGui
	{
		/// <summary>
		/// The fixed data are read by now and the navigation tree is not yet initialized: takes the
		/// fixed segment (General.FixedSegment, 8194; negative or absent: none), which the tree
		/// then shows alone and which turns off tag tracking in GuiManager_Initialized.
		/// </summary>
		private void GuiManager_Initializing(object sender, EventArgs e)
		{
			I8Value fixedSegment = guiManager.ObservedAttributes.GetValueOrDefault(8194, null) as I8Value;
			if (fixedSegment != null)
			{
				fixedSegmentNumber = fixedSegment.Value;
				treeviewDeviceNavigation.FixedSegmentNumber = fixedSegment.Value;
			}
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
