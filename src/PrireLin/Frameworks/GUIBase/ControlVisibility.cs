namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// How a parameter control shows a data object that is not applicable (its parameter state).
    /// </summary>
    public enum ControlVisibility
    {
        /// <summary>The control stays visible, disabled.</summary>
        READ_ONLY,

        /// <summary>The same as READ_ONLY.</summary>
        Readonly = READ_ONLY,

        /// <summary>The same as READ_ONLY.</summary>
        Always = READ_ONLY,

        /// <summary>The same as READ_ONLY.</summary>
        VISIBLE = READ_ONLY,

        /// <summary>The same as READ_ONLY.</summary>
        Visible = READ_ONLY,

        /// <summary>The control is hidden.</summary>
        Hidden,

        HideWhenStateInvalid = Hidden,

        /// <summary>The same as Hidden.</summary>
        Invisible = Hidden,

        /// <summary>The same as Hidden.</summary>
        Collapsed = Hidden,

        /// <summary>The same as Hidden: the parameter state alone decides whether the control shows.</summary>
        OnlyParameterState = Hidden,

        /// <summary>The parameter state does not change the control: it stays visible and enabled.</summary>
        ExcludeParameters,

        /// <summary>The same as ExcludeParameters (a control that only shows, enabled and read-only).</summary>
        EnabledReadOnly = ExcludeParameters,
        /// <summary>The same as ExcludeParameters (the control stays enabled).</summary>
        Enabled = ExcludeParameters,

        /// <summary>The data object's state is never shown (the control is neither hidden nor disabled by it).</summary>
        Never = ExcludeParameters,

        /// <summary>The state is shown as by default; a control without a value stays empty.</summary>
        Empty = READ_ONLY,

        /// <summary>The same as READ_ONLY.</summary>
        ShowDisabled = READ_ONLY,

        VisibleAndDisabled = READ_ONLY,

        VisibleIfNoValue = READ_ONLY,

        Normal = READ_ONLY,

        VisibleAndAccessible = READ_ONLY,
        /// <summary>The same as READ_ONLY: the control is present, disabled while not applicable.</summary>
        Present = READ_ONLY,
        /// <summary>The same as READ_ONLY: the control stays visible and shows the state.</summary>
        VisibleState = READ_ONLY,
        /// <summary>The same as READ_ONLY: the control stays visible, unavailable (disabled).</summary>
        DoVisibleDoUnavailable = READ_ONLY,
        /// <summary>The same as READ_ONLY: the control stays visible, deactivated.</summary>
        Deactivated = READ_ONLY,
        /// <summary>The same as READ_ONLY: the parameter state decides as by default.</summary>
        Automatic = READ_ONLY,
        /// <summary>The same as READ_ONLY: the control stays visible, disabled while not applicable.</summary>
        Disabled = READ_ONLY,
        VisibleIfTrue = READ_ONLY,
        /// <summary>The same as Hidden: the parameter state decides whether the control (its band) shows.</summary>
        ParameterDependent = Hidden,
        EraseBand = Hidden,
        AlwaysHidden = Hidden,
        HideInRunMode = Hidden,
        /// <summary>The same as READ_ONLY.</summary>
        VisibleInReadWrite = READ_ONLY,
        /// <summary>The same as ExcludeParameters: the parameter state changes nothing.</summary>
        None = ExcludeParameters,
        /// <summary>The first parameter state sent decides once whether the control shows; later ones change nothing.</summary>
        CreationVisibilityOnly
    }
}
