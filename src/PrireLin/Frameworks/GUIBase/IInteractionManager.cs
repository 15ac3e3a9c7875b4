using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls;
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
        PrireLin.Components.GUI.NativeControls.IDialogActionExecuter DefaultControl { get; set; }

        /// <summary>
        /// Shows the dialog modally over the GUI; closed (may be null) is called when it closes.
        /// </summary>
        void ShowCustomDialog(CustomManagedDialogTemplate dialog, CustomDialogClosedEventHandler closed);

        /// <summary>Shows the message box over the GUI; closed (may be null) hears how it was closed.</summary>
        DialogResult ShowFdtMessageBox(LocalizedString caption, LocalizedString text, MessageBoxIcon icon,
                                       MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, DialogClosedEventHandler closed);

        void ShowFdtMessageBoxSure(LocalizedString caption, LocalizedString text, MessageBoxIcon icon,
                                   MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton);

        /// <summary>Shows the message (OK) over the GUI.</summary>
        void ShowFdtMessageBoxSure(LocalizedString caption, LocalizedString text);

        /// <summary>As ShowFdtMessageBoxSure with closed: the message (OK) over the GUI.</summary>
        void ShowFdtMessageBox(LocalizedString caption, LocalizedString text, DialogClosedEventHandler closed);

        /// <summary>Shows the message (OK) over the GUI.</summary>
        void ShowFdtMessageBox(LocalizedString caption, LocalizedString text);

        /// <summary>Shows the message (OK) over the GUI; closed (may be null) hears how it was closed.</summary>
        void ShowFdtMessageBoxSure(LocalizedString caption, LocalizedString text, DialogClosedEventHandler closed);

        DialogResult ShowFdtMessageBox(LocalizedString caption, LocalizedString text, MessageBoxIcon icon,
                                       MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton);

        /// <summary>Shows an error message (OK) over the GUI.</summary>
        void ShowFdtErrorMessage(LocalizedString caption, LocalizedString text);

        /// <summary>Shows an error message (OK) over the GUI; closed (may be null) hears when it was closed.</summary>
        void ShowFdtErrorMessage(LocalizedString caption, LocalizedString text, DialogClosedEventHandler closed);

        /// <summary>Whether the GUI may show modal dialogs (the host may forbid them).</summary>
        bool ModalDialogsAllowed { get; }

        event System.EventHandler ModalDialogsAllowedChanged;

        /// <summary>Runs the default action of the GUI's action area (as if its default button was pressed); false if there is none.</summary>
        bool ExecuteDefaultAction();

        /// <summary>Shows the tooltip's text over the GUI until HideTooltip.</summary>
        void ShowTooltip(PrireLin.Components.GUI.NativeControls.AdvancedTooltip.TooltipTemplate template);

        void HideTooltip(PrireLin.Components.GUI.NativeControls.AdvancedTooltip.TooltipTemplate template);

        /// <summary>
        /// Makes sure the session holds no unapplied changes before an action that needs the applied
        /// dataset: with changes the user is asked (title, validModified) whether to apply them;
        /// done hears whether the action may go on. invalidModified and insecure are the texts for
        /// changes that cannot be applied.
        /// </summary>
        /// <summary>Shows the message box over the GUI and tells closed (may be null) how it was closed.</summary>
        void ShowFdtMessageBoxSure(LocalizedString caption, LocalizedString text, MessageBoxIcon icon,
                                   MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, DialogClosedEventHandler closed);

        /// <summary>Asks the GUI's host to run the DTM's function of that internal name with the arguments.</summary>
        /// <summary>Shows the common dialog (e.g. a file dialog) over the GUI; closed hears its result.</summary>
        void ShowCommonDialog(CommonDialog dialog, CommonDialogClosedEventHandler closed);

        void InvokeDtmFunction(string functionName, params string[] arguments);

        /// <summary>
        /// Before the view switches to other data: with changes not yet applied the user is asked
        /// whether to apply them; done hears whether the switch may go on.
        /// </summary>
        void EnsureUnmodifiedSessionOnViewSwitch(SequenceResultDelegate done);

        void EnsureUnmodifiedSession(SequenceResultDelegate done, LocalizedString title, LocalizedString validModified,
                                     LocalizedString invalidModified, LocalizedString insecure);
    }
}
