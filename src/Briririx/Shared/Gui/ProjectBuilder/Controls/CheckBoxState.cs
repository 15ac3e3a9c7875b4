namespace Briririx.Shared.Gui.ProjectBuilder.Controls
{
    /// <summary>
    /// Denotes the state of a CheckBox control.
    /// </summary>
    public enum CheckBoxState
    {
        /// <summary>
        /// Nothing determined the state e.g. no CheckBox
        /// </summary>
        None,
        /// <summary>
        /// The checkbox has the state 'unchecked'
        /// </summary>
        Unchecked, 
        /// <summary>
        /// The checkbox has the state 'checked'
        /// </summary>
        Checked, 
        /// <summary>
        /// The checkbox has the state 'indeterminate'
        /// </summary>
        Indeterminate
    }
}
