namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// Where a parameter control's caption comes from.
    /// </summary>
    public enum LabelText
    {
        /// <summary>The label attribute of the data object.</summary>
        Dynamic = 0,

        /// <summary>The same as Dynamic (the data object's own label).</summary>
        MainText = Dynamic,

        /// <summary>The same as Dynamic (the control's own data object's label).</summary>
        Own = Dynamic,

        /// <summary>The caption's FixedText.</summary>
        Static = 1,

        /// <summary>The caption is not shown.</summary>
        Hide = 2,

        /// <summary>The same as Static.</summary>
        Fixed = Static,

        /// <summary>The same as Static.</summary>
        FixedText = Static,

        /// <summary>The same as Static.</summary>
        FixedString = Static,

        /// <summary>The fixed text, shown as plain text.</summary>
        PlainText = Static,

        /// <summary>The fixed text, shown as a headline.</summary>
        HeadlineText = Static,
        /// <summary>The data object's display text (as Dynamic).</summary>
        DisplayText = Dynamic
    }
}
