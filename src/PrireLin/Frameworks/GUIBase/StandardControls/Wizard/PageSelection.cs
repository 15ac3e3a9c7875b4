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

        FirstPage,

        Last,

        /// <summary>As Last: the wizard's end page (where a broken-off run is summed up).</summary>
        Absolute = Last
    }
}
