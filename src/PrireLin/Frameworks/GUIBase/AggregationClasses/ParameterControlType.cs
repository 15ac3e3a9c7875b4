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
        Standard = LABEL,

        /// <summary>A grid of values (as GRID).</summary>
        GridControl = GRID,

        Grid = GRID,

        /// <summary>A list (of check boxes) of strings to choose from.</summary>
        StringArrayList,

        ListBox,

        /// <summary>A control of its own kind that edits its value.</summary>
        EditControl,

        /// <summary>A control the user defines (as EditControl).</summary>
        UserDefined = EditControl,

        /// <summary>No control shows the value; it only informs the code (e.g. an adapter's value).</summary>
        InformationParameter,

        /// <summary>A value whose data type the control handles itself.</summary>
        ManualDataType,

        /// <summary>A value of no data type a control shows.</summary>
        NonsensicalType,

        /// <summary>A bar of a value within value ranges.</summary>
        ValueRangesBar,

        /// <summary>A table of the elements of an array.</summary>
        ArrayTableControl,

        /// <summary>A control of a kind of its own (as EditControl).</summary>
        OtherControl = EditControl,

        /// <summary>No control of its own (as LABEL).</summary>
        None = LABEL
    }
}
