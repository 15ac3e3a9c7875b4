/*
 * Carries the object chosen when an option list changes; any object, including null, is accepted
 * and fixed at construction.
 */
using System;

namespace Briririx.Adm.Controls.Reporting
{
    public class OptionListChangedEventArgs : EventArgs
    {
        public object SelectedObject { get; private set; }

        public OptionListChangedEventArgs(object selectedObject)
        {
            SelectedObject = selectedObject;
        }
    }
}
