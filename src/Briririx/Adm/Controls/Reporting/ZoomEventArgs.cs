/*
 * Carries which ToolType zoom action was requested; it is fixed at construction.
 */
using System;

namespace Briririx.Adm.Controls.Reporting
{
    public class ZoomEventArgs : EventArgs
    {
        public ToolType ZoomType { get; private set; }

        public ZoomEventArgs(ToolType zoomType)
        {
            ZoomType = zoomType;
        }
    }
}
