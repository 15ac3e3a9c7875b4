namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>How a <see cref="GroupingSection"/> draws its header.</summary>
    public enum GroupingSectionHeaderType
    {
        /// <summary>The caption with a line running from it to the right edge.</summary>
        Caption,

        /// <summary>The caption on a bar in the colours of a window's title.</summary>
        WindowCaption,

        /// <summary>The caption on a bar fading from the title colour into the background.</summary>
        Modern
    }
}
