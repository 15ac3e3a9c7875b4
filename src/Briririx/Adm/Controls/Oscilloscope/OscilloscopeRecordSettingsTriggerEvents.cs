namespace Briririx.Adm.Controls.Oscilloscope
{
    using PrireLin.Components.GUI.NativeControls;
    using PrireLin.Frameworks.GUIBase;
    using PrireLin.Frameworks.GUIBase.BaseControls;

    /// <summary>
    ///     Settings panel for the oscilloscope recording trigger events.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    public partial class OscilloscopeRecordSettingsTriggerEvents : ManagedControlContainerBase
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="OscilloscopeRecordSettingsTriggerEvents"/> class.
        /// </summary>
        public OscilloscopeRecordSettingsTriggerEvents()
        {
            // Builds the checkboxes and textboxes, each bound by DataPath to a RecordSettings
            // field, with this control as their root path provider.
            InitializeComponent();
        }

        /// <summary>
        ///     Initializes the control and sets the caption of the trigger events section.
        /// </summary>
        protected override void OnInitialize()
        {
            // The base initialization runs first, so the resource manager is ready before the
            // caption lookup; the caption is set here rather than in the designer so it can be
            // localized, with "Trigger Events" as fallback text.
            base.OnInitialize();
            // Caption der Gruppierungssektion setzen (dynamisch, um es mehrsprachig unterlegen zu können)
            this.sectionTriggerEvents.HeaderCaption.Text = this.ResourceManager.GetString(
                "OscilloscopeGui.Strings",
                "SectionRecordingSettingsTriggerEvents.Caption",
                "86ea1c61-8803-4b1d-9ecc-042da0d51411",
                "Trigger Events",
                "Caption used for area with the trigger events");
        }
    }
}
