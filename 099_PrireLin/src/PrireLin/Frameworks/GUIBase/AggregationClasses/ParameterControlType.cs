namespace PrireLin.Frameworks.GUIBase.AggregationClasses
{
    /// <summary>
    /// The kind of edit control a parameter control shows its value in.
    /// </summary>
    public enum ParameterControlType
    {
        LABEL,
        TEXTBOX,
        COMBOBOX,
        BUTTON,
        PICTURE,
        GRID,
        CHECKBOX,
        RADIOBUTTON,

        /// <summary>The control takes input for a writable data object (Standard: shows a read-only one).</summary>
        InputField,

        /// <summary>A control that shows its content as text, as LABEL.</summary>
        Standard = LABEL
    }
}
