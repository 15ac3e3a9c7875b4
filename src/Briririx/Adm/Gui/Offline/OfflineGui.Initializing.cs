using System;
using System.DotNetClassExtensions;
using BrinoLin.BasicDataTypes;

namespace Briririx.Adm.Gui.Offline
{
    /// <summary>
    /// The Initializing handler that the constructor attaches (not in the first commit's files).
    /// </summary>
    public partial class OfflineGui
    {
        /// <summary>
        /// The fixed data are read by now and the navigation tree is not yet initialized: a fixed
        /// segment (General.FixedSegment, 8194, zero or more) is the only one the tree shows.
        /// </summary>
        private void GuiManager_Initializing(object sender, EventArgs e)
        {
            I8Value fixedSegment = guiManager.ObservedAttributes.GetValueOrDefault(8194, null) as I8Value;
            if (fixedSegment != null)
            {
                treeviewDeviceNavigation.FixedSegmentNumber = fixedSegment.Value;
            }
        }
    }
}
