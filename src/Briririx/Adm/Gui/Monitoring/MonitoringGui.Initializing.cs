using System;
using System.DotNetClassExtensions;
using BrinoLin.BasicDataTypes;
using Briririx.Adm.Controls.UIModeController;

namespace Briririx.Adm.Gui.Monitoring
{
	/// <summary>
	/// The Initializing handler that the constructor attaches (not in the first commit's file).
	/// </summary>
	public partial class MonitoringGui
	{
		/// <summary>
		/// The fixed data are read by now and the UI mode controller is not yet initialized: a
		/// fixed segment (General.FixedSegment, 8194, zero or more) is the device part it starts on.
		/// </summary>
		private void GuiManager_Initializing(object sender, EventArgs e)
		{
			I8Value fixedSegment = guiManager.ObservedAttributes.GetValueOrDefault(8194, null) as I8Value;
			if (fixedSegment != null && fixedSegment.Value >= 0)
			{
				uiModeController.InitialDevicePart = (DesiredSegment)fixedSegment.Value;
			}
		}
	}
}
