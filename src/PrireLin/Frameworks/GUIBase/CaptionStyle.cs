namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The text beside a check box: the data object's label, or a fixed text (Static).
    /// </summary>
    public enum CaptionStyle
    {
        Dynamic = 0,

        /// <summary>The fixed text (value 2, as the designers give it with a FixedText).</summary>
        Static = 2,

        UseFixedText = Static,

        /// <summary>No caption style of its own: the data object's label (the oscilloscope's trigger events).</summary>
        None = Dynamic,

        /// <summary>No caption beside: the check box shows the data object's label.</summary>
        Blank = Dynamic,

        /// <summary>The same as Dynamic: the data object's label.</summary>
        Label = Dynamic,

        /// <summary>A text the control's owner sets (as Static).</summary>
        Custom = Static,

        /// <summary>The same as Dynamic: the data object's label is the check box's text.</summary>
        CheckboxLabel = Dynamic,

        /// <summary>The same as Dynamic: the caption is chosen from the data object.</summary>
        Automatic = Dynamic,

        /// <summary>The same as Dynamic: the data object's label.</summary>
        ValueLabel = Dynamic,

        /// <summary>The same as Static: a fixed text.</summary>
        Fixed = Static,

        FixedText = Static,

        /// <summary>The names the ADM GUIs give a checkbox's caption from its data object's label (as Dynamic).</summary>
        Add = Dynamic,
        AfterCheckbox = Dynamic,
        CaptionText = Dynamic,
        Unit = Dynamic,
        Inspection = Dynamic,
        LabelFalse = Dynamic,
        Right = Dynamic
    }
}
