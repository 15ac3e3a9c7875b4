namespace PrireLin.Components.GUI.NativeControls.XPExplorerBar
{
    /// <summary>
    /// How an expando's height is set in its task pane. The GUIs name the three ways in many words;
    /// the other names stand for one of them.
    /// </summary>
    public enum ExpandoSizeMode
    {
        /// <summary>The height the designer gave it.</summary>
        Manual,

        /// <summary>As high as its caption and items.</summary>
        AutoHeight,

        /// <summary>Shares the pane's height left by the other expandos with the other filling ones.</summary>
        Fill,

        CustomSize = Manual,
        Customized = Manual,
        NeverCustomized = Manual,
        FixedHeight = Manual,
        Top = Manual,
        SizeToContent = AutoHeight,
        Shrink = AutoHeight,
        Preferred = AutoHeight,
        Component = AutoHeight,
        FixedContentHeight = AutoHeight,
        RequestedHeight = AutoHeight,
        FillAvailableSpace = Fill,
        FillHeight = Fill,
        FillRemainingSpace = Fill,
        FillRemainingWindow = Fill,
        Elastic = Fill,
        Flexible = Fill,
        FlexibleLarge = Fill
    }
}
