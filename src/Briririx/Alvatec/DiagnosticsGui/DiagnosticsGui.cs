/*
 * Shows a diagnostics form with an identification area, an alarm filter combobox and alarm list
 * bound through the "AlarmFilter" and "AlarmsAndWarningsList" data paths, a hint message area and
 * a close-only action area. Once the GUI manager raises Initialized, the form adds a hidden
 * warning message to the hint area and registers an observer on two configuration data paths with
 * the data access manager. The GUI manager's Release event then releases that observer, so the
 * constructor's subscriptions set the order: layout, then initialization, then teardown.
 */
namespace Briririx.Alvatec.DiagnosticsGui
{
  using PrireLin.Frameworks.GUIBase;
  using PrireLin.Frameworks.GUIBase.BaseControls;
  using PrireLin.Frameworks.GUIBase.StandardControls;
  using PrireLin.Components.GUI.NativeControls.MessageArea;
  using System;

  /// <summary>
  /// Represents the main view class of the diagnostics GUI.
  /// </summary>
  public partial class DiagnosticsGui : BaseForm
  {
    /// <summary>
    /// Disposes the designer's component container only when disposing is true and it exists, then
    /// lets the base form release the rest.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.identificationAreaOnline = new Briririx.Alvatec.Controls.IdentificationArea.IdentificationAreaOnline();
      this.alarmDiagnosticsListControl = new Briririx.Alvatec.Controls.AlarmDiagnosticsListControl();
      this.enumComboboxAlarmFilter = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
      this.messageareaHints = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea();
      this.actionArea = new PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
      this.panelAlarmFilterLayout = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
      this.panelIdentificationArea.SuspendLayout();
      this.panelContent.SuspendLayout();
      this.panelActionArea.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.alarmDiagnosticsListControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumComboboxAlarmFilter)).BeginInit();
      this.panelAlarmFilterLayout.SuspendLayout();
      this.SuspendLayout();
      // 
      // guiManager
      // 
      this.guiManager.ApplicationType_ = PrireLin.Frameworks.GUIBase.ApplicationType.Inspection;
      // 
      // messageArea
      // 
      this.messageArea.Size = new System.Drawing.Size(872, 9);
      // 
      // panelIdentificationArea
      // 
      this.panelIdentificationArea.AutoSize = true;
      this.panelIdentificationArea.Controls.Add(this.identificationAreaOnline);
      this.panelIdentificationArea.Size = new System.Drawing.Size(872, 66);
      // 
      // panelUserToolbar
      // 
      this.panelUserToolbar.Size = new System.Drawing.Size(783, 25);
      // 
      // panelContent
      // 

      this.panelContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.panelContent.Controls.Add(this.alarmDiagnosticsListControl);
      this.panelContent.Controls.Add(this.panelAlarmFilterLayout);
      this.panelContent.Controls.Add(this.messageareaHints);
      this.panelContent.Location = new System.Drawing.Point(0, 101);
      this.panelContent.Padding = new System.Windows.Forms.Padding(8);
      this.panelContent.Size = new System.Drawing.Size(872, 559);
      // 
      // panelActionArea
      // 
      this.panelActionArea.AutoSize = true;
      this.panelActionArea.Controls.Add(this.actionArea);
      this.panelActionArea.Location = new System.Drawing.Point(0, 660);
      this.panelActionArea.Size = new System.Drawing.Size(872, 45);
      // 
      // identificationAreaOnline
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationAreaOnline, true);
      this.identificationAreaOnline.AutoSize = true;
      this.identificationAreaOnline.BackColor = System.Drawing.Color.White;
      this.identificationAreaOnline.Dock = System.Windows.Forms.DockStyle.Top;
      this.identificationAreaOnline.Location = new System.Drawing.Point(0, 0);
      this.guiManager.SetManagedByGuiFramework(this.identificationAreaOnline, true);
      this.identificationAreaOnline.Name = "identificationAreaOnline";
      this.identificationAreaOnline.Size = new System.Drawing.Size(872, 66);
      this.identificationAreaOnline.TabIndex = 0;
      // 
      // alarmDiagnosticsListControl
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alarmDiagnosticsListControl, true);
      this.alarmDiagnosticsListControl.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("AlarmsAndWarningsList");
      this.alarmDiagnosticsListControl.DataPathValid = true;
      this.alarmDiagnosticsListControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.alarmDiagnosticsListControl.LabelSettings.Visible = false;
      this.alarmDiagnosticsListControl.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
      this.alarmDiagnosticsListControl.Location = new System.Drawing.Point(8, 53);
      this.guiManager.SetManagedByGuiFramework(this.alarmDiagnosticsListControl, true);
      this.alarmDiagnosticsListControl.Name = "alarmDiagnosticsListControl";
      this.alarmDiagnosticsListControl.Size = new System.Drawing.Size(854, 496);
      this.alarmDiagnosticsListControl.TabIndex = 1;
      // 
      // enumComboboxAlarmFilter
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.enumComboboxAlarmFilter, true);
      this.enumComboboxAlarmFilter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.enumComboboxAlarmFilter.AutoSize = true;
      this.enumComboboxAlarmFilter.ComboboxOptions.Size = new System.Drawing.Size(290, 21);
      this.enumComboboxAlarmFilter.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("AlarmFilter");
      this.enumComboboxAlarmFilter.DataPathValid = true;
      this.enumComboboxAlarmFilter.LabelSettings.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
      this.enumComboboxAlarmFilter.Location = new System.Drawing.Point(382, 8);
      this.guiManager.SetManagedByGuiFramework(this.enumComboboxAlarmFilter, true);
      this.enumComboboxAlarmFilter.Name = "enumComboboxAlarmFilter";
      this.enumComboboxAlarmFilter.Size = new System.Drawing.Size(472, 21);
      this.enumComboboxAlarmFilter.TabIndex = 0;
      // 
      // messageareaHints
      // 
      this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.messageareaHints, true);
      this.messageareaHints.AutoSize = true;
      this.messageareaHints.Dock = System.Windows.Forms.DockStyle.Top;
      this.messageareaHints.Location = new System.Drawing.Point(8, 8);
      this.messageareaHints.Name = "messageareaHints";
      this.messageareaHints.Padding = new System.Windows.Forms.Padding(24, 8, 0, 0);
      this.messageareaHints.Size = new System.Drawing.Size(854, 8);
      this.messageareaHints.TabIndex = 2;
      // 
      // actionArea
      // 
      this.actionArea.ButtonSet = PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.Close;
      this.actionArea.Dock = System.Windows.Forms.DockStyle.Top;
      this.actionArea.Location = new System.Drawing.Point(0, 0);
      this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
      this.actionArea.Name = "actionArea";
      this.actionArea.Size = new System.Drawing.Size(872, 45);
      this.actionArea.TabIndex = 0;
      // 
      // panelAlarmFilterLayout
      // 
      this.panelAlarmFilterLayout.AutoSize = true;
      this.panelAlarmFilterLayout.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
      this.panelAlarmFilterLayout.Controls.Add(this.enumComboboxAlarmFilter);
      this.panelAlarmFilterLayout.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelAlarmFilterLayout.Location = new System.Drawing.Point(8, 16);
      this.panelAlarmFilterLayout.Name = "panelAlarmFilterLayout";
      this.panelAlarmFilterLayout.Padding = new System.Windows.Forms.Padding(0, 8, 0, 8);
      this.panelAlarmFilterLayout.Size = new System.Drawing.Size(854, 37);
      this.panelAlarmFilterLayout.TabIndex = 3;
      // 
      // DiagnosticsGui
      // 
      this.Name = "DiagnosticsGui";
      this.Size = new System.Drawing.Size(872, 728);
      this.panelIdentificationArea.ResumeLayout(false);
      this.panelIdentificationArea.PerformLayout();
      this.panelContent.ResumeLayout(false);
      this.panelContent.PerformLayout();
      this.panelActionArea.ResumeLayout(false);
      this.panelActionArea.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.alarmDiagnosticsListControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.enumComboboxAlarmFilter)).EndInit();
      this.panelAlarmFilterLayout.ResumeLayout(false);
      this.panelAlarmFilterLayout.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="DiagnosticsGui"/> class.
    /// </summary>
    public DiagnosticsGui()
    {
      this.InitializeComponent();
      // Initialization is deferred to the Initialized event because the resource manager and data
      // access manager are not usable inside the constructor; Release is hooked here so the
      // observer can be torn down later.
      this.guiManager.Initialized += this.GuiManager_Initialized;
      this.guiManager.Release += this.GuiManager_Release;
    }

    /// <summary>
    /// Builds the hint template before the observer, so the template field is already set when the
    /// observer is handed to the data access manager.
    /// </summary>
    private void GuiManager_Initialized(object sender, EventArgs e)
    {
      // Unsubscribes first so the message template and observer are created only once, even if
      // Initialized fires again.
      this.guiManager.Initialized -= this.GuiManager_Initialized;

      this.alvatecConfigNotInSyncTemplate = new MessageTemplate(null, null, MessageLayout.VerticalText, this.resourceManagerProvider.ResourceManager.GetImage(
        "PrireLin.CommonImages",
        "IconStyle.Warning",
        "de6a3454-8ccf-4967-96de-f913ed4988e6"));
      // The hint starts hidden; the observer update decides when the configuration mismatch
      // warning is shown.
      this.alvatecConfigNotInSyncTemplate.Visible = false;
      this.messageareaHints.Messages.Add(this.alvatecConfigNotInSyncTemplate);

      // The observer stays active until Release; it is registered after its subscriptions and
      // handler are in place, so no update is missed.
      this.alvatecConfigNotInSyncObserver = new Observer(this);
      // Two subscriptions, with ids 815 and 816, cover the AlvatecConfigDifferent path and its
      // Help child path.
      this.alvatecConfigNotInSyncObserver.AddSubscription(815, new DataPath("AlvatecConfigDifferent"));
      this.alvatecConfigNotInSyncObserver.AddSubscription(816, new DataPath("AlvatecConfigDifferent.Help"));
      this.alvatecConfigNotInSyncObserver.Enabled = true;
      this.alvatecConfigNotInSyncObserver.Update += this.AlvatecConfigNotInSyncObserver_Update;

      this.dataAccessManager.AddObserver(this.alvatecConfigNotInSyncObserver);
    }

    /// <summary>
    /// Unsubscribes itself first, so a repeated Release does not release the observer a second
    /// time.
    /// </summary>
    private void GuiManager_Release(object sender, EventArgs e)
    {
      this.guiManager.Release -= this.GuiManager_Release;

      // Stops the observer from delivering updates to a form that is being released.
      this.alvatecConfigNotInSyncObserver.Release();
    }
  }
}
