using PrireLin.Components.GUI.NativeControls;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.ShellControls.ModalDialogFramework
{
    /// <summary>
    /// Tells how a common dialog (file open/save, folder browser ...) shown by a GUI was closed.
    /// </summary>
    public class CommonDialogClosedEventArgs : DialogClosedEventArgs
    {
        public CommonDialogClosedEventArgs(CommonDialog dialog, DialogResult dialogResult)
            : base(dialogResult)
        {
            Dialog = dialog;
        }

        public CommonDialog Dialog { get; private set; }
    }
}
