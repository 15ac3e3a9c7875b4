using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// Shows dialogs and message boxes on behalf of a GUI.
    /// </summary>
    public interface IInteractionManager
    {
        /// <summary>The control that gets the focus when the GUI starts.</summary>
        Control DefaultControl { get; set; }

        /// <summary>
        /// Shows the dialog modally over the GUI; closed (may be null) is called when it closes.
        /// </summary>
        void ShowCustomDialog(CustomManagedDialogTemplate dialog, CustomDialogClosedEventHandler closed);

        DialogResult ShowFdtMessageBox(LocalizedString text, LocalizedString caption, MessageBoxIcon icon,
                                       MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, string helpKeyword);
    }
}
