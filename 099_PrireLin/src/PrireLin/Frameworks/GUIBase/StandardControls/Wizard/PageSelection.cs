namespace PrireLin.Frameworks.GUIBase.StandardControls.Wizard
{
    /// <summary>The page a wizard action switches to.</summary>
    public enum PageSelection
    {
        /// <summary>The next (or, going back, the previous) page.</summary>
        Default,

        /// <summary>The page at the action's SpecifiedPage index.</summary>
        SpecifiedPage,

        Specified = SpecifiedPage,

        DefinedPageIndex = SpecifiedPage,

        Absolute = SpecifiedPage,

        FirstPage,

        Last
    }
}
