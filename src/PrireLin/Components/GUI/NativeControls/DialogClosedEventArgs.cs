using System;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// How a message box or dialog shown by the <see cref="ModalDialogManager"/> closed.
    /// </summary>
    public class DialogClosedEventArgs : EventArgs
    {
        public DialogClosedEventArgs(DialogResult dialogResult)
        {
            DialogResult = dialogResult;
        }

        public DialogResult DialogResult { get; private set; }
    }
}
