namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// The part of a dialog that carries out its actions (OK, Cancel ...): it takes the focus
    /// when the dialog is shown.
    /// </summary>
    public interface IDialogActionExecuter
    {
        /// <summary>Gives it the focus.</summary>
        void Select();
    }
}
