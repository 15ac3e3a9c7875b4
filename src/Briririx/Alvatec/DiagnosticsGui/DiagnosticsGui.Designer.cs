namespace Briririx.Alvatec.DiagnosticsGui
{
  public partial class DiagnosticsGui
  {
    private Briririx.Alvatec.Controls.IdentificationArea.IdentificationAreaOnline identificationAreaOnline;
    private Briririx.Alvatec.Controls.AlarmDiagnosticsListControl alarmDiagnosticsListControl;
    private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox enumComboboxAlarmFilter;
    private PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea messageareaHints;
    private PrireLin.Frameworks.GUIBase.StandardControls.ActionArea actionArea;
    private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelAlarmFilterLayout;
    /// <summary>The hint shown while the ALVATEC server's configuration differs from the project's.</summary>
    private PrireLin.Components.GUI.NativeControls.MessageArea.MessageTemplate alvatecConfigNotInSyncTemplate;
    private PrireLin.Frameworks.GUIBase.Observer alvatecConfigNotInSyncObserver;
  }
}
