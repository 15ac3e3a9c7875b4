namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>What of a <see cref="GroupingSection"/> a click on its header folds away.</summary>
    public enum GroupingSectionCollapseType
    {
        /// <summary>The section does not fold.</summary>
        None,

        /// <summary>The grouped controls fold away; the header stays.</summary>
        InnerAreaOnly,

        /// <summary>The grouped controls fold away; the header stays with a separator line below it.</summary>
        HeaderAndAreaWithSeparator
    }
}
