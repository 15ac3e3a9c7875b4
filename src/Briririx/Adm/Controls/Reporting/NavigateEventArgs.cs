/*
 * Carries which ToolType triggered a navigation; the value is set once in the constructor.
 */
using System;

namespace Briririx.Adm.Controls.Reporting
{
    public class NavigateEventArgs : EventArgs
    {
        public ToolType NavigateType { get; private set; }

        public NavigateEventArgs(ToolType navigateType)
        {
            NavigateType = navigateType;
        }
    }
}
